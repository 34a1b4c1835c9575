using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// Modeless window that shows the last image fetched from the reader. Closing it only hides
	/// it, so the owner can show it again with the next image.
	/// </summary>
	public class GetSnapshotDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the empty window.
		/// </summary>
		public GetSnapshotDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The image shown, scaled to the window with its proportions kept.
		/// </summary>
		public Image Image
		{
			get { return pictureBox.Image; }
			set { pictureBox.Image = value; }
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

		/// <summary>
		/// The user's close hides the window instead of disposing it.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void InitializeComponent()
		{
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.Color.Black;
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// GetSnapshotDialog
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.pictureBox);
			this.Name = "GetSnapshotDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Image";
			this.ResumeLayout(false);
		}
	}
}
