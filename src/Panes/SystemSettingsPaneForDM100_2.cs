using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;



namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// Pane for system settings on this device: an IO module selector above Inputs and Outputs tabs,
  /// plus four dialogs kept in display order.
  /// </summary>
  public class SystemSettingsPaneForDM100_2 : PaneBase
  {
    private string mMenuItemName;
    /// <summary>
    /// Key into the main setup's content objects. Init shows no IO module controls when nothing is
    /// stored under it.
    /// </summary>
    private string ioModulePathId = "/Communication/IO Module";
    private EnumerationParameter ioModuleParameter;
    private ManagerBase mManager;

    private System.Windows.Forms.Label labelIOModule;
    private System.Windows.Forms.ComboBox comboBoxIOModule;
    private System.Windows.Forms.TabControl tabControlIO;
    private System.Windows.Forms.TabPage tabPageInputs;
    private System.Windows.Forms.TabPage tabPageOutputs;
    private SystemSettingsOutput systemSettingsOutput;
    private SystemSettingsInput systemSettingsInput;
    private System.Windows.Forms.Panel panelBack;
    private System.ComponentModel.Container components = null;
    private bool mAdvanced = false;

    public SystemSettingsPaneForDM100_2()
    {
      InitializeComponent();

      string str = UIResources.GetString("SystemSettingsPaneName");
      mMenuItemName = str;
      this.Text = str;

      this.Name = UIResources.GetString("SystemSettingsPaneNameEnglishForDM100");
      // Dialogs is keyed by each dialog's current Text. DialogNamesOrdered fixes their display
      // order, which a Hashtable does not keep.
      Dialogs = new Hashtable();
      DialogNamesOrdered = new ArrayList();

      TimeoutsDialog timeoutsDialog = new TimeoutsDialog();
      Dialogs.Add(timeoutsDialog.Text, timeoutsDialog);
      DialogNamesOrdered.Add(timeoutsDialog.Text);
      PresentationModeDialog presentationModeDialog = new PresentationModeDialog();
      Dialogs.Add(presentationModeDialog.Text, presentationModeDialog);
      DialogNamesOrdered.Add(presentationModeDialog.Text);
      StartupMessageDialog startupMessageDialog = new StartupMessageDialog();
      Dialogs.Add(startupMessageDialog.Text, startupMessageDialog);
      DialogNamesOrdered.Add(startupMessageDialog.Text);
      ResultsLoggingDialog resultsLoggingDialog = new ResultsLoggingDialog();
      Dialogs.Add(resultsLoggingDialog.Text, resultsLoggingDialog);
      DialogNamesOrdered.Add(resultsLoggingDialog.Text);


    }

    public override void SetLanguage()
    {
      string str = UIResources.GetString("SystemSettingsPaneName");
      mMenuItemName = str;
      this.Text = str;

      this.Name = UIResources.GetString("SystemSettingsPaneNameEnglishForDM100");

      TimeoutsDialog timeoutsDialog = null;
      PresentationModeDialog presentationModeDialog = null;
      StartupMessageDialog startupMessageDialog = null;
      ResultsLoggingDialog resultsLoggingDialog = null;

      // Hashtable order is arbitrary, so each dialog is found by type here, and the fixed order is
      // restored below.
      foreach (PaneDialogBase thisPaneDialogBase in Dialogs.Values)
      {
        if (thisPaneDialogBase is TimeoutsDialog)
        {
          timeoutsDialog = thisPaneDialogBase as TimeoutsDialog;
          timeoutsDialog.SetLanguage();
        }
        else if (thisPaneDialogBase is PresentationModeDialog)
        {
          presentationModeDialog = thisPaneDialogBase as PresentationModeDialog;
          presentationModeDialog.SetLanguage();
        }
        else if (thisPaneDialogBase is StartupMessageDialog)
        {
          startupMessageDialog = thisPaneDialogBase as StartupMessageDialog;
          startupMessageDialog.SetLanguage();
        }
        else if (thisPaneDialogBase is ResultsLoggingDialog)
        {
          resultsLoggingDialog = thisPaneDialogBase as ResultsLoggingDialog;
          resultsLoggingDialog.SetLanguage();
        }
      }

      // Blow out the old and put in the new dialogs.
      Dialogs.Clear();
      DialogNamesOrdered.Clear();

      Dialogs.Add(timeoutsDialog.Text, timeoutsDialog);
      DialogNamesOrdered.Add(timeoutsDialog.Text);
      Dialogs.Add(presentationModeDialog.Text, presentationModeDialog);
      DialogNamesOrdered.Add(presentationModeDialog.Text);
      Dialogs.Add(startupMessageDialog.Text, startupMessageDialog);
      DialogNamesOrdered.Add(startupMessageDialog.Text);
      Dialogs.Add(resultsLoggingDialog.Text, resultsLoggingDialog);
      DialogNamesOrdered.Add(resultsLoggingDialog.Text);

      labelIOModule.Text = UIResources.GetString("lblIOModule");

      tabPageInputs.Text = UIResources.GetString("tcInputs");
      tabPageOutputs.Text = UIResources.GetString("tcOutputs");

      if (ioModuleParameter != null)
      {
        comboBoxIOModule.Items.Clear();
        string[] list = (string[])(ioModuleParameter.Items.ToArray(typeof(string)));
        // Each match is a run of letters and digits, and empty matches add nothing. Joining them
        // strips every other character, so "I/O Module 1" becomes the resource key "IOModule1".
        System.Text.RegularExpressions.Regex indexRegEx = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
        foreach (String thisEnum in list)
        {
          System.Text.RegularExpressions.MatchCollection mc = indexRegEx.Matches(thisEnum);
          string resourceKey = "";
          for (int j = 0; j < mc.Count; j++)
          {
            resourceKey += mc[j].Value;
          }
          string translatedValue = UIResources.GetString(resourceKey);
          if (translatedValue == null)
          {
            // When no translation exists for the key, the raw enumeration text is shown instead.
            translatedValue = thisEnum; // preserve English text.
          }
          comboBoxIOModule.Items.Add(translatedValue);
        }
        // Items are added in the parameter's own order, so the combo index equals the enumeration
        // value. A value outside the item range makes the assignment throw.
        comboBoxIOModule.SelectedIndex = ioModuleParameter.Value;

      }

      systemSettingsInput.SetLanguage();
      systemSettingsOutput.SetLanguage();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SystemSettingsPaneForDM100_2));
      this.panelBack = new System.Windows.Forms.Panel();
      this.tabControlIO = new System.Windows.Forms.TabControl();
      this.tabPageInputs = new System.Windows.Forms.TabPage();
      this.systemSettingsInput = new Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsInput();
      this.tabPageOutputs = new System.Windows.Forms.TabPage();
      this.systemSettingsOutput = new Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsOutput();
      this.comboBoxIOModule = new System.Windows.Forms.ComboBox();
      this.labelIOModule = new System.Windows.Forms.Label();
      this.panelBack.SuspendLayout();
      this.tabControlIO.SuspendLayout();
      this.tabPageInputs.SuspendLayout();
      this.tabPageOutputs.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelBack
      // 
      this.panelBack.Controls.Add(this.tabControlIO);
      this.panelBack.Controls.Add(this.comboBoxIOModule);
      this.panelBack.Controls.Add(this.labelIOModule);
      this.panelBack.Location = new System.Drawing.Point(0, 0);
      this.panelBack.Name = "panelBack";
      this.panelBack.Size = new System.Drawing.Size(480, 576);
      this.panelBack.TabIndex = 0;
      // 
      // tabControlIO
      // 
      this.tabControlIO.Controls.Add(this.tabPageInputs);
      this.tabControlIO.Controls.Add(this.tabPageOutputs);
      this.tabControlIO.Location = new System.Drawing.Point(8, 64);
      this.tabControlIO.Name = "tabControlIO";
      this.tabControlIO.SelectedIndex = 0;
      this.tabControlIO.Size = new System.Drawing.Size(464, 504);
      this.tabControlIO.TabIndex = 2;
      // 
      // tabPageInputs
      // 
      this.tabPageInputs.Controls.Add(this.systemSettingsInput);
      this.tabPageInputs.Location = new System.Drawing.Point(4, 22);
      this.tabPageInputs.Name = "tabPageInputs";
      this.tabPageInputs.Size = new System.Drawing.Size(456, 478);
      this.tabPageInputs.TabIndex = 0;
      this.tabPageInputs.Text = "In";
      // 
      // systemSettingsInput
      // 
      this.systemSettingsInput.Location = new System.Drawing.Point(0, 0);
      this.systemSettingsInput.Name = "systemSettingsInput";
      this.systemSettingsInput.Size = new System.Drawing.Size(456, 480);
      this.systemSettingsInput.TabIndex = 0;
      // 
      // tabPageOutputs
      // 
      this.tabPageOutputs.Controls.Add(this.systemSettingsOutput);
      this.tabPageOutputs.Location = new System.Drawing.Point(4, 22);
      this.tabPageOutputs.Name = "tabPageOutputs";
      this.tabPageOutputs.Size = new System.Drawing.Size(456, 478);
      this.tabPageOutputs.TabIndex = 1;
      this.tabPageOutputs.Text = "Out";
      // 
      // systemSettingsOutput
      // 
      this.systemSettingsOutput.Location = new System.Drawing.Point(0, 0);
      this.systemSettingsOutput.Name = "systemSettingsOutput";
      this.systemSettingsOutput.Size = new System.Drawing.Size(456, 480);
      this.systemSettingsOutput.TabIndex = 0;
      // 
      // comboBoxIOModule
      // 
      this.comboBoxIOModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxIOModule.Location = new System.Drawing.Point(16, 32);
      this.comboBoxIOModule.Name = "comboBoxIOModule";
      this.comboBoxIOModule.Size = new System.Drawing.Size(121, 21);
      this.comboBoxIOModule.TabIndex = 1;
      this.comboBoxIOModule.SelectedIndexChanged += new System.EventHandler(this.comboBoxIOModule_SelectedIndexChanged);
      // 
      // labelIOModule
      // 
      this.labelIOModule.Location = new System.Drawing.Point(16, 8);
      this.labelIOModule.Name = "labelIOModule";
      this.labelIOModule.Size = new System.Drawing.Size(112, 23);
      this.labelIOModule.TabIndex = 0;
      this.labelIOModule.Text = "IOModule";
      this.labelIOModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SystemSettingsPaneForDM100_2
      // 
      this.AutoScroll = true;
      this.Controls.Add(this.panelBack);
      this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
      this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
      this.Name = "SystemSettingsPaneForDM100_2";
      this.Size = new System.Drawing.Size(480, 576);
      this.VisibleChanged += new System.EventHandler(this.SystemSettingsPaneForDM100_2_VisibleChanged);
      this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SystemSettingsPaneForDM100_2_Layout);
      this.Controls.SetChildIndex(this.panelBack, 0);
      this.panelBack.ResumeLayout(false);
      this.tabControlIO.ResumeLayout(false);
      this.tabPageInputs.ResumeLayout(false);
      this.tabPageOutputs.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Called from the Manager setter whenever a non-null manager is assigned.
    /// </summary>
    private void Init()
    {

      mContentParameters.Clear();

      ioModuleParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[ioModulePathId];
      // A null entry is still added. SubscribeDependentParams and UnSubscribeDependentParams skip
      // null entries.
      mContentParameters.Add(ioModuleParameter);

      if (ioModuleParameter == null)
      {
        labelIOModule.Visible = false;
        // With no IO module parameter, only the controls are hidden. The Inputs and Outputs tabs
        // are still initialised below.
        comboBoxIOModule.Visible = false;        
      }
      else
      {
        // Load defaults
        labelIOModule.Visible = true;
        comboBoxIOModule.Visible = true;

        comboBoxIOModule.Items.Clear();
        string[] list = (string[])(ioModuleParameter.Items.ToArray(typeof(string)));
        System.Text.RegularExpressions.Regex indexRegEx = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
        foreach (String thisEnum in list)
        {
          System.Text.RegularExpressions.MatchCollection mc = indexRegEx.Matches(thisEnum);
          string resourceKey = "";
          for (int j = 0; j < mc.Count; j++)
          {
            resourceKey += mc[j].Value;
          }
          string translatedValue = UIResources.GetString(resourceKey);
          if (translatedValue == null)
          {
            translatedValue = thisEnum; // preserve English text.
          }
          comboBoxIOModule.Items.Add(translatedValue);

        }
        comboBoxIOModule.SelectedIndex = ioModuleParameter.Value;
        // Keeps the combo box in step when the value changes elsewhere. UnInit removes this
        // handler.
        ioModuleParameter.ValueChanged += new ParameterValueChangedHandler(ioModuleParameter_ValueChanged);
      }

      // This runs after the controls are made visible, so the Show and State expressions can hide
      // or disable them again straight away.
      SubscribeDependentParams();

      systemSettingsInput.Init(mManager);

      systemSettingsOutput.Init(mManager);
    }

    private void SubscribeDependentParams()
    {
      foreach (ContentParameter thisParameter in mContentParameters)
      {
        if (thisParameter != null)
        {
          ContentParameterCollection parametersCollection = new ContentParameterCollection();
          // The dependencies of both expressions go into one collection. A change to any parameter
          // they read re-evaluates visibility and enabled state.
          mManager.ExpressionDependsOn(thisParameter.Show, thisParameter, parametersCollection);
          mManager.ExpressionDependsOn(thisParameter.State, thisParameter, parametersCollection);
          foreach (ContentParameter thisDependedParameter in parametersCollection.ToArray())
          {
            if (thisDependedParameter != null)
            {
              thisDependedParameter.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }
      }
      // One evaluation now, so the initial state matches current values without waiting for a
      // change.
      paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
    }

    private void UnInit()
    {
      if (ioModuleParameter != null)
      {
        ioModuleParameter.ValueChanged -= new ParameterValueChangedHandler(ioModuleParameter_ValueChanged);
      }

      UnSubscribeDependentParams();


      systemSettingsInput.UnInit();

      systemSettingsOutput.UnInit();

    }

    /// <summary>
    /// The dependency sets are computed again here, so every handler added in
    /// SubscribeDependentParams must be found again to be removed.
    /// </summary>
    private void UnSubscribeDependentParams()
    {
      foreach (ContentParameter thisParameter in mContentParameters)
      {
        if (thisParameter != null)
        {
          ContentParameterCollection parametersCollection = new ContentParameterCollection();
          mManager.ExpressionDependsOn(thisParameter.Show, thisParameter, parametersCollection);
          mManager.ExpressionDependsOn(thisParameter.State, thisParameter, parametersCollection);
          foreach (ContentParameter thisDependedParameter in parametersCollection.ToArray())
          {
            if (thisDependedParameter != null)
            {
              thisDependedParameter.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }
      }
    }

    private void comboBoxIOModule_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // When the parameter raises ValueChanged, ioModuleParameter_ValueChanged writes the combo
      // box, and this handler writes the same index back.
      ioModuleParameter.Value = comboBoxIOModule.SelectedIndex;
    }

    private void ioModuleParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      comboBoxIOModule.SelectedIndex = ioModuleParameter.Value;
    }

    void SystemSettingsPaneForDM100_2_Layout(object sender, LayoutEventArgs e)
    {
      int titleBottom = GetTitleBottom();

      // The panel starts 8 pixels below the pane title. With a title bottom of 40, the panel sits
      // at y = 48.
      panelBack.Location = new Point(0, titleBottom + 8);

      int deepestPoint = GetLargestBottomValue(panelBack);
      int mostRight = GetLargestRightValue(panelBack);

      // The panel is shrunk or grown to fit its children first, and then the pane is sized around
      // the panel.
      panelBack.Size = new Size(mostRight, deepestPoint);

      deepestPoint = GetLargestBottomValue(this);
      mostRight = GetLargestRightValue(this);
      Size = new Size(mostRight, deepestPoint);

    }


    [ReadOnly(true), Browsable(false),
    Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Cut()
    {
      // Clipboard commands are ignored while the pane is hidden, and only the outputs page takes
      // them.
      if (!Visible)
      {
        return;
      }

      systemSettingsOutput.Cut();

    }

    [ReadOnly(true), Browsable(false),
    Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Copy()
    {
      if (!Visible)
      {
        return;
      }

      systemSettingsOutput.Copy();
    }

    [ReadOnly(true), Browsable(false),
    Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Paste()
    {
      if (!Visible)
      {
        return;
      }

      systemSettingsOutput.Paste();
    }

    [
    Category("Layout"),
    Browsable(true),
    Description("This is the dockstyle that the pane was designed to have"),
    ]
    public override DockStyle RecommendedDockStyle
    {
      get
      {
        // None keeps the pane at the size computed in the Layout handler instead of stretching it
        // to fill its host.
        return DockStyle.None;
      }
    }


    public override bool Advanced
    {
      set
      {
        mAdvanced = value;
      }

      get
      {
        return mAdvanced;
      }
    }

    [Category("Appearance"),
    Browsable(true),
    Description("This is the name of the pane as it shold appear in the applications menu"),
    ]
    public override string MenuItemName
    {
      get
      {
        return mMenuItemName;
      }
    }

    [Browsable(false), ReadOnlyAttribute(true),
Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override ManagerBase Manager
    {
      set
      {
        if (value != null)
        {

          mManager = value;

          Init();
        }
        else if (mManager != null)
        {
          UnInit();
        }

      }
      get
      {
        return mManager;
      }
    }

    private void paramToSubscribe_ValueChanged(
        object sender, ParameterValueChangedEventArgs e)
    {

      if (ioModuleParameter != null)
      {
        labelIOModule.Visible =
            comboBoxIOModule.Visible = mManager.EvaluateExpression(
                ioModuleParameter.Show, ioModuleParameter);
        labelIOModule.Enabled =
            comboBoxIOModule.Enabled = mManager.EvaluateExpression(
            ioModuleParameter.State, ioModuleParameter);
      }

    }

    private void SystemSettingsPaneForDM100_2_VisibleChanged(object sender, EventArgs e)
    {
    }
  }
}
