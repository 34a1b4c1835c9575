using System;
using System.Collections;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// A choice among item texts; the value is the index of the chosen item.
	/// </summary>
	public class EnumerationParameter : ContentParameter
	{
		private int mValue;
		private ArrayList mItems;

		internal EnumerationParameter(string path, string show, string state, ArrayList items) : base(path, show, state)
		{
			mItems = ArrayList.ReadOnly(items);
		}

		/// <summary>
		/// The index of the chosen item in Items.
		/// </summary>
		public int Value
		{
			get { return mValue; }
			set { SetValueObject(value, false); }
		}

		/// <summary>
		/// The item texts (strings) in index order.
		/// </summary>
		public ArrayList Items
		{
			get { return mItems; }
		}

		/// <summary>
		/// The text of the chosen item ("" when the value indexes no item).
		/// </summary>
		public string ValueDescription
		{
			get { return mValue >= 0 && mValue < mItems.Count ? (string)mItems[mValue] : ""; }
		}

		/// <summary>
		/// The index as a decimal number.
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
			int i = ParseInt(text);
			if (i < 0 || i >= mItems.Count)
			{
				throw InvalidValue(text, "no item has this index (" + mItems.Count + " items)");
			}
			return i;
		}
	}
}
