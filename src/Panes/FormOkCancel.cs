using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Base of small modal dialogs: a row with OK and Cancel docked at the bottom. Derived forms
	/// add their contents above it; OK ends ShowDialog with DialogResult.OK, Cancel (or Escape)
	/// with DialogResult.Cancel.
	/// </summary>
	public class FormOkCancel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelOkCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the dialog with its OK/Cancel row.
		/// </summary>
		public FormOkCancel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panelOkCancel = new System.Windows.Forms.Panel();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelOkCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOkCancel
			// 
			this.panelOkCancel.Controls.Add(this.buttonOk);
			this.panelOkCancel.Controls.Add(this.buttonCancel);
			this.panelOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelOkCancel.Location = new System.Drawing.Point(0, 119);
			this.panelOkCancel.Name = "panelOkCancel";
			this.panelOkCancel.Size = new System.Drawing.Size(296, 40);
			this.panelOkCancel.TabIndex = 10;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(128, 8);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(211, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormOkCancel
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(296, 159);
			this.Controls.Add(this.panelOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOkCancel";
			this.panelOkCancel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
