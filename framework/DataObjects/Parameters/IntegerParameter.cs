using System;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// A whole number within [Min, Max], changed in steps of Step, shown with its Unit.
	/// </summary>
	public class IntegerParameter : ContentParameter
	{
		private int mValue;
		private int mMin;
		private int mMax;
		private int mStep;
		private string mUnit;

		internal IntegerParameter(string path, string show, string state, int min, int max, int step, string unit)
			: base(path, show, state)
		{
			mMin = min;
			mMax = max;
			mStep = step;
			mUnit = unit;
		}

		/// <summary>
		/// The number. Setting a number outside [Min, Max] throws FormatException and keeps the value.
		/// </summary>
		public int Value
		{
			get { return mValue; }
			set { SetValueObject(InRange(value), false); }
		}

		/// <summary>
		/// Smallest allowed value.
		/// </summary>
		public int Min
		{
			get { return mMin; }
		}

		/// <summary>
		/// Largest allowed value.
		/// </summary>
		public int Max
		{
			get { return mMax; }
		}

		/// <summary>
		/// Step between values.
		/// </summary>
		public int Step
		{
			get { return mStep; }
		}

		/// <summary>
		/// Unit shown after the value, e.g. "ms" ("" if none).
		/// </summary>
		public string Unit
		{
			get { return mUnit; }
		}

		/// <summary>
		/// The number as decimal text.
		/// </summary>
		public override string ValueString
		{
			get { return mValue.ToString(System.Globalization.CultureInfo.InvariantCulture); }
		}

		/// <inheritdoc/>
		protected override object ValueObject
		{
			get { return mValue; }
			set { mValue = (int)value; }
		}

		/// <inheritdoc/>
		protected override object ParseValue(string text)
		{
			return InRange(ParseInt(text));
		}

		private int InRange(int i)
		{
			if (i < mMin || i > mMax)
			{
				throw InvalidValue(i.ToString(System.Globalization.CultureInfo.InvariantCulture), "outside " + mMin + ".." + mMax);
			}
			return i;
		}
	}
}
