/*
 * Form event handlers that react to reader events and switch between the basic, advanced and
 * secret views of the main window. The reader events report code reads, setup changes, messages,
 * errors, busy state and lost connections, and the handlers turn them into status bar text, log
 * files, message boxes and progress dialog updates. Key presses and menu buttons drive the view
 * logic. SwitchPaneAccessMethod unlocks or hides the secret items, SecretViewMode enters or leaves
 * the secret pane, and ToggleViewMode flips between basic and advanced. The view methods share
 * viewMenuMode, currentViewMode, helpCurrentlyOpen and tasksCurrentlyOpen, so the help and task
 * bars come back as they were when a temporary view closes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using TD.SandBar;
using PinkieControls;
using System.Data;
using System.Text;

namespace Cognex.GalnoRia.DataMan.UI
{
	public partial class FormMain : Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
	{
		// *****************************************************************************************
		private void UnInit()
		{
			// Detaches this form's handlers from the reader parameters so they stop calling the
			// form. Each parameter is checked for null because it may never have been obtained,
			// for example when no reader was connected.
			if (freezeImageParameter != null) 
				freezeImageParameter.ValueChanged -= new ParameterValueChangedHandler(freezeImageParameter_ValueChanged);
			if (singleStepParameter != null)
				singleStepParameter.ValueChanged -= new ParameterValueChangedHandler(singleStepParameter_ValueChanged);
			if(codeQualityModeParameter != null)
			{
				codeQualityModeParameter.ValueChanged -=new ParameterValueChangedHandler(codeQualityModeParameter_ValueChanged);
			}
			if(learnedSymbologyParameter != null)
			{
				learnedSymbologyParameter.ValueChanged -=new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(learnedInfoParameter != null)
			{
				learnedInfoParameter.ValueChanged -=new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
		}// *****************************************************************************************
		/// <summary>
		/// Appends the code to codes.log in the user's Personal folder, marks the Results pane for
		/// showing when any validation or quality option is on, and updates the status bar for good
		/// reads only.
		/// </summary>
		private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
		{
			//write to file the result with time
			string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\codes.log";

			// Millisecond timestamp that prefixes each log line, giving lines such as
			// "14:03:07.125 ABC123".
			string time=System.DateTime.Now.ToString("HH:mm:ss.fff");

			// The three autosave choices are tested in order, so "all" takes precedence and at
			// most one line is written per read. Each branch opens the file in append mode and
			// closes it at once.
			if (menuButtonItemAutosaveCodesAll.Checked)
			{
				StreamWriter sw = new StreamWriter(path, true);
				sw.WriteLine(time+" "+e.Result.CodeString);
				sw.Close();
			}
			else if (menuButtonItemAutosaveCodesGoodRead.Checked && e.Result.GeneralStatus == DataManResultAvailability.Good)
			{
				StreamWriter sw = new StreamWriter(path, true);
				sw.WriteLine(time+" "+e.Result.CodeString);
				sw.Close();
			}
			else if (menuButtonItemAutosaveCodesBadRead.Checked && e.Result.GeneralStatus != DataManResultAvailability.Good)
			{
				StreamWriter sw = new StreamWriter(path, true);
				sw.WriteLine(time+" "+e.Result.CodeString);
				sw.Close();
			}

			// A parameter that was never fetched is null and counts as off. If any one of these
			// options is on, the read carries result details worth showing.
			if ((dodUid1DParameter !=null && dodUid1DParameter.Value == true) ||
				(dodUidDMParameter != null && dodUidDMParameter.Value == true) ||
				(dodUidQRParameter != null && dodUidQRParameter.Value == true) ||
				(iso1DParameter != null && iso1DParameter.Value == true) ||
				(isoDMParameter != null && isoDMParameter.Value == true) ||
				(isoQRParameter != null && isoQRParameter.Value == true) ||
				(paternMatch1DParameter != null && paternMatch1DParameter.Value == true) ||
				(paternMatchDMParameter != null && paternMatchDMParameter.Value == true) ||
				(paternMatchQRParameter != null && paternMatchQRParameter.Value == true) ||
				(matchStringValidation1DParameter != null && matchStringValidation1DParameter.Value == true) ||
				(matchStringValidationDMParameter != null && matchStringValidationDMParameter.Value == true) ||
				(matchStringValidationQRParameter != null && matchStringValidationQRParameter.Value == true) ||
				(codeQualityModeParameter != null && codeQualityModeParameter.Value == true)
				)
			{
				// Shows the Results bar in place of the Help bar, but only when the Results pane
				// is current and the bar is hidden. Help's visibility is saved first so that
				// leaving the secret view can restore it.
				if (currentPane.MenuItemName.Equals(UIResources.GetString("ResultsPaneName"))
					&& !containerBarResults.Visible)
				{
					helpCurrentlyOpen = containerBarHelp.Visible;
					containerBarResults.Visible = true;
					containerBarHelp.Visible = false;
					this.menuButtonItemRAResults.Enabled = true;
				}
			}

			// Every result, good or bad, is kept, and the flag tells the image-loading loop that a
			// result arrived. Only good results go on to lastCodeReadResult and the status bar.
			lastGoodBadCodeReadResult = e.Result;
			codeArrivedForContinuingLoadImages = true;
			// Set status bar information to the primary result
			if (e.Result.GeneralStatus != DataManResultAvailability.Good)
			{
				return;
			}
			try
			{
				lastCodeReadResult = e.Result;

				// Calling the resize handler by hand re-lays out the status bar panels for the new
				// code text. The full text stays available in the tooltip.
				statusBarPanelArrival.Text = UIResources.GetString("StatusBarHeadingTimeStamp") + " " + lastCodeReadResult.TimeStamp.ToLongTimeString();
				mCodeStringOrig = UIResources.GetString("StatusBarHeadingReadCode") + " " + lastCodeReadResult.CodeString;
				toolTip1.SetToolTip(statusBar, mCodeStringOrig);
				statusBar_Resize(this,EventArgs.Empty);

			}
			catch (Exception ex)
			{
				Debug.print(this,3,ex);
			}
		}// *****************************************************************************************
		/// <summary>
		/// Shows the active setup name in the status bar. The content is either a setup index ("0"
		/// for the main setup) or, when the main setup has a /Info/BaseVersion entry, a text whose
		/// alphanumerics form a resource key.
		/// </summary>
		private void mManager_InfoArrived(object sender, HttpPutCodeResult e)
		{
			// setting the status bar to the specified text
			lastInfoTxt = e.Content;
			// Setups are not loaded yet, so the content is parked in waitingInfoTxt. It is cleared
			// as soon as a call finds the setups present.
			if (mManager.SetupContainer == null || mManager.SetupContainer.MainSetup == null 
				|| mManager.SetupContainer.AdditionalSetups == null)
			{
				waitingInfoTxt = e.Content;
				return;
			}
			waitingInfoTxt = null;
			if (mManager.SetupContainer.MainSetup.ContentDataObjects[@"/Info/BaseVersion"] == null)
			{
				if (e.Content == "0") // this value indicates main setup
				{
					if (mManager.SetupContainer.MainSetup.NameTranslated != null)
					{
						statusBarPanelSetup.Text = mManager.SetupContainer.MainSetup.NameTranslated;
					}
					else
					{
						statusBarPanelSetup.Text = UIResources.GetString("MainSetupName");
					}
				}
				else //additional setup
				{
					try
					{
						// Any non-numeric or out-of-range content throws here and is only logged
						// by the catch below. A missing setup at a valid index is logged and left
						// as it is.
						if (mManager.SetupContainer.AdditionalSetups[int.Parse(e.Content)] == null)
						{
							Debug.print(this, 3, e.Content);
							return;
						}
						if (mManager.SetupContainer.AdditionalSetups[int.Parse(e.Content)].NameTranslated != null)
						{
							statusBarPanelSetup.Text = mManager.SetupContainer.AdditionalSetups[int.Parse(e.Content)].NameTranslated;
						}
						else
						{
							// An unnamed additional setup is shown as the default name plus its
							// index, for example the default name followed by "3".
							statusBarPanelSetup.Text = UIResources.GetString("DefaultSetupName") + e.Content;
						}
					}
					catch (Exception)
					{
						Debug.print(this, 3, "mManager_infoarrived info wasn't good");
					}
				}
			}
			else if (e.Content != null) //Is base version
			{
				string toSearch = e.Content;
				// The pattern also matches empty runs, so joining every match keeps only the
				// letters and digits. For example, "v1.2-beta" gives the matches "v1", "2" and
				// "beta" plus empty ones, which join to "v12beta".
				Regex r = new Regex("[A-Za-z0-9]*");
				MatchCollection matches = r.Matches(toSearch);
				string regularText = "";
				for (int i = 0; i < matches.Count; i++)
				{
					regularText = regularText + matches[i].Value;
				}
				string tempText;
				try
				{
					// The stripped text is looked up as a resource key. If the lookup throws or
					// returns null, the raw content is shown unchanged.
					tempText = UIResources.GetString(regularText);
				}
				catch (Exception)
				{
					tempText = null;
				}
				if (tempText == null)
				{
					tempText = toSearch;
				}
				statusBarPanelSetup.Text = tempText;
			}
		}// *****************************************************************************************
		/// <summary>
		/// Sends a reader message to one place. It goes to the progress dialog while that dialog is
		/// open, to load_images_result.txt in the Personal folder while images are loading, and to
		/// an information box otherwise.
		/// </summary>
		private void mManager_MessageArrived(object sender, HttpPutCodeResult e)
		{
			if (mManager.SetupContainer == null)
			{
				return;
			}
			
			// Each message goes on its own line in the dialog's label, so messages pile up for the
			// whole operation.
			if (progressDialog.Visible)
			{
				progressDialog.LabelMessages.Text += (e.Content + "\n");
			}
			else if (loadImagesRunning)
			{
				// Write failures are swallowed so a logging problem cannot stop an image-loading
				// run. The writer is closed in finally whenever it was opened.
				StreamWriter sw = null;
				try
				{
					sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+Path.DirectorySeparatorChar+"load_images_result.txt",true);
					sw.WriteLine(e.Content);
				} 
				catch (Exception)
				{
				}
				finally
				{
					if (sw != null)
					{
						sw.Close();
					}
				}
			}
			else
			{
			
                MessageBox.Show(this, e.Content, UIResources.GetString("MessageBoxMessageCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}// *****************************************************************************************
		/// <summary>
		/// Routes an error the same way as a message, except that no progress-dialog label text is
		/// added. Any open progress operation is then stopped.
		/// </summary>
		private void mManager_ErrorArrived(object sender, HttpPutCodeResult e)
		{
			// The flag is set on every error, so code waiting on a download can see that one
			// failed.
			mErrorArrivedDuringVsBmpDownload = true;
			if (loadImagesRunning)
			{
				StreamWriter sw = null;
				try
				{
					sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+Path.DirectorySeparatorChar+"load_images_result.txt",true);
					sw.WriteLine(e.Content);
				} 
				catch (Exception)
				{
				}
				finally
				{
					if (sw != null)
					{
						sw.Close();
					}
				}
			}
			else
			{
                MessageBox.Show(this, e.Content, UIResources.GetString("MessageBoxErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// An error ends the running operation. The dialog closes, both progress bars reset to
			// 0, and any firmware update worker is cancelled with its cancel handler detached so
			// the dialog cannot call it again.
			if (progressDialog.Visible)
			{
				progressDialog.Hide();
				progressDialog.Value = statusBar.Value = 0;
				if (lastFirmwareUpdateWorker != null)
				{
					lastFirmwareUpdateWorker.Cancel();
					progressDialog.Cancelled -= new EventHandler(firmwareUpdateWorker_Canceled);
				}
			}
		}// *****************************************************************************************
		/// <summary>
		/// Shows the wait cursor while the manager is busy. Nothing changes before a setup
		/// container exists.
		/// </summary>
		private void mManager_BusyChanged(object sender, EventArgs e)
		{
			if (mManager.SetupContainer == null)
			{
				return;
			}
			if (mManager.Busy)
			{
				this.Cursor = Cursors.WaitCursor;
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
		}// *****************************************************************************************
		/// <summary>
		/// Handles a dropped reader connection. A disconnect during firmware update or feature key
		/// upload can be expected, because the reader restarts, so the code tries to reconnect. In
		/// every other case it warns the user.
		/// </summary>
		private void mManager_ConnectionLost(object sender, EventArgs e)
		{
			// The dialog stays open only if a firmware update or feature key upload has completed.
			// Otherwise the lost connection ends the operation.
			if (!firmwareUpdateCompleted && !featurekeyUploadCompleted && progressDialog.Visible)
			{
				progressDialog.Hide();
			}
			if (progressDialog.Visible)
			{
				// Waits about 5 seconds (50 × 100 ms) while still handling window messages so the
				// UI stays responsive. Then it reconnects if still disconnected and turns the
				// Cancel button into a Close button.
				connectionPane.ShowMessageBoxes = false;
				for(int i = 0; i < 50; ++i)
				{
					Thread.Sleep(100);
					Application.DoEvents();
				}
				if (connectionPane.IsDisconnected())
				{
					progressDialog.LabelMessages.Text += (UIResources.GetString("ProgressBarReconnectMessage") + "\n");
					OnConnectionWanted(EventArgs.Empty);
				}
				progressDialog.ButtonCancel.Enabled = true;
				progressDialog.ButtonCancel.Text = UIResources.GetString("ProgressDialogCancelButtonCloseText");
			}
			else
			{
				Debug.print(this, 3,"LOST CONNECTION DISPLAYS MB");
				// While suspended the warning is not shown and the pending-change flag is left
				// alone.
				if (!mSuspend)
				{
					if (mManager.AnyParameterChanges)
					{
                        MessageBox.Show(this, UIResources.GetString("ConnectionLostAndParameterChangesPresentText"),
                            UIResources.GetString("ConnectionLostCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
                        MessageBox.Show(this, UIResources.GetString("ConnectionLostText"),
                            UIResources.GetString("ConnectionLostCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			if (!mSuspend)
			{
				mManager.AnyParameterChanges = false;
			}
			(viewModes[UIResources.GetString("MenuButtonItemViewSecret")] as AdvancedPane).Manager = null;
			// The advanced pane and the results pane lose their manager reference, so they do not
			// use the dead connection.
			raResultsPane.Manager = null;
		}// *****************************************************************************************
		private void buttonItemViewSecret_Activate(object sender, EventArgs e)
		{
			this.SecretViewMode();
		}// *****************************************************************************************
		private void menuButtonItemViewSecret_Activate(object sender, EventArgs e)
		{
			this.SecretViewMode();
		}// *****************************************************************************************
		/// <summary>
		/// Ctrl+Alt plus the key named in mDevModeKey switches pane access, and Ctrl+T triggers a
		/// read. The key name is parsed on each press and falls back to G if it cannot be
		/// converted.
		/// </summary>
		private void FormMain_KeyDown(object sender, KeyEventArgs e)
		{
			Keys devModeKey;
			try
			{
				KeysConverter converter = new KeysConverter();
				devModeKey = (Keys)converter.ConvertFrom(mDevModeKey);
			}
			catch (Exception)
			{
				devModeKey = Keys.G;
			}
			if (e.KeyCode.Equals(devModeKey) && e.Control && e.Alt)
			{
				this.SwitchPaneAccessMethod();
			}
			// Ctrl+T is ignored while the process monitor is on. If the trigger is not on yet,
			// focus first moves to the current pane before triggering.
			if (e.KeyCode.Equals(Keys.T) && e.Control && !mProcessMonitorOn)
			{
				if (currentTriggerState == false)
				{
					currentPane.Focus();
				}
				this.Trigger(true);
				e.Handled = true;
			}

		}// *****************************************************************************************
		/// <summary>
		/// When viewMenuMode is true this unlocks the secret items, otherwise it hides them.
		/// Unlocking needs no password once a reader is connected and device info is known. If the
		/// form is not initialised yet, enabling the trigger items is put off through
		/// needToAddBeta.
		/// </summary>
		private void SwitchPaneAccessMethod()
		{
			bool allowed = false;
			if (this.viewMenuMode)
			{
				// opening this pane is allowed without password once the connection is established
				if (mManager != null && mManager.SetupContainer != null 
					&& mManager.SetupContainer.DeviceInfo != null)
				{
					allowed = true;
					if(mInitialized)
					{
						menuButtonItemTriggerOn.Enabled
							=menuButtonItemTriggerOff.Enabled
							=menuButtonItemGetAll.Enabled
							=menuButtonItemLoadImage.Enabled
							=menuButtonItemGetAndSaveImage.Enabled
							=true;
					}
					else
					{
						needToAddBeta = true;
					}
				}
				if(!allowed)
				{
					PasswordDialog passwordDialog = new PasswordDialog();
					passwordDialog.LabelPassword = UIResources.GetString("lblPasswordDialogPassword");
					DialogResult dr = passwordDialog.ShowDialog(this);
					if(dr == DialogResult.Cancel)
					{
						return;
					}
					// A cancelled dialog leaves everything unchanged. A wrong password shows a
					// message and also leaves the mode unchanged.
					if (mManager.Check(passwordDialog.Password))
					{
						allowed = true;
						if(mInitialized)
						{
							menuButtonItemTriggerOn.Enabled
								=menuButtonItemTriggerOff.Enabled
								=menuButtonItemGetAll.Enabled
								=menuButtonItemLoadImage.Enabled
								=menuButtonItemGetAndSaveImage.Enabled
								=true;
						}
						else
						{
							needToAddBeta = true;
						}
					}
					else
					{
						MessageBox.Show(this, UIResources.GetString("WrongPasswd"));
						this.Focus();
						return;
					}
				}
				// Shows the secret menu, buttons and extra menu bar, and adds the secret items to
				// the connection pane and, if loaded, the data formatting pane.
				menuButtonItemViewSecret.Visible = true;
				buttonItemViewSecret.Visible = true;
				buttonItemZoomNone.Visible = true;
				menuBarItemCognex.Visible = true;
				connectionPane.AddSecret();
				if (panes.Contains(UIResources.GetString("DataFormattingPaneName")))
				{
					(panes[UIResources.GetString("DataFormattingPaneName")] as DataFormattingPane).AddSecret();
				}
				this.viewMenuMode = false;
				return;
			}
			// When hiding the items while the secret view is open, the code first returns to the
			// view it came from. The toggle button's text names the view it would switch to, so
			// "Basic" means the window was in Advanced.
			if (menuButtonItemViewSecret.Checked)
			{
				currentViewMode = ViewMode.Secret;
				string txt = menuButtonItemViewToggle.Text;
				if (txt.Equals(UIResources.GetString("MenuButtonItemViewBasic")))
				{
					currentViewMode = ViewMode.Advanced;
				}
				if (txt.Equals(UIResources.GetString("MenuButtonItemViewAdvanced")))
				{
					currentViewMode = ViewMode.Basic;
				}
				switch (currentViewMode)
				{
					case ViewMode.Advanced:
						this.SetAdvancedView();
						break;
					case ViewMode.Basic:
						this.SetBasicView();
						break;
					default:
						Debug.print(this, 5, "Unknown view mode in ToggleViewMode()");
						throw new System.Data.InvalidExpressionException("Unknown view mode in ToggleViewMode()");
				}
				menuButtonItemHelp.Enabled = true;
				containerBarHelp.Visible = helpCurrentlyOpen;
				containerBarBasicView.Visible = tasksCurrentlyOpen;
				menuButtonItemViewSecret.Checked = false;
				buttonItemViewSecret.Checked = false;
				menuButtonItemViewToggle.Enabled = true;
				buttonItemViewToggle.Enabled = true;
			}
			// Hides every secret item again and disables the trigger and image menu items,
			// whatever state they were in.
			this.viewMenuMode = true;
			menuButtonItemViewSecret.Visible = false;
			buttonItemViewSecret.Visible = false;
			buttonItemZoomNone.Visible = false;
			menuBarItemCognex.Visible = false;
			connectionPane.RemoveSecret();
			if (panes.Contains(UIResources.GetString("DataFormattingPaneName")))
			{
				(panes[UIResources.GetString("DataFormattingPaneName")] as DataFormattingPane).RemoveSecret();
			}
			
			menuButtonItemTriggerOn.Enabled
				=menuButtonItemTriggerOff.Enabled
				=menuButtonItemGetAll.Enabled
				=menuButtonItemLoadImage.Enabled
				=menuButtonItemGetAndSaveImage.Enabled
				=false;
		}// *****************************************************************************************
		/// <summary>
		/// Enters or leaves the secret view. Entering hides every pane, pane dialog and side bar
		/// and saves the help and task bar states. Leaving restores those states and the earlier
		/// view.
		/// </summary>
		private void SecretViewMode()
		{
			if (menuButtonItemViewSecret.Checked)  // if checked, then it is a toggle to go back to show the other modes
			{
				menuButtonItemViewToggle.Enabled = true;
				buttonItemViewToggle.Enabled = true;
				menuButtonItemViewSecret.Checked = false;
				buttonItemViewSecret.Checked = false;
				menuButtonItemHelp.Enabled = true;
				containerBarHelp.Visible = helpCurrentlyOpen;
				containerBarBasicView.Visible = tasksCurrentlyOpen;
				currentViewMode = ViewMode.Secret;
				string txt = menuButtonItemViewToggle.Text;
				// The toggle text names the view it would switch to, so "Basic" means Advanced was
				// in use before. Only these two texts are expected, and any other text throws.
				if (txt.Equals(UIResources.GetString("MenuButtonItemViewBasic")))
				{
					currentViewMode = ViewMode.Advanced;
				}
				if (txt.Equals(UIResources.GetString("MenuButtonItemViewAdvanced")))
				{
					currentViewMode = ViewMode.Basic;			
				}
				switch (currentViewMode)
				{
					case ViewMode.Advanced:
						this.SetAdvancedView();
						break;
					case ViewMode.Basic:
						this.SetBasicView();
						break;
					default:
						Debug.print(this, 5, "Unknown view mode in ToggleViewMode()");
						throw new System.Data.InvalidExpressionException("Unknown view mode in ToggleViewMode()");
				}
				
			}
			else
			{
				foreach (PaneBase p in panes.Values)
				{
					p.Visible = false;
					if (p.Dialogs != null)
					{
						foreach (PaneDialogBase pd in p.Dialogs.Values)
						{
							pd.Visible = false;
						}
					}
				}
				// If the Results bar is showing, Help was already hidden by the code-read handler,
				// which saved its real state. Saving again now would overwrite that with false.
				if (!containerBarResults.Visible)
				{
					helpCurrentlyOpen = containerBarHelp.Visible;
				}
				containerBarHelp.Visible = false;
				menuButtonItemHelp.Enabled = false;
				menuButtonItemViewToggle.Enabled = false;
				buttonItemViewToggle.Enabled = false;
				menuButtonItemViewSecret.Checked = true;
				buttonItemViewSecret.Checked = true;
				tasksCurrentlyOpen = containerBarBasicView.Visible;
				containerBarBasicView.Visible = false;
				(viewModes[UIResources.GetString("MenuButtonItemViewSecret")] as PaneBase).Visible = true;
				containerBarResults.Visible = false;
			}
		}// *****************************************************************************************
		private void buttonItemViewToggle_Activate(object sender, EventArgs e)
		{
			this.ToggleViewMode();
		}// *****************************************************************************************
		private void menuButtonItemViewAdvanced_Activate(object sender, EventArgs e)
		{
			this.ToggleViewMode();
		}// *****************************************************************************************
		/// <summary>
		/// Switches to the other of basic and advanced. The toggle text shows the target view, so
		/// text "Advanced" means Basic is current and SetAdvancedView is called.
		/// </summary>
		private void ToggleViewMode()
		{
			this.currentViewMode = ViewMode.Secret;
			string txt = menuButtonItemViewToggle.Text;
			if (txt.Equals(UIResources.GetString("MenuButtonItemViewBasic")))
			{
				this.currentViewMode = ViewMode.Advanced;
			}
			if (txt.Equals(UIResources.GetString("MenuButtonItemViewAdvanced")))
			{
				this.currentViewMode = ViewMode.Basic;
			}
			
			// The cases map each current view to the other view's setter.
			switch (this.currentViewMode)
			{
				case ViewMode.Basic:
					this.SetAdvancedView();
					break;

				case ViewMode.Advanced:
					this.SetBasicView();
					break;

				default:
					Debug.print(this, 5, "Unknown view mode in ToggleViewMode()");
					throw new System.Data.InvalidExpressionException("Unknown view mode in ToggleViewMode()");
				
			}
		}// *****************************************************************************************
		/// <summary>
		/// Makes the advanced tree and panel visible, keeps the current pane (the connection pane
		/// as fallback), and points the toggle at Basic.
		/// </summary>
		private void SetAdvancedView()
		{
			// The BeforeSelect handlers are removed while nodes are chosen in code so those
			// choices do not run the user-selection logic. Removing before adding back also means
			// repeated calls never subscribe a handler twice.
			treeViewBasic.BeforeSelect -= new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);
			treeViewAdvanced.BeforeSelect -= new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);
			Control c;
			try
			{
				c = currentPane;
			}
			catch (System.NullReferenceException)
			{
				c = connectionPane;
			}
			// The pane is only shown again once the panes exist. The flag passed to SetCurrentPane
			// is true for the advanced view and false for the basic view.
			if (panesInitialised)
			{
				SetCurrentPane(c, true);
			}
			menuButtonItemViewToggle.Text = UIResources.GetString("MenuButtonItemViewBasic");
			currentViewMode = ViewMode.Advanced;
			buttonItemViewToggle.Icon = buttonItemBasic.Icon;
			menuButtonItemViewToggle.Icon = buttonItemBasic.Icon;
			(viewModes[UIResources.GetString("MenuButtonItemViewAdvanced")] as Panel).Visible = true;
			(viewModes[UIResources.GetString("MenuButtonItemViewBasic")] as Panel).Visible = false;
			(viewModes[UIResources.GetString("MenuButtonItemViewSecret")] as PaneBase).Visible = false;
			containerBarBasicView.SelectedClientPanel.Text = UIResources.GetString("MenuButtonItemViewAdvanced");
			treeViewAdvanced.Focus();
			// Selects the tree node whose text matches the current pane's menu name. If no node
			// matches, the selection stays as it was.
			foreach (TreeNode n in this.treeViewAdvanced.Nodes)
			{
				if (n.Text == currentPane.MenuItemName)
				{
					treeViewAdvanced.SelectedNode = n;
				}
			}
			treeViewBasic.BeforeSelect += new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);
			treeViewAdvanced.BeforeSelect += new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);
		}// *****************************************************************************************
		/// <summary>
		/// Mirrors SetAdvancedView for the basic view. It shows the basic panel, selects the
		/// matching node in the basic tree and points the toggle at Advanced.
		/// </summary>
		private void SetBasicView()
		{
			treeViewBasic.BeforeSelect -= new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);
			treeViewAdvanced.BeforeSelect -= new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);
			Control c;
			try
			{
				c = currentPane;
			}
			catch (System.NullReferenceException)
			{
				c = connectionPane;
			}
			if (panesInitialised)
			{
				SetCurrentPane(c, false);
			}
			menuButtonItemViewToggle.Text = UIResources.GetString("MenuButtonItemViewAdvanced");
			currentViewMode = ViewMode.Basic;
			buttonItemViewToggle.Icon = buttonItemAdvanced.Icon;
			menuButtonItemViewToggle.Icon = buttonItemAdvanced.Icon;
			(viewModes[UIResources.GetString("MenuButtonItemViewBasic")] as Panel).Visible = true;
			(viewModes[UIResources.GetString("MenuButtonItemViewAdvanced")] as Panel).Visible = false;
			(viewModes[UIResources.GetString("MenuButtonItemViewSecret")] as PaneBase).Visible = false;
			// The container bar gets focus before the tree so focus lands on the basic tree inside
			// it.
			containerBarBasicView.Focus();
			containerBarBasicView.SelectedClientPanel.Text = UIResources.GetString("MenuButtonItemViewBasic");
			treeViewBasic.Focus();
			foreach (TreeNode n in this.treeViewBasic.Nodes)
			{
				if (n.Text == currentPane.MenuItemName)
				{
					treeViewBasic.SelectedNode = n;
				}
			}
			treeViewBasic.BeforeSelect += new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);
			treeViewAdvanced.BeforeSelect += new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);
		}// *****************************************************************************************
	}
}
