using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// The window shown while the program starts: the application's title and version on a
	/// framed, borderless window in the middle of the screen.
	/// </summary>
	public class FormSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelFrame;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelVersion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the splash window with the title and version of the running program.
		/// </summary>
		public FormSplash()
		{
			InitializeComponent();
			labelTitle.Text = CompanySpecificResources.ApplicationTitle ?? Application.ProductName;
			labelVersion.Text = "Version " + Application.ProductVersion;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panelFrame = new System.Windows.Forms.Panel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.panelFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFrame
			// 
			this.panelFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFrame.Controls.Add(this.labelTitle);
			this.panelFrame.Controls.Add(this.labelVersion);
			this.panelFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFrame.Name = "panelFrame";
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(16, 48);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(366, 40);
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(16, 104);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(366, 20);
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormSplash
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(400, 180);
			this.Controls.Add(this.panelFrame);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.panelFrame.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
