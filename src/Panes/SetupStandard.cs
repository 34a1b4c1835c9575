using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Standard view of one setup in the setup pane: the camera regulation of the setup (auto
	/// regulation and target brightness, or manual gain and exposure).
	/// </summary>
	public class SetupStandard : System.Windows.Forms.UserControl
	{
		private CameraControlContainer cameraControlContainer;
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
		}

		/// <summary>
		/// Shows the settings of the setup and follows their changes.
		/// </summary>
		public void Init(SetupTree setup, ManagerBase manager)
		{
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
			Height = cameraControlContainer.Bottom;
		}

		private void InitializeComponent()
		{
			this.cameraControlContainer = new CameraControlContainer();
			this.SuspendLayout();
			// 
			// cameraControlContainer
			// 
			this.cameraControlContainer.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainer.Name = "cameraControlContainer";
			this.cameraControlContainer.Size = new System.Drawing.Size(344, 288);
			this.cameraControlContainer.TabIndex = 0;
			// 
			// SetupStandard
			// 
			this.Controls.Add(this.cameraControlContainer);
			this.Name = "SetupStandard";
			this.Size = new System.Drawing.Size(336, 288);
			this.ResumeLayout(false);
		}
	}
}
