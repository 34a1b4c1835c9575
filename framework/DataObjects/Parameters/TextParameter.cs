using System;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// A text of at most Length characters (0 = no limit).
	/// </summary>
	public class TextParameter : ContentParameter
	{
		private string mValue = "";
		private int mLength;
		private int mWidth;

		internal TextParameter(string path, string show, string state, int length, int width) : base(path, show, state)
		{
			mLength = length;
			mWidth = width;
		}

		/// <summary>
		/// The text.
		/// </summary>
		public string Value
		{
			get { return mValue; }
			set { SetValueObject(value == null ? "" : value, false); }
		}

		/// <summary>
		/// Maximum number of characters (0 = no limit).
		/// </summary>
		public int Length
		{
			get { return mLength; }
		}

		/// <summary>
		/// Width of the text (e.g. of a match pattern) in characters.
		/// </summary>
		public int Width
		{
			get { return mWidth; }
		}

		/// <summary>
		/// The text itself.
		/// </summary>
		public override string ValueString
		{
			get { return mValue; }
		}

		/// <inheritdoc/>
		protected override object ValueObject
		{
			get { return mValue; }
			set { mValue = (string)value; }
		}

		/// <inheritdoc/>
		protected override object ParseValue(string text)
		{
			if (text == null)
			{
				text = "";
			}
			if (mLength > 0 && text.Length > mLength)
			{
				throw InvalidValue(text, "longer than " + mLength + " characters");
			}
			return text;
		}
	}
}
