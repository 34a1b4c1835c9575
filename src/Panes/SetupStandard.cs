using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Standard view of one setup in the setup pane: the camera regulation of the setup (auto
	/// regulation and target brightness, or manual gain and exposure), and the button that sets
	/// the setup back to its defaults.
	/// </summary>
	public class SetupStandard : System.Windows.Forms.UserControl
	{
		private CameraControlContainer cameraControlContainer;
		private Button buttonResetSetup;
		private ManagerBase mManager;
		private int mId = -1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the view.
		/// </summary>
		public SetupStandard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the texts in the current language.
		/// </summary>
		public void SetLanguage()
		{
			cameraControlContainer.SetLanguage();
			buttonResetSetup.Text = UIResources.GetString("btnResetToDefaults");
		}

		/// <summary>
		/// Raised when the reader has set the setup back to its defaults and its values have been
		/// read again.
		/// </summary>
		public event EventHandler DefaultArrived;

		/// <summary>
		/// Shows the settings of the setup and follows their changes.
		/// </summary>
		public void Init(SetupTree setup, ManagerBase manager)
		{
			mManager = manager;
			mId = setup.Id;
			cameraControlContainer.Init(setup, manager);
		}

		/// <summary>
		/// Undoes Init (the setup may be null).
		/// </summary>
		public void UnInit(SetupTree setup, ManagerBase manager)
		{
			cameraControlContainer.UnInit(setup, manager);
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
		/// Keeps the height at the content's, whatever size the container gives the view.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			buttonResetSetup.Top = cameraControlContainer.Bottom;
			Height = buttonResetSetup.Bottom + 8;
		}

		private void buttonResetSetup_Click(object sender, EventArgs e)
		{
			if (mManager != null && mManager.Connected)
			{
				ManagerBase.DefaultWorker worker = mManager.GetDefaultWorker(mId.ToString());
				worker.Completed += new EventHandler(defaultWorker_Completed);
				worker.StartWorker();
			}
		}

		private void defaultWorker_Completed(object sender, EventArgs e)
		{
			if (DefaultArrived != null)
			{
				DefaultArrived(this, EventArgs.Empty);
			}
		}

		private void InitializeComponent()
		{
			this.cameraControlContainer = new CameraControlContainer();
			this.buttonResetSetup = new Button();
			this.SuspendLayout();
			// 
			// cameraControlContainer
			// 
			this.cameraControlContainer.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainer.Name = "cameraControlContainer";
			this.cameraControlContainer.Size = new System.Drawing.Size(344, 288);
			this.cameraControlContainer.TabIndex = 0;
			// 
			// buttonResetSetup
			// 
			this.buttonResetSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonResetSetup.Location = new System.Drawing.Point(200, 288);
			this.buttonResetSetup.Name = "buttonResetSetup";
			this.buttonResetSetup.Size = new System.Drawing.Size(128, 23);
			this.buttonResetSetup.TabIndex = 1;
			this.buttonResetSetup.Text = "Reset to Defaults";
			this.buttonResetSetup.Click += new System.EventHandler(this.buttonResetSetup_Click);
			// 
			// SetupStandard
			// 
			this.Controls.Add(this.cameraControlContainer);
			this.Controls.Add(this.buttonResetSetup);
			this.Name = "SetupStandard";
			this.Size = new System.Drawing.Size(336, 288);
			this.ResumeLayout(false);
		}
	}
}
