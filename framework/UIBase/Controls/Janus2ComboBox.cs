using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The editor of an Enumeration parameter: a drop-down list of its items.
	/// </summary>
	public class Janus2ComboBox : Janus2Control
	{
		private ComboBox mComboBox;

		/// <summary>Raised when the selected item changed (by the user or by a new value).</summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Creates the editor.
		/// </summary>
		public Janus2ComboBox(EnumerationParameter parameter, string labelText, int labelWidth) : base(parameter, labelText, labelWidth)
		{
			mComboBox = new ComboBox();
			mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			mComboBox.Location = new Point(EditorLeft, 0);
			mComboBox.Width = EditorWidth;
			mComboBox.Items.AddRange(parameter.Items.ToArray());
			Controls.Add(mComboBox);
			ShowValueNow();
			mComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
		}

		protected override void ShowValue()
		{
			mComboBox.SelectedIndex = ((EnumerationParameter)Parameter).Value;
		}

		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Updating && mComboBox.SelectedIndex >= 0)
			{
				((EnumerationParameter)Parameter).Value = mComboBox.SelectedIndex;
			}
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, e);
			}
		}
	}
}
