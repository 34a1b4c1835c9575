/*
 * Keeps the main window in step with the device connection. The two tree-view handlers move the
 * selection back to the current pane's node. In the advanced tree they can instead move it to a
 * parent node when the chosen dialog is inactive. On a disconnect reported by mManager, the UI
 * returns to the connection pane, device commands are disabled, every pane and dialog is detached
 * from mManager, and the dynamic panes are removed. When setups arrive, the dynamic panes are
 * chosen from device ID and license info, parameter fields and handlers are bound, commands are
 * re-enabled, mInitialized is set, and progress-dialog and status-bar text is filled in.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxSHDocVw;
using Microsoft.Win32;
using TD.SandBar;
using PinkieControls;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI
{
	public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
	{
		#region Event Handlers
    private void treeViewBasic_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Linear search for the top-level node whose text equals the current pane's menu name. If
      // none matches, i ends at Nodes.Count and the selection is left alone; otherwise any click
      // is replaced by the current pane's node.
      int i = 0;
      for (; i < treeViewBasic.Nodes.Count; i++)
      {
        if (treeViewBasic.Nodes[i].Text == currentPane.MenuItemName)
        {
          break;
        }
      }
      if (i < treeViewBasic.Nodes.Count)
      {
        treeViewBasic.SelectedNode = treeViewBasic.Nodes[i];
      }
    }

    private void treeViewAdvanced_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // The else branch runs only for a child node whose parent text is a key in panes. Every
      // other case (top-level node, unknown parent, null args or panes) falls back to reselecting
      // the current pane's node, as in the basic tree.
      if (panes == null || e == null || e.Node == null || e.Node.Parent == null ||
        !panes.Contains(e.Node.Parent.Text))
      {
        int i = 0;
        for (; i < treeViewAdvanced.Nodes.Count; i++)
        {
          if (treeViewAdvanced.Nodes[i].Text == currentPane.MenuItemName)
          {
            break;
          }
        }
        if (i < treeViewAdvanced.Nodes.Count)
        {
          treeViewAdvanced.SelectedNode = treeViewAdvanced.Nodes[i];
        }
      }
      else
      {
        PaneBase paneBase = (PaneBase)panes[e.Node.Parent.Text];
        // The child node's text is the key into the parent pane's Dialogs. An inactive dialog
        // cannot stay selected, so the selection moves up to its parent node.
        PaneDialogBase paneDialogBase = (PaneDialogBase) paneBase.Dialogs[e.Node.Text];
        if (!paneDialogBase.Active)
        {
          treeViewAdvanced.SelectedNode = e.Node.Parent;
        }
      }
    }

    private void mManager_ConnectedChanged(object sender, EventArgs e)
    {
      // An empty progress report is sent on connect and disconnect alike; everything below it runs
      // only when the manager is no longer connected.
      pane_ProgressChanged(this, TaskProgressArgs.EmptyProgress);
      if (!mManager.Connected)
      {
        if (mShowConnect)
        {
          // The title falls back to the literal text when the resource is null, and is only
          // touched when mShowConnect is set.
          this.Text = (CompanySpecificResources.ApplicationTitle ?? "DataMan Setup Tool");
        }
        try
        {
          SetCurrentPane(connectionPane, true);
          treeViewBasic.SelectedNode = treeViewBasic.Nodes[0];
          treeViewAdvanced.SelectedNode = treeViewAdvanced.Nodes[0];
          SavePaneFormStates();

          ResetStatusBarFields();

          // Every device command is disabled here; mManager_SetupsArrived turns them back on once
          // a new setup has been loaded.
          this.menuButtonItemFirmwareUpdate.Enabled = false;
          this.menuButtonItemGetAndSaveImage.Enabled = false;

          this.buttonItemTrigger.Enabled = this.buttonItemCodeQuality.Enabled = this.menuButtonItemPrintConfigurationCode.Enabled =
          this.menuButtonItemOpenConfig.Enabled = this.menuButtonItemSaveConfig.Enabled = this.menuButtonItemApply.Enabled = false;

          this.menuButtonItemUploadLicenseFile.Enabled = this.menuButtonItemTriggerOn.Enabled = this.menuButtonItemTriggerOff.Enabled =
          this.menuButtonItemDefaultAll.Enabled = this.menuButtonItemGetAll.Enabled = false;

          this.menuButtonItemLoadImage.Enabled = this.menuButtonItemDisableGrabber.Enabled = false;
          this.menuButtonItemSystemInfo.Enabled = false;

          this.menuButtonItemSaveDeviceInfo.Enabled = false;

          ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).Manager = null;
          this.raResultsPane.Manager = null;
          if (panes.Contains(UIResources.GetString("ResultsPaneName")))
          {
            ((ResultsPane)panes[UIResources.GetString("ResultsPaneName")]).ClearHistory(false);  // MainView needs to be cleared in raResultsPane.Clear()
            this.raResultsPane.Clear();
          }
          if (panes.Contains(UIResources.GetString("SetupPaneName")))
          {
            ((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).ClearLiveStream();
          }
          if (panes.Contains(UIResources.GetString("DataFormattingPaneName")))
          {
            ((DataFormattingPane)panes[UIResources.GetString("DataFormattingPaneName")]).Clear();
          }

          // mInitialized stays false until mManager_SetupsArrived has finished binding the new
          // setup's parameters.
          mInitialized = false;
          this.needToAddBeta = false;
          if (!viewMenuMode)
          {
            SwitchPaneAccessMethod();
          }
          this.toolBarCodeQuality.Visible = false;

          // Each pane and each of its dialogs drops its manager reference before mManager.Clear()
          // runs below.
          foreach (PaneBase currPane in panes.Values)
          {
            currPane.Manager = null;
            if (currPane.Dialogs != null)
            {
              foreach (PaneDialogBase paneDialog in currPane.Dialogs.Values)
              {
                paneDialog.Manager = null;
              }
            }
          }
          UnInit();
          this.advancedPane.Manager = null;
          mManager.Clear();

          // Dynamic panes are removed last; the next setup arrival builds a fresh set.
          RemoveAllDynamicPanes();
        }
        catch (System.ObjectDisposedException) { }
        catch (NullReferenceException ex)
        {
          // An ObjectDisposedException is swallowed silently and a NullReferenceException is only
          // logged. In both cases the reset steps after the failing one are skipped.
          Debug.print(this, 3, ex);
        }
      }
    }

    private void mManager_SetupsArrived(SetupEventArgs e)
    {
      if (mShowConnect)
      {
        this.Text = (CompanySpecificResources.ApplicationTitle ?? "DataMan Setup Tool");
        // The title becomes, for example, "<title> - COM3 (Reader1)". The port name is always
        // appended; the device name is added in parentheses only when /Info/Device exists.
        this.Text += " - " + mManager.ConnectionParameters.PortName;
        DisplayParameter deviceName = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Device"];
        if (deviceName != null)
        {
          this.Text += " (" + deviceName.Value + ")";
        }
      }
      if (panes.Contains(UIResources.GetString("SetupPaneName")))
      {
        ((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).Width = (int)((panelMain.Width - 10) * 0.95);
      }
      // The three icon lists are cut back to their first image before the new panes and their
      // icons are built below.
      while (imageListTreeViewIcons.Images.Count > 1)
      {
        imageListTreeViewIcons.Images.RemoveAt(1);
      }
      while (imageListTreeViewIconsGr.Images.Count > 1)
      {
        imageListTreeViewIconsGr.Images.RemoveAt(1);
      }
      while (imageListTreeViewIconsGrForProcessMonitor.Images.Count > 1)
      {
        imageListTreeViewIconsGrForProcessMonitor.Images.RemoveAt(1);
      }
      enabledLicensesParameter = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enabledLicensesPathId];
      // Matches any license text containing HHMQA or HHVerification, e.g. "HHMQA,Other" matches.
      Regex hhCodeQualityRegEx = new Regex(@"HHMQA|HHVerification");
      PaneBase[] dynamicPanes;
      // mAllPanes overrides everything. With no /Info/DeviceID the default set is used. ID string
      // "14" gives GetPanesForDM100_CQ with a matching license and GetPanesForDM100 without one.
      // Any other ID with a matching license gives GetPanesForDM75x0_CQ; otherwise the default set
      // is used.
      if (!mAllPanes)
      {
        if (e.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
        {
          dynamicPanes = PaneManager.GetPanes();
        }
        else if (e.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString.Equals("14") && enabledLicensesParameter != null &&
          hhCodeQualityRegEx.IsMatch(enabledLicensesParameter.Value))
        {
          dynamicPanes = PaneManager.GetPanesForDM100_CQ();
        }
        else if (e.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString.Equals("14"))
        {
          dynamicPanes = PaneManager.GetPanesForDM100();
        }
        else if (enabledLicensesParameter != null && hhCodeQualityRegEx.IsMatch(enabledLicensesParameter.Value))
        {
          dynamicPanes = PaneManager.GetPanesForDM75x0_CQ();
        }
        else
        {
          dynamicPanes = PaneManager.GetPanes();
        }
      }
      else
      {
        dynamicPanes = PaneManager.GetPanesAll();
      }

      // Panels are added first, then the trees are built from them, then icons are assigned, then
      // each new pane's language is set.
      AddDynamicPanels(dynamicPanes);
      // create tree views
      InitDynamicPanels();
      // defines which pane needs an icon
      AddSubPaneIcons();
      foreach (PaneBase paneBase in dynamicPanes)
      {
        paneBase.SetLanguage();
      }
      // The code-quality toolbar depends only on the license match, so it also appears when
      // mAllPanes is set.
      if (enabledLicensesParameter != null && hhCodeQualityRegEx.IsMatch(enabledLicensesParameter.Value))
      {
        this.toolBarCodeQuality.Visible = true;
      }

      ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).Visible = false;
      ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).Dock =
        ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).RecommendedDockStyle;
      ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).ProgressChanged += this.pane_ProgressChanged;
      // The containment check keeps repeated setup arrivals from adding the advanced pane to
      // panelMain more than once.
      if (!panelMain.Controls.Contains((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]))
      {
        panelMain.Controls.Add((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]);
      }

      ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).Manager = mManager;
      this.raResultsPane.Manager = mManager;
      if (panes.Contains(UIResources.GetString("SetupPaneName")))
      {
        ((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).ResetTabControlIndex();
      }
      ChangeTreeNodeColor(Color.Black);

      // Each parameter is looked up by its path id. Entries that may be absent are checked for
      // null before a ValueChanged handler is attached.
      freezeImageParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[freezeImageId];
      if (freezeImageParameter != null)
      {
        freezeImageParameter.ValueChanged += this.freezeImageParameter_ValueChanged;
        this.menuButtonItemDisableGrabber.Checked = freezeImageParameter.Value;
      }
      singleStepParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[singleStepId];
      if (singleStepParameter != null)
      {
        singleStepParameter.ValueChanged += this.singleStepParameter_ValueChanged;
      }
      // The twelve dodUid, iso, paternMatch and matchStringValidation flags for DM, QR and 1D are
      // only stored here; no handler is attached to them.
      dodUidDMParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[dodUidDMPathId];
      isoDMParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[isoDMPathId];
      paternMatchDMParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[patternMatchDMPathId];
      matchStringValidationDMParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[matchStringValidationDMPathId];
      dodUidQRParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[dodUidQRPathId];
      isoQRParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[isoQRPathId];
      paternMatchQRParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[patternMatchQRPathId];
      matchStringValidationQRParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[matchStringValidationQRPathId];
      dodUid1DParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[dodUid1DPathId];
      iso1DParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[iso1DPathId];
      paternMatch1DParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[patternMatch1DPathId];
      matchStringValidation1DParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[matchStringValidation1DPathId];

      codeQualityModeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityModePathId];
      if (codeQualityModeParameter != null)
      {
        // The button's checked state and icon start from the device's current mode, and
        // codeQualityModeParameter_ValueChanged follows later changes.
        this.buttonItemCodeQuality.Checked = codeQualityModeParameter.Value;
        if (codeQualityModeParameter.Value)
        {
          this.buttonItemCodeQuality.Icon = this.buttonItemCodeQualityOn.Icon;
        }
        else
        {
          this.buttonItemCodeQuality.Icon = this.buttonItemCodeQualityOff.Icon;
        }
        codeQualityModeParameter.ValueChanged += this.codeQualityModeParameter_ValueChanged;
      }

      learnedInfoParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[learnedInfoPathId];
      learnedSymbologyParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[learnedSymbologyPathId];
      if (learnedSymbologyParameter != null)
      {
        learnedSymbologyParameter.ValueChanged += this.learnedSymbologyParameter_ValueChanged;
      }
      if (learnedInfoParameter != null)
      {
        // Both learned parameters share learnedSymbologyParameter_ValueChanged; SetLearnCodeStatus
        // then applies the state as it is now.
        learnedInfoParameter.ValueChanged += this.learnedSymbologyParameter_ValueChanged;
      }
      SetLearnCodeStatus();

      // Reset once the new setup is bound, so the arrived setup starts with no pending parameter
      // changes.
      mManager.AnyParameterChanges = false;
      statusBarPanelStatus.Text = UIResources.GetString("FormMainConnected");

      // if we actually connect to a camera then we want to enable everything otherwise things will be disabled.
      this.menuButtonItemFirmwareUpdate.Enabled = true;
      // These commands are enabled only when buttonItemViewSecret is visible; otherwise they stay
      // disabled from the last disconnect.
      if (this.buttonItemViewSecret.Visible)
      {
        this.menuButtonItemTriggerOn.Enabled = this.menuButtonItemTriggerOff.Enabled = this.menuButtonItemGetAll.Enabled =
          this.menuButtonItemLoadImage.Enabled = this.menuButtonItemGetAndSaveImage.Enabled = true;
      }

      this.buttonItemTrigger.Enabled = this.buttonItemCodeQuality.Enabled = this.menuButtonItemOpenConfig.Enabled =
        this.menuButtonItemSaveConfig.Enabled = this.menuButtonItemApply.Enabled = true;
      // for DM100 disable print configuration code button
      if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] != null &&
        !mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString.Equals("14"))
      {
        // Enabled only when /Info/DeviceID exists and is not "14"; a missing ID leaves the item
        // disabled.
        this.menuButtonItemPrintConfigurationCode.Enabled = true;
      }
      this.menuButtonItemUploadLicenseFile.Enabled =
        this.menuButtonItemDefaultAll.Enabled = true;

      this.menuButtonItemDisableGrabber.Enabled = true;
      this.menuButtonItemSystemInfo.Enabled = true;

      this.menuButtonItemSaveDeviceInfo.Enabled = true;

      mInitialized = true;

      // Text is appended only while the progress dialog is still open. lastRebootReason picks the
      // finishing message, and the cancel button takes the OK text.
      if (progressDialog.Visible)
      {
        if (lastRebootReason == LastRebootReason.FirmwareUpload)
        {
          progressDialog.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonOkText");
          connectionPane.ShowMessageBoxes = true;
          progressDialog.LabelMessages.Text += (UIResources.GetString("ProgressBarVersionMessage")) + " " +
            mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Version"].ValueString + "\n";
          progressDialog.LabelMessages.Text += (UIResources.GetString("ProgressBarBootloaderVersionMessage")) + " " +
            mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Bootloader version"].ValueString + "\n";
          progressDialog.LabelMessages.Text += "\n" + UIResources.GetString("ProgressDialogFinishedMessage");
        }
        else if (lastRebootReason == LastRebootReason.FeatureKeyUpload)
        {
          progressDialog.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonOkText");
          connectionPane.ShowMessageBoxes = true;
          if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Software/Enabled licenses"] != null)
          {
            progressDialog.LabelMessages.Text += UIResources.GetString("ProgressDialogNewFeatureKey") + " ";
            String[] licenses =
              mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Software/Enabled licenses"].ValueString.Split(',');
            // The pattern matches runs of letters and digits, including empty matches, so joining
            // all matches strips every other character. For example, "Code Quality-2" becomes
            // "CodeQuality2", which is used as a resource key; the raw name is shown when
            // GetString returns null.
            Regex reg = new Regex(@"[A-Za-z0-9]*");
            int counter = 0;
            if (licenses.Length > 0)
            {
              foreach (String name in licenses)
              {
                if (name != null && !name.Equals(""))
                {
                  MatchCollection matches = reg.Matches(name);
                  String s = "";
                  for (int i = 0; i < matches.Count; i++)
                  {
                    s += matches[i].Value;
                  }
                  String fixedName = UIResources.GetString(s);
                  if (fixedName == null)
                  {
                    fixedName = name;
                  }
                  // counter counts only non-empty names, so ", " goes before every name but the
                  // first. For example, "A,,B" splits into A, empty, B and shows "A, B".
                  if (counter++ != 0)
                  {
                    fixedName = ", " + fixedName;
                  }
                  progressDialog.LabelMessages.Text += fixedName;
                }
              }
            }
          }
          progressDialog.LabelMessages.Text += "\n\n" + UIResources.GetString("ProgressDialogFinishedFeatureKeys");
        }
      }

      // Without /Info/BaseVersion, waitingInfoTxt is read as a setup index: "0" is the main setup
      // and other values index AdditionalSetups. With BaseVersion it is read as a setup name and
      // translated.
      if (waitingInfoTxt != null)
      {
        if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/BaseVersion"] == null)
        {
          if (waitingInfoTxt == "0")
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
          else
          {
            // Non-numeric text makes Convert.ToInt32 throw. Any exception here is only logged and
            // the setup panel keeps its previous text.
            try
            {
              if (mManager.SetupContainer.AdditionalSetups[Convert.ToInt32(waitingInfoTxt)] != null)
              {
                if (mManager.SetupContainer.AdditionalSetups[Convert.ToInt32(waitingInfoTxt)].NameTranslated != null)
                {
                  statusBarPanelSetup.Text = mManager.SetupContainer.AdditionalSetups[Convert.ToInt32(waitingInfoTxt)].NameTranslated;
                }
                else
                {
                  // For example, "2" with no translated name shows the DefaultSetupName resource
                  // followed by "2".
                  statusBarPanelSetup.Text = UIResources.GetString("DefaultSetupName") + waitingInfoTxt;
                }
              }
              else
              {
                Debug.print(this, 3, waitingInfoTxt);
              }
            }
            catch (Exception)
            {
              Debug.print(this, 3, "mManager_infoarrived info wasn't good");
            }
          }
        }
        else
        {
          // The same letter-and-digit stripping as for license names builds the resource key, e.g.
          // "Setup 1" becomes "Setup1".
          String setupName = waitingInfoTxt;
          Regex reg = new Regex(@"[A-Za-z0-9]*");
          MatchCollection matches = reg.Matches(setupName);
          String s = "";
          for (int i = 0; i < matches.Count; i++)
          {
            s += matches[i].Value;
          }
          String fixedName = null;
          try
          {
            fixedName = UIResources.GetString(s);
          }
          catch // don't care if we can't translate it the original English string will be displayed.
          {
            fixedName = null;
          }
          if (fixedName == null)
          {
            fixedName = setupName;
          }
          // The untranslated name is shown whenever lookup fails or returns null.
          statusBarPanelSetup.Text = fixedName;
        }
      }
    }
    #endregion  // Event Handlers
  }
}
