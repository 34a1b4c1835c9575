/*
 * Handles the main form's tool commands and reader events: saving and restoring the reader
 * configuration across a power suspend, keeping the tree views aligned with the shortcut bars, the
 * toolbar trigger button, menu enabling while the process monitor runs, the code-quality toggle
 * that shows or hides the results bar, and uploading a folder of images for decoding. Most
 * handlers act through the shared mManager and its workers, and through parameter fields whose
 * ValueChanged events drive the UI. The image upload blocks the UI thread, pumping messages until
 * flags set by other handlers release it. It also holds the serializable form-state class and the
 * OLE interop declarations used for drag-and-drop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using TD.SandBar;
using Genghis;
using AxSHDocVw;
using SHDocVw;
using System.Runtime.InteropServices;
using mshtml;
using System.Text;
using Microsoft.Win32;

using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.UIBase;
using static Cognex.GalnoRia.DataMan.UIBase.ManagerBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI
{
    /// <summary>
    /// The main form of the SetupTool
    /// </summary>
    public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
    {
        #region SetupTool Interop
        /// <summary>
        /// Saves the configuration to MyDocuments\tmp.cfg on suspend and reloads it on resume. The
        /// save completes in saveCfgWrkForSuspendResume_Completed, which disconnects; the reload
        /// completes in openCfgWrkForSuspendResume_Completed, which deletes the file.
        /// </summary>
        private void SystemEvents_PowerModeChanged( object sender, PowerModeChangedEventArgs e )
        {
            string path = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ), "tmp.cfg" );
            if( e.Mode == PowerModes.Suspend )
            {
                mSuspend = true;
                // Recorded so that resume reconnects only a reader that was connected when the
                // system went to sleep.
                mConnectedOnSuspend = mManager.Connected;
                if( mConnectedOnSuspend )
                {
                    // The save worker is asked for the secret view items only when that menu item
                    // is visible.
                    saveCfgWrkForSuspendResume = mManager.GetSaveConfigWorker( path, menuButtonItemViewSecret.Visible );
                    saveCfgWrkForSuspendResume.Completed += new EventHandler( saveCfgWrkForSuspendResume_Completed );
                    saveCfgWrkForSuspendResume.StartWorker();
                }
                Debug.print( this, 3, "SUSPENDED" );
            }
            else if( e.Mode == PowerModes.Resume )
            {
                // Both checks are needed: the pane must be disconnected for DoConnectDisconnect to
                // connect, and a reader that was not connected at suspend is left alone.
                if( connectionPane.IsDisconnected() && mConnectedOnSuspend )
                {
                    connectionPane.DoConnectDisconnect();
                    if( File.Exists( path ) )
                    {
                        // Blocks the UI thread until the reconnect started above finishes
                        // initialising or fails; DoEvents keeps messages flowing so the connection
                        // can complete. A failed reconnect (the reader unplugged) restores nothing.
                        while( !mInitialized && !connectionPane.IsDisconnected() )
                        {
                            Thread.Sleep( 20 );
                            Application.DoEvents();
                        }
                        // mInitialized false here means the reconnect ended disconnected, so the
                        // saved configuration is not opened.
                        if( mInitialized )
                        {
                            openCfgWrkForSuspendResume = mManager.GetOpenConfigWorker( path );
                            openCfgWrkForSuspendResume.Completed += new EventHandler( openCfgWrkForSuspendResume_Completed );
                            openCfgWrkForSuspendResume.StartWorker();
                        }
                    }
                }
                mSuspend = false;
                Debug.print( this, 3, "RESUMED" );
            }
        }

        /// <summary>
        /// Sizes the snapshot dialog to the image's pixel size before showing it, so a 640 by 480
        /// image gives a 640 by 480 dialog.
        /// </summary>
        private void mManager_GetSnapshotArrived( object sender, SnapShotEventArgs e )
        {
            Image snapshot = e.Snapshot.SnapshotImage;

            getSnapshotDialog.Width = snapshot.Width;
            getSnapshotDialog.Height = snapshot.Height;
            getSnapshotDialog.Image = snapshot;
            getSnapshotDialog.Show();
            getSnapshotDialog.BringToFront();
        }

        /// <summary>
        /// Unsubscribes first so that a later suspend, which subscribes again, does not run this
        /// handler twice; the disconnect starts only after the configuration file has been written.
        /// </summary>
        private void saveCfgWrkForSuspendResume_Completed( object sender, EventArgs e )
        {
            saveCfgWrkForSuspendResume.Completed -= new EventHandler( saveCfgWrkForSuspendResume_Completed );
            mManager.GetDisconnectWorker().StartWorker();
        }

        private void openCfgWrkForSuspendResume_Completed( object sender, EventArgs e )
        {
            // Deleting tmp.cfg after the reload means a later resume finds no stale file unless a
            // new suspend saved one.
            openCfgWrkForSuspendResume.Completed -= new EventHandler( openCfgWrkForSuspendResume_Completed );
            // tmp.cfg
            if( File.Exists( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ), "tmp.cfg" ) ) )
            {
                // Remove temp.cfg
                File.Delete( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ), "tmp.cfg" ) );
            }
        }
        #endregion

        /// <summary>
        /// Handles a shortcut bar button: selects any tree node in either view whose text equals
        /// the button's tooltip, then shows the pane stored under that tooltip.
        /// </summary>
        private void bi_Activate( object sender, System.EventArgs e )
        {
            if( buttonItemViewSecret.Checked )
            {
                return; //The secret manufacturing view can be activated from any shortcut bar
            }

            ButtonItem bi = sender as ButtonItem;

            //Keep the tree selection aligned with the shortcut bar
            foreach( TreeNode tn in treeViewBasic.Nodes )
            {
                // Every node is compared, so when several nodes share the text the last one ends
                // up selected; with no match the selection stays as it was.
                if( tn.Text == bi.ToolTipText )
                {
                    treeViewBasic.SelectedNode = tn;
                }
            }
            foreach( TreeNode tn in treeViewAdvanced.Nodes )
            {
                if( tn.Text == bi.ToolTipText )
                {
                    treeViewAdvanced.SelectedNode = tn;
                }
            }
            // panes is keyed by pane name, so the tooltip must equal the pane name; a missing key
            // yields null from the Hashtable indexer.
            SetCurrentPane( (Control)panes[ bi.ToolTipText ], ( currentViewMode == ViewMode.Advanced ) );
        }

        /// <summary>
        /// Shown modally, so the form waits until the command dialog is closed.
        /// </summary>
        private void menuButtonItemTransmitCommand_Activate( object sender, System.EventArgs e )
        {
            TransmitCommandDialog commandDialog = new TransmitCommandDialog( mManager );
            commandDialog.ShowDialog();
        }

        /// <summary>
        /// While the process monitor runs, the tree nodes are grayed and the menus disabled;
        /// turning it off restores black nodes and enabled menus.
        /// </summary>
        private void mManager_ProcessMonitorStateChanged( object sender, Cognex.GalnoRia.DataMan.DataObjects.BooleanEventArgs e )
        {
            mProcessMonitorOn = e.Value;
            if( mProcessMonitorOn )
            {
                ChangeTreeNodeColorForProcessMonitor( Color.Gray );
            }
            else
            {
                ChangeTreeNodeColorForProcessMonitor( Color.Black );
            }

            // The results pane is told of the state only if it has been created and registered in
            // panes.
            if( panes.Contains( UIResources.GetString( "ResultsPaneName" ) ) )
            {
                ((ResultsPane)panes[ UIResources.GetString( "ResultsPaneName" ) ]).SetProcessMonitorState( mProcessMonitorOn );
            }

            EnableMenus( !mProcessMonitorOn );
        }

        /// <summary>
        /// Enables/disable the setup tool menues and some buttons
        /// </summary>
        /// <param name="enable"></param>
        private void EnableMenus( bool enable )
        {
            //Enable or disable the file menu
            if( mManager.Connected )
            {
                // These file-menu items are changed only while connected, so when disconnected
                // they keep whatever state they already had.
                menuButtonItemOpenConfig.Enabled = enable;
                buttonItemTrigger.Enabled = enable;
                menuButtonItemSaveConfig.Enabled = enable;
				
				// Configuration-code printing is enabled or disabled only when the DeviceID entry
				// exists and its value string is not "14"; otherwise the item is not touched.
				if( mManager.SetupContainer.MainSetup.ContentDataObjects[ "/Info/DeviceID" ] != null && !mManager.SetupContainer.MainSetup.ContentDataObjects[ "/Info/DeviceID" ].ValueString.Equals( "14" ) )
                {
                    menuButtonItemPrintConfigurationCode.Enabled = enable;
                }

				buttonItemCodeQuality.Enabled = enable;
            }

			// The System and Language menus follow enable whether or not a reader is connected.
			menuBarItemSystem.Enabled = enable;
			menuBarItemLanguage.Enabled = enable;
        }

        /// <summary>
        /// The menu check mark follows the bar's real visibility, so hiding the bar any other way
        /// still updates the menu.
        /// </summary>
        private void containerBarBasicView_VisibleChanged( object sender, System.EventArgs e )
        {
            menuButtonItemTasks.Checked = containerBarBasicView.Visible;
        }

        private void menuButtonItemTasks_Activate( object sender, System.EventArgs e )
        {
            // Only the visibility is toggled here; the check mark is updated by
            // containerBarBasicView_VisibleChanged.
            containerBarBasicView.Visible = !( containerBarBasicView.Visible );
        }


        private void toolBarTasks_VisibleChanged( object sender, System.EventArgs e )
        {
            // Keeps the menu check mark equal to the toolbar's actual visibility.
            menuButtonItemViewTaskToolBar.Checked = toolBarTasks.Visible;
        }

        private void menuButtonItemViewTaskToolBar_Activate( object sender, System.EventArgs e )
        {
            toolBarTasks.Visible = !( toolBarTasks.Visible );
        }

        private void toolBarFile_MouseDown(object sender, MouseEventArgs e)
		{
            Debug.print( this, 3, e.X.ToString() + " " + e.Y.ToString() + " ; " + toolBarFile.Left.ToString() + " " + toolBarFile.Top.ToString() );
			// The trigger button works only once the form is initialized and while the process
			// monitor is off.
			if( mInitialized && !mProcessMonitorOn)
            {
                // This is a hit test in toolbar coordinates: x from 31 to 53, y from 2 to 23.
                // Press starts the trigger and the learn timer; the release stops both, wherever
                // the pointer is then.
                if( e.X > 30 && e.X < 54 && e.Y > 1 && e.Y < 24 )
                {
                    Trigger( true );
                    timerLearnTrigger.Start();
                    // Marks that this press started the trigger, so MouseUp stops only a trigger
                    // it owns.
                    mToolbarTriggerOn = true;
                }
            }
		}
        private void toolBarFile_MouseUp(object sender, MouseEventArgs e)
		{
			// A release without a matching press inside the button area does nothing.
			if( mToolbarTriggerOn )
            {
                mToolbarTriggerOn = false;
                Trigger( false );
                timerLearnTrigger.Stop();
            }
		}

        /// <summary>
        /// Same as bi_Activate, but for menu items: nodes and panes are matched by the item's Text
        /// rather than a tooltip.
        /// </summary>
        private void mbi_Activate( object sender, System.EventArgs e )
        {
            if( buttonItemViewSecret.Checked )
            {
                return; //The secret manufacturing view can be activated from any shortcut bar
            }

            MenuButtonItem mbi = sender as MenuButtonItem;

            //Keep the tree selection aligned with the shortcut bar
            foreach( TreeNode tn in treeViewBasic.Nodes )
            {
                if( tn.Text == mbi.Text )
                {
                    treeViewBasic.SelectedNode = tn;
                }
            }
            foreach( TreeNode tn in treeViewAdvanced.Nodes )
            {
                if( tn.Text == mbi.Text )
                {
                    treeViewAdvanced.SelectedNode = tn;
                }
            }
            SetCurrentPane( ( Control )panes[ mbi.Text ], ( currentViewMode == ViewMode.Advanced ) );
        }

        /// <summary>
        /// Refreshes the train status panel whenever the learned symbology changes.
        /// </summary>
        private void learnedSymbologyParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
        {
            SetLearnCodeStatus();
        }
        /// <summary>
        /// Builds the train status text: empty with no parameter, the untrained string for value 0,
        /// otherwise the symbology description followed by a space and the learned info value if
        /// that parameter exists.
        /// </summary>
        private void SetLearnCodeStatus()
        {
            if( learnedSymbologyParameter == null )
            {
                statusBarPanelTrain.Text = "";
            }
            else
            {
                if( learnedSymbologyParameter.Value == 0 ) //untrained
                {
                    statusBarPanelTrain.Text = UIResources.GetString( "sbUntrained" );
                }
                else
                {
                    // For example, a description "QR" with info value "ABC" gives "QR ABC"; with
                    // no info parameter the text is just "QR".
                    string trainCodeString = learnedSymbologyParameter.ValueDescription;
                    if( learnedInfoParameter != null )
                    {
                        trainCodeString += " " + learnedInfoParameter.Value;
                    }
                    statusBarPanelTrain.Text = trainCodeString;
                }
            }
        }

		private void buttonItemCodeQuality_Activate( object sender, EventArgs e )
		{
			// Flips the code-quality mode; the button's check state and icon are set by
			// codeQualityModeParameter_ValueChanged when the value changes.
			if( codeQualityModeParameter != null )
			{
				if( codeQualityModeParameter.Value == true )
				{
					codeQualityModeParameter.Value = false;
				}
				else
				{
					codeQualityModeParameter.Value = true;
				}
			}
		}

        // Ensure the correct code quality icon is displayed
		private void codeQualityModeParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Drives the button icon and the results bar from the parameter's current value.
			bool codeQuality = codeQualityModeParameter.Value;
			buttonItemCodeQuality.Checked = codeQuality;

			if( codeQuality == true )
			{
				buttonItemCodeQuality.Icon = buttonItemCodeQualityOn.Icon;
			}
			else
			{
				buttonItemCodeQuality.Icon = buttonItemCodeQualityOff.Icon;
			}

			// Ensure the results pane is open when needed
			if( codeQuality == true )
			{
				// The results bar is opened only when the results pane is the pane being shown.
				foreach( PaneBase pane in panes.Values )
				{
					// Swap in results pane (with auto-display)
					if( pane.MenuItemName == UIResources.GetString( "ResultsPaneName" ) && pane == currentPane )
					{
                        if( ( dodUid1DParameter != null && dodUid1DParameter.Value == true ) ||					
						    ( dodUidDMParameter != null && dodUidDMParameter.Value == true ) ||					
						    ( dodUidQRParameter != null && dodUidQRParameter.Value == true ) ||
						    ( iso1DParameter != null && iso1DParameter.Value == true ) ||					
						    ( isoDMParameter != null && isoDMParameter.Value == true ) ||					
						    ( isoQRParameter != null && isoQRParameter.Value == true ) ||
						    ( paternMatch1DParameter != null && paternMatch1DParameter.Value == true ) ||					
						    ( paternMatchDMParameter != null && paternMatchDMParameter.Value == true ) ||					
						    ( paternMatchQRParameter != null && paternMatchQRParameter.Value == true ) ||
						    ( matchStringValidation1DParameter != null && matchStringValidation1DParameter.Value == true ) ||					
						    ( matchStringValidationDMParameter != null && matchStringValidationDMParameter.Value == true ) ||					
						    ( matchStringValidationQRParameter != null && matchStringValidationQRParameter.Value == true ) ||					
						    ( codeQualityModeParameter != null && codeQualityModeParameter.Value == true ) )
						{
							// Acts only when the bar is actually hidden, so repeated true values
							// do not overwrite the saved help visibility with the already-hidden
							// state.
							if( containerBarResults.Visible != true )
							{
								// Remembers whether help was open so turning code quality off can
								// restore it.
								helpCurrentlyOpen = containerBarHelp.Visible;

                                containerBarResults.Visible = true;
								containerBarHelp.Visible = false;
								
								menuButtonItemRAResults.Enabled = true;
							}
						}
					}
				}
			}
			else
			{
				// Acts only when the bar is visible, so the help bar is restored once per
				// switch-off.
				if( containerBarResults.Visible != false )
				{
                    containerBarHelp.Visible = helpCurrentlyOpen;

					containerBarResults.Visible = false;

					menuButtonItemRAResults.Enabled = false;
				}
			}
		}

        private void timerLearnTrigger_Tick( object sender, System.EventArgs e )
        {
            // Stopping first makes the timer fire once per press.
            timerLearnTrigger.Stop();
            // Starts the serial trigger only if the toolbar button is still held when the timer
            // fires, since MouseUp stops the timer, and only when the DeviceID value equals "14".
            if( mManager.SetupContainer.MainSetup.ContentDataObjects[ "/Info/DeviceID" ] != null && ((Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[ "/Info/DeviceID" ]).Value.Equals( "14" ) )
            {
                mManager.GetSerialTriggerWorker( TriggerState.On ).StartWorker();
            }
        }

        private void menuButtonItemViewGeneralToolBar_Activate(object sender, System.EventArgs e)
        {
            // The check mark is set by toolBarFile_VisibleChanged when the visibility changes.
            toolBarFile.Visible = !( toolBarFile.Visible );
        }

        private void toolBarFile_VisibleChanged(object sender, System.EventArgs e)
        {
            menuButtonItemViewGeneralToolBar.Checked = toolBarFile.Visible;
        }

        #region Image Upload
        /// <summary>
        /// Uploads every JPEG and BMP under a chosen folder one at a time, waits for each decode
        /// result and appends a line per image to MyDocuments\load_images_result.txt. Does nothing
        /// unless a reader is connected.
        /// </summary>
        private void menuButtonItemLoadImages_Activate( object sender, System.EventArgs e )
        {
            if( mManager != null && mManager.Connected )
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if( fbd.ShowDialog( this ) == DialogResult.OK )
                {
                    // Disable Image Grabber, if necessary
                    if( !menuButtonItemDisableGrabber.Checked )
                    {
                        // Runs only when the grabber is not yet disabled; if the menu item is
                        // already checked the freeze and single-step values are left as they are.
                        menuButtonItemDisableGrabber.Checked = true;

                        // Disable parameter auto-transmissions, to make uploads fast
                        mManager.AutoTransmitParameterChanges = false;

                        // Freeze image parameter
                        freezeImageParameter.Value = true;

                        // Single step parameter
                        singleStepParameter.Value = true;

                        // Write parameters, wait for them to get written
                        lastFreezeImageParamUpdateWorker = mManager.GetParameterValueUpdateWorker( freezeImageParameter );
                        // Both values are sent by explicit workers and awaited, so the reader is
                        // frozen in single-step mode before any image is uploaded; auto-transmit
                        // is restored afterwards.
                        lastSingleStepParamUpdateWorker = mManager.GetParameterValueUpdateWorker( singleStepParameter );
                        lastFreezeImageParamUpdateWorker.StartWorker();
                        lastSingleStepParamUpdateWorker.StartWorker();
                        lastFreezeImageParamUpdateWorker.WaitForFinish();
                        lastSingleStepParamUpdateWorker.WaitForFinish();
                        mManager.AutoTransmitParameterChanges = true;
                    }

                    string folderPath = fbd.SelectedPath;

                    // Make list of all files in all folders and subfolders                        
                    ArrayList imageFilePaths = new ArrayList();
                    // Set before the search and cleared only after the loop, for as long as the
                    // upload runs.
                    loadImagesRunning = true;
                    SearchImageFiles( folderPath, imageFilePaths );

                    // Upload (and validate)
                    progressDialogImagesUpload.Cancelled += new EventHandler( progressDialogImagesUpload_Cancelled );
                    // The dialog shows a text message rather than a percentage, and its cancel
                    // button is reset for this run.
                    progressDialogImagesUpload.LabelPercent.Visible = false;
                    progressDialogImagesUpload.LabelMessages.Visible = true;
                    progressDialogImagesUpload.ButtonCancel.Enabled = true;
                    progressDialogImagesUpload.ButtonCancel.Text = UIResources.GetString( "ProgressBarCancelButtonCancelText" );
                    progressDialogImagesUpload.Value = 0;
                    progressDialogImagesUpload.LabelMessages.Text = "";
                    progressDialogImagesUpload.Show();
                    // Reset after Show so a cancel from an earlier run does not stop this one.
                    progressDialogImagesUploadCanceled = false;

                    int count = 0;
                    // ToArray gives a fixed string array, so the loop sees the list as it was
                    // after the search.
                    foreach (string imagePath in imageFilePaths.ToArray(typeof(string)))
                    {
                        count++;

                        // Cancel is checked only between images, so the current upload is not
                        // interrupted; its handlers are detached so it no longer reports to this
                        // form.
                        if (progressDialogImagesUploadCanceled)
                        {
                            // Cancel the worker thread, if it's in the middle of something
                            progressDialogImagesUpload.Cancelled -= new EventHandler(progressDialogImagesUpload_Cancelled);
                            if (lastImagesUploadWorker != null)
                            {
                                lastImagesUploadWorker.ProgressChanged -= new ProgressReportHandler(imagesUploadWorker_ProgressChanged);
                                lastImagesUploadWorker.Completed -= new EventHandler(imagesUploadWorker_Completed);
                                lastImagesUploadWorker.Failed -= new TaskMessageHandler(imagesUploadWorker_Failed);
                            }

                            break;
                        }

                        // Each image gets its own worker; lastImagesUploadWorker holds the one in
                        // progress and is the value the first wait loop watches.
                        ImageUploadWorker imageUploadWorker = mManager.GetImageUploadWorker(imagePath);
                        lastImagesUploadWorker = imageUploadWorker;
                        imageUploadWorker.ProgressChanged += new ProgressReportHandler(imagesUploadWorker_ProgressChanged);
                        imageUploadWorker.Completed += new EventHandler(imagesUploadWorker_Completed);
                        imageUploadWorker.Failed += new TaskMessageHandler(imagesUploadWorker_Failed);

                        progressDialogImagesUpload.Text = UIResources.GetString("ProgressDialogImgUploadCaption");
                        // For 3 found files the second pass shows "Uploading image 2 out of 3".
                        progressDialogImagesUpload.LabelMessages.Text = "Uploading image " + count + " out of " + imageFilePaths.Count;

                        // Cleared before starting, so the wait below ends only on a code that
                        // arrives for this image.
                        codeArrivedForContinuingLoadImages = false;

                        imageUploadWorker.StartWorker();

                        // Spins until lastImagesUploadWorker is set back to null, pumping messages
                        // every 200 ms so the worker's events can run on this thread.
                        while (lastImagesUploadWorker != null)
                        {
                            Thread.Sleep(200);
                            Application.DoEvents();
                        }

                        // Then waits until codeArrivedForContinuingLoadImages is set true, so the
                        // result read below belongs to this image.
                        while (!codeArrivedForContinuingLoadImages)
                        {
                            Thread.Sleep(200);
                            Application.DoEvents();
                        }

                        // Gives the image handler thread enough time (hopefully) to write the result file
                        for (int i=0; i<3; i++) 
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }

                        // Append decoding result pair <image path, code> to file result file
                        StreamWriter writer = null;
                        try
                        {
                            // Opened in append mode, so results from earlier runs are kept and the
                            // file is created if absent.
                            writer = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar + "load_images_result.txt", true);
                            // Each line is "image path; timestamp; code string" from
                            // lastGoodBadCodeReadResult; any write error is swallowed and the loop
                            // goes on.
                            writer.WriteLine(imagePath + "; " + lastGoodBadCodeReadResult.TimeStamp.ToString() + "; " + lastGoodBadCodeReadResult.CodeString);
                        }
                        catch (Exception) { }
                        finally
                        {
                            if (writer != null)
                            {
                                writer.Close();
                            }
                        }
                    }
                    
                    // Reached both after the last image and after a cancel break.
                    progressDialogImagesUpload.Hide();
                    loadImagesRunning = false;
                }
            }
        }

        // Recursive method to search for local image files
        private void SearchImageFiles( string folder, ArrayList files )
        {
            // A folder that the user may not read is skipped.
            string[] entries;
            // Walks the tree depth first, adding matching files in the order GetFileSystemEntries
            // returns them, with each subfolder's files added where that subfolder appears.
            try
            {
                entries = Directory.GetFileSystemEntries( folder );
            }
            catch( UnauthorizedAccessException )
            {
                return;
            }
            foreach( string path in entries )
            {
                if( Directory.Exists( path ) )
                {
                    SearchImageFiles( path, files );
                }
                else
                {
                    // Process the file
                    if( path.ToLower().EndsWith( ".jpg" ) || path.ToLower().EndsWith( ".jpeg" ) || path.ToLower().EndsWith( ".bmp" ) )
                    {
                        // The extension test lowercases the path, so "SCAN.JPG" and "scan.jpeg"
                        // both match while ".png" or ".tif" files are skipped.
                        files.Add( path );
                    }
                }
            }
        }
        #endregion // Image Upload

        /// <summary>
        /// Hides the progress dialog, zeroes both progress displays and turns message boxes back on
        /// for the connection pane.
        /// </summary>
        private void progressDialog_Cancelled( object sender, EventArgs e )
        {
            connectionPane.ShowMessageBoxes = true;
            progressDialog.Hide();
            statusBar.Value = progressDialog.Value = 0;

            // The cancel goes only to an existing worker, and the handler is detached only in that
            // case.
            if (lbuw != null)
            {
                lbuw.Cancel();
                progressDialog.Cancelled -= new EventHandler(progressDialog_Cancelled);
            }
        }

        /// <summary>
        /// Fixed file names for the saved form state and language choice.
        /// </summary>
        private static string formStateFileName = "formState";
        private static string languageSettingFileName = "languageSetting";

        // Class to store form state in
        [ Serializable ]
        private class MainFormState
        {
            /// <summary>
            /// Marked Serializable so the whole state can be stored and read back with .NET
            /// serialization; every field is a value type.
            /// </summary>
            public bool TaskPaneVisible;
            public bool TaskToolbarVisible;
            public bool HelpPaneVisible;
            public FormWindowState WindowState;
            public FormStartPosition StartPosition;
            public Point FormLocation;
            public Size FormSize;
        }


		private void FormMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Key character 20 is marked handled so no further key-press processing happens for
			// it.
			if( e.KeyChar == 20 )
				e.Handled = true;
		}


        #region UCOM
        /// <summary>
        /// Sequential layout with 4-byte packing so the fields line up with the native OLE
        /// FORMATETC structure when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct FORMATETC
        {
            /// <summary>
            /// The target-device pointer is declared as a 32-bit int.
            /// </summary>
            public short cfFormat;
            public int pDVTARGETDEVICE;
            public DVASPECT dwAspect;
            public int lindex;
            public TYMED TYMED;
        }
        /// <summary>
        /// Storage medium passed with FORMATETC; data and pUnkForRelease are 32-bit ints holding
        /// native handles or pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct STGMEDIUM
        {
            public TYMED TYMED;
            public int data;
            public int pUnkForRelease;
        }
        /// <summary>
        /// Drop effect flags; the values are bit flags and can be combined.
        /// </summary>
        public enum DROPEFFECTS
        {
            DROPEFFECT_NONE = 0,
            DROPEFFECT_COPY = 1,
            DROPEFFECT_MOVE = 2,
            DROPEFFECT_LINK = 4,
            /// <summary>
            /// DROPEFFECT_SCROLL is the high bit, int.MinValue, so it can be set together with the
            /// other flags.
            /// </summary>
            DROPEFFECT_SCROLL = -2147483648
        }
        public enum DVASPECT
        {
            DVASPECT_CONTENT = 1,
            DVASPECT_THUMBNAIL = 2,
            DVASPECT_ICON = 4,
            DVASPECT_DOCPRINT = 8,
            DVASPECT_OPAQUE = 16,
            DVASPECT_TRANSPARENT = 32
        }
        /// <summary>
        /// COM result codes held as int constants; failure codes have the high bit set, which is
        /// why they are negative.
        /// </summary>
        public struct HRESULT
        {
            public const int S_OK = 0;
            public const int S_FALSE = 1;
            public const int E_NOTIMPL = -2147467263;
            public const int E_INVALIDARG = -2147024809;
            public const int E_NOINTERFACE = -2147467262;
            public const int E_FAIL = -2147467259;
            public const int E_UNEXPECTED = -2147418113;
        }
        /// <summary>
        /// Storage medium kinds as single-bit flags, with TYMED_NULL as zero for no medium.
        /// </summary>
        public enum TYMED
        {
            TYMED_HGLOBAL = 1,
            TYMED_FILE = 2,
            TYMED_ISTREAM = 4,
            TYMED_ISTORAGE = 8,
            TYMED_GDI = 16,
            TYMED_MFPICT = 32,
            TYMED_ENHMF = 64,
            TYMED_NULL = 0
        }
        /// <summary>
        /// ComImport with this GUID binds the declaration to the COM interface of that ID; as an
        /// IUnknown-based interface the methods must stay in native vtable order.
        /// </summary>
        [ComImport, Guid("0000010E-0000-0000-C000-000000000046"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDataObject
        {
            /// <summary>
            /// GetData and QueryGetData return the HRESULT as an int; the other void methods have
            /// failure HRESULTs raised as exceptions by interop.
            /// </summary>
            int GetData(ref FORMATETC pformatetcIn, ref STGMEDIUM pmedium);
            void GetDataHere(ref FORMATETC pformatetc, ref STGMEDIUM pmedium);
            int QueryGetData(ref FORMATETC pformatetc);
            void GetCanonicalFormatEtc(ref FORMATETC pformatectIn, ref FORMATETC pformatetcOut);
            void SetData(ref FORMATETC pformatetc, ref STGMEDIUM pmedium, [ComAliasName("olelib.BOOL")] int fRelease);
            [return: MarshalAs(UnmanagedType.Interface)]
            IEnumFORMATETC EnumFormatEtc(DATADIR dwDirection);
            /// <summary>
            /// The advise sink and enumerator are passed as raw int values, not as marshalled
            /// interfaces.
            /// </summary>
            void DAdvise(ref FORMATETC pformatetc, int ADVF, int pAdvSink, ref int pdwConnection);
            void DUnadvise(int dwConnection);
            void EnumDAdvise(ref int pIEnumAdvise);
        }
        /// <summary>
        /// Drop target interface; the data object arrives marshalled as the IDataObject declared
        /// above, and each method reports its accepted effect through pdwEffect.
        /// </summary>
        [ComImport, InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown), Guid("00000122-0000-0000-C000-000000000046")]
        public interface IDropTarget
        {
            void DragEnter([MarshalAs(UnmanagedType.Interface)] IDataObject pDataObj, int grfKeyState, int ptX, int ptY, ref DROPEFFECTS pdwEffect);
            void DragOver(int grfKeyState, int ptX, int ptY, ref DROPEFFECTS pdwEffect);
            void DragLeave();
            void Drop([MarshalAs(UnmanagedType.Interface)] IDataObject pDataObj, int grfKeyState, int ptX, int ptY, ref DROPEFFECTS pdwEffect);
        }
        /// <summary>
        /// Direction argument for EnumFormatEtc: formats that can be read or set.
        /// </summary>
        public enum DATADIR
        {
            DATADIR_GET = 1,
            DATADIR_SET = 2
        }
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000103-0000-0000-C000-000000000046")]
        public interface IEnumFORMATETC
        {
            /// <summary>
            /// PreserveSig returns the HRESULT as a uint instead of raising it, and SizeParamIndex
            /// 0 tells the marshaller to size rgelt by celt.
            /// </summary>
            [PreserveSig]
            uint Next(uint celt, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] FORMATETC[] rgelt, out uint pceltFetched);
            void Skip(uint celt);
            void Reset();
            IEnumFORMATETC Clone();
        }

		/// <summary>
		/// Drop target whose four methods are all empty: drags are ignored and pdwEffect is
		/// returned with the value the caller passed in.
		/// </summary>
		public class YourIdochostUIHandler : IDropTarget
		{
			public void DragEnter(IDataObject pDataObj, int grfKeyState, int ptX, int ptY, ref DROPEFFECTS pdwEffect)
			{
			}

			public void DragLeave()
			{
			}

			public void DragOver(int grfKeyState, int ptX, int ptY, ref DROPEFFECTS pdwEffect)
			{
			}

			public void Drop(IDataObject pDataObj, int grfKeyState, int ptX, int ptY, ref DROPEFFECTS pdwEffect)
			{
			}
		}
        #endregion
    }
}
