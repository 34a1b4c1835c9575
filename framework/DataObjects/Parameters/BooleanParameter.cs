using System;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// An on/off parameter; its value text is "true" or "false".
	/// </summary>
	public class BooleanParameter : ContentParameter
	{
		private bool mValue;

		internal BooleanParameter(string path, string show, string state) : base(path, show, state)
		{
		}

		/// <summary>
		/// The value; setting it from the program raises ValueChanged when it changes.
		/// </summary>
		public bool Value
		{
			get { return mValue; }
			set { SetValueObject(value, false); }
		}

		/// <summary>
		/// "true" or "false".
		/// </summary>
		public override string ValueString
		{
			get { return mValue ? "true" : "false"; }
		}

		/// <inheritdoc/>
		protected override object ValueObject
		{
			get { return mValue; }
			set { mValue = (bool)value; }
		}

		/// <inheritdoc/>
		protected override object ParseValue(string text)
		{
			bool b;
			if (text == null || !bool.TryParse(text.Trim(), out b))
			{
				throw InvalidValue(text, "expected true or false");
			}
			return b;
		}
	}
}
