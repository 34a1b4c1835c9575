using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The editor of a Text parameter: a text field; the text is set to the parameter when the
	/// field is left or Enter is pressed.
	/// </summary>
	public class Janus2TextBox : Janus2Control
	{
		private TextBox mTextBox;

		/// <summary>
		/// Creates the editor.
		/// </summary>
		public Janus2TextBox(TextParameter parameter, string labelText, int labelWidth) : this(parameter, labelText, labelWidth, false)
		{
			if (parameter.Length > 0)
			{
				mTextBox.MaxLength = parameter.Length;
			}
		}

		/// <summary>
		/// Creates an editable or a read-only text field.
		/// </summary>
		protected Janus2TextBox(ContentParameter parameter, string labelText, int labelWidth, bool readOnly) : base(parameter, labelText, labelWidth)
		{
			mTextBox = new TextBox();
			mTextBox.Location = new Point(EditorLeft, 0);
			mTextBox.Width = EditorWidth;
			mTextBox.ReadOnly = readOnly;
			Controls.Add(mTextBox);
			ShowValueNow();
			if (!readOnly)
			{
				mTextBox.Leave += new EventHandler(TextBox_Leave);
				mTextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
			}
		}

		protected override void ShowValue()
		{
			mTextBox.Text = Parameter.ValueString;
		}

		private void TextBox_Leave(object sender, EventArgs e)
		{
			((TextParameter)Parameter).Value = mTextBox.Text;
		}

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				((TextParameter)Parameter).Value = mTextBox.Text;
			}
		}
	}
}
