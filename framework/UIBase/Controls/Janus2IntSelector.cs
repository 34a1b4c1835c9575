using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The editor of an Integer parameter: a number field limited to Min..Max in steps of Step.
	/// </summary>
	public class Janus2IntSelector : Janus2Control
	{
		private NumericUpDown mNumber;

		/// <summary>Raised when the number changed (by the user or by a new value).</summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Creates the editor.
		/// </summary>
		public Janus2IntSelector(IntegerParameter parameter, string labelText, int labelWidth) : base(parameter, labelText, labelWidth)
		{
			mNumber = new NumericUpDown();
			mNumber.Location = new Point(EditorLeft, 0);
			mNumber.Width = EditorWidth;
			mNumber.Minimum = parameter.Min;
			mNumber.Maximum = Math.Max(parameter.Min, parameter.Max);
			mNumber.Increment = Math.Max(1, parameter.Step);
			Controls.Add(mNumber);
			ShowValueNow();
			mNumber.ValueChanged += new EventHandler(Number_ValueChanged);
		}

		protected override void ShowValue()
		{
			int value = ((IntegerParameter)Parameter).Value;
			mNumber.Value = Math.Max(mNumber.Minimum, Math.Min(mNumber.Maximum, value));
		}

		private void Number_ValueChanged(object sender, EventArgs e)
		{
			if (!Updating)
			{
				((IntegerParameter)Parameter).Value = (int)mNumber.Value;
			}
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, e);
			}
		}
	}
}
