/*
 * Binds a settings pane to a set of camera, trigger and light parameters. Init looks each
 * parameter up by path, mostly in the given setup and two of them in the manager's main setup. It
 * hides the controls of any parameter that is missing, copies values into sliders, text boxes,
 * combo boxes, radio buttons and a check box, and subscribes to each parameter's ValueChanged.
 * Changes flow both ways: parameter events rewrite the controls, and control events (slider
 * release, Enter or focus loss in a text box, selection changes) write the parameter back. The
 * parameters that the Show and State expressions depend on are subscribed as well, and
 * paramToSubscribe_ValueChanged re-evaluates those expressions through the manager to set each
 * control group's Visible and Enabled. Init removes no earlier subscriptions, so UnInit is paired
 * with it; SetLanguage refills captions and combo lists once Init has run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// User control for the basic camera and light settings.
  /// </summary>
  public class LightSettingsBasic : System.Windows.Forms.UserControl
  {
    #region Private Instance Variables

    //Parameters
    private BooleanParameter autoRegulationParameter;
    /// <summary>
    /// Each path string is a key into a setup's ContentDataObjects. Init treats a null lookup
    /// result as an absent parameter and hides that parameter's controls instead of binding them.
    /// </summary>
    private string autoRegulationPathId = "/Camera/Auto regulation";

    /// <summary>
    /// Its Min, Max and Step configure trackBarBrightness in Init, and its ValueString is mirrored
    /// in textBoxTargetBrightness.
    /// </summary>
    private IntegerParameter targetBrightnessParameter;
    private string targetBrightnessPathId = "/Camera/Target brightness";

    /// <summary>
    /// Its Value is used directly as comboBoxExposure's SelectedIndex. The combo is filled with one
    /// entry per item in Items order, so combo entry i always stands for item i.
    /// </summary>
    private EnumerationParameter exposureParameter;
    private string exposurePathId = "/Camera/Exposure [s]";

    /// <summary>
    /// Its Min and Max replace the 1..19 range that the designer gives trackBarGain.
    /// </summary>
    private IntegerParameter gainParameter;
    private string gainPathId = "/Camera/Gain";

    /// <summary>
    /// This path is looked up in the same setup that is passed to Init, under the Communication
    /// branch rather than the Camera branch.
    /// </summary>
    private IntegerParameter burstLengthParameter;
    private string burstLengthPathId = "/Communication/Interfaces/Input/Visible burst length";

    /// <summary>
    /// It drives trackBarInterval, textBoxInterval and the numeric min/max labels under that
    /// slider.
    /// </summary>
    private IntegerParameter intervalParameter;
    private string intervalPathId = "/Camera/Trigger frequency [ms]";

    /// <summary>
    /// It is shown and written by index through comboBoxTriggerType, in the same way as the
    /// exposure enumeration.
    /// </summary>
    private EnumerationParameter triggerTypeParameter;
    private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";

    /// <summary>
    /// It is read by its ValueDescription text ("Off", "Internal", "External") and written by
    /// radioButtonOff_CheckedChanged as index 0, 1 or 2.
    /// </summary>
    private EnumerationParameter illuminationParameter;
    private string illuminationPathId = "/Camera/Illumination";

    /// <summary>
    /// Value 0 means the aimer check box is cleared and any other value means it is checked. The
    /// check box only ever writes 1 or 0.
    /// </summary>
    private EnumerationParameter targetLedParameter;
    private string targetLedPathId = "/Camera/Target LED";

    /// <summary>
    /// Its Value alone decides whether labelDisableButton and its icon are visible. It has no
    /// editing control in this pane.
    /// </summary>
    private BooleanParameter disableButtonParameter;
    private string disableButtonPathId = "/Communication/Interfaces/Input/Disable button";

    /// <summary>
    /// It is taken from the manager's main setup rather than from the setup passed to Init, and it
    /// is not added to mContentParameters, so its own Show and State expressions are never
    /// subscribed.
    /// </summary>
    private BooleanParameter reserveForExtIlluParameter;
    private string reserveForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 1 for external illumination";

    /// <summary>
    /// It is also taken from the manager's main setup, but unlike the reserve flag it is added to
    /// mContentParameters.
    /// </summary>
    private IntegerParameter timeoutParameter;
    private string timeoutPathId = "/Decoder/External Timeout [ms]";

    /// <summary>
    /// It is bound to comboBoxMaxExposure by index, using the same item-to-text conversion as the
    /// other enumerations.
    /// </summary>
    private EnumerationParameter maxExposureParameter;
    private string maxExposurePathId = "/Camera/Upper exposure limit";

    /// <summary>
    /// This field holds -1 until Init copies setup.Id into it. The reset button passes it as a
    /// string when it asks the manager for a default worker.
    /// </summary>
    private int mId = -1;
    /// <summary>
    /// Holds every parameter Init looked up, including null entries for absent ones. It is cleared
    /// at the start of each Init, and both subscription loops skip the nulls.
    /// </summary>
    private ArrayList mContentParameters = new ArrayList();
    private System.Windows.Forms.Panel panelBack;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// Hosts the viewer that the constructor creates in code.
    /// </summary>
    private Panel panelViewer;
    private System.Windows.Forms.Panel panelResetsetup;
    private System.Windows.Forms.Button buttonResetSetup;
    private System.Windows.Forms.ContextMenu contextMenuNone;


    /// <summary>
    /// These hold the last Show result for gain and exposure, or false when that parameter is
    /// absent. groupBoxManual is visible when either flag is true.
    /// </summary>
    private bool gainVisible = false;
    private bool exposureVisible = false;

    /// <summary>
    /// This label and the picture box after it form a notice that is visible exactly when the
    /// disable-button parameter is true.
    /// </summary>
    private System.Windows.Forms.Label labelDisableButton;
    private System.Windows.Forms.PictureBox pictureBoxDisableButton;

    private System.Windows.Forms.Panel panelLightSettings;
    private System.Windows.Forms.Panel panelCameraSettings;
    private System.Windows.Forms.GroupBox groupBoxBack;
    private System.Windows.Forms.GroupBox groupBoxCameraSettings;
    private System.Windows.Forms.TextBox textBoxInterval;
    private System.Windows.Forms.Label labelIntervalMax;
    private System.Windows.Forms.Label labelIntervalMin;
    private System.Windows.Forms.Label labelInterval;
    private System.Windows.Forms.TrackBar trackBarInterval;
    private System.Windows.Forms.TextBox textBoxBurstLength;
    private System.Windows.Forms.Label labelBurstLengthMax;
    private System.Windows.Forms.Label labelBurstLengthMin;
    private System.Windows.Forms.TrackBar trackBarBurstLength;
    private System.Windows.Forms.Label labelBurstLength;
    private System.Windows.Forms.TextBox textBoxTimeout;
    private System.Windows.Forms.Label labelTimeout;
    private System.Windows.Forms.ComboBox comboBoxTriggerType;
    private System.Windows.Forms.Label labelTriggerType;
    private System.Windows.Forms.Panel panelExposure;
    private System.Windows.Forms.GroupBox groupBoxManual;
    private System.Windows.Forms.ComboBox comboBoxExposure;
    private System.Windows.Forms.Label labelGainHighest;
    private System.Windows.Forms.Label labelGainLowest;
    private System.Windows.Forms.TrackBar trackBarGain;
    private System.Windows.Forms.Label labelExposure;
    private System.Windows.Forms.Label labelGain;
    private System.Windows.Forms.GroupBox groupBoxAuto;
    private System.Windows.Forms.Label labelTargetBrightnessMax;
    private System.Windows.Forms.Label labelTargetBrightnessMin;
    private System.Windows.Forms.TrackBar trackBarBrightness;
    private System.Windows.Forms.Label labelTargetBrightness;
    private System.Windows.Forms.RadioButton radioButtonManual;
    private System.Windows.Forms.RadioButton radioButtonAuto;
    private System.Windows.Forms.GroupBox groupBoxLightSettings;
    private System.Windows.Forms.CheckBox checkBoxAimerEnabled;
    private System.Windows.Forms.TextBox textBoxTargetBrightness;
    private System.Windows.Forms.TextBox textBoxGain;
    /// <summary>
    /// The four pictures sit at the same location (48,24) with the same size (98x50). SetImage
    /// brings exactly one of them to the front.
    /// </summary>
    private System.Windows.Forms.PictureBox pictureBox0;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.GroupBox groupBoxIllumination;
    /// <summary>
    /// This caution text and its icon are visible when the reserve-OUT-1 parameter is false.
    /// </summary>
    private System.Windows.Forms.Label labelCaution;
    private System.Windows.Forms.PictureBox pictureBoxCaution;
    private System.Windows.Forms.RadioButton radioButtonInternal;
    private System.Windows.Forms.RadioButton radioButtonOff;
    private System.Windows.Forms.RadioButton radioButtonExternal;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Created in the constructor rather than in InitializeComponent, and exposed to callers
    /// through LSViewer.
    /// </summary>
    private Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer viewer;
    /// <summary>
    /// Indexed by SetImage's bit pattern, where the aimer contributes 1 and internal illumination
    /// contributes 2.
    /// </summary>
    private System.Collections.ArrayList mPictureBoxList = null;
    private ComboBox comboBoxMaxExposure;
    private Label labelMaxExposure;
    /// <summary>
    /// Set by Init. Every expression evaluation, the main-setup lookups and the reset button go
    /// through this manager.
    /// </summary>
    private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
    #endregion Private Instance Variables

    #region Constructors and Destructors

    /// <summary>
    /// Constructor
    /// </summary>
    public LightSettingsBasic()
    {
      // InitializeComponent has to run first, because the picture list, the viewer panel and the
      // labels below are the controls it creates.
      InitializeComponent();

      // The order of adding matters. The list position must equal SetImage's index, so pictureBox1
      // is aimer only, pictureBox2 is internal only and pictureBox3 is both.
      this.mPictureBoxList = new System.Collections.ArrayList();
      this.mPictureBoxList.Add(this.pictureBox0);
      this.mPictureBoxList.Add(this.pictureBox1);
      this.mPictureBoxList.Add(this.pictureBox2);
      this.mPictureBoxList.Add(this.pictureBox3);

      // The viewer is placed at the origin of panelViewer at the panel's own 168x120 size, so it
      // fills the panel exactly.
      viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
      this.panelViewer.Controls.Add(this.viewer);
      viewer.BackColor = System.Drawing.Color.Black;
      viewer.Image = null;
      viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.Center;
      viewer.Location = new System.Drawing.Point(0, 0);
      viewer.Name = "viewer";
      viewer.Size = new System.Drawing.Size(168, 120);
      viewer.TabIndex = 0;

      // The interval min/max labels (y 192–205) overlap trackBarInterval (y 160–202). BringToFront
      // draws them above the slider.
      this.labelIntervalMin.BringToFront();
      this.labelIntervalMax.BringToFront();
    }

    #endregion Constructors and Destructors

    #region Methods

    #region Language Support Routines

    /// <summary>
    /// Fills every caption from UIResources and rebuilds the three enumeration combo boxes with
    /// localized item texts. Each combo is rebuilt only when Init found its parameter, so calling
    /// this method before Init sets the captions only.
    /// </summary>
    public void SetLanguage()
    {
      // Display's group box
      this.groupBox1.Text = UIResources.GetString("gbImageDisplay");

      // Auto/manual exposure and gain group box
      this.groupBoxAuto.Text = UIResources.GetString("rbAuto");     
      this.labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
    
      this.groupBoxManual.Text = UIResources.GetString("rbManual");
      this.labelGain.Text = UIResources.GetString("lblGain");
      this.labelExposure.Text = UIResources.GetString("lblExposure");
      // The gain slider's ends get localized words, whereas the brightness, burst and interval
      // sliders show numbers that Init sets from Min and Max.
      this.labelGainLowest.Text = UIResources.GetString("Low");
      this.labelGainHighest.Text = UIResources.GetString("High");

      // Camera settings
      this.groupBoxCameraSettings.Text = UIResources.GetString("gbCameraSettings");
      this.labelTriggerType.Text = UIResources.GetString("lblTriggerType");
      this.labelBurstLength.Text = UIResources.GetString("lblBurstLength");
      this.labelInterval.Text = UIResources.GetString("lblInterval");

      //Light settings
      this.groupBoxLightSettings.Text = UIResources.GetString("gbLightSettings");
      this.checkBoxAimerEnabled.Text = UIResources.GetString("cbAimerEnabled");

      // Illumination group box
      this.groupBoxIllumination.Text = UIResources.GetString("gbIllumination");

      //Reset to defalut button
      buttonResetSetup.Text = UIResources.GetString("btnResetToDefaults");
     
      // Disable button and illumination items
      this.labelDisableButton.Text = UIResources.GetString("lblDisableButton");
      this.radioButtonOff.Text = UIResources.GetString("rbOff");
      this.radioButtonInternal.Text = UIResources.GetString("rbInternal");
      this.radioButtonExternal.Text = UIResources.GetString("rbExternal");

      // Illumination group box
      labelCaution.Text = UIResources.GetString("lblIlluminationWarning");

      this.labelMaxExposure.Text = UIResources.GetString("lblMaxExposure");


      // Rebuilds the exposure list so that a language switch also translates the enumeration
      // entries, then restores the current choice.
      if (exposureParameter != null)
      {
        // ToArray(typeof(string)) needs every entry in Items to be a string.
        string[] strItems = (string[])exposureParameter.Items.ToArray(typeof(string));
        // The pattern matches runs of ASCII letters and digits, plus empty matches between other
        // characters that add nothing. Joining all the matches therefore strips spaces and
        // punctuation; for an item "Level 1 (x)" the key becomes "Level1x".
        Regex reStrip = new Regex(@"[A-Za-z0-9]*");

        this.comboBoxExposure.Items.Clear();

        foreach (String strItem in strItems)
        {
          MatchCollection strMatch = reStrip.Matches(strItem);
          String resourceKey = "";

          int i;
          for (i = 0; i < strMatch.Count; i++)
          {
            resourceKey += strMatch[i].Value;
          }
          // A null lookup result falls back to the raw item text, so each item still produces
          // exactly one combo entry and the indexes stay aligned.
          String resItemStr = UIResources.GetString(resourceKey);

          if (resItemStr == null)
          {
            resItemStr = strItem;
          }

          this.comboBoxExposure.Items.Add(resItemStr);
        }

        // The parameter's Value has to lie between -1 and Count−1 of the rebuilt list; any other
        // value makes SelectedIndex throw ArgumentOutOfRangeException.
        this.comboBoxExposure.SelectedIndex = exposureParameter.Value;
      }
      // Same rebuild for the upper exposure limit list, keeping entry i aligned with item i of the
      // parameter.
      if (maxExposureParameter != null)
      {
        string[] strItems = (string[])maxExposureParameter.Items.ToArray(typeof(string));
        Regex reStrip = new Regex(@"[A-Za-z0-9]*");

        this.comboBoxMaxExposure.Items.Clear();

        foreach (String strItem in strItems)
        {
          MatchCollection strMatch = reStrip.Matches(strItem);
          String resourceKey = "";

          int i;
          for (i = 0; i < strMatch.Count; i++)
          {
            resourceKey += strMatch[i].Value;
          }
          String resItemStr = UIResources.GetString(resourceKey);

          if (resItemStr == null)
          {
            resItemStr = strItem;
          }

          this.comboBoxMaxExposure.Items.Add(resItemStr);
        }

        this.comboBoxMaxExposure.SelectedIndex = maxExposureParameter.Value;
      }



      // Same rebuild for the trigger type list, with the selection restored from the parameter's
      // Value.
      if (triggerTypeParameter != null)
      {
        string[] strItems = (string[])triggerTypeParameter.Items.ToArray(typeof(string));
        Regex reStrip = new Regex(@"[A-Za-z0-9]*");

        this.comboBoxTriggerType.Items.Clear();

        foreach (String strItem in strItems)
        {
          MatchCollection strMatch = reStrip.Matches(strItem);
          String resourceKey = "";

          int i;
          for (i = 0; i < strMatch.Count; i++)
          {
            resourceKey += strMatch[i].Value;
          }
          String resItemStr = UIResources.GetString(resourceKey);

          if (resItemStr == null)
          {
            resItemStr = strItem;
          }

          this.comboBoxTriggerType.Items.Add(resItemStr);
        }

        this.comboBoxTriggerType.SelectedIndex = triggerTypeParameter.Value;
      }

      // timeout label
      this.labelTimeout.Text = UIResources.GetString("tbTimeout");
    }

    #endregion


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed disposal happens here. components owns imageList1, which InitializeComponent
      // created with that container.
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LightSettingsBasic));
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.panelResetsetup = new System.Windows.Forms.Panel();
            this.buttonResetSetup = new System.Windows.Forms.Button();
            this.panelLightSettings = new System.Windows.Forms.Panel();
            this.groupBoxLightSettings = new System.Windows.Forms.GroupBox();
            this.groupBoxIllumination = new System.Windows.Forms.GroupBox();
            this.labelCaution = new System.Windows.Forms.Label();
            this.pictureBoxCaution = new System.Windows.Forms.PictureBox();
            this.radioButtonInternal = new System.Windows.Forms.RadioButton();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.radioButtonExternal = new System.Windows.Forms.RadioButton();
            this.checkBoxAimerEnabled = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelCameraSettings = new System.Windows.Forms.Panel();
            this.groupBoxCameraSettings = new System.Windows.Forms.GroupBox();
            this.labelIntervalMax = new System.Windows.Forms.Label();
            this.labelIntervalMin = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.trackBarInterval = new System.Windows.Forms.TrackBar();
            this.textBoxBurstLength = new System.Windows.Forms.TextBox();
            this.labelBurstLengthMax = new System.Windows.Forms.Label();
            this.labelBurstLengthMin = new System.Windows.Forms.Label();
            this.trackBarBurstLength = new System.Windows.Forms.TrackBar();
            this.labelBurstLength = new System.Windows.Forms.Label();
            this.labelDisableButton = new System.Windows.Forms.Label();
            this.pictureBoxDisableButton = new System.Windows.Forms.PictureBox();
            this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
            this.labelTriggerType = new System.Windows.Forms.Label();
            this.panelExposure = new System.Windows.Forms.Panel();
            this.comboBoxMaxExposure = new System.Windows.Forms.ComboBox();
            this.labelMaxExposure = new System.Windows.Forms.Label();
            this.groupBoxManual = new System.Windows.Forms.GroupBox();
            this.comboBoxExposure = new System.Windows.Forms.ComboBox();
            this.labelGainHighest = new System.Windows.Forms.Label();
            this.labelGainLowest = new System.Windows.Forms.Label();
            this.trackBarGain = new System.Windows.Forms.TrackBar();
            this.labelExposure = new System.Windows.Forms.Label();
            this.labelGain = new System.Windows.Forms.Label();
            this.textBoxGain = new System.Windows.Forms.TextBox();
            this.groupBoxAuto = new System.Windows.Forms.GroupBox();
            this.labelTargetBrightnessMax = new System.Windows.Forms.Label();
            this.labelTargetBrightnessMin = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.labelTargetBrightness = new System.Windows.Forms.Label();
            this.textBoxTargetBrightness = new System.Windows.Forms.TextBox();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.panelBack.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelResetsetup.SuspendLayout();
            this.panelLightSettings.SuspendLayout();
            this.groupBoxLightSettings.SuspendLayout();
            this.groupBoxIllumination.SuspendLayout();
            this.panelCameraSettings.SuspendLayout();
            this.groupBoxCameraSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBurstLength)).BeginInit();
            this.panelExposure.SuspendLayout();
            this.groupBoxManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.groupBoxAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBox1);
            this.panelBack.Controls.Add(this.panelResetsetup);
            this.panelBack.Controls.Add(this.panelLightSettings);
            this.panelBack.Controls.Add(this.panelCameraSettings);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(432, 568);
            this.panelBack.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelViewer);
            this.groupBox1.Location = new System.Drawing.Point(250, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(182, 160);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image Display";
            // 
            // panelViewer
            // 
            this.panelViewer.Location = new System.Drawing.Point(8, 24);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(168, 120);
            this.panelViewer.TabIndex = 1;
            // 
            // panelResetsetup
            // 
            this.panelResetsetup.Controls.Add(this.buttonResetSetup);
            this.panelResetsetup.Location = new System.Drawing.Point(256, 520);
            this.panelResetsetup.Name = "panelResetsetup";
            this.panelResetsetup.Size = new System.Drawing.Size(168, 32);
            this.panelResetsetup.TabIndex = 7;
            // 
            // buttonResetSetup
            // 
            this.buttonResetSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonResetSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonResetSetup.Location = new System.Drawing.Point(0, 0);
            this.buttonResetSetup.Name = "buttonResetSetup";
            this.buttonResetSetup.Size = new System.Drawing.Size(168, 32);
            this.buttonResetSetup.TabIndex = 14;
            this.buttonResetSetup.Text = "button1";
            this.buttonResetSetup.Click += new System.EventHandler(this.buttonResetSetup_Click);
            // 
            // panelLightSettings
            // 
            this.panelLightSettings.Controls.Add(this.groupBoxLightSettings);
            this.panelLightSettings.Location = new System.Drawing.Point(250, 168);
            this.panelLightSettings.Name = "panelLightSettings";
            this.panelLightSettings.Size = new System.Drawing.Size(182, 344);
            this.panelLightSettings.TabIndex = 6;
            // 
            // groupBoxLightSettings
            // 
            this.groupBoxLightSettings.Controls.Add(this.groupBoxIllumination);
            this.groupBoxLightSettings.Controls.Add(this.checkBoxAimerEnabled);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox1);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox0);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox3);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox2);
            this.groupBoxLightSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLightSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLightSettings.Name = "groupBoxLightSettings";
            this.groupBoxLightSettings.Size = new System.Drawing.Size(182, 344);
            this.groupBoxLightSettings.TabIndex = 0;
            this.groupBoxLightSettings.TabStop = false;
            this.groupBoxLightSettings.Text = "groupBox1";
            // 
            // groupBoxIllumination
            // 
            this.groupBoxIllumination.Controls.Add(this.labelCaution);
            this.groupBoxIllumination.Controls.Add(this.pictureBoxCaution);
            this.groupBoxIllumination.Controls.Add(this.radioButtonInternal);
            this.groupBoxIllumination.Controls.Add(this.radioButtonOff);
            this.groupBoxIllumination.Controls.Add(this.radioButtonExternal);
            this.groupBoxIllumination.Location = new System.Drawing.Point(8, 104);
            this.groupBoxIllumination.Name = "groupBoxIllumination";
            this.groupBoxIllumination.Size = new System.Drawing.Size(168, 160);
            this.groupBoxIllumination.TabIndex = 17;
            this.groupBoxIllumination.TabStop = false;
            this.groupBoxIllumination.Text = "groupBox1";
            // 
            // labelCaution
            // 
            this.labelCaution.Location = new System.Drawing.Point(32, 88);
            this.labelCaution.Name = "labelCaution";
            this.labelCaution.Size = new System.Drawing.Size(128, 64);
            this.labelCaution.TabIndex = 4;
            this.labelCaution.Text = "label1";
            // 
            // pictureBoxCaution
            // 
            this.pictureBoxCaution.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCaution.Image")));
            this.pictureBoxCaution.Location = new System.Drawing.Point(8, 96);
            this.pictureBoxCaution.Name = "pictureBoxCaution";
            this.pictureBoxCaution.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxCaution.TabIndex = 3;
            this.pictureBoxCaution.TabStop = false;
            // 
            // radioButtonInternal
            // 
            this.radioButtonInternal.Location = new System.Drawing.Point(16, 40);
            this.radioButtonInternal.Name = "radioButtonInternal";
            this.radioButtonInternal.TabIndex = 1;
            this.radioButtonInternal.Text = "radioButton2";
            this.radioButtonInternal.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.Location = new System.Drawing.Point(16, 16);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.TabIndex = 0;
            this.radioButtonOff.Text = "radioButton1";
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // radioButtonExternal
            // 
            this.radioButtonExternal.Location = new System.Drawing.Point(16, 64);
            this.radioButtonExternal.Name = "radioButtonExternal";
            this.radioButtonExternal.TabIndex = 2;
            this.radioButtonExternal.Text = "radioButton3";
            this.radioButtonExternal.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // checkBoxAimerEnabled
            // 
            this.checkBoxAimerEnabled.Location = new System.Drawing.Point(16, 80);
            this.checkBoxAimerEnabled.Name = "checkBoxAimerEnabled";
            this.checkBoxAimerEnabled.Size = new System.Drawing.Size(152, 24);
            this.checkBoxAimerEnabled.TabIndex = 5;
            this.checkBoxAimerEnabled.Text = "checkBox1";
            this.checkBoxAimerEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAimerEnabled_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(48, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(98, 50);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox0
            // 
            this.pictureBox0.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox0.Image")));
            this.pictureBox0.Location = new System.Drawing.Point(48, 24);
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.Size = new System.Drawing.Size(98, 50);
            this.pictureBox0.TabIndex = 8;
            this.pictureBox0.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(48, 24);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(98, 50);
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(48, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(98, 50);
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // panelCameraSettings
            // 
            this.panelCameraSettings.Controls.Add(this.groupBoxCameraSettings);
            this.panelCameraSettings.Location = new System.Drawing.Point(0, 8);
            this.panelCameraSettings.Name = "panelCameraSettings";
            this.panelCameraSettings.Size = new System.Drawing.Size(250, 552);
            this.panelCameraSettings.TabIndex = 7;
            // 
            // groupBoxCameraSettings
            // 
            this.groupBoxCameraSettings.Controls.Add(this.labelIntervalMax);
            this.groupBoxCameraSettings.Controls.Add(this.labelIntervalMin);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxTimeout);
            this.groupBoxCameraSettings.Controls.Add(this.labelTimeout);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxInterval);
            this.groupBoxCameraSettings.Controls.Add(this.labelInterval);
            this.groupBoxCameraSettings.Controls.Add(this.trackBarInterval);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLengthMax);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLengthMin);
            this.groupBoxCameraSettings.Controls.Add(this.trackBarBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.labelDisableButton);
            this.groupBoxCameraSettings.Controls.Add(this.pictureBoxDisableButton);
            this.groupBoxCameraSettings.Controls.Add(this.comboBoxTriggerType);
            this.groupBoxCameraSettings.Controls.Add(this.labelTriggerType);
            this.groupBoxCameraSettings.Controls.Add(this.panelExposure);
            this.groupBoxCameraSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCameraSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCameraSettings.Name = "groupBoxCameraSettings";
            this.groupBoxCameraSettings.Size = new System.Drawing.Size(250, 552);
            this.groupBoxCameraSettings.TabIndex = 0;
            this.groupBoxCameraSettings.TabStop = false;
            this.groupBoxCameraSettings.Text = "groupBox1";
            // 
            // labelIntervalMax
            // 
            this.labelIntervalMax.Location = new System.Drawing.Point(144, 192);
            this.labelIntervalMax.Name = "labelIntervalMax";
            this.labelIntervalMax.Size = new System.Drawing.Size(35, 13);
            this.labelIntervalMax.TabIndex = 46;
            this.labelIntervalMax.Text = "label1";
            this.labelIntervalMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelIntervalMin
            // 
            this.labelIntervalMin.Location = new System.Drawing.Point(96, 192);
            this.labelIntervalMin.Name = "labelIntervalMin";
            this.labelIntervalMin.Size = new System.Drawing.Size(35, 13);
            this.labelIntervalMin.TabIndex = 45;
            this.labelIntervalMin.Text = "label1";
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Location = new System.Drawing.Point(88, 272);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(64, 20);
            this.textBoxTimeout.TabIndex = 49;
            this.textBoxTimeout.Text = "";
            this.textBoxTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTimeout_KeyDown);
            this.textBoxTimeout.Leave += new System.EventHandler(this.textBoxTimeout_Leave);
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(16, 272);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(72, 32);
            this.labelTimeout.TabIndex = 48;
            this.labelTimeout.Text = "label2";
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.Location = new System.Drawing.Point(200, 160);
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new System.Drawing.Size(32, 20);
            this.textBoxInterval.TabIndex = 47;
            this.textBoxInterval.Text = "";
            this.textBoxInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxInterval_KeyDown);
            this.textBoxInterval.Leave += new System.EventHandler(this.textBoxInterval_Leave);
            // 
            // labelInterval
            // 
            this.labelInterval.Location = new System.Drawing.Point(16, 160);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(71, 48);
            this.labelInterval.TabIndex = 43;
            this.labelInterval.Text = "Trigger delay";
            // 
            // trackBarInterval
            // 
            this.trackBarInterval.LargeChange = 20;
            this.trackBarInterval.Location = new System.Drawing.Point(88, 160);
            this.trackBarInterval.Maximum = 255;
            this.trackBarInterval.Name = "trackBarInterval";
            this.trackBarInterval.Size = new System.Drawing.Size(98, 42);
            this.trackBarInterval.TabIndex = 44;
            this.trackBarInterval.TickFrequency = 50;
            this.trackBarInterval.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarInterval_KeyUp);
            this.trackBarInterval.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarInterval_MouseUp);
            this.trackBarInterval.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarInterval_MouseWheel);
            // 
            // textBoxBurstLength
            // 
            this.textBoxBurstLength.Location = new System.Drawing.Point(200, 104);
            this.textBoxBurstLength.Name = "textBoxBurstLength";
            this.textBoxBurstLength.Size = new System.Drawing.Size(32, 20);
            this.textBoxBurstLength.TabIndex = 42;
            this.textBoxBurstLength.Text = "";
            this.textBoxBurstLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBurstLength_KeyDown);
            this.textBoxBurstLength.Leave += new System.EventHandler(this.textBoxBurstLength_Leave);
            // 
            // labelBurstLengthMax
            // 
            this.labelBurstLengthMax.Location = new System.Drawing.Point(144, 136);
            this.labelBurstLengthMax.Name = "labelBurstLengthMax";
            this.labelBurstLengthMax.Size = new System.Drawing.Size(35, 13);
            this.labelBurstLengthMax.TabIndex = 41;
            this.labelBurstLengthMax.Text = "label1";
            this.labelBurstLengthMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelBurstLengthMin
            // 
            this.labelBurstLengthMin.Location = new System.Drawing.Point(96, 136);
            this.labelBurstLengthMin.Name = "labelBurstLengthMin";
            this.labelBurstLengthMin.Size = new System.Drawing.Size(35, 13);
            this.labelBurstLengthMin.TabIndex = 40;
            this.labelBurstLengthMin.Text = "label1";
            // 
            // trackBarBurstLength
            // 
            this.trackBarBurstLength.LargeChange = 20;
            this.trackBarBurstLength.Location = new System.Drawing.Point(88, 104);
            this.trackBarBurstLength.Maximum = 255;
            this.trackBarBurstLength.Name = "trackBarBurstLength";
            this.trackBarBurstLength.Size = new System.Drawing.Size(98, 42);
            this.trackBarBurstLength.TabIndex = 39;
            this.trackBarBurstLength.TickFrequency = 50;
            this.trackBarBurstLength.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBurstLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBurstLength_KeyUp);
            this.trackBarBurstLength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBurstLength_MouseUp);
            this.trackBarBurstLength.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarBurstLength_MouseWheel);
            // 
            // labelBurstLength
            // 
            this.labelBurstLength.Location = new System.Drawing.Point(16, 104);
            this.labelBurstLength.Name = "labelBurstLength";
            this.labelBurstLength.Size = new System.Drawing.Size(67, 34);
            this.labelBurstLength.TabIndex = 38;
            this.labelBurstLength.Text = "Burst length";
            // 
            // labelDisableButton
            // 
            this.labelDisableButton.Location = new System.Drawing.Point(40, 64);
            this.labelDisableButton.Name = "labelDisableButton";
            this.labelDisableButton.Size = new System.Drawing.Size(200, 32);
            this.labelDisableButton.TabIndex = 34;
            this.labelDisableButton.Text = "DisableButton";
            // 
            // pictureBoxDisableButton
            // 
            this.pictureBoxDisableButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDisableButton.Image")));
            this.pictureBoxDisableButton.Location = new System.Drawing.Point(16, 64);
            this.pictureBoxDisableButton.Name = "pictureBoxDisableButton";
            this.pictureBoxDisableButton.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDisableButton.TabIndex = 33;
            this.pictureBoxDisableButton.TabStop = false;
            // 
            // comboBoxTriggerType
            // 
            this.comboBoxTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerType.Location = new System.Drawing.Point(17, 40);
            this.comboBoxTriggerType.Name = "comboBoxTriggerType";
            this.comboBoxTriggerType.Size = new System.Drawing.Size(175, 21);
            this.comboBoxTriggerType.TabIndex = 25;
            this.comboBoxTriggerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerType_SelectedIndexChanged);
            // 
            // labelTriggerType
            // 
            this.labelTriggerType.Location = new System.Drawing.Point(17, 24);
            this.labelTriggerType.Name = "labelTriggerType";
            this.labelTriggerType.Size = new System.Drawing.Size(100, 16);
            this.labelTriggerType.TabIndex = 24;
            this.labelTriggerType.Text = "label1";
            this.labelTriggerType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelExposure
            // 
            this.panelExposure.Controls.Add(this.comboBoxMaxExposure);
            this.panelExposure.Controls.Add(this.labelMaxExposure);
            this.panelExposure.Controls.Add(this.groupBoxManual);
            this.panelExposure.Controls.Add(this.groupBoxAuto);
            this.panelExposure.Controls.Add(this.radioButtonManual);
            this.panelExposure.Controls.Add(this.radioButtonAuto);
            this.panelExposure.Location = new System.Drawing.Point(9, 312);
            this.panelExposure.Name = "panelExposure";
            this.panelExposure.Size = new System.Drawing.Size(232, 224);
            this.panelExposure.TabIndex = 15;
            // 
            // comboBoxMaxExposure
            // 
            this.comboBoxMaxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxExposure.Location = new System.Drawing.Point(98, 196);
            this.comboBoxMaxExposure.Name = "comboBoxMaxExposure";
            this.comboBoxMaxExposure.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMaxExposure.TabIndex = 34;
            this.comboBoxMaxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxExposure_SelectedIndexChanged);
            // 
            // labelMaxExposure
            // 
            this.labelMaxExposure.Location = new System.Drawing.Point(32, 192);
            this.labelMaxExposure.Name = "labelMaxExposure";
            this.labelMaxExposure.Size = new System.Drawing.Size(70, 29);
            this.labelMaxExposure.TabIndex = 33;
            this.labelMaxExposure.Text = "Maximum exposure";
            // 
            // groupBoxManual
            // 
            this.groupBoxManual.Controls.Add(this.comboBoxExposure);
            this.groupBoxManual.Controls.Add(this.labelGainHighest);
            this.groupBoxManual.Controls.Add(this.labelGainLowest);
            this.groupBoxManual.Controls.Add(this.trackBarGain);
            this.groupBoxManual.Controls.Add(this.labelExposure);
            this.groupBoxManual.Controls.Add(this.labelGain);
            this.groupBoxManual.Controls.Add(this.textBoxGain);
            this.groupBoxManual.Location = new System.Drawing.Point(24, 72);
            this.groupBoxManual.Name = "groupBoxManual";
            this.groupBoxManual.Size = new System.Drawing.Size(208, 112);
            this.groupBoxManual.TabIndex = 1;
            this.groupBoxManual.TabStop = false;
            // 
            // comboBoxExposure
            // 
            this.comboBoxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExposure.Location = new System.Drawing.Point(74, 76);
            this.comboBoxExposure.Name = "comboBoxExposure";
            this.comboBoxExposure.Size = new System.Drawing.Size(121, 21);
            this.comboBoxExposure.TabIndex = 7;
            this.comboBoxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxExposure_SelectedIndexChanged);
            // 
            // labelGainHighest
            // 
            this.labelGainHighest.Location = new System.Drawing.Point(127, 52);
            this.labelGainHighest.Name = "labelGainHighest";
            this.labelGainHighest.Size = new System.Drawing.Size(43, 13);
            this.labelGainHighest.TabIndex = 6;
            this.labelGainHighest.Text = "label1";
            this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelGainLowest
            // 
            this.labelGainLowest.Location = new System.Drawing.Point(82, 52);
            this.labelGainLowest.Name = "labelGainLowest";
            this.labelGainLowest.Size = new System.Drawing.Size(45, 13);
            this.labelGainLowest.TabIndex = 5;
            this.labelGainLowest.Text = "label1";
            // 
            // trackBarGain
            // 
            this.trackBarGain.Location = new System.Drawing.Point(74, 16);
            this.trackBarGain.Maximum = 19;
            this.trackBarGain.Minimum = 1;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new System.Drawing.Size(98, 42);
            this.trackBarGain.TabIndex = 3;
            this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarGain.Value = 1;
            this.trackBarGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarGain_KeyUp);
            this.trackBarGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseUp);
            this.trackBarGain.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseWheel);
            // 
            // labelExposure
            // 
            this.labelExposure.Location = new System.Drawing.Point(8, 80);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.Size = new System.Drawing.Size(70, 23);
            this.labelExposure.TabIndex = 2;
            this.labelExposure.Text = "Exposure:";
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(8, 24);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(67, 23);
            this.labelGain.TabIndex = 1;
            this.labelGain.Text = "Gain:";
            // 
            // textBoxGain
            // 
            this.textBoxGain.Location = new System.Drawing.Point(174, 16);
            this.textBoxGain.Name = "textBoxGain";
            this.textBoxGain.Size = new System.Drawing.Size(24, 20);
            this.textBoxGain.TabIndex = 28;
            this.textBoxGain.Text = "";
            this.textBoxGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGain_KeyDown);
            this.textBoxGain.Leave += new System.EventHandler(this.textBoxGain_Leave);
            // 
            // groupBoxAuto
            // 
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMax);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMin);
            this.groupBoxAuto.Controls.Add(this.trackBarBrightness);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightness);
            this.groupBoxAuto.Controls.Add(this.textBoxTargetBrightness);
            this.groupBoxAuto.Location = new System.Drawing.Point(24, 0);
            this.groupBoxAuto.Name = "groupBoxAuto";
            this.groupBoxAuto.Size = new System.Drawing.Size(208, 72);
            this.groupBoxAuto.TabIndex = 0;
            this.groupBoxAuto.TabStop = false;
            // 
            // labelTargetBrightnessMax
            // 
            this.labelTargetBrightnessMax.Location = new System.Drawing.Point(135, 50);
            this.labelTargetBrightnessMax.Name = "labelTargetBrightnessMax";
            this.labelTargetBrightnessMax.Size = new System.Drawing.Size(35, 13);
            this.labelTargetBrightnessMax.TabIndex = 4;
            this.labelTargetBrightnessMax.Text = "label1";
            this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTargetBrightnessMin
            // 
            this.labelTargetBrightnessMin.Location = new System.Drawing.Point(82, 50);
            this.labelTargetBrightnessMin.Name = "labelTargetBrightnessMin";
            this.labelTargetBrightnessMin.Size = new System.Drawing.Size(35, 13);
            this.labelTargetBrightnessMin.TabIndex = 3;
            this.labelTargetBrightnessMin.Text = "label1";
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.LargeChange = 20;
            this.trackBarBrightness.Location = new System.Drawing.Point(74, 17);
            this.trackBarBrightness.Maximum = 255;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(98, 42);
            this.trackBarBrightness.TabIndex = 2;
            this.trackBarBrightness.TickFrequency = 50;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBrightness_KeyUp);
            this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseUp);
            this.trackBarBrightness.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseWheel);
            // 
            // labelTargetBrightness
            // 
            this.labelTargetBrightness.Location = new System.Drawing.Point(8, 19);
            this.labelTargetBrightness.Name = "labelTargetBrightness";
            this.labelTargetBrightness.Size = new System.Drawing.Size(67, 34);
            this.labelTargetBrightness.TabIndex = 1;
            this.labelTargetBrightness.Text = "Target Brightness";
            // 
            // textBoxTargetBrightness
            // 
            this.textBoxTargetBrightness.Location = new System.Drawing.Point(174, 17);
            this.textBoxTargetBrightness.Name = "textBoxTargetBrightness";
            this.textBoxTargetBrightness.Size = new System.Drawing.Size(24, 20);
            this.textBoxTargetBrightness.TabIndex = 28;
            this.textBoxTargetBrightness.Text = "";
            this.textBoxTargetBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTargetBrightness_KeyDown);
            this.textBoxTargetBrightness.Leave += new System.EventHandler(this.textBoxTargetBrightness_Leave);
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonManual.Location = new System.Drawing.Point(8, 72);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
            this.radioButtonManual.TabIndex = 0;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonManual_CheckedChanged_1);
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonAuto.Location = new System.Drawing.Point(8, 0);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
            this.radioButtonAuto.TabIndex = 0;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged_1);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxBack
            // 
            this.groupBoxBack.Location = new System.Drawing.Point(104, 32);
            this.groupBoxBack.Name = "groupBoxBack";
            this.groupBoxBack.TabIndex = 8;
            this.groupBoxBack.TabStop = false;
            // 
            // LightSettingsBasic
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "LightSettingsBasic";
            this.Size = new System.Drawing.Size(432, 568);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.LightSettingsBasic_Layout);
            this.panelBack.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelResetsetup.ResumeLayout(false);
            this.panelLightSettings.ResumeLayout(false);
            this.groupBoxLightSettings.ResumeLayout(false);
            this.groupBoxIllumination.ResumeLayout(false);
            this.panelCameraSettings.ResumeLayout(false);
            this.groupBoxCameraSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBurstLength)).EndInit();
            this.panelExposure.ResumeLayout(false);
            this.groupBoxManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.groupBoxAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion

    #region

    // Called by the UI when it is told to display a property tree (usually a setup).
    // Note: UI uses this to refresh this user control from the property tree, but does not
    // provide a cancellation mechanism (such is provided by the property tree editors)

    public void Init(SetupTree setup,  Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
    {
      // Clear the subscribable parameter list.
      mContentParameters.Clear();
      // Saving the manager for parameter validation
      mManager = manager;
      // mId is kept for the reset button, which asks the manager for a default worker keyed by
      // this id.
      mId = setup.Id;

      // doEnableGroup records whether any parameter of a group was found. It first decides
      // groupBoxAuto (target brightness and upper exposure limit), then it is reset and decides
      // groupBoxManual (exposure and gain). Both results are provisional, because the
      // paramToSubscribe_ValueChanged call at the end of Init sets them again from the Show
      // expressions.
      bool doEnableGroup = false;

      // "Auto regulation"
      autoRegulationParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)setup.ContentDataObjects[autoRegulationPathId];
      // The parameter is added even when it is null. Positions in the list carry no meaning, and
      // the subscribe and unsubscribe loops skip nulls.
      this.mContentParameters.Add(autoRegulationParameter);

      // Without the parameter, the auto/manual choice is hidden, but the groups below can still
      // show.
      if (autoRegulationParameter == null)
      {
        this.radioButtonAuto.Visible = false;
        this.radioButtonManual.Visible = false;
        Debug.print(this, 2, "Auto Regulation parameter not present for Setup");
      }
      else
      {
        this.radioButtonAuto.Visible = true;
        this.radioButtonManual.Visible = true;

        // Radio buttons for Auto/Manual
        bool autoRegulation = autoRegulationParameter.Value;
        // Both radios sit in panelExposure, so checking one clears the other and raises
        // radioButtonAuto's CheckedChanged. That handler writes only when the value differs, so
        // this sync does not write the same value back.
        if (autoRegulation)
        {
          this.radioButtonAuto.Checked = true;
        }
        else
        {
          this.radioButtonManual.Checked = true;
        }
        // This subscription is removed by the matching -= in UnInit.
        autoRegulationParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
      }

      // "Target brightness"
      this.targetBrightnessParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)setup.ContentDataObjects[targetBrightnessPathId];
      this.mContentParameters.Add(targetBrightnessParameter);

      if (targetBrightnessParameter == null)
      {
        this.trackBarBrightness.Visible = false;
        this.textBoxTargetBrightness.Visible = false;
        this.labelTargetBrightness.Visible = false;
        this.labelTargetBrightnessMax.Visible = false;
        this.labelTargetBrightnessMin.Visible = false;
        Debug.print(this, 2, "Target Brightness parameter not present for Setup");
      }
      else
      {
        this.trackBarBrightness.Visible = true;
        this.textBoxTargetBrightness.Visible = true;
        this.labelTargetBrightness.Visible = true;
        this.labelTargetBrightnessMax.Visible = true;
        this.labelTargetBrightnessMin.Visible = true;

        this.trackBarBrightness.Text = targetBrightnessParameter.ValueString;
        // Minimum and Maximum are set before Value because TrackBar.Value throws when it falls
        // outside the range. For example, with the designer Maximum of 255, a parameter with Max
        // 400 and Value 300 only fits once Maximum has been raised.
        trackBarBrightness.Minimum = this.targetBrightnessParameter.Min;
        this.labelTargetBrightnessMin.Text = targetBrightnessParameter.Min.ToString();
        this.labelTargetBrightnessMax.Text = targetBrightnessParameter.Max.ToString();
        trackBarBrightness.Maximum = this.targetBrightnessParameter.Max;
        trackBarBrightness.Value = targetBrightnessParameter.Value;
        this.textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
        // With Step 5, the arrow keys move the slider by 5 and Page Up/Down by 25. The parameter
        // is written when the key is released.
        trackBarBrightness.SmallChange = targetBrightnessParameter.Step; // one step
        trackBarBrightness.LargeChange = 5 * targetBrightnessParameter.Step; // five steps

        // The OR with true simply marks the group as having a parameter present.
        doEnableGroup |= true;

        targetBrightnessParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
      }

      // "Upper exposure limit"
      this.maxExposureParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)setup.ContentDataObjects[maxExposurePathId];
      this.mContentParameters.Add(maxExposureParameter);

      if (maxExposureParameter == null)
      {
        // With no upper limit parameter, the combo and its caption are hidden.
        this.comboBoxMaxExposure.Visible = false;
        this.labelMaxExposure.Visible = false;
        Debug.print(this, 2, "MaxExposure parameter not present for Setup");
      }
      else
      {
        this.comboBoxMaxExposure.Visible = true;
        this.labelMaxExposure.Visible = true;

        doEnableGroup |= true;

        // The list is built the same way as in SetLanguage: letters and digits of each item form a
        // resource key, and the raw text is the fallback.
        this.comboBoxMaxExposure.Items.Clear();

        string[] maxExpPItems = (string[])maxExposureParameter.Items.ToArray(typeof(string));
        Regex maxExpPReStrip = new Regex(@"[A-Za-z0-9]*");

        foreach (String strItem in maxExpPItems)
        {
          MatchCollection maxExpPMatch = maxExpPReStrip.Matches(strItem);
          String maxExpPresourceKey = "";

          int i;
          for (i = 0; i < maxExpPMatch.Count; i++)
          {
            maxExpPresourceKey += maxExpPMatch[i].Value;
          }
          String maxExpPresItemStr = UIResources.GetString(maxExpPresourceKey);

          if (maxExpPresItemStr == null)
          {
            maxExpPresItemStr = strItem;
          }

          this.comboBoxMaxExposure.Items.Add(maxExpPresItemStr);
        }

        // When this changes the selection, SelectedIndexChanged fires and
        // comboBoxMaxExposure_SelectedIndexChanged writes the same index back to the parameter.
        this.comboBoxMaxExposure.SelectedIndex = maxExposureParameter.Value;
        maxExposureParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
      }

      // This visibility only holds until the expression refresh at the end of Init, which bases
      // groupBoxAuto on target brightness alone.
      if (doEnableGroup)
      {
        this.groupBoxAuto.Visible = true;
      }
      else
      {
        this.groupBoxAuto.Visible = false;
      }

      // Reset so that the manual group is judged only on exposure and gain.
      doEnableGroup = false;

      // "Exposure [s]"
      this.exposureParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)setup.ContentDataObjects[exposurePathId];
      this.mContentParameters.Add(exposureParameter);

      if (exposureParameter == null)
      {
        // exposureVisible false leaves groupBoxManual depending on gain alone.
        exposureVisible = false;
        this.comboBoxExposure.Visible = false;
        this.labelExposure.Visible = false;
        Debug.print(this, 2, "Exposure parameter not present for Setup");
      }
      else
      {
        exposureVisible = true;
        this.comboBoxExposure.Visible = true;
        this.labelExposure.Visible = true;

        doEnableGroup |= true;

        this.comboBoxExposure.Items.Clear();

        string[] strItems = (string[])exposureParameter.Items.ToArray(typeof(string));
        Regex reStrip = new Regex(@"[A-Za-z0-9]*");

        foreach (String strItem in strItems)
        {
          MatchCollection strMatch = reStrip.Matches(strItem); 
          String resourceKey = "";

          int i;
          for (i = 0; i < strMatch.Count; i++)
          {
            resourceKey += strMatch[i].Value;
          }
          String resItemStr = UIResources.GetString(resourceKey);

          if (resItemStr == null)
          {
            resItemStr = strItem;
          }

          this.comboBoxExposure.Items.Add(resItemStr);
        }

        // The index has to be valid for the list just built, or SelectedIndex throws. A change
        // here also writes back through comboBoxExposure_SelectedIndexChanged.
        this.comboBoxExposure.SelectedIndex = exposureParameter.Value;
        exposureParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(exposureParameter_ValueChanged);
      }

      // "Gain"
      this.gainParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)setup.ContentDataObjects[gainPathId];
      this.mContentParameters.Add(gainParameter);

      if (gainParameter == null)
      {
        gainVisible = false;
        this.trackBarGain.Visible = false;
        this.labelGain.Visible = false;
        this.labelGainHighest.Visible = false;
        this.labelGainLowest.Visible = false;
        this.textBoxGain.Visible = false;
        Debug.print(this, 2, "Setup missing gain parameter");
      }
      else
      {
        gainVisible = true;
        this.trackBarGain.Visible = true;
        this.labelGain.Visible = true;
        this.labelGainHighest.Visible = true;
        this.labelGainLowest.Visible = true;
        this.textBoxGain.Visible = true;          

        doEnableGroup |= true;

        // The parameter's range replaces the designer range (1..19). Minimum and Maximum are set
        // before Value so that Value fits.
        this.trackBarGain.Minimum = gainParameter.Min;
        this.trackBarGain.Maximum = gainParameter.Max;
        trackBarGain.SmallChange = gainParameter.Step; // one step
        // For example, Step 1 gives a 1-unit arrow move and a 5-unit page move.
        trackBarGain.LargeChange = 5 * gainParameter.Step;  // five steps
        trackBarGain.Value = gainParameter.Value;
        this.textBoxGain.Text = gainParameter.ValueString;

        gainParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(gainParameter_ValueChanged);
      }

      // Provisional again, and later replaced by gainVisible || exposureVisible in the expression
      // refresh.
      if (doEnableGroup)
      {
        this.groupBoxManual.Visible = true;
      }
      else
      {
        this.groupBoxManual.Visible = false;
      }

      // "BurstLength"
      this.burstLengthParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)setup.ContentDataObjects[burstLengthPathId];
      // The burst length lives under Communication/Interfaces/Input in the same setup as the
      // camera settings.
      this.mContentParameters.Add(burstLengthParameter);

      if (burstLengthParameter == null)
      {
        this.trackBarBurstLength.Visible = false;
        this.labelBurstLength.Visible = false;
        this.labelBurstLengthMax.Visible = false;
        this.labelBurstLengthMin.Visible = false;
        this.textBoxBurstLength.Visible = false;
        Debug.print(this, 2, "Burst length parameter not present for Setup");
      }
      else
      {
        this.labelBurstLengthMin.Visible = true;
        this.labelBurstLengthMax.Visible = true;
        this.labelBurstLength.Visible = true;
        this.trackBarBurstLength.Visible = true;
        this.textBoxBurstLength.Visible = true;

        this.trackBarBurstLength.Text = burstLengthParameter.ValueString;
        // Same order as for brightness: range first, then Value, then the text box mirror.
        trackBarBurstLength.Minimum = this.burstLengthParameter.Min;
        this.labelBurstLengthMin.Text = burstLengthParameter.Min.ToString();
        this.labelBurstLengthMax.Text = burstLengthParameter.Max.ToString();
        trackBarBurstLength.Maximum = this.burstLengthParameter.Max;
        trackBarBurstLength.Value = burstLengthParameter.Value;
        this.textBoxBurstLength.Text = burstLengthParameter.ValueString;
        // Arrow and page steps follow the parameter's Step, which also overrides the designer
        // LargeChange of 20.
        trackBarBurstLength.SmallChange = burstLengthParameter.Step; // one step
        trackBarBurstLength.LargeChange = 5 * burstLengthParameter.Step; // five steps

        burstLengthParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
      }

      // "Trigger Frequency"
      this.intervalParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)setup.ContentDataObjects[intervalPathId];
      this.mContentParameters.Add(intervalParameter);

      if (intervalParameter == null)
      {
        this.trackBarInterval.Visible = false;
        this.labelInterval.Visible = false;
        this.labelIntervalMax.Visible = false;
        this.labelIntervalMin.Visible = false;
        this.textBoxInterval.Visible = false;
        Debug.print(this, 2, "Interval (Trigger frequency [ms]) parameter not present for Setup");
      }
      else
      {
        this.labelInterval.Visible = true;
        this.labelIntervalMax.Visible = true;
        this.labelIntervalMin.Visible = true;
        this.trackBarInterval.Visible = true;
        this.textBoxInterval.Visible = true;

        this.trackBarInterval.Text = intervalParameter.ValueString;
        // The interval slider gets its range from the parameter before its Value, so the designer
        // Maximum of 255 does not limit it.
        trackBarInterval.Minimum = this.intervalParameter.Min;
        this.labelIntervalMin.Text = intervalParameter.Min.ToString();
        this.labelIntervalMax.Text = intervalParameter.Max.ToString();
        trackBarInterval.Maximum = this.intervalParameter.Max;
        trackBarInterval.Value = intervalParameter.Value;
        this.textBoxInterval.Text = intervalParameter.ValueString;
        trackBarInterval.SmallChange = intervalParameter.Step; // one step
        trackBarInterval.LargeChange = 5 * intervalParameter.Step; // five steps

        // Raised again so the min/max labels stay above the overlapping slider after its
        // properties change.
        this.labelIntervalMin.BringToFront();
        this.labelIntervalMax.BringToFront();

        intervalParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(intervalParameter_ValueChanged);
      }

      // "Trigger type"
      triggerTypeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)setup.ContentDataObjects[triggerTypePathId];
      this.mContentParameters.Add(triggerTypeParameter);

      if (triggerTypeParameter == null)
      {
        this.labelTriggerType.Visible = false;
        this.comboBoxTriggerType.Visible = false;
        Debug.print(this, 2, "Trigger type parameter not present for Setup");
      }
      else
      {
        this.labelTriggerType.Visible = true;
        this.comboBoxTriggerType.Visible = true;

        // Cleared before refilling so a repeated Init does not append a second copy of the items.
        this.comboBoxTriggerType.Items.Clear();

        string[] strItems = (string[])triggerTypeParameter.Items.ToArray(typeof(string));
        Regex reStrip = new Regex(@"[A-Za-z0-9]*");

        foreach (String strItem in strItems)
        {
          MatchCollection strMatch = reStrip.Matches(strItem); 
          String resourceKey = "";

          int i;
          for (i = 0; i < strMatch.Count; i++)
          {
            resourceKey += strMatch[i].Value;
          }
          String resItemStr = UIResources.GetString(resourceKey);

          if (resItemStr == null)
          {
            resItemStr = strItem;
          }

          this.comboBoxTriggerType.Items.Add(resItemStr);
        }

        // Needs Value within the rebuilt list. A changed selection writes back through
        // comboBoxTriggerType_SelectedIndexChanged.
        this.comboBoxTriggerType.SelectedIndex = triggerTypeParameter.Value;

        triggerTypeParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
      }

      // "Disable button"
      this.disableButtonParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)setup.ContentDataObjects[disableButtonPathId];
      this.mContentParameters.Add(disableButtonParameter);

      if (disableButtonParameter == null)
      {
        // The chained assignment hides both the notice label and its icon.
        this.labelDisableButton.Visible = this.pictureBoxDisableButton.Visible = false;
        Debug.print(this, 2, "disableButtonParameter not present for Setup");
      }
      else
      {
        // The notice is shown exactly while the parameter is true, with the label and icon given
        // the same value.
        this.pictureBoxDisableButton.Visible = this.labelDisableButton.Visible = disableButtonParameter.Value;
        disableButtonParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
      }

      // "Illumination"
      this.illuminationParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)setup.ContentDataObjects[illuminationPathId];
      this.mContentParameters.Add(illuminationParameter);

      if (illuminationParameter == null)
      {
        // Without the parameter, the whole illumination group, including the caution notice inside
        // it, is hidden.
        this.groupBoxIllumination.Visible = false;
        Debug.print(this, 2, "illumination parameter not present for Setup");
      }
      else
      {
        this.groupBoxIllumination.Visible = true;
        // The description is matched exactly. Checking a radio raises CheckedChanged on both the
        // newly checked and the newly cleared button, and radioButtonOff_CheckedChanged then
        // writes the index of whichever is checked and refreshes the picture.
        switch (illuminationParameter.ValueDescription)
        {
          case "Off":
            this.radioButtonOff.Checked = true;
            break;
          case "Internal":
            this.radioButtonInternal.Checked = true;
            break;
          case "External":
            this.radioButtonExternal.Checked = true;
            break;
          default:
            // Any other description clears all three radios, so no illumination choice is shown.
            this.radioButtonOff.Checked = this.radioButtonInternal.Checked = this.radioButtonExternal.Checked = false;
            break;
        }

        illuminationParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(illuminationParameter_ValueChanged);
      }

      // "reserve OUT 1 for external illumination"
      this.reserveForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[reserveForExtIlluPathId];

      // manager must not be null, since this lookup and every later expression evaluation
      // dereference mManager.
      if (reserveForExtIlluParameter == null)
      {
        this.labelCaution.Visible = false;
        this.pictureBoxCaution.Visible = false;
        Debug.print(this, 3, "reserveForExtIlluParameter not available for setup");
      }
      else
      {
        // determine caution visiblility
        this.labelCaution.Visible = this.pictureBoxCaution.Visible = ! reserveForExtIlluParameter.Value;

        // Determine whether external is enabled.  
        // Use mManager.EvaluateExpression (not expression.GetResult)
        // because expressions may reference parameters in the Scanner branch
        if (illuminationParameter != null)
        {
          // For example, reserve true with a true State expression enables External. Reserve false
          // disables External whatever the expression says, and also shows the caution notice.
          this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value && mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
        }
        else
        {
          // Without an illumination parameter only the reserve flag counts, although in that case
          // the illumination group is already hidden.
          this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value;
        }

        reserveForExtIlluParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(reserveForExtIlluParameter_ValueChanged);
      }

      // "Target LED"
      this.targetLedParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)setup.ContentDataObjects[targetLedPathId];
      this.mContentParameters.Add(targetLedParameter);

      if (targetLedParameter == null)
      {
        this.checkBoxAimerEnabled.Visible = false;
        Debug.print(this, 2, "targetLed parameter not present for Setup");
      }
      else
      {
        this.checkBoxAimerEnabled.Visible = true;
        // Any nonzero value counts as on; for example, a Value of 2 shows the box as checked.
        if (targetLedParameter.Value == 0)
        {
          this.checkBoxAimerEnabled.Checked = false;
        }
        else
        {
          this.checkBoxAimerEnabled.Checked = true;
        }

        targetLedParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(targetLedParameter_ValueChanged);
      }

      // "Timeout"
      this.timeoutParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[timeoutPathId];
      // The timeout comes from the main setup and has only a text box, with no slider or range
      // labels.
      this.mContentParameters.Add(timeoutParameter);

      if (timeoutParameter == null)
      {
        this.labelTimeout.Visible = false;
        this.textBoxTimeout.Visible = false;
        Debug.print(this, 3, "timeoutParameter not present for Setup");
      }
      else
      {
        this.labelTimeout.Visible = true;
        this.textBoxTimeout.Visible = true;

        // The text shows ValueString. Edits are parsed as Int32 on Enter or focus loss.
        this.textBoxTimeout.Text = timeoutParameter.ValueString;

        this.timeoutParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(timeoutParameter_ValueChanged);
      }

      // Read PictureBox images

      SetImage();

      // Expression section

      SubscribeDependentParams();
    }


    /// <summary>
    /// Subscribes to the parameters that the show and state expressions
    /// of the content parameters depend on.
    /// </summary>
    private void SubscribeDependentParams()
    {
      // For each found parameter, the manager resolves the parameters read by its Show and its
      // State expression into one collection. paramToSubscribe_ValueChanged is attached to each of
      // them, so any change re-evaluates visibility and enabling for the whole pane.
      foreach (ContentParameter cParam in this.mContentParameters)
      {
        if (cParam != null)
        {
          ContentParameterCollection dependentParams = new ContentParameterCollection();
          mManager.ExpressionDependsOn(cParam.Show, cParam, dependentParams);
          mManager.ExpressionDependsOn(cParam.State, cParam, dependentParams);

          ContentParameter[] array = dependentParams.ToArray();
          foreach (ContentParameter dependentParam in array)
          {
            if (dependentParam != null)
            {
              dependentParam.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }
      }
      // Runs the refresh once directly, so the initial Visible and Enabled states follow the
      // current expression results and replace the provisional group visibility that Init set.
      paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
    }


    /// <summary>
    /// Called by the UI when it is being asked to stop displaying or closing a tree.
    /// Releases the subscriptions to the parameters of the tree.
    /// </summary>
    /// <param name="setup">the displayed setup</param>
    /// <param name="manager">the manager</param>
    public void UnInit(Cognex.GalnoRia.DataMan.DataObjects.SetupTree setup, ManagerBase manager)
    {
      // The -= with a new delegate removes the earlier subscription, because delegates compare
      // equal when they target the same method on the same instance. The setup and manager
      // arguments are not used; the fields from the last Init are.
      if (autoRegulationParameter != null)
      {
        autoRegulationParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
      }

      if (targetBrightnessParameter != null)
      {
        targetBrightnessParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
      }

      if (exposureParameter != null)
      {
        exposureParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(exposureParameter_ValueChanged);
      }

      if (gainParameter != null)
      {
        gainParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(gainParameter_ValueChanged);
      }

      if (burstLengthParameter != null)
      {
        burstLengthParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
      }

      if (intervalParameter != null)
      {
        intervalParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(intervalParameter_ValueChanged);
      }

      if (triggerTypeParameter != null)
      {
        triggerTypeParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
      }

      if (illuminationParameter != null)
      {
        illuminationParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(illuminationParameter_ValueChanged);
      }

      if (targetLedParameter != null)
      {
        targetLedParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(targetLedParameter_ValueChanged);
      }

      if (disableButtonParameter != null)
      {
        disableButtonParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
      }

      if (reserveForExtIlluParameter != null)
      {
        reserveForExtIlluParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(reserveForExtIlluParameter_ValueChanged);
      }

      if (timeoutParameter != null)
      {
        timeoutParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(timeoutParameter_ValueChanged);
      }

      if (maxExposureParameter != null)
      {
        maxExposureParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
      }

      // Detaching the expression dependencies needs mManager from Init, because the dependency set
      // is recomputed rather than stored.
      UnSubscribeDependentParams();
    }


    /// <summary>
    /// Unsubscribes from the parameters that the show and state expressions
    /// of the content parameters depend on.
    /// </summary>
    private void UnSubscribeDependentParams()
    {
      // The dependency set is recomputed instead of stored, so this loop detaches what Subscribe
      // attached only while the expressions still resolve to the same parameters as at Init.
      foreach (ContentParameter cParam in this.mContentParameters)
      {
        if (cParam != null)
        {
          ContentParameterCollection dependentParams = new ContentParameterCollection();
          mManager.ExpressionDependsOn(cParam.Show, cParam, dependentParams);
          mManager.ExpressionDependsOn(cParam.State, cParam, dependentParams);

          ContentParameter[] array = dependentParams.ToArray();
          foreach (ContentParameter dependentParam in array)
          {
            if (dependentParam != null)
            {
              dependentParam.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }
      }
    }
    #endregion

    // Local event handlers

    #region

    private void timeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Replaces any unparsed text the user left in the box with the parameter's current value.
      this.textBoxTimeout.Text = timeoutParameter.ValueString;
    }


    /// <summary>
    /// Keeps the caution notice and the External radio in step with the reserve flag, using the
    /// same rules as Init.
    /// </summary>
    private void reserveForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Determine caution visibility
      this.labelCaution.Visible = this.pictureBoxCaution.Visible = ! reserveForExtIlluParameter.Value;

      // Determine whether external is enabled
      // Use mManager.EvaluateExpression (not expression.GetResult) because
      // expressions may reference parameters in the Scanner branch
      if (illuminationParameter != null)
      {
        this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value && mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
      }
      else
      {
        this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value;
      }

    }

    private void disableButtonParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Same rule as in Init: the notice is visible exactly while the parameter is true.
      this.pictureBoxDisableButton.Visible = this.labelDisableButton.Visible = disableButtonParameter.Value;
    }


    private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Checking one radio clears the other, and the auto radio's handler skips the write when the
      // value already matches.
      bool autoRegulation = autoRegulationParameter.Value;
      if (autoRegulation)
      {
        this.radioButtonAuto.Checked = true;
      }
      else
      {
        this.radioButtonManual.Checked = true;
      }
    }

    private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // The index has to be valid for the current list. A change raises SelectedIndexChanged,
      // which writes the same index back.
      this.comboBoxExposure.SelectedIndex = exposureParameter.Value;
    }


    private void maxExposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Same index binding as the exposure combo, with the same write-back on change.
      this.comboBoxMaxExposure.SelectedIndex = maxExposureParameter.Value;
    }


    private void gainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.trackBarGain.Text = gainParameter.ValueString;
      // The value has to lie within the slider range set in Init, or the TrackBar throws.
      trackBarGain.Value = gainParameter.Value;
      this.textBoxGain.Text = gainParameter.ValueString;
    }

    private void targetBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.trackBarBrightness.Text = targetBrightnessParameter.ValueString;
      // Slider and text box are both refreshed from the parameter. The slider's Value has to be
      // within the Min..Max set in Init.
      trackBarBrightness.Value = targetBrightnessParameter.Value;
      this.textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
    }

    private void burstLengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.trackBarBurstLength.Text = burstLengthParameter.ValueString;
      // Same two-control refresh as brightness, for the burst length.
      trackBarBurstLength.Value = burstLengthParameter.Value;
      this.textBoxBurstLength.Text = burstLengthParameter.ValueString;
    }

    private void intervalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.trackBarInterval.Text = intervalParameter.ValueString;
      // Same two-control refresh for the interval slider and its text box.
      trackBarInterval.Value = intervalParameter.Value;
      this.textBoxInterval.Text = intervalParameter.ValueString;
    }

    private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Reflects an external change in the selection, which in turn writes the same index back
      // through the combo's handler.
      this.comboBoxTriggerType.SelectedIndex = triggerTypeParameter.Value;
    }

    private void illuminationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // The exact-match mapping is the same as in Init. SetImage runs afterwards so the picture
      // follows even when no radio changes.
      switch (illuminationParameter.ValueDescription)
      {
        case "Off":
          this.radioButtonOff.Checked = true;
          break;
        case "Internal":
          this.radioButtonInternal.Checked = true;
          break;
        case "External":
          this.radioButtonExternal.Checked = true;
          break;
        default:
          this.radioButtonOff.Checked = this.radioButtonInternal.Checked = this.radioButtonExternal.Checked = false;
          break;
      }
      SetImage();
    }

    private void targetLedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // The box is checked for any nonzero value, and the picture is refreshed for the new aimer
      // state.
      if (targetLedParameter.Value == 0)
      {
        this.checkBoxAimerEnabled.Checked = false;
      }
      else
      {
        this.checkBoxAimerEnabled.Checked = true;
      }

      SetImage();
    }
    #endregion

    // Local control handlers

    #region

    private void textBoxTimeout_KeyDown(object sender, KeyEventArgs e)
    {
      // Only Enter commits; the other keys just edit the text.
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          // Int32.Parse rejects empty text, non-digits and numbers beyond the int range, such as
          // "abc" or "99999999999". The catch also covers any exception from the setter, and in
          // every case the text reverts to the current ValueString.
          int Value = Int32.Parse(this.textBoxTimeout.Text);
          timeoutParameter.Value = Value;
        }
        catch (System.Exception)
        {
          // Reset the values with the current values
          this.textBoxTimeout.Text = timeoutParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// A commit on focus loss as well means that Enter followed by Tab writes the same value twice.
    /// </summary>
    private void textBoxTimeout_Leave(object sender, EventArgs e)
    {
      try
      {
        int Value = Int32.Parse(this.textBoxTimeout.Text);
        timeoutParameter.Value = Value;
      }
      catch (System.Exception)
      {
        // Reset the values with the current values
        this.textBoxTimeout.Text = timeoutParameter.ValueString;
      }
    }

    /// <summary>
    /// All three illumination radios share this handler, so one click runs it twice: once for the
    /// cleared radio and once for the checked one. Each run writes the index of whichever radio is
    /// checked at that moment.
    /// </summary>
    private void radioButtonOff_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonOff.Checked)
      {
        // It writes 0, 1 or 2 for Off, Internal or External, while the reverse mapping goes by
        // ValueDescription text. When no radio is checked nothing is written, but the picture is
        // still refreshed.
        illuminationParameter.Value = 0;
      }
      else if (radioButtonInternal.Checked)
      {
        illuminationParameter.Value = 1;

      }
      else if (radioButtonExternal.Checked)
      {
        illuminationParameter.Value = 2;
      }

      SetImage();
    }

    /// <summary>
    /// Enter parses the text and writes the gain; a parse or setter failure restores the text.
    /// </summary>
    private void textBoxGain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          int value = Int32.Parse(this.textBoxGain.Text);
          gainParameter.Value = value;
        }
        catch (System.Exception)
        {
          // Reset the values with the current values
          this.textBoxGain.Text = gainParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Focus loss commits in the same way, so a typed value is not lost when the user tabs away.
    /// </summary>
    private void textBoxGain_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = Int32.Parse(this.textBoxGain.Text);
        gainParameter.Value = value;
      }
      catch (System.Exception)
      {
        // Reset the values with the current values
        this.textBoxGain.Text = gainParameter.ValueString;
      }
    }

    /// <summary>
    /// Same Enter-to-commit handling for the target brightness box.
    /// </summary>
    private void textBoxTargetBrightness_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          int value = Int32.Parse(this.textBoxTargetBrightness.Text);
          targetBrightnessParameter.Value = value;
        }
        catch (System.Exception)
        {
          // Reset the values with the current values
          this.textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Same commit on focus loss, with the text restored on any failure.
    /// </summary>
    private void textBoxTargetBrightness_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = Int32.Parse(this.textBoxTargetBrightness.Text);
        targetBrightnessParameter.Value = value;
      }
      catch (System.Exception)
      {
        // Reset the values with the current values
        this.textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
      }
    }

    /// <summary>
    /// Same Enter-to-commit handling for the interval box.
    /// </summary>
    private void textBoxInterval_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          int value = Int32.Parse(this.textBoxInterval.Text);
          intervalParameter.Value = value;
        }
        catch (System.Exception)
        {
          // Reset the values with the current values
          this.textBoxInterval.Text = intervalParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Same commit on focus loss for the interval.
    /// </summary>
    private void textBoxInterval_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = Int32.Parse(this.textBoxInterval.Text);
        intervalParameter.Value = value;
      }
      catch (System.Exception)
      {
        // Reset the values with the current values
        this.textBoxInterval.Text = intervalParameter.ValueString;
      }
    }

    /// <summary>
    /// The parameter is declared as EventArgs. The cast to KeyEventArgs holds because the method is
    /// attached to KeyDown through a KeyEventHandler.
    /// </summary>
    private void textBoxBurstLength_KeyDown(object sender, EventArgs e)
    {
      if (((KeyEventArgs)e).KeyCode == Keys.Enter)
      {
        try
        {
          int value = Int32.Parse(this.textBoxBurstLength.Text);
          burstLengthParameter.Value = value;
        }
        catch (System.Exception)
        {
          // Reset the values with the current values
          this.textBoxBurstLength.Text = burstLengthParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Same commit on focus loss for the burst length.
    /// </summary>
    private void textBoxBurstLength_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = Int32.Parse(this.textBoxBurstLength.Text);
        burstLengthParameter.Value = value;
      }
      catch (System.Exception)
      {
        // Reset the values with the current values
        this.textBoxBurstLength.Text = burstLengthParameter.ValueString;
      }
    }

    /// <summary>
    /// Selecting Manual clears radioButtonAuto in the same panel, which raises this event as well,
    /// so this one handler covers both choices. The comparison stops the write when the radio is
    /// only following the parameter.
    /// </summary>
    private void radioButtonAuto_CheckedChanged_1(object sender, System.EventArgs e)
    {
      if (autoRegulationParameter.Value != this.radioButtonAuto.Checked)
      {
        autoRegulationParameter.Value = radioButtonAuto.Checked;
      }
    }

    private void radioButtonManual_CheckedChanged_1(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Writing on release rather than while moving means a drag sends only the final position to
    /// the parameter.
    /// </summary>
    private void trackBarBrightness_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      targetBrightnessParameter.Value = trackBarBrightness.Value;
    }

    private void trackBarBrightness_MouseWheel(object sender, MouseEventArgs e)
    {
      // Queued with BeginInvoke, so the write reads trackBarBrightness.Value after the wheel has
      // moved it. The arguments are passed through, but the handler does not use them.
      BeginInvoke(new MouseEventHandler(trackBarBrightness_MouseUp), new object[] { sender, e });
    }


    private void trackBarBrightness_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Arrow and page keys commit on release, so holding a key sends one write at the end.
      targetBrightnessParameter.Value = trackBarBrightness.Value;
    }

    private void trackBarGain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Commits the slider position once the mouse is released.
      gainParameter.Value = trackBarGain.Value;
    }

    private void trackBarGain_MouseWheel(object sender, MouseEventArgs e)
    {
      // The same queued write as for brightness, so the gain parameter gets the post-wheel
      // position.
      BeginInvoke(new MouseEventHandler(trackBarGain_MouseUp), new object[] { sender, e });
    }

    private void trackBarGain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      gainParameter.Value = trackBarGain.Value;
    }

    private void comboBoxExposure_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The selected index is written as the enumeration value, relying on combo entry i matching
      // item i.
      exposureParameter.Value = this.comboBoxExposure.SelectedIndex;
    }


    private void comboBoxMaxExposure_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Same index write for the upper exposure limit.
      maxExposureParameter.Value = this.comboBoxMaxExposure.SelectedIndex;
    }


    private void trackBarInterval_KeyUp(object sender, KeyEventArgs e)
    {
      // The keyboard commits on key release, like the other sliders.
      intervalParameter.Value = trackBarInterval.Value;
    }

    private void trackBarInterval_MouseUp(object sender, MouseEventArgs e)
    {
      intervalParameter.Value = trackBarInterval.Value;
    }

    // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
    private void trackBarInterval_MouseWheel(object sender, MouseEventArgs e)
    {
      BeginInvoke(new MouseEventHandler(trackBarInterval_MouseUp), new object[] { sender, e });
    }

    private void trackBarBurstLength_KeyUp(object sender, KeyEventArgs e)
    {
      // The keyboard commits on key release for the burst slider.
      burstLengthParameter.Value = trackBarBurstLength.Value;
    }

    private void trackBarBurstLength_MouseUp(object sender, MouseEventArgs e)
    {
      burstLengthParameter.Value = trackBarBurstLength.Value;
    }

    private void trackBarBurstLength_MouseWheel(object sender, MouseEventArgs e)
    {
      // A wheel move is committed once the slider has applied it.
      BeginInvoke(new MouseEventHandler(trackBarBurstLength_MouseUp), new object[] { sender, e });
    }

    private void comboBoxTriggerType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Writes the chosen index as the trigger type enumeration value.
      triggerTypeParameter.Value = this.comboBoxTriggerType.SelectedIndex;
    }

    private void checkBoxAimerEnabled_CheckedChanged(object sender, System.EventArgs e)
    {
      // Only 1 or 0 is written, whatever nonzero value the parameter held before.
      if (checkBoxAimerEnabled.Checked)
      {
        targetLedParameter.Value = 1;
      }
      else
      {
        targetLedParameter.Value = 0;
      }

      SetImage();
    }

    #endregion

    #region Event for Layout

    /// <summary>
    /// Pins panelBack at the origin and resizes the control to it (432x568), so any size the host
    /// sets is replaced on the next layout.
    /// </summary>
    private void LightSettingsBasic_Layout(object sender, LayoutEventArgs e)
    {
      this.panelBack.Location = new Point(0, 0);
      this.Size = this.panelBack.Size;
    }

    #endregion Event for Layout

    private void SetImage()
    {
      try
      {
        // The picture is chosen from the check box state and the illumination description, not
        // from the target LED parameter directly.
        int index = 0;

        int TargetLedIndex = 0;
        int IlluminationIndex = 0;

        if (checkBoxAimerEnabled.Checked)
        {
          TargetLedIndex = 1;
        }
        // The description is trimmed and compared case-sensitively to "Internal". Off and External
        // both count as no internal light.
        if (illuminationParameter != null && illuminationParameter.ValueDescription.Trim().Equals("Internal"))
        {
          IlluminationIndex = 2;
        }        

        // For example, aimer on with internal light gives 1 | 2 = 3, which is pictureBox3. Aimer
        // off with External gives 0, which is pictureBox0.
        index = TargetLedIndex | IlluminationIndex;

        ((PictureBox)this.mPictureBoxList[index]).BringToFront();
      }
      catch (Exception exception)
      {
        // Any exception, such as a null ValueDescription, is logged at level 3 and swallowed,
        // leaving the previous picture in front.
        Debug.print(this, 3, exception);
      }
    }

    #region "Set To Factory Defaults" Event Handlers

    private void buttonResetSetup_Click(object sender, EventArgs e)
    {
      // Does nothing without a manager or while it is not connected, so the button has no effect
      // before Init or offline.
      if (mManager != null && mManager.Connected)
      {
        // Before Init, mId is still -1 and the worker is requested with the key "-1".
        ManagerBase.DefaultWorker worker = mManager.GetDefaultWorker(mId.ToString());
        worker.Completed += new EventHandler(this.defaultWorker_Completed);
        worker.StartWorker();
      }
    }

    // Event raised when asynchronous default operation completes   
    public event EventHandler DefaultArrived;

    // Invoke caught event from worker thread.
    private void defaultWorker_Completed(object sender, EventArgs e)
    {
      // No control marshalling happens here: DefaultArrived subscribers run on whatever thread
      // raises Completed.
      if (DefaultArrived != null)
      {
        DefaultArrived(this, EventArgs.Empty);
      }
    }

    #endregion

    /// <summary>
    /// Event handler to handle the show and the state
    /// changes for all the UI elements
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">Eventargs that contain values changed.</param>
    private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Every group is refreshed on each dependency change, not just the group that changed, so
      // the handler's result does not depend on which parameter raised it.
      if (autoRegulationParameter != null)
      {
        this.radioButtonManual.Visible = this.radioButtonAuto.Visible = mManager.EvaluateExpression(autoRegulationParameter.Show, autoRegulationParameter);
        this.radioButtonManual.Enabled = this.radioButtonAuto.Enabled = mManager.EvaluateExpression(autoRegulationParameter.State, autoRegulationParameter);
      }

      // Both default to false, so when target brightness is absent the auto group ends hidden and
      // disabled.
      bool targetBrightnessEnableState = false;
      bool targetBrightnessPVisible = false;
      if (targetBrightnessParameter != null)
      {
        // The chained assignment gives every brightness control the same Show result and keeps a
        // copy for the group decision below.
        targetBrightnessPVisible = this.labelTargetBrightness.Visible = this.labelTargetBrightnessMax.Visible = this.labelTargetBrightnessMin.Visible = this.trackBarBrightness.Visible = this.textBoxTargetBrightness.Visible = mManager.EvaluateExpression(targetBrightnessParameter.Show, targetBrightnessParameter);
        targetBrightnessEnableState = this.labelTargetBrightness.Enabled = this.labelTargetBrightnessMax.Enabled = this.labelTargetBrightnessMin.Enabled = this.trackBarBrightness.Enabled = this.textBoxTargetBrightness.Enabled = mManager.EvaluateExpression(targetBrightnessParameter.State, targetBrightnessParameter);
      }
      if (maxExposureParameter != null)
      {
        // The upper limit combo sits in panelExposure outside groupBoxAuto, so it has its own
        // visibility and enabling.
        this.labelMaxExposure.Visible = this.comboBoxMaxExposure.Visible = mManager.EvaluateExpression(maxExposureParameter.Show, maxExposureParameter);
        this.labelMaxExposure.Enabled = this.comboBoxMaxExposure.Enabled = mManager.EvaluateExpression(maxExposureParameter.State, maxExposureParameter);
      }
      bool gainEnableState = false, exposureEnableState = false;

      bool autoOrManualPEnabledState;

      if (gainParameter != null)
      {
        // This also updates gainVisible, which feeds the manual group's visibility below.
        this.labelGain.Visible = this.labelGainHighest.Visible = this.labelGainLowest.Visible = this.trackBarGain.Visible = this.textBoxGain.Visible = gainVisible = mManager.EvaluateExpression(gainParameter.Show, gainParameter);
        this.labelGain.Enabled = this.labelGainHighest.Enabled = this.labelGainLowest.Enabled = this.trackBarGain.Enabled = this.textBoxGain.Enabled = autoOrManualPEnabledState = gainEnableState = mManager.EvaluateExpression(gainParameter.State, gainParameter);
      }
      if (exposureParameter != null)
      {
        this.labelExposure.Visible = this.comboBoxExposure.Visible = exposureVisible = mManager.EvaluateExpression(exposureParameter.Show, exposureParameter);
        // The exposure combo and its caption share the exposure parameter's State result.
        this.comboBoxExposure.Enabled = exposureEnableState = mManager.EvaluateExpression(exposureParameter.State, exposureParameter);
        this.labelExposure.Enabled = autoOrManualPEnabledState = exposureEnableState;
      }

      if (burstLengthParameter != null)
      {
        // All five burst controls take the same Show result and then the same State result.
        this.textBoxBurstLength.Visible = this.trackBarBurstLength.Visible = this.labelBurstLength.Visible = this.labelBurstLengthMax.Visible = this.labelBurstLengthMin.Visible = mManager.EvaluateExpression(burstLengthParameter.Show, burstLengthParameter);
        this.textBoxBurstLength.Enabled = this.trackBarBurstLength.Enabled = this.labelBurstLength.Enabled = this.labelBurstLengthMax.Enabled = this.labelBurstLengthMin.Enabled = mManager.EvaluateExpression(burstLengthParameter.State, burstLengthParameter);
      }

      if (triggerTypeParameter != null)
      {
        this.labelTriggerType.Visible = this.comboBoxTriggerType.Visible = mManager.EvaluateExpression(triggerTypeParameter.Show, triggerTypeParameter);
        this.labelTriggerType.Enabled = this.comboBoxTriggerType.Enabled = mManager.EvaluateExpression(triggerTypeParameter.State, triggerTypeParameter);
      }

      if (illuminationParameter != null)
      {
        // The Show expression sets visibility for Off and Internal only; External's visibility is
        // not changed here.
        this.radioButtonOff.Visible = this.radioButtonInternal.Visible = mManager.EvaluateExpression(illuminationParameter.Show, illuminationParameter);
        this.radioButtonOff.Enabled = this.radioButtonInternal.Enabled = mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
        // External illumination is also dependent on the value of the "Reserve OUT..." setting
        if (reserveForExtIlluParameter != null)
        {
          // External needs both the reserve flag and the illumination State expression; for
          // example, reserve false disables it even when the expression is true.
          this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value && mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
        }
        else
        {
          // Without the reserve parameter, External follows the State expression alone.
          this.radioButtonExternal.Enabled = mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
        }
      }

      if (targetLedParameter != null)
      {
        // The aimer check box follows its own Show and State expressions.
        this.checkBoxAimerEnabled.Visible = mManager.EvaluateExpression(targetLedParameter.Show, targetLedParameter);
        this.checkBoxAimerEnabled.Enabled = mManager.EvaluateExpression(targetLedParameter.State, targetLedParameter);
      }

      if (intervalParameter != null)
      {
        // All five interval controls share the Show and State results, and the labels are raised
        // again afterwards.
        this.labelInterval.Visible = this.labelIntervalMin.Visible = this.labelIntervalMax.Visible = this.trackBarInterval.Visible = this.textBoxInterval.Visible = mManager.EvaluateExpression(intervalParameter.Show, intervalParameter);
        this.labelInterval.Enabled = this.labelIntervalMin.Enabled = this.labelIntervalMax.Enabled = this.trackBarInterval.Enabled = this.textBoxInterval.Enabled = mManager.EvaluateExpression(intervalParameter.State, intervalParameter);
        this.labelIntervalMin.BringToFront();
        this.labelIntervalMax.BringToFront();
      }

      if (timeoutParameter != null)
      {
        // The timeout box and its caption share the timeout's expression results.
        this.textBoxTimeout.Visible = this.labelTimeout.Visible = mManager.EvaluateExpression(timeoutParameter.Show, timeoutParameter);
        this.textBoxTimeout.Enabled = this.labelTimeout.Enabled = mManager.EvaluateExpression(timeoutParameter.State, timeoutParameter);
      }

      // For example, gain hidden and exposure shown still leave the manual group visible. Both
      // hidden, including both absent, hides it.
      this.groupBoxManual.Visible = this.gainVisible || this.exposureVisible;
      // This is an OR of the two states: true/false or false/true gives an enabled group, and
      // false/false gives a disabled one.
      this.groupBoxManual.Enabled = gainEnableState ? true : exposureEnableState;
      // The auto group follows target brightness alone, even though Init also counted the upper
      // exposure limit, which lies outside this group.
      this.groupBoxAuto.Visible = targetBrightnessPVisible;
      this.groupBoxAuto.Enabled = targetBrightnessEnableState;
    }

    /// <summary>
    /// Gives the host access to the viewer created in the constructor, for example to set its
    /// Image.
    /// </summary>
    public Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer LSViewer
    {
      get
      {
        return this.viewer;
      }
    }
    #endregion Methods
  }
}
