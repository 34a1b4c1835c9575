/*
 * Handles the main window's menu commands: trigger switching, firmware upload, image loading and
 * saving, saving and opening the configuration, apply, default and get-all, the grabber toggle,
 * help, about and exit. It also resets the status bar, applies branding and sets the version
 * string. Each device command first checks that mManager exists and is connected, then asks the
 * manager for a worker, wires its events and starts it. Long transfers keep their worker in a
 * last*Worker field and show a modal progress dialog; progress events update both the status bar
 * and that dialog. Completion, failure and cancel set both back to zero. The last folders chosen
 * for firmware, images and configurations are kept in fields and reused the next time a dialog
 * opens.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;
	using static Cognex.GalnoRia.DataMan.UIBase.ManagerBase;
	using Cognex.GalnoRia.DataMan.Utils;
	using System.IO;
	using System.Threading;
	using PinkieControls;
	using mshtml;

	/// <summary>
	/// Main window of the setup tool.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
	{
		/// <summary>
		/// Switch the on-line trigger state.
		/// </summary>
		/// <param name="on">
		/// - True if trigger on wanted,
		/// - False if trigger of wanted.
		/// </param>
		private void Trigger(bool on)
		{
			// The cached currentTriggerState filters repeats, so calling Trigger(true) twice in a
			// row sends only one command.
			if (on == currentTriggerState) 
			{
				return;
			}

			TriggerState nextTriggerState;
			if (on) 
			{
				nextTriggerState = TriggerState.On;
			}
			else 
			{
				nextTriggerState = TriggerState.Off;
			}

			// The cache is updated only after a worker has started, so a call made while
			// disconnected leaves the state unchanged and a later call tries again.
			if (mManager != null && mManager.Connected) 
			{
				mManager.GetSerialTriggerWorker(nextTriggerState).StartWorker();
				currentTriggerState = on;
			}
		}

		/// <summary>
		/// Switch the on-line trigger state.  Use F3 and F4 from the keyboard.  F3 and F4 allows the
		/// keys to be used to start/stop the system from within the unit document on the embedded
		/// color management screens.
		/// </summary>
		/// <param name="on">
		/// - True if trigger on wanted,
		/// - False if trigger off wanted.
		/// </param>
		private void TriggerF(bool on)
		{
			// Unlike Trigger, this neither reads nor updates currentTriggerState, so every key
			// press sends a command and the cached state stays as it was.
			TriggerState nextTriggerState;
			if (on) 
			{
				nextTriggerState = TriggerState.On;
			}
			else 
			{
				nextTriggerState = TriggerState.Off;
			}

			if (mManager != null && mManager.Connected) 
			{
				mManager.GetSerialTriggerWorker(nextTriggerState).StartWorker();
			}
		}

		private void menuButtonItemFirmwareUpdate_Activate(object sender, EventArgs e)
		{
			if (mManager != null && mManager.Connected) 
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = 
					UIResources.GetString("FileDialogAllFiles")   + "|*.*|" +
					UIResources.GetString("FileDialogFirmwareBinGz") + "|*.bin.gz";
				// FilterIndex is 1-based, so 2 preselects the .bin.gz entry rather than all files.
				openFileDialog.FilterIndex = 2;
				// The start folder is the common program files folder, then the branding subfolder
				// (or the resource fallback when branding gives none), then "Firmware".
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + Path.DirectorySeparatorChar;
				string programFilesSubFolder = CompanySpecificResources.ProgramFilesSubFolder;
				if (programFilesSubFolder != null)
				{
					folder = folder + programFilesSubFolder;
				}
				else
				{
					folder = folder + UIResources.GetString("ProgramFilesSubFolder");
				}
				folder = folder + Path.DirectorySeparatorChar + "Firmware";

				DisplayParameter devParam = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Device"];
				DisplayParameter devId = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"];
				// With both device values present, several model names are folded into one family
				// name before " Series" is appended. A device ID of 14 then replaces the whole
				// name. The ID must parse as an integer, or int.Parse throws.
				if (devId != null && devParam != null)
				{
					string device = devParam.Value;
					int devID = int.Parse(devId.Value);
					if (device.Equals("DM7550") || device.Equals("DM7500LR") || device.Equals("DM7550LR")) device = "DM7500";
					if (device.Equals("6320") || device.Equals("6300ILR") || device.Equals("6320ILR")) device = "6300";
					device = device + " Series";
					if (devID == 14) device = "DM100";
					// The device subfolder is used only if it exists on disk; otherwise the dialog
					// starts in the plain Firmware folder.
					if (Directory.Exists(folder + Path.DirectorySeparatorChar + device))
					{
						folder = folder + Path.DirectorySeparatorChar + device;
					}
				}
				else if (devParam != null)
				{
					// Without a device ID, the same model folding and " Series" suffix apply, but
					// the ID override cannot.
					string device = devParam.Value;
					if (device.Equals("DM7550") || device.Equals("DM7500LR") || device.Equals("DM7550LR")) device = "DM7500";
					if (device.Equals("6320") || device.Equals("6300ILR") || device.Equals("6320ILR")) device = "6300";
					device = device + " Series";
					if (Directory.Exists(folder + Path.DirectorySeparatorChar + device))
					{
						folder = folder + Path.DirectorySeparatorChar + device;
					}
				}
				Debug.print(this, 3, folder);
				// use the user set firmware folder if the open parameters dialog was 
				// shown at least once from the start.  otherwise we will always
				// start at the -correct- firmware folder first.
				if (openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder)
				{
					openFileDialog.InitialDirectory = folder;
				}
				else
				{
					openFileDialog.InitialDirectory = mCurFirmwareFolder;
				}				
				if (openFileDialog.ShowDialog(this) == DialogResult.OK) 
				{
					// we've shown the update firmware parameters dialog; stop
					// trying to always start at the "correct" firmware folder.
					openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder = false;
					// The chosen folder is remembered for the next dialog. firmwareUpdateCompleted
					// is cleared here so that only the Completed handler can set it again.
					mCurFirmwareFolder = Path.GetDirectoryName(openFileDialog.FileName);
					firmwareUpdateCompleted = false;

					ManagerBase.FirmwareUpdateWorker worker = mManager.GetFirmwareUpdateWorker(openFileDialog.FileName);
					// Kept in a field so the cancel handler, which gets only the dialog as sender,
					// can reach the running worker.
					lastFirmwareUpdateWorker = worker;
					worker.ProgressChanged += new ProgressReportHandler(firmwareUpdateWorker_ProgressChanged);
					worker.Completed		+= new EventHandler(firmwareUpdateWorker_Completed);
					worker.Failed			+= new TaskMessageHandler(firmwareUpdateWorker_Failed);

					// Attached on every upload; the cancel handler detaches it again after
					// cancelling.
					progressDialog.Cancelled += new EventHandler(firmwareUpdateWorker_Canceled);

					progressDialog.Text = UIResources.GetString("ProgressDialogCaption");

					progressDialog.LabelFilename.Text = UIResources.GetString("ProgressDialogLabelFilenameText") + "\n" 
						+ Path.GetFileName(openFileDialog.FileName);

					// The worker starts before ShowDialog because ShowDialog blocks until the
					// dialog is hidden. Its progress events fill the dialog while the dialog is
					// modal.
					worker.StartWorker();

					progressDialog.LabelPercent.Visible = true;
					progressDialog.LabelMessages.Visible = false;
					progressDialog.ButtonCancel.Enabled = true;
					progressDialog.LabelFilename.Visible = true;
					progressDialog.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");

					progressDialog.Value = 0;
					progressDialog.LabelMessages.Text = "";
					// Returns when the Canceled or Failed handler hides the dialog. On success the
					// dialog stays open, showing messages with Cancel disabled.
					progressDialog.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Eventhandler for the UpdateFirmware cancel button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void firmwareUpdateWorker_Canceled(object sender, System.EventArgs e)
		{
			// Hiding the dialog ends the modal ShowDialog call in the firmware handler.
			connectionPane.ShowMessageBoxes = true;
			progressDialog.Hide();
			statusBar.Value = 0;
			progressDialog.Value = 0;

			if (lastFirmwareUpdateWorker != null)
			{
				lastFirmwareUpdateWorker.Cancel();

				// Removing a new delegate with the same target and method detaches the earlier
				// subscription, so the next upload does not attach the handler twice.
				progressDialog.Cancelled -= new EventHandler(firmwareUpdateWorker_Canceled);
			}
		}

		/// <summary>
		/// Eventhandler for firmware update complete event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void firmwareUpdateWorker_Completed(object sender, System.EventArgs e)
		{
			// The dialog is not hidden here. It switches from the percent and file name view to
			// the message view and disables Cancel, so the user closes it.
			statusBar.Value = 0;
			progressDialog.Value = 0;

			progressDialog.LabelPercent.Visible = false;
			progressDialog.LabelFilename.Visible = false;
			progressDialog.LabelMessages.Visible = true;
			progressDialog.ButtonCancel.Enabled = false;

			// The success flag and the reboot reason are set last, after the dialog has switched
			// views.
			firmwareUpdateCompleted = true;
			lastRebootReason = LastRebootReason.FirmwareUpload;				
		}

		/// <summary>
		/// Eventhandler for firmware update failed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void firmwareUpdateWorker_Failed(object sender, TaskMessageArgs e)
		{
			// On failure the dialog is hidden, which ends the modal ShowDialog; both progress
			// values go back to zero.
			progressDialog.Hide();
			statusBar.Value = 0;
			progressDialog.Value = 0;
		}

		/// <summary>
		/// Eventhandler for firmware update progress event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void firmwareUpdateWorker_ProgressChanged(object sender, TaskProgressArgs e)
		{
			// Bounds are set before the value so the value lands inside the new range. For
			// example, after an earlier 0–100 range, an event with 0–500 at 250 would put 250
			// above the old maximum if the value were set first.
			statusBar.Minimum = e.Minimum;
			statusBar.Maximum = e.Maximum;
			statusBar.Value = e.Value;

			progressDialog.Minimum = e.Minimum;
			progressDialog.Maximum = e.Maximum;
			progressDialog.Value = e.Value;
		}

		/// <summary>
		/// Eventhandler for a progress event shown in the progress dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lbuw_ProgressChanged(object sender, TaskProgressArgs e)
		{
			// Same mirroring as the firmware progress handler, and it drives the firmware
			// progressDialog, not the image upload dialogs.
			statusBar.Minimum = e.Minimum;
			statusBar.Maximum = e.Maximum;
			statusBar.Value = e.Value;

			progressDialog.Minimum = e.Minimum;
			progressDialog.Maximum = e.Maximum;
			progressDialog.Value = e.Value;
		}

		private void menuButtonItemLoadImage_Activate(object sender, System.EventArgs e)
		{
			if (mManager != null && mManager.Connected) 
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = 
					UIResources.GetString("FileDialogAllFiles") + "|*.*|" +
					UIResources.GetString("FileDialogBitmap")	+ "|*.bmp|" +
					UIResources.GetString("FileDialogJpg")		+ "|*.jpg";
				// Index 1 preselects "all files", so both bitmaps and JPEGs show at first.
				openFileDialog.FilterIndex = 1;
				openFileDialog.InitialDirectory = mCurImageFolder;
				if (openFileDialog.ShowDialog(this) == DialogResult.OK) 
				{
					mCurImageFolder = Path.GetDirectoryName(openFileDialog.FileName);

					// When the grabber is still running, it is stopped first. The menu is checked,
					// and auto-transmit is turned off so that setting the two parameter values
					// does not send them on its own. Each is then sent by an explicit update
					// worker.
					if (!(menuButtonItemDisableGrabber.Checked))
					{
						menuButtonItemDisableGrabber.Checked = true;
						mManager.AutoTransmitParameterChanges = false;

						freezeImageParameter.Value = true;
						singleStepParameter.Value = true;

						lastFreezeImageParamUpdateWorker = mManager.GetParameterValueUpdateWorker(freezeImageParameter);
						lastSingleStepParamUpdateWorker = mManager.GetParameterValueUpdateWorker(singleStepParameter);

						// we need to wait for the update parameter workers to complete, as well
						// as restoring the mManager.AutoTransmitParameterChanges state
						lastFreezeImageParamUpdateWorker.StartWorker();
						// Both workers are started before either is waited on, so the two updates
						// can run side by side. The upload begins only after both have finished
						// and auto-transmit is back on.
						lastSingleStepParamUpdateWorker.StartWorker();
						lastFreezeImageParamUpdateWorker.WaitForFinish();
						lastSingleStepParamUpdateWorker.WaitForFinish();

						mManager.AutoTransmitParameterChanges = true;
					}
					
					// If the grabber was already disabled, the code skips straight to here without
					// touching the parameters.
					ManagerBase.ImageUploadWorker worker = mManager.GetImageUploadWorker(openFileDialog.FileName);
					lastImageUploadWorker = worker;
					worker.ProgressChanged += new ProgressReportHandler(imageUploadWorker_ProgressChanged);
					worker.Completed		+= new EventHandler(imageUploadWorker_Completed);
					worker.Failed			+= new TaskMessageHandler(imageUploadWorker_Failed);

					progressDialogImgUpload.Cancelled	+= new EventHandler(progressDialogImgUpload_Cancelled);

					progressDialogImgUpload.Text = UIResources.GetString("ProgressDialogImgUploadCaption");

					// As with firmware, the worker starts before the blocking ShowDialog.
					// Completed and Failed both hide the dialog, which ends the modal call.
					worker.StartWorker();

					progressDialogImgUpload.LabelPercent.Visible = true;
					progressDialogImgUpload.LabelMessages.Visible = false;
					progressDialogImgUpload.ButtonCancel.Enabled = true;
					progressDialogImgUpload.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");

					progressDialogImgUpload.Value = 0;
					progressDialogImgUpload.LabelMessages.Text = "";
					progressDialogImgUpload.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Eventhandler for imageUploadWorker_Completed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imageUploadWorker_Completed(object sender, System.EventArgs e)
		{
			// Unlike firmware completion, a finished image upload closes its dialog at once.
			progressDialogImgUpload.Hide();
			progressDialogImgUpload.Value = 0;
			statusBar.Value = 0;
		}

		/// <summary>
		/// Eventhandler for imageUploadWorker_Failed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imageUploadWorker_Failed(object sender, TaskMessageArgs e)
		{
			progressDialogImgUpload.Hide();
			progressDialogImgUpload.Value = 0;
			statusBar.Value = 0;
		}

		/// <summary>
		/// Eventhandler for imageUploadWorker_ProgressChanged event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imageUploadWorker_ProgressChanged(object sender, TaskProgressArgs e)
		{
			statusBar.Minimum = e.Minimum;
			statusBar.Maximum = e.Maximum;
			statusBar.Value = e.Value;

			progressDialogImgUpload.Minimum = e.Minimum;
			progressDialogImgUpload.Maximum = e.Maximum;
			progressDialogImgUpload.Value = e.Value;
		}

		/// <summary>
		/// Eventhandler for the imagesUploadWorker_Completed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imagesUploadWorker_Completed(object sender, System.EventArgs e)
		{
			// This and the Failed handler read lastImagesUploadWorker, so it must still refer to
			// the worker that raised the event. After unsubscribing, they null it, so only the
			// first of the two events finds it.
			progressDialogImagesUpload.Value = 0;
			statusBar.Value = 0;
			lastImagesUploadWorker.ProgressChanged -= new ProgressReportHandler(this.imagesUploadWorker_ProgressChanged);
			lastImagesUploadWorker.Completed -= new EventHandler(this.imagesUploadWorker_Completed);
			lastImagesUploadWorker.Failed -= new TaskMessageHandler(this.imagesUploadWorker_Failed);
			lastImagesUploadWorker = null;
		}

		/// <summary>
		/// Eventhandler for the imagesUploadWorker_Failed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imagesUploadWorker_Failed(object sender, TaskMessageArgs e)
		{
			progressDialogImagesUpload.Value = 0;
			statusBar.Value = 0;
			lastImagesUploadWorker.ProgressChanged -= new ProgressReportHandler(this.imagesUploadWorker_ProgressChanged);
			lastImagesUploadWorker.Completed -= new EventHandler(this.imagesUploadWorker_Completed);
			lastImagesUploadWorker.Failed -= new TaskMessageHandler(this.imagesUploadWorker_Failed);
			lastImagesUploadWorker = null;
			// Only the failure path sets codeArrivedForContinuingLoadImages; the completion path
			// leaves it as it was.
			codeArrivedForContinuingLoadImages = true;
		}

		/// <summary>
		/// Eventhandler for the imagesUploadWorker_ProgressChanged event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imagesUploadWorker_ProgressChanged(object sender, TaskProgressArgs e)
		{
			statusBar.Minimum = e.Minimum;
			statusBar.Maximum = e.Maximum;
			statusBar.Value = e.Value;

			progressDialogImagesUpload.Minimum = e.Minimum;
			progressDialogImagesUpload.Maximum = e.Maximum;
			progressDialogImagesUpload.Value = e.Value;
		}


		/// <summary>
		/// Checkes the Help menu if Help Pane is visible
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void containerBarHelp_VisibleChanged(object sender, System.EventArgs e)
		{
			// Keeps the Help menu check mark in step with the pane however its visibility changed,
			// including the toggles below.
			menuButtonItemHelp.Checked = containerBarHelp.Visible;
		}

		/// <summary>
		/// Handles Exit button selected in file menu.
		/// </summary>
		private void menuButtonItemExit_Activate(object sender, System.EventArgs e)
		{
			// otherwise when the embedded color management .net control window closes, an exception can
			// be thrown
			Cognex.GalnoRia.DataMan.Utils.UnhandledExceptionHandler.IgnoreExceptions = true;
			// The exception flag is set before Close so that it already applies while the window
			// shuts down.
			this.Close();
		}

		/// <summary>
		/// Hides / Shows Help Pane
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuButtonItemHelp_Activate(object sender, System.EventArgs e)
		{
			// Panes are compared by their localized names. On the results pane with results shown,
			// help replaces the results bar and helpCurrentlyOpen records that swap; everywhere
			// else help just toggles.
			if (currentPane.MenuItemName.Equals(UIResources.GetString("ResultsPaneName")))
			{
				if (containerBarResults.Visible)
				{
					helpCurrentlyOpen = true;
					containerBarHelp.Visible = true;   
					containerBarResults.Visible = false;             
				}
				else
				{                     
					containerBarHelp.Visible = !containerBarHelp.Visible;
				}                    
			}                   
			else 
			{
				containerBarHelp.Visible = !containerBarHelp.Visible;
			}
		}

		private void menuButtonItemAbout_Activate(object sender, System.EventArgs e)
		{		
			// Shows the about texts, which BrandForm may have replaced, and versionString from
			// SetVersionString.
			AboutDialog dlg = new AboutDialog(aboutText, versionString, aboutCopyrightText, aboutLinkText);
			dlg.ShowDialog(this);
		}

		private void menuButtonItemSaveConfig_Activate(object sender, System.EventArgs e)
		{
			if (mManager != null && mManager.Connected)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = UIResources.GetString("FileDialogAllFiles")        + "|*.*|" + 
					UIResources.GetString("FileDialogConfiguration") + "|*.cfg";
				// Index 2 preselects the .cfg filter; the same folder field is shared with opening
				// a configuration.
				saveFileDialog.FilterIndex = 2;
				saveFileDialog.InitialDirectory = mCurConfigFolder;
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					mCurConfigFolder = Path.GetDirectoryName(saveFileDialog.FileName);
					// The second argument passes whether the menuButtonItemViewSecret item is
					// visible. The worker's outcome is not watched, since no handlers are
					// attached.
					mManager.GetSaveConfigWorker(saveFileDialog.FileName,  menuButtonItemViewSecret.Visible).StartWorker();
				}
			}
		}

		/// <summary>
		/// Eventhandler for Load Config button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuButtonItemOpenConfig_Activate(object sender, System.EventArgs e)
		{				
			if (mManager != null && mManager.Connected) 
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = UIResources.GetString("FileDialogAllFiles")         + "|*.*|" +
					UIResources.GetString("FileDialogConfiguration")+ "|*.cfg";
				openFileDialog.FilterIndex = 2;
				openFileDialog.InitialDirectory = mCurConfigFolder;
				if (openFileDialog.ShowDialog(this) == DialogResult.OK) 
				{
					mCurConfigFolder = Path.GetDirectoryName(openFileDialog.FileName);
					// Only Failed is wired; on success nothing is reported from this form.
					ManagerBase.OpenConfigWorker worker = mManager.GetOpenConfigWorker(openFileDialog.FileName);
					worker.Failed += new TaskMessageHandler(openConfigWorker_Failed);
					worker.StartWorker();
				}
			}
		}
		/// <summary>
		/// Displays a message box with an error message from the worker thread
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void openConfigWorker_Failed(object sender, TaskMessageArgs e)
		{
			// Shows the worker's failure text in a modal box owned by the main window.
			MessageBox.Show (this, e.Message, UIResources.GetString("Error"), MessageBoxButtons.OK);
		}

		private void menuButtonItemApply_Activate(object sender, System.EventArgs e)
		{
			if (mManager != null && mManager.Connected)
			{
				// The change flag is cleared before the apply worker starts.
				mManager.AnyParameterChanges = false;

				mManager.GetApplyWorker().StartWorker();
			}
		}

		private void menuButtonItemDefaultAll_Activate(object sender, System.EventArgs e)
		{
			if (mManager != null && mManager.Connected) 
			{
				// An empty string is passed to the default worker for the "all" case. Afterwards,
				// the data formatting and data validation panes, where they exist, go back to
				// their first tab.
				mManager.GetDefaultWorker(string.Empty).StartWorker();
				// reset the web page to it's default state
				if (panes.Contains(UIResources.GetString("DataFormattingPaneName")))
					((DataFormattingPane)panes[UIResources.GetString("DataFormattingPaneName")]).TabPage = 0;
				if (panes.Contains(UIResources.GetString("DataValidationPaneName")))
					((DataValidationPane)panes[UIResources.GetString("DataValidationPaneName")]).TabPage = 0;
			}
		}

		private void menuButtonItemGetAll_Activate(object sender, System.EventArgs e)
		{
			if (mManager != null && mManager.Connected) 
			{
				mManager.GetGetAllWorker().StartWorker();
			}
		}

		/// <summary>
		/// Event Handler for Menu Button Disable Grabber
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuButtonItemDisableGrabber_Activate(object sender, System.EventArgs e)
		{
			if (mManager != null && mManager.Connected) 
			{
				// Both parameters follow the new check state. Unlike loading an image, no update
				// workers are started here and auto-transmit is left alone.
				menuButtonItemDisableGrabber.Checked = !menuButtonItemDisableGrabber.Checked;
				freezeImageParameter.Value = menuButtonItemDisableGrabber.Checked;
				singleStepParameter.Value = menuButtonItemDisableGrabber.Checked;
			}
		}

		/// <summary>
		/// Sets the Statusbar text to "Connecting..."
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void connectionPane_ConnectClicked(object sender, System.EventArgs e)
		{
			statusBarPanelStatus.Text = UIResources.GetString("connectingString");
		}
        
        private void connectionPane_ConnectFailed(object sender, System.EventArgs e)
        {
                // While a progress dialog is open, the handler waits about one second (10 × 100
                // ms) and pumps messages with DoEvents so the UI stays live. If the connection
                // pane still reports disconnected, it raises OnConnectionWanted to ask for a
                // reconnect.
                statusBarPanelStatus.Text = UIResources.GetString("FormMainDisconnected");
                if (progressDialog.Visible)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        // give process a little time						
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    if (connectionPane.IsDisconnected())
                    {
                        OnConnectionWanted(EventArgs.Empty);
                    }
                }           
        }

		/// <summary>
		/// Resets all fields of the statusbar
		/// </summary>
		private void ResetStatusBarFields()
		{
			// Clears the arrival, code, setup and train panels and waitingInfoTxt. Any exception
			// is logged at level 3 instead of being passed on.
			try
			{
				statusBarPanelStatus.Text			= UIResources.GetString("FormMainDisconnected");
				statusBarPanelArrival.Text			= "";
				statusBarPanelCode.Text				= "";				
				waitingInfoTxt						= null;
				statusBarPanelSetup.Text			= "";
				statusBarPanelTrain.Text			= "";
			}
			catch (Exception ex)
			{
				Debug.print(this, 3, ex);
			}
		}

		/// <summary>
		/// Change the UI if the branding changes.
		/// </summary>
		private void BrandForm()
		{
			// Each branding value replaces the built-in default only when it is non-null; a
			// missing value keeps the existing one.
			string s = CompanySpecificResources.ApplicationTitle;
			if (s != null)
			{
				this.Text = s;
			}

			System.Drawing.Icon i = CompanySpecificResources.ApplicationIcon;
			if (i != null)
			{
				this.Icon = i;
			}

			s = CompanySpecificResources.AboutText;
			if (s != null)
			{
				aboutText = s;
			}

			s = CompanySpecificResources.AboutCopyrightText;
			if (s != null)
			{
				aboutCopyrightText = UIResources.GetString("AboutCopyrightFirst") + " " + s;
			}
        
			s = CompanySpecificResources.AboutLinkText;
			if (s != null)
			{
				aboutLinkText = s;
			}

			s = CompanySpecificResources.KnowledgebaseLocation;
			if (s != null)
			{
				mKnowledgeBaseFile = s;
			}    
			s = CompanySpecificResources.ApplicationDataFolder;
			if (s != null)
			{
				mApplicationDataFolder = s;
				// The debug branding folder is two levels above the data folder. For example,
				// "C:\A\B\C" becomes "C:\A\B\C\..\..", which is C:\A.
				Debug.BrandingFolder = s + "\\..\\..";
			}
		}

		/// <summary>
		/// Reads the versionstring from the exeutable and applies it
		/// to the "about" text.
		/// </summary>
		private void SetVersionString()
		{
			bool development = false;
			// mOnlyEnglish is fixed to true here, so the language menu is always hidden.
			mOnlyEnglish = true;
			menuBarItemLanguage.Visible = !mOnlyEnglish;
			
			if (development)
			{
				versionString = "Development: ";
				FileInfo fileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
				versionString += fileInfo.LastWriteTime.ToString();			
			}
			else
			{
				// The About dialog shows "Version " followed by the version_str resource.
				versionString = "Version "+UIResources.GetString("version_str");
			}

			Debug.print(this, 3, "Executable Path: " + System.Windows.Forms.Application.ExecutablePath);
			Debug.print(this, 1, "SetupTool Version: " + versionString);

			// Logs the OS platform and version parts in the order major, minor, revision, build.
			Debug.print(this, 3, "Win Version: " +
				System.Environment.OSVersion.Platform.ToString() + " " +
				System.Environment.OSVersion.Version.Major.ToString() + " " +
				System.Environment.OSVersion.Version.Minor.ToString() + " " +
				System.Environment.OSVersion.Version.Revision.ToString() + " " +
				System.Environment.OSVersion.Version.Build.ToString()
				);			
		}

		private void buttonItemSave_Activate(object sender, System.EventArgs e)
		{
			// The toolbar button and the menu item share one save routine.
			SaveImage();
		}

		private void menuButtonItemSaveImage_Activate(object sender, System.EventArgs e)
		{
			SaveImage();
		}

		private void SaveImage()
		{
			// Saving needs a results pane holding an image and a live connection; otherwise
			// nothing happens.
			if ((panes[UIResources.GetString("ResultsPaneName")] != null) &&
				(((ResultsPane)panes[UIResources.GetString("ResultsPaneName")]).GetPictureBoxImage != null) &&
				(mManager.Connected))
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				System.Drawing.Image picImage = ((ResultsPane)panes[UIResources.GetString("ResultsPaneName")]).GetPictureBoxImage;
				// The filter follows the image's own raw format, JPEG or BMP; any other format
				// leaves the dialog without a filter.
				if (picImage.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
				{
					saveFileDialog.Filter = UIResources.GetString("FileDialogJpg") + "|*.jpg";
				}
				else if (picImage.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Bmp.Guid)
				{
					saveFileDialog.Filter = UIResources.GetString("FileDialogBitmap") + "|*.bmp";
				} 
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.InitialDirectory = mCurImageFolder;
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK) 
				{
					// The image folder is shared with image loading, so both dialogs open where
					// the last one was used.
					mCurImageFolder = Path.GetDirectoryName(saveFileDialog.FileName);
					// Save with only a file name keeps the image's own encoding, which is why the
					// filter offers just the matching extension.
					picImage.Save(saveFileDialog.FileName);		
				}
			}
		}
	}
}
