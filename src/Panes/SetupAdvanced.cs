using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Advanced view of one setup in the setup pane: the camera regulation of the standard view
	/// and, below it, the choice of the light pipe quadrants that light the code.
	/// </summary>
	public class SetupAdvanced : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The quadrant parameters LightPipeRadioButtons needs all of.
		/// </summary>
		private static readonly string[] mLightPipePathIds = new string[]
			{ "/Camera/North", "/Camera/East", "/Camera/South", "/Camera/West" };

		private CameraControlContainer cameraControlContainer;
		private LightPipeRadioButtons lightPipeRadioButtons;
		private bool mLightPipeShown = true;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the view.
		/// </summary>
		public SetupAdvanced()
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
		/// Shows the settings of the setup and follows their changes. The light pipe choice is
		/// shown only when the setup has all four quadrant parameters.
		/// </summary>
		public void Init(SetupTree setup, ManagerBase manager)
		{
			cameraControlContainer.Init(setup, manager);

			bool lightPipe = true;
			foreach (string pathId in mLightPipePathIds)
			{
				lightPipe = lightPipe && (setup.ContentDataObjects[pathId] != null);
			}
			mLightPipeShown = lightPipe;
			lightPipeRadioButtons.Visible = lightPipe;
			PerformLayout();
			if (lightPipe)
			{
				lightPipeRadioButtons.Init(setup);
			}
		}

		/// <summary>
		/// Undoes Init for the camera settings (the setup may be null).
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
			Height = mLightPipeShown ? lightPipeRadioButtons.Bottom : cameraControlContainer.Bottom;
		}

		private void InitializeComponent()
		{
			this.cameraControlContainer = new CameraControlContainer();
			this.lightPipeRadioButtons = new LightPipeRadioButtons();
			this.SuspendLayout();
			// 
			// cameraControlContainer
			// 
			this.cameraControlContainer.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainer.Name = "cameraControlContainer";
			this.cameraControlContainer.Size = new System.Drawing.Size(344, 288);
			this.cameraControlContainer.TabIndex = 0;
			// 
			// lightPipeRadioButtons
			// 
			this.lightPipeRadioButtons.Location = new System.Drawing.Point(0, 288);
			this.lightPipeRadioButtons.Name = "lightPipeRadioButtons";
			this.lightPipeRadioButtons.Size = new System.Drawing.Size(336, 56);
			this.lightPipeRadioButtons.TabIndex = 1;
			// 
			// SetupAdvanced
			// 
			this.Controls.Add(this.cameraControlContainer);
			this.Controls.Add(this.lightPipeRadioButtons);
			this.Name = "SetupAdvanced";
			this.Size = new System.Drawing.Size(336, 344);
			this.ResumeLayout(false);
		}
	}
}
