using System;
using System.Globalization;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// A parameter that holds a value, found in its tree under its path ("/Section/Name").
	/// A change of the value raises ValueChanged once, then the ParameterValueChanged event of the
	/// setup container; assigning the current value again raises nothing.
	/// </summary>
	public abstract class ContentParameter : ElementParameter
	{
		private string mPath;
		private ParameterTree mTree;

		/// <summary>
		/// Raised after the value has changed, whoever changed it.
		/// </summary>
		public event ParameterValueChangedHandler ValueChanged;

		/// <summary>
		/// Creates a parameter with its path and Show/State expressions.
		/// </summary>
		protected ContentParameter(string path, string show, string state) : base(show, state)
		{
			mPath = path;
		}

		/// <summary>
		/// The path of the parameter, e.g. "/Camera/Gain".
		/// </summary>
		public string ParameterPathIdentifier
		{
			get { return mPath; }
		}

		/// <summary>
		/// The tree (setup) the parameter belongs to.
		/// </summary>
		public ParameterTree Tree
		{
			get { return mTree; }
		}

		/// <summary>
		/// The value as text, as the protocol carries it: "true"/"false", a decimal number (an
		/// enumeration gives its index) or the text itself.
		/// </summary>
		public abstract string ValueString
		{
			get;
		}

		/// <summary>
		/// Sets the value from its text (see ValueString). Raises ValueChanged with fromDevice only
		/// when the value really changes, and returns whether it changed. Throws FormatException on
		/// text that is no valid value of this parameter.
		/// </summary>
		public bool SetValueString(string text, bool fromDevice)
		{
			return SetValueObject(ParseValue(text), fromDevice);
		}

		internal void Attach(ParameterTree tree)
		{
			mTree = tree;
		}

		/// <summary>
		/// Sets the value read from the setup description, without raising events.
		/// </summary>
		internal void InitValue(string text)
		{
			ValueObject = ParseValue(text);
		}

		/// <summary>
		/// The current value, boxed.
		/// </summary>
		protected abstract object ValueObject
		{
			get;
			set;
		}

		/// <summary>
		/// Turns value text into a value of this parameter; throws FormatException when it is none.
		/// </summary>
		protected abstract object ParseValue(string text);

		/// <summary>
		/// Stores the value and raises the change events if it differs from the current one.
		/// </summary>
		protected bool SetValueObject(object value, bool fromDevice)
		{
			if (object.Equals(ValueObject, value))
			{
				return false;
			}
			ValueObject = value;
			ParameterValueChangedEventArgs e = new ParameterValueChangedEventArgs(fromDevice);
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
			if (mTree != null)
			{
				mTree.OnParameterValueChanged(this, e);
			}
			return true;
		}

		/// <summary>
		/// Parses a decimal integer value or throws FormatException naming this parameter.
		/// </summary>
		protected int ParseInt(string text)
		{
			int i;
			if (text == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			{
				throw InvalidValue(text, "not a whole number");
			}
			return i;
		}

		/// <summary>
		/// The exception for value text that this parameter refuses.
		/// </summary>
		protected FormatException InvalidValue(string text, string reason)
		{
			return new FormatException(string.Format("Invalid value \"{0}\" for {1} parameter {2}: {3}.",
				text, GetType().Name, mPath, reason));
		}
	}
}
