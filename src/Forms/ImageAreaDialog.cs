using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// Developer dialog for the image area of the main setup: the region of interest the reader
	/// decodes (left, top, width, height). Edits are written like in the region of interest pane;
	/// closing writes the values still being edited.
	/// </summary>
	public class ImageAreaDialog : System.Windows.Forms.Form
	{
		private ManagerBase mManager;
		private bool mInitialized = false;
		private ROIContainer roiContainer;
		private System.Windows.Forms.Label labelNotConnected;
		private System.Windows.Forms.Button buttonClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the dialog; set Manager before showing it.
		/// </summary>
		public ImageAreaDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The manager whose main setup is shown.
		/// </summary>
		public ManagerBase Manager
		{
			get { return mManager; }
			set { mManager = value; }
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
		/// Shows the values of the main setup, or a note when no setup is loaded.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			roiContainer.SetLanguage();
			mInitialized = (mManager != null && mManager.SetupContainer != null && mManager.SetupContainer.MainSetup != null);
			roiContainer.Visible = mInitialized;
			labelNotConnected.Visible = !mInitialized;
			if (mInitialized)
			{
				roiContainer.Init(mManager.SetupContainer.MainSetup, mManager);
			}
		}

		/// <summary>
		/// Writes pending edits and releases the setup.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (mInitialized)
			{
				roiContainer.EnsureTransmitParams();
				roiContainer.UnInit(null, mManager);
				mInitialized = false;
			}
			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			this.roiContainer = new ROIContainer();
			this.labelNotConnected = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// roiContainer
			// 
			this.roiContainer.Location = new System.Drawing.Point(0, 0);
			this.roiContainer.Name = "roiContainer";
			this.roiContainer.Size = new System.Drawing.Size(320, 160);
			this.roiContainer.TabIndex = 0;
			// 
			// labelNotConnected
			// 
			this.labelNotConnected.Location = new System.Drawing.Point(16, 16);
			this.labelNotConnected.Name = "labelNotConnected";
			this.labelNotConnected.Size = new System.Drawing.Size(288, 32);
			this.labelNotConnected.Text = "No reader connected.";
			this.labelNotConnected.Visible = false;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(237, 164);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			// 
			// ImageAreaDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(324, 197);
			this.Controls.Add(this.roiContainer);
			this.Controls.Add(this.labelNotConnected);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageAreaDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Image Area";
			this.ResumeLayout(false);
		}
	}
}
