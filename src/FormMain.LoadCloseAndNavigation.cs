/*
 * Handles the main window's startup, its close sequence and moving between panes and dialogs
 * chosen in the basic and advanced tree views. FormMain_Load subscribes to the manager's events,
 * builds the application-data paths, restores saved form and language state, shows the connection
 * pane and loads that pane's help page. The BeforeSelect handlers decide whether a node may be
 * entered, then call SetCurrentPane or SetCurrentDialog. Those two show one item, hide the rest,
 * set the zoom and save buttons, swap the results bar with the help bar, and point the help
 * browser at a localized HTML page with an English fallback. They share lastPane, actPane,
 * currentPane, helpCurrentlyOpen, panesInitialised and mProcessMonitorOn. Closing with unapplied
 * changes can start an apply worker, whose completion closes the form on a later idle.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
#region UsingDirectives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;
using System.IO;
using System.Text;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Business;
using SetupToolBusinessLayer = Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.Utils;
using mshtml;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using TD.SandBar;

using SHDocVw;
#endregion

	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	/// 
	public partial class FormMain : System.Windows.Forms.Form, 
						    IOleClientSite, 
						        IDocHostUIHandler, 
							    IOleDocumentSite,
								IDocHostShowUI
	{
        #region Private members

                /// <summary>
                /// Sets the pane selected in the treeview
                /// </summary>
                /// <param name="currentPaneControl"></param>
                /// <param name="advanced"></param>
                private void SetCurrentPane(Control currentPaneControl, bool advanced)
                {
                    // Layout is suspended while every pane's visibility changes, so panelMain lays
                    // out once at ResumeLayout below instead of once for each pane that is
                    // toggled.
                    panelMain.SuspendLayout();

                    // The pane that equals currentPaneControl is shown and every other pane is
                    // hidden. The dialogs of every pane, the chosen one included, are hidden at
                    // the end of each pass, so afterwards only a top-level pane is visible.
                    foreach (PaneBase pane in panes.Values)
                    {
                        if (pane == currentPaneControl)
                        {
                            // The previous active item is kept so that the help page reloads only
                            // when the target really changes. For example, choosing the pane that
                            // is already active leaves lastPane equal to actPane, and Navigate is
                            // skipped.
                            lastPane = actPane;

                            // currentPane always holds a pane, while actPane can also hold a
                            // dialog (see SetCurrentDialog). The BeforeSelect handlers use
                            // currentPane.MenuItemName to put the selection back when a node is
                            // refused.
                            currentPane = pane;
                            actPane = pane;
                            // Advanced records which tree made the request: the basic tree passes
                            // false and the advanced tree passes true.
                            pane.Advanced = advanced;

                            pane.Visible = true;

                            // Navigate takes its optional arguments by ref as objects. Null is
                            // passed for the flags, and one empty-string object is reused for the
                            // target frame, post data and headers.
                            object Empty = null;
                            object HeaderOrFooter = "";

                            string fileName;

                            try
                            {
                                if (lastPane != actPane)
                                {
                                    // The help path is
                                    // StartupPath/HTML-Files/<CurLanguage>/<pane.Name>.html. For
                                    // example, with CurLanguage "fr" and a pane named "SetupPane"
                                    // the first try is HTML-Files/fr/SetupPane.html. If that file
                                    // does not exist, the same name in the en folder is used.
                                    fileName = Application.StartupPath + "/HTML-Files/" + CurLanguage + "/" + pane.Name + ".html";
                                    if (!File.Exists(fileName))
                                    {
                                        // The English path is not checked for existence. Any
                                        // exception thrown while building the path or navigating
                                        // is caught and ignored, so the pane switch itself still
                                        // completes.
                                        fileName = Application.StartupPath + "/HTML-Files/en/" + pane.Name + ".html";
                                    }
                                    axWebBrowserHelp.Navigate(fileName, ref Empty, ref HeaderOrFooter, ref HeaderOrFooter, ref HeaderOrFooter);
                                }
                            }
                            catch (Exception e)
                            {
                            }

                            {
                                // The results pane is recognised by comparing its localized menu
                                // name with the ResultsPaneName resource string. Every other pane
                                // disables all zoom, fit and save controls.
                                if (pane.MenuItemName != UIResources.GetString("ResultsPaneName"))
                                {
                                    buttonItemZoomNone.Enabled
                                        = buttonItemZoomIn.Enabled = buttonItemZoomOut.Enabled
                                        = buttonItemFitImage.Enabled
                                        = buttonItemSave.Enabled = menuButtonItemSaveImage.Enabled = false;
                                    // When leaving the results pane while the results bar is
                                    // showing, the help bar gets back the visibility it had before
                                    // the results bar replaced it, and the results bar and its
                                    // menu item are turned off.
                                    if (containerBarResults.Visible)
                                    {
                                        containerBarHelp.Visible = helpCurrentlyOpen;
                                        containerBarResults.Visible = false;
                                        menuButtonItemRAResults.Enabled = false;
                                    }
                                }
                                else
                                {
                                    // The pane whose menu name equals the results pane name must
                                    // be a ResultsPane. Otherwise the as-cast gives null and the
                                    // next line throws.
                                    ResultsPane pResult = pane as ResultsPane;

                                    // Save is enabled only when the results pane holds an image.
                                    // When it holds none, the save controls keep whatever state
                                    // they already had.
                                    if (pResult.GetPictureBoxImage != null)
                                        buttonItemSave.Enabled = menuButtonItemSaveImage.Enabled = true;

                                    buttonItemFitImage.Enabled = true; // Let user change to FIT_IMAGE always possible, even if default is zoom 100%, because changing zoom levels sets combobox to custom
                                    buttonItemZoomNone.Enabled = true;
                                    // Zoom in and zoom out follow the pane's own ZIEnabled and
                                    // ZOEnabled flags, while zoom none and fit are always enabled
                                    // on this pane.
                                    buttonItemZoomIn.Enabled = pResult.ZIEnabled;
                                    buttonItemZoomOut.Enabled = pResult.ZOEnabled;



                                    // The results bar opens when at least one of these boolean
                                    // device parameters exists and is true. Each null check makes
                                    // a parameter that has not been assigned count as off.
                                    if ((dodUid1DParameter != null && dodUid1DParameter.Value) ||
                                        (dodUidDMParameter != null && dodUidDMParameter.Value) ||
                                        (dodUidQRParameter != null && dodUidQRParameter.Value) ||

                                        (iso1DParameter != null && iso1DParameter.Value) ||
                                        (isoDMParameter != null && isoDMParameter.Value) ||
                                        (isoQRParameter != null && isoQRParameter.Value) ||

                                        (paternMatch1DParameter != null && paternMatch1DParameter.Value) ||
                                        (paternMatchDMParameter != null && paternMatchDMParameter.Value) ||
                                        (paternMatchQRParameter != null && paternMatchQRParameter.Value) ||

                                        (matchStringValidation1DParameter != null && matchStringValidation1DParameter.Value) ||
                                        (matchStringValidationDMParameter != null && matchStringValidationDMParameter.Value) ||
                                        (matchStringValidationQRParameter != null && matchStringValidationQRParameter.Value) ||
                                        (codeQualityModeParameter != null && codeQualityModeParameter.Value))
                                    {
                                        // The help bar's visibility is saved only when the results
                                        // bar first opens. Saving it on a later call would record
                                        // false, because help is already hidden by then, and the
                                        // original state would be lost.
                                        if (!containerBarResults.Visible)
                                        {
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
                            // Every pane that is not the target is hidden on each call, not only
                            // the pane that was shown before.
                            pane.Visible = false;
                        }
                        // hide the dialog panes
                        if (pane.Dialogs != null)
                        {
                            // Because this method shows a pane and never a dialog, all dialogs are
                            // hidden, including those belonging to the pane that was just shown.
                            foreach (PaneDialogBase dlg in pane.Dialogs.Values)
                            {
                                dlg.Visible = false;
                            }
                        }
                    }
                    // ResumeLayout followed by PerformLayout raises FormMain_Layout, which centres
                    // the control that is now visible in panelMain.
                    panelMain.ResumeLayout();
                    PerformLayout();
                }

                /// <summary>
                /// Works like SetCurrentPane, but the target is a dialog that belongs to a pane.
                /// The owning pane becomes currentPane but is hidden, the matching dialog is shown,
                /// and actPane holds the dialog, so the help page is chosen from the dialog's name.
                /// </summary>
                private void SetCurrentDialog(Control currentPaneControl, PaneDialogBase intendedDialog, bool advanced)
                {
                    panelMain.SuspendLayout();
                    foreach (PaneBase pane in panes.Values)
                    {
                        if (pane == currentPaneControl)
                        {
                            lastPane = actPane;

                            // Storing the dialog in actPane means the lastPane != actPane check
                            // compares dialogs and panes alike. Moving from a pane to one of its
                            // dialogs therefore reloads help with the dialog's page.
                            actPane = intendedDialog;
                            currentPane = pane;
                            pane.Advanced = advanced;

                            // The owning pane is hidden as well, so only the chosen dialog remains
                            // visible.
                            pane.Visible = false;
                            {
                                // The button state follows the owning pane, so a dialog of the
                                // results pane keeps its zoom and save controls. Unlike
                                // SetCurrentPane, this method never opens the results bar.
                                if (pane.MenuItemName != UIResources.GetString("ResultsPaneName"))
                                {
                                    buttonItemZoomNone.Enabled
                                        = buttonItemZoomIn.Enabled = buttonItemZoomOut.Enabled
                                        = buttonItemFitImage.Enabled
                                        = buttonItemSave.Enabled = menuButtonItemSaveImage.Enabled = false;
                                }

                                else
                                {
                                    ResultsPane pResult = pane as ResultsPane;

                                    if (pResult.GetPictureBoxImage != null)
                                        buttonItemSave.Enabled = menuButtonItemSaveImage.Enabled = true;

                                    buttonItemFitImage.Enabled = true; // Let user change to FIT_IMAGE always possible, even if default is zoom 100%, because changing zoom levels sets combobox to custom
                                    buttonItemZoomNone.Enabled = true;
                                    buttonItemZoomIn.Enabled = pResult.ZIEnabled;
                                    buttonItemZoomOut.Enabled = pResult.ZOEnabled;
                                }
                            }
                        }
                        else
                        {
                            pane.Visible = false;
                        }
                        if (pane.Dialogs != null)
                        {
                            foreach (PaneDialogBase dlg in pane.Dialogs.Values)
                            {
                                // Dialogs are matched by TitleText across the dialog collections
                                // of every pane, not by reference. Any dialog whose title equals
                                // the intended dialog's title is made visible.
                                if (dlg.TitleText.Equals(intendedDialog.TitleText))
                                {
                                    dlg.Visible = true;
                                }
                                else
                                {
                                    dlg.Visible = false;
                                }
                            }
                        }
                    }

                    // Choosing any dialog closes the results bar and gives the help bar back its
                    // saved visibility.
                    if (containerBarResults.Visible)
                    {
                        containerBarHelp.Visible = helpCurrentlyOpen;
                        containerBarResults.Visible = false;
                        menuButtonItemRAResults.Enabled = false;
                    }

                    // Here layout resumes before navigation. In SetCurrentPane the help page is
                    // loaded inside the loop, before layout resumes.
                    panelMain.ResumeLayout();
                    PerformLayout();

                    object Empty = null;
                    object HeaderOrFooter = "";

                    string fileName;

                    try
                    {
                        if (lastPane != actPane)
                        {
                            // Help is looked up by the dialog's Name, with the same language
                            // folder and English fallback as for panes.
                            fileName = Application.StartupPath + "/HTML-Files/" + CurLanguage + "/" + intendedDialog.Name + ".html";
                            if (!File.Exists(fileName))
                            {
                                fileName = Application.StartupPath + "/HTML-Files/en/" + intendedDialog.Name + ".html";
                            }
                            axWebBrowserHelp.Navigate(fileName, ref Empty, ref HeaderOrFooter, ref HeaderOrFooter, ref HeaderOrFooter);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }

                
                /// <summary>
                /// 
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void FormMain_Load(object sender, System.EventArgs e)
                {
                    // This flag is set on the manager before any of its event handlers are
                    // attached.
                    mManager.AutoTransmitParameterChanges = true;

                    // attach listener for any setup parameter arriving
                    mManager.SetupsArrived += new SetupsArrivedHandler(mManager_SetupsArrived);

                    // attach listener for connection state changes
                    mManager.ConnectedChanged += new EventHandler(mManager_ConnectedChanged);

                    // attach result listener
                    mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);

                    // attach information listener
                    mManager.InfoArrived += new HttpPutCodeHandler(mManager_InfoArrived);

                    // attach event listener for lost connection
                    mManager.ConnectionLost += new EventHandler(mManager_ConnectionLost);
                    // BusyChanged and the handlers below are attached once here, while the form
                    // loads.
                    mManager.BusyChanged += new EventHandler(mManager_BusyChanged);

                    // A snapshot arriving enables image saving. CodeReadArrived also gets a second
                    // handler that disables it, so each code read runs both
                    // mManager_CodeReadArrived and mManagerSaveImage_Disabled in the order they
                    // were subscribed.
                    mManager.SnapshotArrived += new SetupToolBusinessLayer.SnapShotHandler(mManagerSaveImage_Enabled);

                    mManager.GetSnapshotArrived += new SetupToolBusinessLayer.SnapShotHandler(mManager_GetSnapshotArrived);

                    mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManagerSaveImage_Disabled);

                    mManager.MessageArrived += new HttpPutCodeHandler(mManager_MessageArrived);

                    mManager.ErrorArrived += new HttpPutCodeHandler(mManager_ErrorArrived);

                    mManager.vsBmpArrived += new ManagerBase.vsBmpHandler(mManager_vsBmpArrived);

                    mManager.ProcessMonitorStateChanged += new BooleanHandler(mManager_ProcessMonitorStateChanged);

                    // The view modes are keyed by localized menu text, so any lookup must use the
                    // same resource strings.
                    viewModes.Add(UIResources.GetString("MenuButtonItemViewBasic"), panelBasic);
                    viewModes.Add(UIResources.GetString("MenuButtonItemViewAdvanced"), panelAdvanced);
                    viewModes.Add(UIResources.GetString("MenuButtonItemViewSecret"), advancedPane);

                    BrandForm();

                    // filePath is <AppData>\<mApplicationDataFolder>\<formStateFileName>, and
                    // filePathWoName is the same folder without the file name. The folder path is
                    // handed to the connection pane.
                    filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder, formStateFileName);
                    filePathWoName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder;
                    connectionPane.SetFilePath(filePathWoName);
                    // The key file is looked for two folders above the application data folder.
                    // For example, with mApplicationDataFolder "A\B" the path <AppData>\A\B\..\..
                    // resolves to <AppData>\.vsit.
                    Cognex.GalnoRia.DataMan.Utils.Authorization.CheckVsitKeyfile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder + "\\..\\..", ".vsit"));
                    Cognex.GalnoRia.DataMan.Utils.Authorization.AuthorizeDeviceInfo(true);

                    // The saved form state is read from filePath, so the paths above must be set
                    // first.
                    LoadStoredFormState();

                    connectionPane.Manager = this.mManager;
                    
                    SetVersionString();
                   
                    // The available languages are checked before the stored language is loaded.
                    // CurLanguage is then used to build the help path further down.
                    CheckAvailableLanguages();
                    
                    LoadStoredLanguageSetting();
                    
                    // The connection pane is made current directly, without SetCurrentPane, so the
                    // BeforeSelect handlers can return the selection to it from the very start.
                    currentPane = connectionPane;
                    connectionPane.Visible = true;

                    // SetVersionString runs above so that versionString is filled before it is
                    // added to the about text.
                    aboutText = aboutText + "\n\n" + versionString;

                    ResetStatusBarFields();

                    // set TreeView event handler
                    treeViewBasic.BeforeSelect += new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);

                    // BeforeSelect does the work of switching panes, and it can refuse a node by
                    // setting Cancel. AfterSelect is handled separately.
                    treeViewAdvanced.BeforeSelect += new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);

                    treeViewBasic.AfterSelect += new TreeViewEventHandler(treeViewBasic_AfterSelect);

                    treeViewAdvanced.AfterSelect += new TreeViewEventHandler(treeViewAdvanced_AfterSelect);

                    // set ConnectionPane event handler
                    connectionPane.ConnectClicked += new EventHandler(connectionPane_ConnectClicked);

                    connectionPane.ConnectFailed += new EventHandler(connectionPane_ConnectFailed);

                    object Empty = null;
                    object HeaderOrFooter = "";

                    string fileName;

                    try
                    {
                        // The first help page is the connection pane's, using the same language
                        // folder and English fallback as SetCurrentPane. Any failure is caught and
                        // ignored.
                        fileName = Application.StartupPath + "/HTML-Files/" + CurLanguage + "/" + connectionPane.Name + ".html";
                        if (!File.Exists(fileName))
                        {
                            fileName = Application.StartupPath + "/HTML-Files/en/" + connectionPane.Name + ".html";
                        }
                        axWebBrowserHelp.Navigate(fileName, ref Empty, ref HeaderOrFooter, ref HeaderOrFooter, ref HeaderOrFooter);
                    }
                    catch (Exception exept)
                    {
                    }

                    // The menu item is shown only when Media/Help/Dataman.exe exists under the
                    // executable's folder.
                    string path = Path.GetDirectoryName(Application.ExecutablePath);
                    string AppPath = Path.Combine(path, @"Media" + Path.DirectorySeparatorChar + "Help" + Path.DirectorySeparatorChar + "Dataman.exe");
                    if (File.Exists(AppPath))
                        menuButtonItemConfigureUltraLight.Visible = true;
                    else
                        menuButtonItemConfigureUltraLight.Visible = false;
                    PerformLayout();
                }
        #endregion



		/// <summary>
		/// The status bar's sizing grip is hidden when the form's bounds equal MaximizedBounds and
		/// shown in every other case.
		/// </summary>
		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			if (Bounds.Equals(MaximizedBounds))
			{
				statusBar.SizingGrip = false;
			}
			else
			{
				statusBar.SizingGrip = true;
			}
		}

                #region

                /// <summary>
                /// Aligns main TabControl with FormMain Layout changes
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void FormMain_Layout(object sender, LayoutEventArgs e)
                {
                    // Each visible control in panelMain is centred horizontally, with a minimum
                    // left of 10, and placed at the top. For example, with a panel 800 wide, a
                    // control 600 wide gets Left = 100, while one 790 wide gives x = 5 and is
                    // clamped to 10. Because y is always 0, Top is always set to 0.
                    foreach (Control Item in panelMain.Controls)
                    {
                        if (Item.Visible)
                        {
                            int x = (panelMain.Width - Item.Width) / 2;
                            int y = 0;

                            if (x > 10) Item.Left = x;
                            else Item.Left = 10;

                            if (y > 0) Item.Top = y;
                            else Item.Top = 0;

                            // Focus goes to the basic tree on every layout pass in which a visible
                            // control is found.
                            treeViewBasic.Focus();
                        }
                    }
                }

                /// <summary>
                /// Checks if the connection is still active before the programms ends
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void FormMain_Closing(object sender, CancelEventArgs e)
                {
                    // There are three outcomes. Yes applies the changes and closes later, No
                    // discards them and closes now, and Cancel keeps the window open. Without
                    // pending changes, the form saves its state and closes at once.
                    if (mManager.AnyParameterChanges)
                    {
                        // Open the message box
                        DialogResult dialogRes = MessageBox.Show(this, UIResources.GetString("MessageBoxApplySettings"),
                            UIResources.GetString("MessageBoxApplySettingsCaption"), MessageBoxButtons.YesNoCancel);

                        if (dialogRes == DialogResult.Yes)
                        {
                            // The close is cancelled because the apply runs as a worker.
                            // applyOnClosing_Completed closes the form once that worker finishes.
                            e.Cancel = true; // don't close when apply is performed

                            // The worker is created and subscribed only once, so the Completed
                            // handler is never attached twice. Choosing Yes again restarts the
                            // same worker.
                            if (lastApplyWorker == null)
                            {
                                lastApplyWorker = mManager.GetApplyWorker();
                                lastApplyWorker.Completed += new EventHandler(applyOnClosing_Completed);
                            }
                            lastApplyWorker.StartWorker();

                            // Specific ActiveX controls can overlay other dialog elements.
                            // Whenever a dialog is opened the helpbrowser needs to be closed, if it is visible.
                            // Typically the close button of the help browser is covered by the Message Box.
                            axWebBrowserHelp.Visible = false;
                        }
                        else if (dialogRes == DialogResult.No)
                        {
                            // Choosing No saves form and language state and then disconnects
                            // synchronously. WaitForFinish blocks until the disconnect ends,
                            // before the close goes ahead.
                            SaveFormState();
                            SaveLanguageSetting();

                            // terminate connection
                            if ((mManager != null) && mManager.Connected)
                            {
                                ManagerBase.DisconnectWorker lastDiscworker = mManager.GetDisconnectWorker();
                                lastDiscworker.StartWorker();
                                lastDiscworker.WaitForFinish();
                            }

                            // Specific ActiveX controls can overlay other dialog elements.
                            // Whenever a dialog is opened the helpbrowser needs to be closed, if it is visible.
                            // Typically the close button of the help browser is covered by the Message Box.
                            axWebBrowserHelp.Visible = false;

                        }
                        else
                        {
                            // Choosing Cancel keeps the form open. Nothing is saved and the
                            // connection is left as it is.
                            e.Cancel = true; // don't close when cancel is selected
                        }
                    }
                    else
                    {
                        // With no pending changes the same save-and-disconnect steps run as for
                        // No, without asking the user.
                        SaveFormState();
                        SaveLanguageSetting();

                        // terminate connection
                        if ((mManager != null) && mManager.Connected)
                        {
                            ManagerBase.DisconnectWorker lastDiscworker = mManager.GetDisconnectWorker();
                            lastDiscworker.StartWorker();
                            lastDiscworker.WaitForFinish();
                        }

                        // Specific ActiveX controls can overlay other dialog elements.
                        // Whenever a dialog is opened the helpbrowser needs to be closed, if it is visible.
                        // Typically the close button of the help browser is covered by the Message Box.
                        axWebBrowserHelp.Visible = false;
                    }

                    // A cancelled close (Cancel, or Yes while the apply runs) leaves the window working: it
                    // stays initialised and shows errors again, which Exit ignores while the window closes.
                    if (e.Cancel)
                    {
                        UnhandledExceptionHandler.IgnoreExceptions = false;
                    }
                    else
                    {
                        mInitialized = false;
                    }
                    // Pending window messages are processed before the handler returns. As noted
                    // in applyOnClosing_Completed, a quick apply can finish during this pump.
                    Application.DoEvents();
                }

                /// <summary>
                /// Saves the settings and closes the application once the apply on closing has completed
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void applyOnClosing_Completed(object sender, EventArgs e)
                {
                    // Steps run in this order: state is saved, exceptions are ignored from here
                    // on, and AnyParameterChanges is cleared. Clearing it makes the Close call in
                    // applyOnClosing_Idle take the no-changes branch of FormMain_Closing, which
                    // saves again and disconnects instead of asking again.
                    SaveFormState();
                    SaveLanguageSetting();

                    UnhandledExceptionHandler.IgnoreExceptions = true;
                    mManager.AnyParameterChanges = false;
                    // A quick apply completes while the closing handler that started it still pumps
                    // messages; under Mono a quit posted there is lost, so the form closes once the
                    // message loop is idle again.
                    Application.Idle += new EventHandler(applyOnClosing_Idle);
                }

                /// <summary>
                /// Runs on each idle after an apply on closing. It returns early while the Setup
                /// pane is pumping messages, and it unsubscribes before closing so the quit happens
                /// only once. Removing a new delegate works because delegates compare equal when
                /// their target and method match.
                /// </summary>
                private void applyOnClosing_Idle(object sender, EventArgs e)
                {
                    // Under Mono the DoEvents loop of the Setup pane's live image raises Idle too, and
                    // would take the quit off the queue: the form closes on an idle outside that loop.
                    if (SetupSettingsPane.PumpingMessages)
                    {
                        return;
                    }
                    Application.Idle -= new EventHandler(applyOnClosing_Idle);
                    Close();
                    Application.Exit();
                }

                /// <summary>
                /// Changes the texts from the defined tabPages to the defined color.
                /// </summary>
                /// <param name="color"></param>
                private void ChangeTreeNodeColor(System.Drawing.Color color)
                {
                    // Top-level basic-tree nodes, except the connection node, get the given
                    // colour. Once the panes are initialised, a node whose pane is inactive is
                    // forced to Gray. For example, with Black requested and that pane inactive,
                    // the node ends up Gray.
                    foreach (TreeNode node in treeViewBasic.Nodes)
                    {
                        if (node.Text != connectionPane.MenuItemName)
                        {
                            node.ForeColor = color;
                            if (panesInitialised == true)
                            {
                                foreach (PaneBase tmpPane in panes.Values)
                                {
                                    if (tmpPane != null)
                                    {
                                        if ((tmpPane.MenuItemName.Equals(node.Text)) && (tmpPane.Active == false))
                                        {
                                            node.ForeColor = Color.Gray;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The advanced tree is handled the same way, and in addition each child node
                    // takes its colour from the Active flag of the dialog that has the same name.
                    foreach (TreeNode node in treeViewAdvanced.Nodes)
                    {
                        if (node.Text != connectionPane.MenuItemName)
                        {
                            node.ForeColor = color;
                            if (panesInitialised == true)
                            {
                                foreach (PaneBase tmpPane in panes.Values)
                                {
                                    if (tmpPane != null)
                                    {
                                        if ((tmpPane.MenuItemName.Equals(node.Text)) && (tmpPane.Active == false))
                                        {
                                            node.ForeColor = Color.Gray;
                                        }
                                    }
                                }
                            }

                            // Child nodes are coloured only under top-level nodes that passed the
                            // connection check above. The children of the connection node are left
                            // unchanged.
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                childNode.ForeColor = color;
                                if (panesInitialised == true)
                                {
                                    foreach (PaneBase tmpPane in panes.Values)
                                    {
                                        // The dialog is looked up in each pane's Dialogs by the
                                        // child node's text. Only a dialog found there and marked
                                        // inactive turns the child node Gray.
                                        if ((tmpPane.Dialogs != null) && (tmpPane.Dialogs.Contains(childNode.Text)) && (((PaneDialogBase)(tmpPane.Dialogs[childNode.Text])).Active == false))
                                        {
                                            childNode.ForeColor = Color.Gray;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //We have to change the color of the icons with the color also.
                    if (color == System.Drawing.Color.Gray)
                    {
                        // The icon list is swapped along with the text colour: the gray set for
                        // Gray and the normal set for any other colour.
                        treeViewAdvanced.ImageList = imageListTreeViewIconsGr;
                        treeViewBasic.ImageList = imageListTreeViewIconsGr;
                    }
                    else
                    {
                        treeViewAdvanced.ImageList = imageListTreeViewIcons;
                        treeViewBasic.ImageList = imageListTreeViewIcons;
                    }

                }

                /// <summary>
                /// Changes the texts from the defined tabPages to the defined color.
                /// Due to the special behaviour of the process monitor, only the process monitor isn't disabled for setting changes.
                /// </summary>
                /// <param name="color"></param>
                private void ChangeTreeNodeColorForProcessMonitor(System.Drawing.Color color)
                {
                    // Same colouring as ChangeTreeNodeColor, but the node left out is the process
                    // monitor instead of the connection node. This method also enables or disables
                    // the toolbar and menu task items, and it uses its own gray icon list.
                    foreach (TreeNode node in treeViewBasic.Nodes)
                    {
                        if (node.Text != UIResources.GetString("ProcessMonitorPaneName"))
                        {
                            node.ForeColor = color;
                            if (panesInitialised == true)
                            {
                                foreach (PaneBase tmpPane in panes.Values)
                                {
                                    if (tmpPane != null)
                                    {
                                        if ((tmpPane.MenuItemName.Equals(node.Text)) && (tmpPane.Active == false))
                                        {
                                            node.ForeColor = Color.Gray;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Each toolbar item is cast to ButtonItem, so the collection must hold only
                    // that type. Items are matched to panes by ToolTipText, and any item whose
                    // pane is inactive is disabled even when enabling was requested.
                    foreach (ButtonItem tmp in toolBarTasks.Items)
                    {
                        if (tmp.ToolTipText != UIResources.GetString("ProcessMonitorPaneName"))
                        {
                            if (color == System.Drawing.Color.Gray)
                            {
                                tmp.Enabled = false;
                            }
                            else
                            {
                                tmp.Enabled = true;
                            }
                            if (panesInitialised == true)
                            {
                                foreach (PaneBase tmpPane in panes.Values)
                                {
                                    if (tmpPane != null)
                                    {
                                        if ((tmpPane.MenuItemName.Equals(tmp.ToolTipText)) && (tmpPane.Active == false))
                                        {
                                            tmp.Enabled = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Menu task items follow the same rule as the toolbar items, matched by Text
                    // and cast to MenuButtonItem.
                    foreach (MenuButtonItem tmp in menuBarItemTasks.Items)
                    {
                        if (tmp.Text != UIResources.GetString("ProcessMonitorPaneName"))
                        {
                            if (color == System.Drawing.Color.Gray)
                            {
                                tmp.Enabled = false;
                            }
                            else
                            {
                                tmp.Enabled = true;
                            }
                            if (panesInitialised == true)
                            {
                                foreach (PaneBase tmpPane in panes.Values)
                                {
                                    if (tmpPane != null)
                                    {
                                        if ((tmpPane.MenuItemName.Equals(tmp.Text)) && (tmpPane.Active == false))
                                        {
                                            tmp.Enabled = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    foreach (TreeNode node in treeViewAdvanced.Nodes)
                    {
                        if (node.Text != UIResources.GetString("ProcessMonitorPaneName"))
                        {
                            node.ForeColor = color;
                            if (panesInitialised == true)
                            {
                                foreach (PaneBase tmpPane in panes.Values)
                                {
                                    if (tmpPane != null)
                                    {
                                        if ((tmpPane.MenuItemName.Equals(node.Text)) && (tmpPane.Active == false))
                                        {
                                            node.ForeColor = Color.Gray;
                                        }
                                    }
                                }
                            }

                            foreach (TreeNode childNode in node.Nodes)
                            {
                                childNode.ForeColor = color;
                                if (panesInitialised == true)
                                {
                                    foreach (PaneBase tmpPane in panes.Values)
                                    {
                                        if ((tmpPane.Dialogs != null) && (tmpPane.Dialogs.Contains(childNode.Text)) && (((PaneDialogBase)(tmpPane.Dialogs[childNode.Text])).Active == false))
                                        {
                                            childNode.ForeColor = Color.Gray;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //We have to change the color of the icons with the color also.
                    if (color == System.Drawing.Color.Gray)
                    {
                        // While the process monitor is active, this separate gray image list
                        // replaces the one used by ChangeTreeNodeColor.
                        treeViewAdvanced.ImageList = imageListTreeViewIconsGrForProcessMonitor;
                        treeViewBasic.ImageList = imageListTreeViewIconsGrForProcessMonitor;
                    }
                    else
                    {
                        treeViewAdvanced.ImageList = imageListTreeViewIcons;
                        treeViewBasic.ImageList = imageListTreeViewIcons;
                    }
                }

                /// <summary>
                /// Handles the event before the user has selected a node in the tree views.
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void treeViewBasic_BeforeSelect(object sender, TreeViewCancelEventArgs e)
                {
                    // The checks run in this order. While the panes are not initialised, only the
                    // connection node may be chosen. While the process monitor is on, only its
                    // node may be chosen. Otherwise the node's text is looked up as a pane key.
                    if (e.Node != null)
                    {
                        string text = e.Node.Text;
                        if ((text.Equals(connectionPane.MenuItemName) == false) && (panesInitialised == false))
                        {
                            MessageBox.Show(this, UIResources.FormatString("MessageBoxOnTreeViewGrayNode", e.Node.Text), UIResources.GetString("Error"));
                            e.Cancel = true;
                            // When a node is refused before initialisation, the selection moves to
                            // the first top-level node.
                            treeViewBasic.SelectedNode = treeViewBasic.Nodes[0];
                        }
                        else if (!text.Equals(UIResources.GetString("ProcessMonitorPaneName")) && mProcessMonitorOn)
                        {
                            MessageBox.Show(this, UIResources.FormatString("MessageBoxOnTreeViewGrayNodeOnProcessMonitor", e.Node.Text), UIResources.GetString("Error"));
                            e.Cancel = true;
                            // The loop does not stop at the first match, so the last top-level
                            // node named like the process monitor is the one selected.
                            foreach (TreeNode node in treeViewBasic.Nodes)
                            {
                                if (node.Text.Equals(UIResources.GetString("ProcessMonitorPaneName")))
                                {
                                    treeViewBasic.SelectedNode = node;
                                }
                            }
                        }
                        else
                        {
                            // A null result ends the handler without cancelling, so the selection
                            // goes ahead without any pane being switched.
                            PaneBase pane = (PaneBase)(panes[text]);
                            if (pane == null)
                            {
                                return; // no node selected
                            }
                            if (pane.Active == true)
                            {
                                // The pane is switched during BeforeSelect, before the tree's
                                // selection actually changes. false marks the request as coming
                                // from the basic tree.
                                SetCurrentPane(pane, false);
                            }
                            else
                            {
                                // An inactive pane is refused, and the selection returns to the
                                // current pane's top-level node in the basic tree.
                                MessageBox.Show(this, UIResources.FormatString("MessageBoxOnInactiveNode", e.Node.Text), UIResources.GetString("Error"));
                                e.Cancel = true;
                                int i = 0;
                                // The loop searches the basic tree for the current pane's node.
                                // It has no bound, so the current pane must have a top-level
                                // node there or the index runs past the end.
                                for (; treeViewBasic.Nodes[i].Text != currentPane.MenuItemName; i++) ;
                                treeViewBasic.SelectedNode = treeViewBasic.Nodes[i];
                            }
                        }
                    }
                }

                /// <summary>
                /// Handles the event before the user has selected a node in the tree views.
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void treeViewAdvanced_BeforeSelect(object sender, TreeViewCancelEventArgs e)
                {
                    if (e.Node != null)
                    {
                        string text = e.Node.Text;
                        if ((text.Equals(connectionPane.MenuItemName) == false) && (panesInitialised == false))
                        {
                            MessageBox.Show(this, UIResources.FormatString("MessageBoxOnTreeViewGrayNode", e.Node.Text), UIResources.GetString("Error"));
                            e.Cancel = true;
                            treeViewAdvanced.SelectedNode = treeViewAdvanced.Nodes[0];
                        }
                        else if (!text.Equals(UIResources.GetString("ProcessMonitorPaneName")) && mProcessMonitorOn)
                        {
                            MessageBox.Show(this, UIResources.FormatString("MessageBoxOnTreeViewGrayNodeOnProcessMonitor", e.Node.Text), UIResources.GetString("Error"));
                            e.Cancel = true;
                            foreach (TreeNode node in treeViewAdvanced.Nodes)
                            {
                                if (node.Text.Equals(UIResources.GetString("ProcessMonitorPaneName")))
                                {
                                    treeViewAdvanced.SelectedNode = node;
                                }
                            }
                        }
                        else
                        {
                            // In the advanced tree a node can be a dialog, whose text is not a
                            // pane key, so Contains is checked before the lookup.
                            PaneBase pane = null;
                            if (panes.Contains(text))
                            {
                                pane = (PaneBase)(panes[text]);
                                if (pane == null)
                                {
                                    return; // no node selected
                                }
                                if (pane.Active == true)
                                {
                                    // true marks the request as coming from the advanced tree.
                                    SetCurrentPane(pane, true);
                                }
                                else
                                {
                                    // Here the event is not cancelled. The handler instead sets
                                    // SelectedNode to the current pane's top-level node, found by
                                    // the same search without a bound as in the basic tree.
                                    MessageBox.Show(this, UIResources.FormatString("MessageBoxOnInactiveNode", e.Node.Text), UIResources.GetString("Error"));

                                    int i = 0;
                                    for (; treeViewAdvanced.Nodes[i].Text != currentPane.MenuItemName; i++) ;
                                    treeViewAdvanced.SelectedNode = treeViewAdvanced.Nodes[i];
                                }
                            }
                            else // check the dialogs
                            {
                                // A dialog node is accepted only when its parent's text is a pane
                                // key. The node's own text must then be a key in that pane's
                                // Dialogs, or dlg is null and reading Active throws.
                                if (panes != null && e != null && e.Node != null && e.Node.Parent != null && panes.Contains(e.Node.Parent.Text))
                                {
                                    pane = (PaneBase)(panes[e.Node.Parent.Text]);
                                    PaneDialogBase dlg = (PaneDialogBase)pane.Dialogs[text];
                                    if (dlg.Active == true)
                                    {
                                        SetCurrentDialog(pane, dlg, true);
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, UIResources.FormatString("MessageBoxOnInactiveNode", e.Node.Text), UIResources.GetString("Error"));

                                        // Selecting the parent from inside BeforeSelect raises
                                        // BeforeSelect again for the parent node, which can then
                                        // show that pane.
                                        treeViewAdvanced.SelectedNode = e.Node.Parent;
                                    }
                                }


                            }
                        }
                    }
                }            
        #endregion
	}
}
