/*
 * Shows a modal dialog that switches the reader's code quality mode to On, turns code quality on,
 * and shows the live snapshot with its SVG overlay until a read result carries code quality data,
 * which closes it with OK. Closing the dialog in any other way gives Cancel: the button, a lost
 * connection, or the mode being changed away from On by another party. Ctrl+T holds a serial
 * trigger on while T is down. When the dialog closes, it puts back the prior mode, but only if the
 * mode still reads On, and it unhooks its handlers. If there is no manager or either parameter is
 * missing, the dialog hides itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Business;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for CalibrationDialog.
	/// </summary>
	public class CalibrationDialog : Form
	{
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter codeQualityModeParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter codeQualityEnabledParameter;
		/// <summary>
		/// Mode value read before the constructor forced On, written back by the closing handler.
		/// </summary>
		private int currentModeVal;
		
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelText;

		private Viewer viewer;

		/// <summary>
		/// Keys into the main setup's content data objects; a key that finds no parameter hides the
		/// dialog.
		/// </summary>
		private string codeQualityModePathId = "/Code Quality Settings/Code Quality Mode";
		private string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True only after an On trigger worker was started, so a repeated key-down does not start
		/// it again.
		/// </summary>
		bool currentTriggerState = false;
		private ManagerBase mManager;

		public CalibrationDialog(ManagerBase manager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// With no manager, the early return leaves mManager and both parameters null, so the
			// closing handler does nothing.
			if (manager == null)
			{
				this.Hide();
				return;
			}
			mManager = manager;
			// Localized strings replace the designer placeholders for the title, the button and
			// the label.
			this.Text = UIResources.GetString("CalibrationDialogName");
			this.buttonClose.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");
			this.labelText.Text = UIResources.GetString("CalibrationDialogText");
			// Every manager subscription made here is removed again in the closing handler,
			// including the connection-lost subscription.
			manager.CodeReadArrived += new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeHandler(manager_CodeReadArrived);

			// The viewer is built here, not in the designer, and sits above the label, which
			// starts at y 224.
			viewer = new Viewer();
			viewer.PictureBox = new Cognex.GalnoRia.DataMan.UIBase.Controls.SvgOverlayPicutreBox();
			viewer.Image = null;
			viewer.BackColor = Color.Black;
			viewer.Location = new Point(24, 24);
			viewer.Size = new Size(232, 176);

			this.Controls.Add(viewer);
			manager.PresentationSvgArrived +=new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotHandler(manager_PresentationSvgArrived);

			this.codeQualityModeParameter = (EnumerationParameter)manager.SetupContainer.MainSetup.ContentDataObjects[codeQualityModePathId];
			this.codeQualityEnabledParameter = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObjects[codeQualityEnabledPathId];
			if ((this.codeQualityModeParameter == null) || (this.codeQualityEnabledParameter == null))
			{
				this.Hide();
			}
			else
			{
				// The prior mode is saved before the On write, or the value to restore would be
				// lost.
				currentModeVal = this.codeQualityModeParameter.Value;
				codeQualityModeParameter.Value = (int)Cognex.GalnoRia.DataMan.Business.CodeQualityModeValue.On;
				Debug.print(this, Debug.MessageLevel.ProdDiagnostic, System.Environment.StackTrace);
				// Subscribed only after On is written, from here on any value other than On
				// cancels the dialog.
				this.codeQualityModeParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityModeParameter_ValueChanged);
				this.codeQualityEnabledParameter.Value = true;
			}
			manager.ConnectionLost += new EventHandler(manager_ConnectionLost);
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		//Required method for designer support - do not modify
		//the contents of this method with the code editor.
		//
		private void InitializeComponent()
		{
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(104, 296);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "C";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CalibrationDialog_KeyUp);
            this.buttonClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CalibrationDialog_KeyDown);
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(24, 224);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(232, 64);
            this.labelText.TabIndex = 1;
            this.labelText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CalibrationDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(274, 335);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationDialog";
            this.ShowInTaskbar = false;
            this.Text = "DataMatrixDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CalibrationDialog_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CalibrationDialog_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CalibrationDialog_KeyUp);
            this.ResumeLayout(false);

		}
		#endregion		

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void manager_CodeReadArrived(object sender, Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			DataManReadResult r = e.Result;
			// Results without code quality data are ignored and the dialog stays open.
			if (r.CodeQualityStatus != DataManResultAvailability.Available)
			{
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();

		}

		private void manager_PresentationSvgArrived(object sender, Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotEventArgs e)
		{
			// Each snapshot replaces the last image and its overlay.
			viewer.Image = e.Snapshot.SnapshotImage;
			viewer.BackColor = Color.Black;
			((SvgOverlayPicutreBox)viewer.PictureBox).SvgOverlay = e.Snapshot.SvgData;
		}

		/// <summary>
		/// The previous mode is written back when the mode still reads On, as the constructor set
		/// it; a mode changed from elsewhere stays as it is.
		/// </summary>
		private void CalibrationDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ((codeQualityModeParameter != null) && (codeQualityModeParameter.Value == (int)CodeQualityModeValue.On))
			{
				this.labelText.Text += UIResources.GetString("CalibrationDialogTextCompleted");
				// Unhooked before the write, so that putting the prior mode back does not cancel the
				// dialog's result.
				this.codeQualityModeParameter.ValueChanged -=new ParameterValueChangedHandler(codeQualityModeParameter_ValueChanged);
				codeQualityModeParameter.Value = currentModeVal;
				Debug.print(this, Debug.MessageLevel.ProdDiagnostic, System.Environment.StackTrace);
			}
			// The -= calls match the added delegates because each one names the same handler
			// method on this instance.
			if (mManager != null)
			{
				mManager.CodeReadArrived -= new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeHandler(manager_CodeReadArrived);
				mManager.PresentationSvgArrived -= new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotHandler(manager_PresentationSvgArrived);
				mManager.ConnectionLost -= new EventHandler(manager_ConnectionLost);
				// Covers the case where the mode no longer read On, which skipped the first
				// removal above.
				if (this.codeQualityModeParameter != null)
				{
					this.codeQualityModeParameter.ValueChanged -=new ParameterValueChangedHandler(codeQualityModeParameter_ValueChanged);
				}
			}

		}

		private void CalibrationDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Wired on both the form and the button, so the key works whichever one has focus.
			if (e.KeyCode.Equals(Keys.T) && (e.Control)) 
			{	
				Trigger(true);
				e.Handled = true;
			}		
		}

		private void CalibrationDialog_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Release of T alone stops the trigger, whether or not Ctrl is still down.
			if (e.KeyCode.Equals(Keys.T) && (currentTriggerState)) 
			{	
				Trigger(false);
			}		
		}


		private void Trigger(bool on)
		{
			// Example: key auto-repeat sends Trigger(true) again while the state is already true,
			// and it returns here.
			if (on == currentTriggerState)
			{
				return;
			}
			Cognex.GalnoRia.DataMan.Business.TriggerState triggerState;
			if(on)
			{
				triggerState = Cognex.GalnoRia.DataMan.Business.TriggerState.On;
			}
			else
			{
				triggerState = Cognex.GalnoRia.DataMan.Business.TriggerState.Off;
			}
			// The state changes only when a worker was started, so a press made while disconnected
			// can be retried later.
			if ((mManager != null) && (mManager.Connected))
			{
				mManager.GetSerialTriggerWorker(triggerState).StartWorker();
				currentTriggerState = on;
			}
		}

		private void codeQualityModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (codeQualityModeParameter.Value != (int)CodeQualityModeValue.On)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
		}

		private void manager_ConnectionLost(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		 
	}
}
