using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The editor of a Boolean parameter: a check box with the parameter's name.
	/// </summary>
	public class Janus2CheckBox : Janus2Control
	{
		private CheckBox mCheckBox;

		/// <summary>Raised when the check mark changed (by the user or by a new value).</summary>
		public event EventHandler JanusCheckedChanged;

		/// <summary>
		/// Creates the editor.
		/// </summary>
		public Janus2CheckBox(BooleanParameter parameter, string text, int labelWidth) : base(parameter, null, labelWidth)
		{
			mCheckBox = new CheckBox();
			mCheckBox.Text = text;
			mCheckBox.Location = new Point(0, 0);
			mCheckBox.Size = new Size(Width, RowHeight);
			Controls.Add(mCheckBox);
			ShowValueNow();
			mCheckBox.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
		}

		protected override void ShowValue()
		{
			mCheckBox.Checked = ((BooleanParameter)Parameter).Value;
		}

		private void CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!Updating)
			{
				((BooleanParameter)Parameter).Value = mCheckBox.Checked;
			}
			if (JanusCheckedChanged != null)
			{
				JanusCheckedChanged(this, e);
			}
		}
	}
}
