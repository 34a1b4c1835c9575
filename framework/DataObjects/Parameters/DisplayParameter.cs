using System;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// A read-only text the reader reports (device name, versions, enabled licences, ...).
	/// Only the reader changes it (SetValueString).
	/// </summary>
	public class DisplayParameter : ContentParameter
	{
		private string mValue = "";

		internal DisplayParameter(string path, string show, string state) : base(path, show, state)
		{
		}

		/// <summary>
		/// The text.
		/// </summary>
		public string Value
		{
			get { return mValue; }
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
			return text == null ? "" : text;
		}
	}
}
