/*
 * Binds the camera, trigger, illumination and aimer parameters of one setup to sliders, text
 * boxes, combos, radio buttons and a check box. Init looks up each parameter by path, hides the
 * controls of any that is missing, and loads ranges and values into the rest. It also subscribes
 * to ValueChanged so that changes made elsewhere redraw the controls, while the control handlers
 * write user edits back to each parameter's Value. Visibility and enabled state follow each
 * parameter's Show and State expressions, evaluated through the manager and re-evaluated whenever
 * a parameter they depend on changes. UnInit detaches what Init attached.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Hosts the panels laid out by InitializeComponent: camera settings on the left, and image
    /// display, light settings and the reset button on the right. Each bound parameter has a field,
    /// a path id used to find it, a ValueChanged handler that pushes it into the controls, and one
    /// or more control handlers that push edits back.
    /// </summary>
    public class LightSettingsAdvanced : UserControl
    {
        #region Parameters

        #region Declare Camera Pane Parameters

        /// <summary>
        /// Bound parameter objects, all null until Init. Each stays null when its path is absent
        /// from the setup or names a parameter of another type, because Init reads them with an
        /// as-cast. The handlers that test for null rely on this.
        /// </summary>
        private IntegerParameter intensParameter = null;
        private BooleanParameter autoRegulationParameter = null;
        private IntegerParameter targetBrightnessParameter = null;
        private EnumerationParameter exposureParameter = null;
        private IntegerParameter gainParameter = null;
        private IntegerParameter burstLengthParameter = null;
        private IntegerParameter intervalParameter = null;
        private IntegerParameter triggerDelayParameter = null;
        private EnumerationParameter triggerTypeParameter = null;
        private EnumerationParameter illuminationParameter = null;
        private EnumerationParameter targetLedParameter = null;
        private BooleanParameter disableButtonParameter = null;
        private BooleanParameter reserveForExtIlluParameter = null;
        private IntegerParameter timeoutParameter = null;
		private EnumerationParameter maxExposureParameter = null;

        #endregion

        #region Declare Camera Pane Path Ids

        /// <summary>
        /// Keys into ContentDataObjects. The reserve-for-external-illumination and external timeout
        /// paths are looked up in the manager's main setup; all the others are looked up in the
        /// setup passed to Init.
        /// </summary>
        private string intensPathId = "/Camera/Intensity";
        private string autoRegulationPathId = "/Camera/Auto regulation";
        private string targetBrightnessPathId = "/Camera/Target brightness";
        private string exposurePathId = "/Camera/Exposure [s]";
        private string gainPathId = "/Camera/Gain";
        private string burstLengthPathId = "/Communication/Interfaces/Input/Visible burst length";
        private string intervalPathId = "/Camera/Trigger frequency [ms]";
        private string triggerDelayPathId = "/Communication/Interfaces/Input/Trigger delay [ms]";
        private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";
        private string illuminationPathId = "/Camera/Illumination";
        private string targetLedPathId = "/Camera/Target LED";
        private string disableButtonPathId = "/Communication/Interfaces/Input/Disable button";
        private string reserveForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 1 for external illumination";
        private string timeoutPathId = "/Decoder/External Timeout [ms]";
		private string maxExposurePathId = "/Camera/Upper exposure limit";


        #endregion

        #region Declare Private Data Members

        /// <summary>
        /// Outer panel holding every other panel; the Layout handler keeps it at the origin and
        /// sizes the control to match it.
        /// </summary>
        private Panel panelBack;
        private ImageList imageList1;
        #endregion
        #endregion

        /// <summary>
        /// Id of the setup given to Init, -1 until then. The reset button passes it as a string to
        /// the manager to fetch defaults for this setup.
        /// </summary>
        private int mId = -1;
        /// <summary>
        /// Whether the gain and exposure controls are shown. Init sets these from parameter
        /// presence and the expression refresh sets them from the Show expressions. The refresh
        /// shows the manual group when either is true.
        /// </summary>
        private bool gainVisible = false;
        private bool exposureVisible = false;
        private Panel panelResetsetup;
        private Button buttonResetSetup;
        private ContextMenu contextMenuNone;
        /// <summary>
        /// Parameters whose Show and State expressions are scanned for dependencies when
        /// subscribing and unsubscribing. Init clears it and appends each lookup result, null
        /// included, and both scans skip the null entries.
        /// </summary>
        private ArrayList mContentParameters = new ArrayList();
        private Panel panelLightSettings;
        private Panel panelCameraSettings;
        private GroupBox groupBoxBack;
        private GroupBox groupBoxCameraSettings;
        private ComboBox comboBoxTriggerType;
        private Label labelTriggerType;
        private Label labelTriggerDelayMax;
        private Label labelTriggerDelayMin;
        private Label labelBurstLengthMax;
        private Label labelBurstLengthMin;
        private TrackBar trackBarBurstLength;
        private Label labelBurstLength;
        private Panel panelExposure;
        private GroupBox groupBoxManual;
        private ComboBox comboBoxExposure;
        private Label labelGainHighest;
        private Label labelGainLowest;
        private TrackBar trackBarGain;
        private Label labelExposure;
        private Label labelGain;
        private GroupBox groupBoxAuto;
        private Label labelTargetBrightnessMax;
        private Label labelTargetBrightnessMin;
        private TrackBar trackBarBrightness;
        private Label labelTargetBrightness;
        private RadioButton radioButtonManual;
        private RadioButton radioButtonAuto;
        private Label labelTriggerDelay;
        private TrackBar trackBarTriggerDelay;
        private GroupBox groupBoxLightSettings;
        private GroupBox groupBoxIntens;
        private TrackBar trackBarIntens;
        private Label labelIntensMin;
        private Label labelIntensMax;
        private CheckBox checkBoxAimerEnabled;
        private TextBox textBoxBurstLength;
        private TextBox textBoxTriggerDelay;
        private TextBox textBoxTargetBrightness;
        private TextBox textBoxGain;
        private TextBox textBoxIntens;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox0;
        private GroupBox groupBoxIllumination;
        private RadioButton radioButtonOff;
        private RadioButton radioButtonInternal;
        private RadioButton radioButtonExternal;
        private PictureBox pictureBoxCaution;
        private Label labelCaution;
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components;
        private TextBox textBoxTimeout;
        private Label labelTimeout;
        private PictureBox pictureBoxDisableButton;
        private Label labelDisableButton;
        private TextBox textBoxInterval;
        private Label labelIntervalMax;
        private Label labelIntervalMin;
        private Label labelInterval;
        private TrackBar trackBarInterval;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer viewer;
        private Panel panelViewer;
        /// <summary>
        /// The four illustration picture boxes in index order 0 to 3, filled by the constructor.
        /// SetImage picks one with a two-bit index, so the order here decides which image goes with
        /// which aimer and illumination combination.
        /// </summary>
        private ArrayList mPictureBoxList;
        private ComboBox comboBoxMaxExposure;
        private Label labelMaxExposure;
        /// <summary>
        /// Manager given to Init; null until then. It evaluates Show and State expressions, finds
        /// expression dependencies, supplies the main setup, reports connection state and creates
        /// the reset worker.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

        /// <summary>
        /// Exposes the image viewer built in the constructor so an owner can put images into the
        /// image display box.
        /// </summary>
        public Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer LSViewer
        {
            get
            {
                return this.viewer;
            }
        }
        /// <summary>
        /// InitializeComponent must run first, because the picture boxes, panels and labels used
        /// here are null until it creates them. The viewer is built in code at the origin of
        /// panelViewer, with the same 168 by 120 size, so it fills that panel.
        /// </summary>
        public LightSettingsAdvanced()
        {
            InitializeComponent();
            this.mPictureBoxList = new ArrayList();
            this.mPictureBoxList.Add(this.pictureBox0);
            this.mPictureBoxList.Add(this.pictureBox1);
            this.mPictureBoxList.Add(this.pictureBox2);
            this.mPictureBoxList.Add(this.pictureBox3);
            //Camera Pane*******
            this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.panelViewer.Controls.Add(this.viewer);
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.Image = null;
            this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.ProportionalCentered;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(168, 120);
            this.viewer.TabIndex = 0;
            // The interval min and max labels sit at y 192, which overlaps the interval slider at
            // y 160 with height 42, reaching 202. Bringing the labels to the front keeps them
            // drawn above the slider. Init and the expression refresh repeat this after changing
            // visibility.
            this.labelIntervalMin.BringToFront();
            this.labelIntervalMax.BringToFront();
        }

        /// <summary>
        /// Sets every caption from UIResources and rebuilds the three enumeration combos in the
        /// current language. A combo is rebuilt only when its parameter is already bound, so
        /// calling this before Init leaves the combos untouched. Calling it after Init reselects
        /// each combo at its parameter's Value.
        /// </summary>
        public void SetLanguage()
        {
            #region Camera Pane Strings*******
            this.groupBox1.Text = UIResources.GetString("gbImageDisplay");
            this.groupBoxAuto.Text = UIResources.GetString("rbAuto");
            this.labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
            this.groupBoxManual.Text = UIResources.GetString("rbManual");
            this.labelGain.Text = UIResources.GetString("lblGain");
            this.labelExposure.Text = UIResources.GetString("lblExposure");
            this.labelGainLowest.Text = UIResources.GetString("Low");
            this.labelGainHighest.Text = UIResources.GetString("High");
            this.groupBoxCameraSettings.Text = UIResources.GetString("gbCameraSettings");
            this.labelTriggerType.Text = UIResources.GetString("lblTriggerType");
            this.labelBurstLength.Text = UIResources.GetString("lblBurstLength");
            this.labelInterval.Text = UIResources.GetString("lblInterval");
            this.labelTriggerDelay.Text = UIResources.GetString("lblTriggerDelay");
            this.groupBoxLightSettings.Text = UIResources.GetString("gbLightSettings");
            this.checkBoxAimerEnabled.Text = UIResources.GetString("cbAimerEnabled");
            this.groupBoxIllumination.Text = UIResources.GetString("gbIllumination");
            this.groupBoxIntens.Text = UIResources.GetString("gbIntensity");
            this.buttonResetSetup.Text = UIResources.GetString("btnResetToDefaults");
            this.labelDisableButton.Text = UIResources.GetString("lblDisableButton");
            this.radioButtonOff.Text = UIResources.GetString("rbOff");
            this.radioButtonInternal.Text = UIResources.GetString("rbInternal");
            this.radioButtonExternal.Text = UIResources.GetString("rbExternal");
            this.labelCaution.Text = UIResources.GetString("lblIlluminationWarning");
            this.labelMaxExposure.Text = UIResources.GetString("lblMaxExposure");
            #endregion

            #region Exposure combo******
            // Each enumeration item becomes a resource key by joining its runs of letters and
            // digits and dropping everything else, so an item like "Low speed (x2)" gives the key
            // "Lowspeedx2". The pattern also yields empty matches between runs, and these add
            // nothing to the key.
            if (this.exposureParameter != null)
            {
                this.comboBoxExposure.Items.Clear();
                string[] comboItems = (string[])this.exposureParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string comboItem in comboItems)
                {
                    MatchCollection matches = regex.Matches(comboItem);
                    string res = "";
                    for (int i = 0; i < matches.Count; i++)
                        res += matches[i].Value;

                    //Get the resource string******
                    string strComboRes = UIResources.GetString(res);
                    // An item with no resource under that key keeps its original text, so a
                    // missing translation falls back to the device's own wording.
                    if (strComboRes == null)
                        strComboRes = comboItem;
                    this.comboBoxExposure.Items.Add(strComboRes);
                }
				// The combo index is treated as the enumeration value, because items are added in
				// the parameter's own order. After the Clear above the index changes, so this
				// raises SelectedIndexChanged, whose handler writes the same value back to the
				// parameter.
				this.comboBoxExposure.SelectedIndex = this.exposureParameter.Value;
            }
            #endregion

            #region Max Exposure combo******
            // Same translation and reselection as the exposure combo, applied to the upper
            // exposure limit.
            if (this.maxExposureParameter != null)
            {
                this.comboBoxMaxExposure.Items.Clear();
                string[] comboItems = (string[])this.maxExposureParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string comboItem in comboItems)
                {
                    MatchCollection matches = regex.Matches(comboItem);
                    string res = "";
                    for (int i = 0; i < matches.Count; i++)
                        res += matches[i].Value;

                    //Get the resource string******
                    string strComboRes = UIResources.GetString(res);
                    if (strComboRes == null)
                        strComboRes = comboItem;
                    this.comboBoxMaxExposure.Items.Add(strComboRes);
                }
				this.comboBoxMaxExposure.SelectedIndex = this.maxExposureParameter.Value;
            }
            #endregion

            #region TriggerType combo*******
            // Same translation and reselection again, for the trigger operation mode combo.
            if (this.triggerTypeParameter != null)
            {
                this.comboBoxTriggerType.Items.Clear();
                string[] comboItems = (string[])this.triggerTypeParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string comboItem in comboItems)
                {
                    MatchCollection matches = regex.Matches(comboItem);
                    string res = "";
                    for (int i = 0; i < matches.Count; i++)
                        res += matches[i].Value;

                    //Get the resource string******
                    string strComboRes = UIResources.GetString(res);
                    if (strComboRes == null)
                        strComboRes = comboItem;
                    this.comboBoxTriggerType.Items.Add(strComboRes);
                }
				this.comboBoxTriggerType.SelectedIndex = this.triggerTypeParameter.Value;
            }
            #endregion

			this.labelTimeout.Text = UIResources.GetString("tbTimeout");
        }

        #region Component Designer generated code

        /// <summary>
        /// Standard designer disposal. The components container, which owns imageList1, is disposed
        /// only on explicit disposal; the base class then disposes the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-generated layout. The four illustration picture boxes share location 48,24 and
        /// size 98 by 50, so only the front one is visible. All three illumination radio buttons
        /// share radioButtonOff_CheckedChanged. Sliders have only KeyUp, MouseUp and MouseWheel
        /// handlers. The slider ranges set here (0 to 255, and 1 to 19 for gain) are overwritten by
        /// Init with Min and Max for every parameter that is present.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LightSettingsAdvanced));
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
            this.groupBoxIntens = new System.Windows.Forms.GroupBox();
            this.labelIntensMax = new System.Windows.Forms.Label();
            this.labelIntensMin = new System.Windows.Forms.Label();
            this.trackBarIntens = new System.Windows.Forms.TrackBar();
            this.textBoxIntens = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelCameraSettings = new System.Windows.Forms.Panel();
            this.groupBoxCameraSettings = new System.Windows.Forms.GroupBox();
            this.labelIntervalMax = new System.Windows.Forms.Label();
            this.labelIntervalMin = new System.Windows.Forms.Label();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.trackBarInterval = new System.Windows.Forms.TrackBar();
            this.labelDisableButton = new System.Windows.Forms.Label();
            this.pictureBoxDisableButton = new System.Windows.Forms.PictureBox();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxTriggerDelay = new System.Windows.Forms.TextBox();
            this.textBoxBurstLength = new System.Windows.Forms.TextBox();
            this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
            this.labelTriggerType = new System.Windows.Forms.Label();
            this.labelTriggerDelayMax = new System.Windows.Forms.Label();
            this.labelTriggerDelayMin = new System.Windows.Forms.Label();
            this.labelBurstLengthMax = new System.Windows.Forms.Label();
            this.labelBurstLengthMin = new System.Windows.Forms.Label();
            this.trackBarBurstLength = new System.Windows.Forms.TrackBar();
            this.labelBurstLength = new System.Windows.Forms.Label();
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
            this.labelTriggerDelay = new System.Windows.Forms.Label();
            this.trackBarTriggerDelay = new System.Windows.Forms.TrackBar();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.panelBack.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelResetsetup.SuspendLayout();
            this.panelLightSettings.SuspendLayout();
            this.groupBoxLightSettings.SuspendLayout();
            this.groupBoxIllumination.SuspendLayout();
            this.groupBoxIntens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarIntens)).BeginInit();
            this.panelCameraSettings.SuspendLayout();
            this.groupBoxCameraSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBurstLength)).BeginInit();
            this.panelExposure.SuspendLayout();
            this.groupBoxManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.groupBoxAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDelay)).BeginInit();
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
            this.groupBox1.TabIndex = 9;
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
            this.buttonResetSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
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
            this.groupBoxLightSettings.Controls.Add(this.groupBoxIntens);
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
            this.groupBoxIllumination.TabIndex = 16;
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
            // groupBoxIntens
            // 
            this.groupBoxIntens.Controls.Add(this.labelIntensMax);
            this.groupBoxIntens.Controls.Add(this.labelIntensMin);
            this.groupBoxIntens.Controls.Add(this.trackBarIntens);
            this.groupBoxIntens.Controls.Add(this.textBoxIntens);
            this.groupBoxIntens.Location = new System.Drawing.Point(8, 264);
            this.groupBoxIntens.Name = "groupBoxIntens";
            this.groupBoxIntens.Size = new System.Drawing.Size(168, 72);
            this.groupBoxIntens.TabIndex = 2;
            this.groupBoxIntens.TabStop = false;
            this.groupBoxIntens.Text = "BF";
            // 
            // labelIntensMax
            // 
            this.labelIntensMax.Location = new System.Drawing.Point(80, 48);
            this.labelIntensMax.Name = "labelIntensMax";
            this.labelIntensMax.Size = new System.Drawing.Size(35, 13);
            this.labelIntensMax.TabIndex = 5;
            this.labelIntensMax.Text = "label1";
            this.labelIntensMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelIntensMin
            // 
            this.labelIntensMin.Location = new System.Drawing.Point(24, 48);
            this.labelIntensMin.Name = "labelIntensMin";
            this.labelIntensMin.Size = new System.Drawing.Size(35, 13);
            this.labelIntensMin.TabIndex = 4;
            this.labelIntensMin.Text = "label1";
            // 
            // trackBarIntens
            // 
            this.trackBarIntens.Location = new System.Drawing.Point(24, 16);
            this.trackBarIntens.Name = "trackBarIntens";
            this.trackBarIntens.Size = new System.Drawing.Size(96, 42);
            this.trackBarIntens.TabIndex = 1;
            this.trackBarIntens.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarIntens.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarIntens_KeyUp);
            this.trackBarIntens.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarIntens_MouseUp);
            this.trackBarIntens.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarIntens_MouseWheel);
            // 
            // textBoxIntens
            // 
            this.textBoxIntens.Location = new System.Drawing.Point(120, 16);
            this.textBoxIntens.Name = "textBoxIntens";
            this.textBoxIntens.Size = new System.Drawing.Size(24, 20);
            this.textBoxIntens.TabIndex = 28;
            this.textBoxIntens.Text = "";
            this.textBoxIntens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxIntens_KeyDown);
            this.textBoxIntens.Leave += new System.EventHandler(this.textBoxIntens_Leave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(48, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(98, 50);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox0
            // 
            this.pictureBox0.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox0.Image")));
            this.pictureBox0.Location = new System.Drawing.Point(48, 24);
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.Size = new System.Drawing.Size(98, 50);
            this.pictureBox0.TabIndex = 12;
            this.pictureBox0.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(48, 24);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(98, 50);
            this.pictureBox3.TabIndex = 15;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(48, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(98, 50);
            this.pictureBox2.TabIndex = 14;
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
            this.groupBoxCameraSettings.Controls.Add(this.textBoxInterval);
            this.groupBoxCameraSettings.Controls.Add(this.labelInterval);
            this.groupBoxCameraSettings.Controls.Add(this.trackBarInterval);
            this.groupBoxCameraSettings.Controls.Add(this.labelDisableButton);
            this.groupBoxCameraSettings.Controls.Add(this.pictureBoxDisableButton);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxTimeout);
            this.groupBoxCameraSettings.Controls.Add(this.labelTimeout);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxTriggerDelay);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.comboBoxTriggerType);
            this.groupBoxCameraSettings.Controls.Add(this.labelTriggerType);
            this.groupBoxCameraSettings.Controls.Add(this.labelTriggerDelayMax);
            this.groupBoxCameraSettings.Controls.Add(this.labelTriggerDelayMin);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLengthMax);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLengthMin);
            this.groupBoxCameraSettings.Controls.Add(this.trackBarBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.panelExposure);
            this.groupBoxCameraSettings.Controls.Add(this.labelTriggerDelay);
            this.groupBoxCameraSettings.Controls.Add(this.trackBarTriggerDelay);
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
            this.labelIntervalMax.TabIndex = 36;
            this.labelIntervalMax.Text = "label1";
            this.labelIntervalMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelIntervalMin
            // 
            this.labelIntervalMin.Location = new System.Drawing.Point(96, 192);
            this.labelIntervalMin.Name = "labelIntervalMin";
            this.labelIntervalMin.Size = new System.Drawing.Size(35, 13);
            this.labelIntervalMin.TabIndex = 35;
            this.labelIntervalMin.Text = "label1";
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.Location = new System.Drawing.Point(200, 160);
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new System.Drawing.Size(32, 20);
            this.textBoxInterval.TabIndex = 37;
            this.textBoxInterval.Text = "";
            this.textBoxInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxInterval_KeyDown);
            this.textBoxInterval.Leave += new System.EventHandler(this.textBoxInterval_Leave);
            // 
            // labelInterval
            // 
            this.labelInterval.Location = new System.Drawing.Point(16, 160);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(71, 48);
            this.labelInterval.TabIndex = 33;
            this.labelInterval.Text = "Trigger delay";
            // 
            // trackBarInterval
            // 
            this.trackBarInterval.LargeChange = 20;
            this.trackBarInterval.Location = new System.Drawing.Point(88, 160);
            this.trackBarInterval.Maximum = 255;
            this.trackBarInterval.Name = "trackBarInterval";
            this.trackBarInterval.Size = new System.Drawing.Size(98, 42);
            this.trackBarInterval.TabIndex = 34;
            this.trackBarInterval.TickFrequency = 50;
            this.trackBarInterval.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarInterval_KeyUp);
            this.trackBarInterval.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarInterval_MouseUp);
            this.trackBarInterval.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarInterval_MouseWheel);
            // 
            // labelDisableButton
            // 
            this.labelDisableButton.Location = new System.Drawing.Point(40, 64);
            this.labelDisableButton.Name = "labelDisableButton";
            this.labelDisableButton.Size = new System.Drawing.Size(200, 32);
            this.labelDisableButton.TabIndex = 32;
            this.labelDisableButton.Text = "DisableButton";
            // 
            // pictureBoxDisableButton
            // 
            this.pictureBoxDisableButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDisableButton.Image")));
            this.pictureBoxDisableButton.Location = new System.Drawing.Point(16, 64);
            this.pictureBoxDisableButton.Name = "pictureBoxDisableButton";
            this.pictureBoxDisableButton.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDisableButton.TabIndex = 31;
            this.pictureBoxDisableButton.TabStop = false;
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Location = new System.Drawing.Point(88, 272);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(64, 20);
            this.textBoxTimeout.TabIndex = 30;
            this.textBoxTimeout.Text = "";
            this.textBoxTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTimeout_KeyDown);
            this.textBoxTimeout.Leave += new System.EventHandler(this.textBoxTimeout_Leave);
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(16, 272);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(72, 32);
            this.labelTimeout.TabIndex = 29;
            this.labelTimeout.Text = "label2";
            // 
            // textBoxTriggerDelay
            // 
            this.textBoxTriggerDelay.Location = new System.Drawing.Point(200, 216);
            this.textBoxTriggerDelay.Name = "textBoxTriggerDelay";
            this.textBoxTriggerDelay.Size = new System.Drawing.Size(32, 20);
            this.textBoxTriggerDelay.TabIndex = 27;
            this.textBoxTriggerDelay.Text = "";
            this.textBoxTriggerDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerDelay_KeyDown);
            this.textBoxTriggerDelay.Leave += new System.EventHandler(this.textBoxTriggerDelay_Leave);
            // 
            // textBoxBurstLength
            // 
            this.textBoxBurstLength.Location = new System.Drawing.Point(200, 104);
            this.textBoxBurstLength.Name = "textBoxBurstLength";
            this.textBoxBurstLength.Size = new System.Drawing.Size(32, 20);
            this.textBoxBurstLength.TabIndex = 26;
            this.textBoxBurstLength.Text = "";
            this.textBoxBurstLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBurstLength_KeyDown);
            this.textBoxBurstLength.Leave += new System.EventHandler(this.textBoxBurstLength_Leave);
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
            this.labelTriggerType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTriggerDelayMax
            // 
            this.labelTriggerDelayMax.Location = new System.Drawing.Point(145, 248);
            this.labelTriggerDelayMax.Name = "labelTriggerDelayMax";
            this.labelTriggerDelayMax.Size = new System.Drawing.Size(35, 13);
            this.labelTriggerDelayMax.TabIndex = 19;
            this.labelTriggerDelayMax.Text = "label1";
            this.labelTriggerDelayMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTriggerDelayMin
            // 
            this.labelTriggerDelayMin.Location = new System.Drawing.Point(97, 248);
            this.labelTriggerDelayMin.Name = "labelTriggerDelayMin";
            this.labelTriggerDelayMin.Size = new System.Drawing.Size(35, 13);
            this.labelTriggerDelayMin.TabIndex = 18;
            this.labelTriggerDelayMin.Text = "label1";
            // 
            // labelBurstLengthMax
            // 
            this.labelBurstLengthMax.Location = new System.Drawing.Point(144, 136);
            this.labelBurstLengthMax.Name = "labelBurstLengthMax";
            this.labelBurstLengthMax.Size = new System.Drawing.Size(35, 13);
            this.labelBurstLengthMax.TabIndex = 23;
            this.labelBurstLengthMax.Text = "label1";
            this.labelBurstLengthMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBurstLengthMin
            // 
            this.labelBurstLengthMin.Location = new System.Drawing.Point(96, 136);
            this.labelBurstLengthMin.Name = "labelBurstLengthMin";
            this.labelBurstLengthMin.Size = new System.Drawing.Size(35, 13);
            this.labelBurstLengthMin.TabIndex = 22;
            this.labelBurstLengthMin.Text = "label1";
            // 
            // trackBarBurstLength
            // 
            this.trackBarBurstLength.LargeChange = 20;
            this.trackBarBurstLength.Location = new System.Drawing.Point(88, 104);
            this.trackBarBurstLength.Maximum = 255;
            this.trackBarBurstLength.Name = "trackBarBurstLength";
            this.trackBarBurstLength.Size = new System.Drawing.Size(98, 42);
            this.trackBarBurstLength.TabIndex = 21;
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
            this.labelBurstLength.TabIndex = 20;
            this.labelBurstLength.Text = "Burst length";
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
            this.comboBoxMaxExposure.TabIndex = 32;
            this.comboBoxMaxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxExposure_SelectedIndexChanged);
            // 
            // labelMaxExposure
            // 
            this.labelMaxExposure.Location = new System.Drawing.Point(32, 192);
            this.labelMaxExposure.Name = "labelMaxExposure";
            this.labelMaxExposure.Size = new System.Drawing.Size(70, 29);
            this.labelMaxExposure.TabIndex = 31;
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
            this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonManual.Location = new System.Drawing.Point(8, 72);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
            this.radioButtonManual.TabIndex = 0;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonManual_CheckedChanged_1);
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonAuto.Location = new System.Drawing.Point(8, 0);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
            this.radioButtonAuto.TabIndex = 0;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged_1);
            // 
            // labelTriggerDelay
            // 
            this.labelTriggerDelay.Location = new System.Drawing.Point(16, 216);
            this.labelTriggerDelay.Name = "labelTriggerDelay";
            this.labelTriggerDelay.Size = new System.Drawing.Size(71, 48);
            this.labelTriggerDelay.TabIndex = 16;
            this.labelTriggerDelay.Text = "Trigger delay";
            // 
            // trackBarTriggerDelay
            // 
            this.trackBarTriggerDelay.LargeChange = 20;
            this.trackBarTriggerDelay.Location = new System.Drawing.Point(89, 216);
            this.trackBarTriggerDelay.Maximum = 255;
            this.trackBarTriggerDelay.Name = "trackBarTriggerDelay";
            this.trackBarTriggerDelay.Size = new System.Drawing.Size(98, 42);
            this.trackBarTriggerDelay.TabIndex = 17;
            this.trackBarTriggerDelay.TickFrequency = 50;
            this.trackBarTriggerDelay.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarTriggerDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTriggerDelay_KeyUp);
            this.trackBarTriggerDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTriggerDelay_MouseUp);
            this.trackBarTriggerDelay.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarTriggerDelay_MouseWheel);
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
            // LightSettingsAdvanced
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "LightSettingsAdvanced";
            this.Size = new System.Drawing.Size(432, 568);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.LightSettingsAdvanced_Layout);
            this.panelBack.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelResetsetup.ResumeLayout(false);
            this.panelLightSettings.ResumeLayout(false);
            this.groupBoxLightSettings.ResumeLayout(false);
            this.groupBoxIllumination.ResumeLayout(false);
            this.groupBoxIntens.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarIntens)).EndInit();
            this.panelCameraSettings.ResumeLayout(false);
            this.groupBoxCameraSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBurstLength)).EndInit();
            this.panelExposure.ResumeLayout(false);
            this.groupBoxManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.groupBoxAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDelay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Binds the control to one setup. Each block follows the same pattern. It looks up the
        /// parameter by path with an as-cast and records the result in mContentParameters. If the
        /// result is null, it hides the controls and logs at level 2. Otherwise it shows the
        /// controls, loads range, step and value, and subscribes to ValueChanged. SetImage and
        /// SubscribeDependentParams run last, and the expression refresh they trigger overrides the
        /// presence-based visibility set here.
        /// </summary>
        public void Init(SetupTree setup, ManagerBase manager)
        {
            // Cleared so that the subscription pass at the end scans only this setup's parameters.
            this.mContentParameters.Clear();
            this.mManager = manager;
            this.mId = setup.Id;

            #region Camera Pane init now****

            #region Enable camera pane based on parameter existence and value existence******

            #region Intens parameter
            //Intens parameter
            this.intensParameter = ((ParameterTree)setup).ContentDataObjects[intensPathId] as IntegerParameter;
            this.mContentParameters.Add(this.intensParameter);
            // A missing intensity parameter hides the whole intensity group. The slider and text
            // box handlers for intensity can then not be reached through the hidden controls.
            if (this.intensParameter == null)
            {
                this.groupBoxIntens.Visible = false;
                Debug.print(this, 2, "Intens parameter not present for Setup");
            }
            else
            {
                this.groupBoxIntens.Visible = true;
                // Minimum and Maximum are set before Value because a TrackBar throws when Value
                // falls outside its current range.
                this.trackBarIntens.Minimum = this.intensParameter.Min;
                this.trackBarIntens.Maximum = this.intensParameter.Max;
                this.trackBarIntens.Value = this.intensParameter.Value;
                this.labelIntensMax.Text = this.intensParameter.Max.ToString();
                this.labelIntensMin.Text = this.intensParameter.Min.ToString();
                this.textBoxIntens.Text = this.intensParameter.ValueString;
                // Arrow keys move the slider by one Step and PageUp/PageDown by five Steps. With a
                // Step of 2, that is 2 and 10.
                this.trackBarIntens.SmallChange = this.intensParameter.Step;
                this.trackBarIntens.LargeChange = 5 * this.intensParameter.Step;
                this.intensParameter.ValueChanged += new ParameterValueChangedHandler(intensParameter_ValueChanged);
            }
            #endregion

            #region Auto regulation parameter
            //Auto regulation parameter
            bool switchedToManual = false;
            this.autoRegulationParameter = ((ParameterTree)setup).ContentDataObjects[this.autoRegulationPathId] as BooleanParameter;
            this.mContentParameters.Add(this.autoRegulationParameter);
            // Without the auto regulation parameter both mode radios are hidden. The auto and
            // manual groups are still decided separately by their own parameters.
            if (this.autoRegulationParameter == null)
            {
                this.radioButtonAuto.Visible = false;
                this.radioButtonManual.Visible = false;
                Debug.print(this, 2, "Auto Regulation parameter not present for Setup");
            }
            else
            {
                this.radioButtonAuto.Visible = true;
                this.radioButtonManual.Visible = true;
                // Checking a radio raises CheckedChanged. The auto handler writes only when the
                // button disagrees with the parameter, so loading the value here writes nothing
                // back.
                bool radioButtonValue = this.autoRegulationParameter.Value;
                if (radioButtonValue)
                {
                    this.radioButtonAuto.Checked = true;
                }
                else
                {
                    this.radioButtonManual.Checked = true;
                }
                this.autoRegulationParameter.ValueChanged += new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
            }
            #endregion

            #region Target brightness parameter
            //Target Brightness parameter
            this.targetBrightnessParameter = ((ParameterTree)setup).ContentDataObjects[targetBrightnessPathId] as IntegerParameter;
            this.mContentParameters.Add(this.targetBrightnessParameter);
            // A missing target brightness parameter hides only its own slider, box and labels.
            // Whether the auto group appears then depends on max exposure.
            if (this.targetBrightnessParameter == null)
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
                this.trackBarBrightness.Text = this.targetBrightnessParameter.ValueString;
                this.trackBarBrightness.Minimum = this.targetBrightnessParameter.Min;
                this.labelTargetBrightnessMin.Text = this.targetBrightnessParameter.Min.ToString();
                this.labelTargetBrightnessMax.Text = this.targetBrightnessParameter.Max.ToString();
                this.trackBarBrightness.Maximum = this.targetBrightnessParameter.Max;
                // Value is set after the range, for the same reason as with intensity.
                this.trackBarBrightness.Value = this.targetBrightnessParameter.Value;
                this.textBoxTargetBrightness.Text = this.targetBrightnessParameter.ValueString;
                this.trackBarBrightness.SmallChange = this.targetBrightnessParameter.Step;
                this.trackBarBrightness.LargeChange = 5 * this.targetBrightnessParameter.Step;
                // switchedToManual here only records that some auto-group control exists. With
                // target brightness or max exposure present, the auto group is shown below.
                switchedToManual = true;
                this.targetBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
            }
            #endregion

			#region Max Exposure parameter******
			// Built the same way as in SetLanguage: keys come from the letters and digits of each
			// item, falling back to the item text, and the index is set to the enumeration value.
			this.maxExposureParameter = ((ParameterTree)setup).ContentDataObjects[this.maxExposurePathId] as EnumerationParameter;
			this.mContentParameters.Add(this.maxExposureParameter);
			if (this.maxExposureParameter == null)
			{
				this.comboBoxMaxExposure.Visible = false;
				this.labelMaxExposure.Visible = false;
				Debug.print(this, 2, "MaxExposure parameter not present for Setup");
			}
			else
			{
				this.comboBoxMaxExposure.Visible = true;
				this.labelMaxExposure.Visible = true;
				switchedToManual = true;
				this.comboBoxMaxExposure.Items.Clear();
				string[] comboItems = (string[])this.maxExposureParameter.Items.ToArray(typeof(string));
				Regex regex = new Regex("[A-Za-z0-9]*");
				foreach (string comboItem in comboItems)
				{
					MatchCollection matches = regex.Matches(comboItem);
					string res = "";
					for (int i = 0; i < matches.Count; i++)
						res += matches[i].Value;

					//Get the resource string******
					string strComboRes = UIResources.GetString(res);
					if (strComboRes == null)
						strComboRes = comboItem;
					this.comboBoxMaxExposure.Items.Add(strComboRes);
				}
				this.comboBoxMaxExposure.SelectedIndex = this.maxExposureParameter.Value;
                this.maxExposureParameter.ValueChanged += new ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
			}
			#endregion

            //Show\hide auto radio button & group if any item in the group is visible
            if (switchedToManual)
            {
                // The auto group is shown when target brightness or max exposure exists. The
                // expression refresh at the end of Init then resets it from the target brightness
                // Show expression alone.
                this.groupBoxAuto.Visible = true;
            }
            else
            {
                this.groupBoxAuto.Visible = false;
            }
            // Reset so that the same flag now tracks whether gain or exposure exists, which
            // decides the manual group.
            switchedToManual = false;

            #region Exposure parameter
            //Exposure setting******
            this.exposureParameter = ((ParameterTree)setup).ContentDataObjects[this.exposurePathId] as EnumerationParameter;
            this.mContentParameters.Add(this.exposureParameter);
            if (this.exposureParameter == null)
            {
                // exposureVisible and gainVisible are kept in fields because the expression
                // refresh needs both to decide the manual group's visibility. A missing parameter
                // must count as hidden there.
                this.exposureVisible = false;
                this.comboBoxExposure.Visible = false;
                this.labelExposure.Visible = false;
                Debug.print(this, 2, "Exposure parameter not present for Setup");
            }
            else
            {
                this.exposureVisible = true;
                this.comboBoxExposure.Visible = true;
                this.labelExposure.Visible = true;
                switchedToManual = true;
                this.comboBoxExposure.Items.Clear();
                string[] comboItems = (string[])this.exposureParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string comboItem in comboItems)
                {
                    MatchCollection matches = regex.Matches(comboItem);
                    string res = "";
                    for (int i = 0; i < matches.Count; i++)
                        res += matches[i].Value;

                    //Get the resource string******
                    string strComboRes = UIResources.GetString(res);
                    if (strComboRes == null)
                        strComboRes = comboItem;
                    this.comboBoxExposure.Items.Add(strComboRes);
                }
                // The combo position doubles as the enumeration value in both directions.
                this.comboBoxExposure.SelectedIndex = this.exposureParameter.Value;
                this.exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
            }
            #endregion
            #endregion

            #region Gain Parameter
            //Gain Parameter
            this.gainParameter = ((ParameterTree)setup).ContentDataObjects[this.gainPathId] as IntegerParameter;
            this.mContentParameters.Add(this.gainParameter);
            // When gain is absent, gainVisible stays false. The refresh skips the gain block, so
            // this false carries into the manual group decision.
            if (this.gainParameter == null)
            {
                this.gainVisible = false;
                this.trackBarGain.Visible = false;
                this.labelGain.Visible = false;
                this.labelGainHighest.Visible = false;
                this.labelGainLowest.Visible = false;
                this.textBoxGain.Visible = false;
                Debug.print(this, 2, "Setup missing gain parameter");
            }
            else
            {
                this.gainVisible = true;
                this.trackBarGain.Visible = true;
                this.labelGain.Visible = true;
                this.labelGainHighest.Visible = true;
                this.labelGainLowest.Visible = true;
                this.textBoxGain.Visible = true;
                switchedToManual = true;
                // The designer range of 1 to 19 is replaced by the parameter's own range before
                // the value is set.
                this.trackBarGain.Minimum = this.gainParameter.Min;
                this.trackBarGain.Maximum = this.gainParameter.Max;
                this.trackBarGain.Value = this.gainParameter.Value;
                this.textBoxGain.Text = this.gainParameter.ValueString;
                this.trackBarGain.SmallChange = this.gainParameter.Step;
                this.trackBarGain.LargeChange = 5 * this.gainParameter.Step;
                this.gainParameter.ValueChanged += new ParameterValueChangedHandler(gainParameter_ValueChanged);
            }

            //Show\hide manual radio button & group if any item in the group is visible
            if (switchedToManual)
            {
                // The manual group is shown when gain or exposure exists. The refresh later
                // recomputes this as gainVisible or exposureVisible.
                this.groupBoxManual.Visible = true;
            }
            else
            {
                this.groupBoxManual.Visible = false;
            }
            #endregion

            #region Burst Length Parameter
            //Burst Length Parameter
            this.burstLengthParameter = ((ParameterTree)setup).ContentDataObjects[this.burstLengthPathId] as IntegerParameter;
            this.mContentParameters.Add(this.burstLengthParameter);
            // Burst length, interval and trigger delay below all follow the intensity pattern:
            // hide all five controls when absent, otherwise load labels, range, value, steps and
            // subscribe.
            if (this.burstLengthParameter == null)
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
                this.trackBarBurstLength.Text = this.burstLengthParameter.ValueString;
                this.trackBarBurstLength.Minimum = this.burstLengthParameter.Min;
                this.labelBurstLengthMin.Text = this.burstLengthParameter.Min.ToString();
                this.labelBurstLengthMax.Text = this.burstLengthParameter.Max.ToString();
                this.trackBarBurstLength.Maximum = this.burstLengthParameter.Max;
                this.trackBarBurstLength.Value = this.burstLengthParameter.Value;
                this.textBoxBurstLength.Text = this.burstLengthParameter.ValueString;
                this.trackBarBurstLength.SmallChange = this.burstLengthParameter.Step;
                this.trackBarBurstLength.LargeChange = 5 * this.burstLengthParameter.Step;
                this.burstLengthParameter.ValueChanged += new ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
            }
            #endregion

            #region Interval Parameter
            //Interval Parameter
            this.intervalParameter = ((ParameterTree)setup).ContentDataObjects[this.intervalPathId] as IntegerParameter;
            this.mContentParameters.Add(this.intervalParameter);
            // The interval slider shares its min and max labels' area, so when present the labels
            // are raised again after loading.
            if (this.intervalParameter == null)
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
                this.trackBarInterval.Text = this.intervalParameter.ValueString;
                this.trackBarInterval.Minimum = this.intervalParameter.Min;
                this.labelIntervalMin.Text = this.intervalParameter.Min.ToString();
                this.labelIntervalMax.Text = this.intervalParameter.Max.ToString();
                this.trackBarInterval.Maximum = this.intervalParameter.Max;
                this.trackBarInterval.Value = this.intervalParameter.Value;
                this.textBoxInterval.Text = this.intervalParameter.ValueString;
                this.trackBarInterval.SmallChange = this.intervalParameter.Step;
                this.trackBarInterval.LargeChange = 5 * this.intervalParameter.Step;
                this.labelIntervalMin.BringToFront();
                this.labelIntervalMax.BringToFront();
                this.intervalParameter.ValueChanged += new ParameterValueChangedHandler(intervalParameter_ValueChanged);
            }
            #endregion

            #region Trigger Delay Parameter
            //Trigger Delay Parameter
            this.triggerDelayParameter = ((ParameterTree)setup).ContentDataObjects[this.triggerDelayPathId] as IntegerParameter;
            this.mContentParameters.Add(this.triggerDelayParameter);
            // Trigger delay, like the other sliders, is written to the parameter only on release
            // or wheel.
            if (this.triggerDelayParameter == null)
            {
                this.trackBarTriggerDelay.Visible = false;
                this.labelTriggerDelay.Visible = false;
                this.labelTriggerDelayMax.Visible = false;
                this.labelTriggerDelayMin.Visible = false;
                this.textBoxTriggerDelay.Visible = false;
                Debug.print(this, 2, "Trigger delay parameter not present for Setup");
            }
            else
            {
                this.labelTriggerDelay.Visible = true;
                this.labelTriggerDelayMax.Visible = true;
                this.labelTriggerDelayMin.Visible = true;
                this.trackBarTriggerDelay.Visible = true;
                this.textBoxTriggerDelay.Visible = true;
                this.trackBarTriggerDelay.Text = this.triggerDelayParameter.ValueString;
                this.trackBarTriggerDelay.Minimum = this.triggerDelayParameter.Min;
                this.labelTriggerDelayMin.Text = this.triggerDelayParameter.Min.ToString();
                this.labelTriggerDelayMax.Text = this.triggerDelayParameter.Max.ToString();
                this.trackBarTriggerDelay.Maximum = this.triggerDelayParameter.Max;
                this.trackBarTriggerDelay.Value = this.triggerDelayParameter.Value;
                this.textBoxTriggerDelay.Text = this.triggerDelayParameter.ValueString;
                this.trackBarTriggerDelay.SmallChange = this.triggerDelayParameter.Step;
                this.trackBarTriggerDelay.LargeChange = 5 * this.triggerDelayParameter.Step;
                this.triggerDelayParameter.ValueChanged += new ParameterValueChangedHandler(triggerDelayParameter_ValueChanged);
            }
            #endregion

            #region Trigger Type Parameter
            //Trigger Type
            this.triggerTypeParameter = ((ParameterTree)setup).ContentDataObjects[this.triggerTypePathId] as EnumerationParameter;
            this.mContentParameters.Add(this.triggerTypeParameter);
            // Trigger operation mode uses the same combo translation as exposure.
            if (this.triggerTypeParameter == null)
            {
                this.labelTriggerType.Visible = false;
                this.comboBoxTriggerType.Visible = false;
                Debug.print(this, 2, "Trigger type parameter not present for Setup");
            }
            else
            {
                this.labelTriggerType.Visible = true;
                this.comboBoxTriggerType.Visible = true;
                this.comboBoxTriggerType.Items.Clear();
                string[] comboItems = (string[])this.triggerTypeParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string comboItem in comboItems)
                {
                    MatchCollection matches = regex.Matches(comboItem);
                    string res = "";
                    for (int i = 0; i < matches.Count; i++)
                        res += matches[i].Value;

                    //Get the resource string******
                    string strComboRes = UIResources.GetString(res);
                    if (strComboRes == null)
                        strComboRes = comboItem;
                    this.comboBoxTriggerType.Items.Add(strComboRes);
                }
                // Selecting the index raises the combo handler, which writes the same value back
                // to the trigger type parameter.
                this.comboBoxTriggerType.SelectedIndex = this.triggerTypeParameter.Value;
                this.triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            }
            #endregion

            #region Disable Button Parameter
            //Enable Disable button parameter
            this.disableButtonParameter = ((ParameterTree)setup).ContentDataObjects[this.disableButtonPathId] as BooleanParameter;
            this.mContentParameters.Add(this.autoRegulationParameter);
            if (this.disableButtonParameter == null)
            {
                this.labelDisableButton.Visible = this.pictureBoxDisableButton.Visible = false;
                Debug.print(this, 2, "disableButtonParameter not present for Setup");
            }
            else
            {
                // The disable-button label and icon show only while the parameter is true. They
                // act as an indicator, and no control in this pane writes this parameter.
                this.pictureBoxDisableButton.Visible = this.labelDisableButton.Visible = this.disableButtonParameter.Value;
                this.disableButtonParameter.ValueChanged += new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }
            #endregion

            #region Illumination Parameter
            //Illumination Parameter
            this.illuminationParameter = ((ParameterTree)setup).ContentDataObjects[this.illuminationPathId] as EnumerationParameter;
            this.mContentParameters.Add(this.illuminationParameter);
            // A missing illumination parameter hides the whole radio group along with the caution
            // label inside it.
            if (this.illuminationParameter == null)
            {
                this.groupBoxIllumination.Visible = false;
                Debug.print(this, 2, "illumination parameter not present for Setup");
            }
            else
            {
                this.groupBoxIllumination.Visible = true;

                // Maps the parameter's description to a radio button. The radio handler writes 0,
                // 1 and 2 for Off, Internal and External, so these descriptions are expected at
                // those values. Any other description unchecks all three. Each Checked assignment
                // raises the shared CheckedChanged handler, which writes the selected value back.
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
                        this.radioButtonOff.Checked = 
                            this.radioButtonInternal.Checked = this.radioButtonExternal.Checked = false;
                        break;
                }
                this.illuminationParameter.ValueChanged += new ParameterValueChangedHandler(illuminationParameter_ValueChanged);
            }
            #endregion

            #region Reserve for external illumination parameter
            //Reserve for external illumination parameter
            reserveForExtIlluParameter =
                ((ParameterTree)this.mManager.SetupContainer.MainSetup).ContentDataObjects[this.reserveForExtIlluPathId] as BooleanParameter;
            // When this parameter is missing, the caution is hidden. The later refresh then
            // enables External from the illumination State expression alone.
            if (this.reserveForExtIlluParameter == null)
            {
                this.labelCaution.Visible = false;
                this.pictureBoxCaution.Visible = false;
                Debug.print(this, 3, "reserveForExtIlluParameter not available for setup");
            }
            else
            {
                // The caution label and icon show while OUT 1 is not reserved for external
                // illumination. External is selectable only when it is reserved and the
                // illumination State expression is true. For example, reserved with State false
                // gives a disabled External button; not reserved shows the caution and disables
                // External.
                this.labelCaution.Visible = this.pictureBoxCaution.Visible = !this.reserveForExtIlluParameter.Value;

                if (illuminationParameter != null)
                {
                    this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value &&
                        mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
                }
                else
                { 
                    this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value; 
                }                

                this.reserveForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(
                    reserveForExtIlluParameter_ValueChanged);
            }
            #endregion

            //Target Led Parameter
            this.targetLedParameter = ((ParameterTree)setup).ContentDataObjects[this.targetLedPathId] as EnumerationParameter;
            this.mContentParameters.Add(this.targetLedParameter);
            // A missing target LED parameter hides the aimer box. SetImage still runs, and it
            // reads the box's checked state.
            if (this.targetLedParameter == null)
            {
                this.checkBoxAimerEnabled.Visible = false;
                Debug.print(this, 2, "targetLed parameter not present for Setup");
            }
            else
            {
                this.checkBoxAimerEnabled.Visible = true;
                // A value of 0 means the aimer is off; any other value checks the box. Setting
                // Checked raises the check box handler, which writes 1 or 0 back and redraws the
                // image.
                if (targetLedParameter.Value == 0)
                {
                    this.checkBoxAimerEnabled.Checked = false;
                }
                else
                {
                    this.checkBoxAimerEnabled.Checked = true;
                }
                this.targetLedParameter.ValueChanged += new ParameterValueChangedHandler(targetLedParameter_ValueChanged);
            }

            #region Getting the desired idled timeout in the GUI
            //Get External Timeout Parameter
            timeoutParameter = ((ParameterTree)this.mManager.SetupContainer.MainSetup).ContentDataObjects[this.timeoutPathId] as IntegerParameter;
            this.mContentParameters.Add(this.timeoutParameter);
            // The external timeout also comes from the main setup. It has only a text box and no
            // slider, so no range is loaded.
            if (this.timeoutParameter == null)
            {
                this.labelTimeout.Visible = false;
                this.textBoxTimeout.Visible = false;
                Debug.print(this, 3, "timeoutParameter not present for Setup");
            }
            else
            {
                this.labelTimeout.Visible = true;
                this.textBoxTimeout.Visible = true;
                this.textBoxTimeout.Text = this.timeoutParameter.ValueString;
                this.timeoutParameter.ValueChanged += new ParameterValueChangedHandler(
                    timeoutParameter_ValueChanged);
            }
            // Called once the illumination radios and the aimer box reflect the loaded values, so
            // the matching illustration comes to the front. SubscribeDependentParams runs last
            // because it walks the mContentParameters list filled above.
            SetImage();
            SubscribeDependentParams();
            #endregion

            #endregion
        }
        /// <summary>
        /// For each bound parameter, asks the manager which parameters its Show and State
        /// expressions depend on, and subscribes the shared refresh handler to each of them. A
        /// parameter that appears in several dependency sets is subscribed several times, so the
        /// refresh runs once per subscription on each change. The final direct call applies the
        /// expressions to the values just loaded, since no ValueChanged has fired yet.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter contentParameter in mContentParameters)
            {
                if (contentParameter == null) continue;

                // A fresh collection per parameter. ExpressionDependsOn adds the Show and the
                // State dependencies into this same collection.
                ContentParameterCollection collection = new ContentParameterCollection();

                // get all parameters that have visibility or state 
                // expressions that are based on this 
                // parameter and put them into the collection
                mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, collection);
                mManager.ExpressionDependsOn(contentParameter.State, contentParameter, collection);

                foreach (ContentParameter paramToSubscribe in collection.ToArray())
                {
                    if (paramToSubscribe == null) continue;
                    paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                }
            }

            // update the display for the initial values
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }
        /// <summary>
        /// Detaches every handler Init attached, using the fields Init set; neither argument is
        /// read. Removing with a new delegate works because delegates to the same method on the
        /// same instance compare equal. Null fields, for parameters absent at Init, are skipped.
        /// The dependent subscriptions match Init's only if mContentParameters and the expressions
        /// are unchanged since then.
        /// </summary>
        public void UnInit(SetupTree setup, ManagerBase manager)
        {
            if (this.intensParameter != null)
            {
                this.intensParameter.ValueChanged -= new ParameterValueChangedHandler(intensParameter_ValueChanged);
            }

            if (this.autoRegulationParameter != null)
            {
                this.autoRegulationParameter.ValueChanged -= new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
            }

            if (this.targetBrightnessParameter != null)
            {
                this.targetBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
            }

            if (this.exposureParameter != null)
            {
                this.exposureParameter.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_ValueChanged);
            }

            if (this.gainParameter != null)
            {
                this.gainParameter.ValueChanged -= new ParameterValueChangedHandler(gainParameter_ValueChanged);
            }

            if (this.burstLengthParameter != null)
            {
                this.burstLengthParameter.ValueChanged -= new ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
            }

            if (this.intervalParameter != null)
            {
                this.intervalParameter.ValueChanged -= new ParameterValueChangedHandler(intervalParameter_ValueChanged);
            }

            if (this.triggerDelayParameter != null)
            {
                this.triggerDelayParameter.ValueChanged -= new ParameterValueChangedHandler(triggerDelayParameter_ValueChanged);
            }

            if (this.triggerTypeParameter != null)
            {
                this.triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            }

            if (this.illuminationParameter != null)
            {
                this.illuminationParameter.ValueChanged -= new ParameterValueChangedHandler(illuminationParameter_ValueChanged);
            }

            if (this.targetLedParameter != null)
            {
                this.targetLedParameter.ValueChanged -= new ParameterValueChangedHandler(targetLedParameter_ValueChanged);
            }

            if (this.disableButtonParameter != null)
            {
                this.disableButtonParameter.ValueChanged -= new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }

			if (this.reserveForExtIlluParameter != null)
			{
				this.reserveForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(
					reserveForExtIlluParameter_ValueChanged);
			}
			if (this.timeoutParameter != null)
				timeoutParameter.ValueChanged -= new ParameterValueChangedHandler(
					timeoutParameter_ValueChanged);

			if (this.maxExposureParameter != null)
			{
				this.maxExposureParameter.ValueChanged -= new ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
			}
            UnSubscribeDependentParams();
        }
        /// <summary>
        /// Mirror of SubscribeDependentParams. It rebuilds the same dependency sets and removes one
        /// refresh subscription per occurrence, so a parameter subscribed twice is detached twice.
        /// No final refresh is run.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter contentParameter in mContentParameters)
            {
                if (contentParameter == null) continue;

                ContentParameterCollection collection = new ContentParameterCollection();

                // get all parameters that have visibility or state 
                // expressions that are based on this 
                // parameter and put them into the collection
                mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, collection);
                mManager.ExpressionDependsOn(contentParameter.State, contentParameter, collection);

                foreach (ContentParameter paramToSubscribe in collection.ToArray())
                {
                    if (paramToSubscribe == null) continue;
                    paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                }
            }
        }
        #region CameraPane Events
        /// <summary>
        /// Keeps the timeout box in step with the parameter when it changes elsewhere, and
        /// reformats the box after an edit made in it.
        /// </summary>
        private void timeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxTimeout.Text = this.timeoutParameter.ValueString;
        }
        /// <summary>
        /// Reapplies Init's rule when the reservation changes. The caution shows while not
        /// reserved, and External is enabled only when reserved and the illumination State
        /// expression holds.
        /// </summary>
        private void reserveForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.labelCaution.Visible = this.pictureBoxCaution.Visible = !this.reserveForExtIlluParameter.Value;

            if (illuminationParameter != null)
            {
                this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value &&
                    mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
            }
            else
            {
                this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value;
            }
        }

        #region DisableButton display
        /// <summary>
        /// Indicator only: the label and icon follow the parameter's value.
        /// </summary>
        private void disableButtonParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.labelDisableButton.Visible = this.pictureBoxDisableButton.Visible = this.disableButtonParameter.Value;
        }
        #endregion

        #region Intens Trackbar
        /// <summary>
        /// Relies on the new value lying within the Min and Max loaded at Init, since TrackBar
        /// throws for a Value outside its range. Assigning Value does not write back, because only
        /// key, mouse and wheel events are wired on the slider.
        /// </summary>
        private void intensParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarIntens.Value = this.intensParameter.Value;
            this.textBoxIntens.Text = this.intensParameter.ValueString;
        }
        #endregion

        #region Auto regulation radio buttons
        /// <summary>
        /// Mirrors the parameter into the radio pair. Checking one radio unchecks the other through
        /// their shared container, and the auto handler then finds the values equal and writes
        /// nothing.
        /// </summary>
        private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {

            bool radioButtonValue = this.autoRegulationParameter.Value;
            if (radioButtonValue)
            {
                this.radioButtonAuto.Checked = true;
            }
            else
            {
                this.radioButtonManual.Checked = true;
            }
        }
        #endregion

        #region Exposure Parameter
        /// <summary>
        /// Selects the entry at the enumeration value. The combo's own handler then writes that
        /// index back, and it equals the value already set.
        /// </summary>
        private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxExposure.SelectedIndex = this.exposureParameter.Value;
        }
        #endregion

		#region Max Exposure Parameter******
		/// <summary>
		/// Same echo as the exposure combo: selecting the index writes the identical value back.
		/// </summary>
		private void maxExposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.comboBoxMaxExposure.SelectedIndex = this.maxExposureParameter.Value;
		}
		#endregion

        #region Gain Parameter
        /// <summary>
        /// Updates the slider and box together. The same in-range precondition as intensity applies
        /// to the slider.
        /// </summary>
        private void gainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarGain.Text = this.gainParameter.ValueString;
            this.trackBarGain.Value = this.gainParameter.Value;
            this.textBoxGain.Text = this.gainParameter.ValueString;
        }

        #endregion

        #region Target Brightness Parameter
        /// <summary>
        /// Mirrors target brightness into slider and box; the slider must already cover the new
        /// value.
        /// </summary>
        private void targetBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarBrightness.Text = this.targetBrightnessParameter.ValueString;
            this.trackBarBrightness.Value = this.targetBrightnessParameter.Value;
            this.textBoxTargetBrightness.Text = this.targetBrightnessParameter.ValueString;
        }


        #endregion

        #region Burst Length Parameter
        /// <summary>
        /// Mirrors burst length into slider and box.
        /// </summary>
        private void burstLengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarBurstLength.Text = this.burstLengthParameter.ValueString;
            this.trackBarBurstLength.Value = this.burstLengthParameter.Value;
            this.textBoxBurstLength.Text = this.burstLengthParameter.ValueString;
        }

        #endregion

        #region Interval Parameter
        /// <summary>
        /// Mirrors the trigger frequency value into slider and box.
        /// </summary>
        private void intervalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarInterval.Text = this.intervalParameter.ValueString;
            this.trackBarInterval.Value = this.intervalParameter.Value;
            this.textBoxInterval.Text = this.intervalParameter.ValueString;
        }


        #endregion

        #region Trigger Delay Parameter
        /// <summary>
        /// Mirrors trigger delay into slider and box.
        /// </summary>
        private void triggerDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarTriggerDelay.Text = this.triggerDelayParameter.ValueString;
            this.trackBarTriggerDelay.Value = this.triggerDelayParameter.Value;
            this.textBoxTriggerDelay.Text = this.triggerDelayParameter.ValueString;
        }

        #endregion

        #region Trigger Type Parameter
        /// <summary>
        /// The combo's echo writes the same operation mode value back.
        /// </summary>
        private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxTriggerType.SelectedIndex = this.triggerTypeParameter.Value;
        }


        #endregion

        #region Illumination Parameter
        /// <summary>
        /// Uses the same mapping as Init, then redraws the illustration, which depends on whether
        /// the description is Internal.
        /// </summary>
        private void illuminationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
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
                    this.radioButtonOff.Checked =
                        this.radioButtonInternal.Checked = this.radioButtonExternal.Checked = false;
                    break;
            }
            SetImage();
        }

        #endregion

        #region Target Led Parameter
        /// <summary>
        /// Same zero or nonzero rule as Init. Checking the box raises its handler, which writes 0
        /// or 1 back; the image is then redrawn.
        /// </summary>
        private void targetLedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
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

        #region KeyDown Events
        /// <summary>
        /// Commits on Enter. int.Parse throws for empty, non-numeric or out-of-range text such as
        /// "12a" or "99999999999". In that case, or on any exception from the assignment itself,
        /// the parameter's current text is put back into the box.
        /// </summary>
        private void textBoxTimeout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    timeoutParameter.Value = int.Parse(textBoxTimeout.Text);
                }
                catch (Exception)
                {
                    this.textBoxTimeout.Text = timeoutParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// Commits when focus leaves, so a value already confirmed with Enter is assigned a second
        /// time on leaving.
        /// </summary>
        private void textBoxTimeout_Leave(object sender, EventArgs e)
        {
            try
            {
                timeoutParameter.Value = int.Parse(textBoxTimeout.Text);
            }
            catch (Exception)
            {
                this.textBoxTimeout.Text = timeoutParameter.ValueString;
            }
        }
        /// <summary>
        /// Shared by all three illumination radios. It reads which one is checked rather than the
        /// sender, so the result is the same whichever button raised it. A switch raises it for the
        /// button being unchecked and for the one being checked; the value written follows
        /// whichever is checked at that moment. With none checked, nothing is written but the image
        /// is still updated.
        /// </summary>
        private void radioButtonOff_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonOff.Checked)
            {
				// Values 0, 1 and 2 match the Off, Internal and External descriptions that Init
				// and the ValueChanged handler map back onto these buttons.
				this.illuminationParameter.Value = 0;
            }
            else if (this.radioButtonInternal.Checked)
            {
				this.illuminationParameter.Value = 1;
            }
            else if (this.radioButtonExternal.Checked)
            {
				this.illuminationParameter.Value = 2;
            }
            SetImage();
        }

        /// <summary>
        /// Same commit-on-Enter pattern as the timeout box. A successful assignment raises the
        /// parameter's ValueChanged, which moves the slider and reformats this box with
        /// ValueString.
        /// </summary>
        private void textBoxIntens_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    intensParameter.Value = int.Parse(this.textBoxIntens.Text);
                }
                catch (Exception)
                {
                    this.textBoxIntens.Text = intensParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Commits on focus loss, with the same restore of ValueString on any failure.
        /// </summary>
        private void textBoxIntens_Leave(object sender, EventArgs e)
        {
            try
            {
                intensParameter.Value = int.Parse(this.textBoxIntens.Text);
            }
            catch (Exception)
            {
                this.textBoxIntens.Text = intensParameter.ValueString;
            }
        }

        /// <summary>
        /// Any range limit on typed gain is left to the parameter's setter. A value that throws
        /// restores the box.
        /// </summary>
        private void textBoxGain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    gainParameter.Value = int.Parse(this.textBoxGain.Text);
                }
                catch (Exception)
                {
                    this.textBoxGain.Text = gainParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Focus-loss commit for gain, restoring the parameter text on failure.
        /// </summary>
        private void textBoxGain_Leave(object sender, EventArgs e)
        {
            try
            {
                gainParameter.Value = int.Parse(this.textBoxGain.Text);
            }
            catch (Exception)
            {
                this.textBoxGain.Text = gainParameter.ValueString;
            }
        }

        /// <summary>
        /// Enter commits the typed target brightness, with the same parse-or-restore handling.
        /// </summary>
        private void textBoxTargetBrightness_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    targetBrightnessParameter.Value = int.Parse(this.textBoxTargetBrightness.Text);
                }
                catch (Exception)
                {
                    this.textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Focus-loss commit for target brightness.
        /// </summary>
        private void textBoxTargetBrightness_Leave(object sender, EventArgs e)
        {
            try
            {
                targetBrightnessParameter.Value = int.Parse(this.textBoxTargetBrightness.Text);
            }
            catch (Exception)
            {
                this.textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
            }
        }

        /// <summary>
        /// Enter commits the typed trigger frequency value.
        /// </summary>
        private void textBoxInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    intervalParameter.Value = int.Parse(this.textBoxInterval.Text);
                }
                catch (Exception)
                {
                    this.textBoxInterval.Text = intervalParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Focus-loss commit for the trigger frequency value.
        /// </summary>
        private void textBoxInterval_Leave(object sender, EventArgs e)
        {
            try
            {
                intervalParameter.Value = int.Parse(this.textBoxInterval.Text);
            }
            catch (Exception)
            {
                this.textBoxInterval.Text = intervalParameter.ValueString;
            }
        }

        /// <summary>
        /// Enter commits the typed trigger delay.
        /// </summary>
        private void textBoxTriggerDelay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    triggerDelayParameter.Value = int.Parse(this.textBoxTriggerDelay.Text);
                }
                catch (Exception)
                {
                    this.textBoxTriggerDelay.Text = triggerDelayParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Focus-loss commit for trigger delay.
        /// </summary>
        private void textBoxTriggerDelay_Leave(object sender, EventArgs e)
        {
            try
            {
                triggerDelayParameter.Value = int.Parse(this.textBoxTriggerDelay.Text);
            }
            catch (Exception)
            {
                this.textBoxTriggerDelay.Text = triggerDelayParameter.ValueString;
            }
        }

        /// <summary>
        /// Enter commits the typed burst length.
        /// </summary>
        private void textBoxBurstLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    burstLengthParameter.Value = int.Parse(this.textBoxBurstLength.Text);
                }
                catch (Exception)
                {
                    this.textBoxBurstLength.Text = burstLengthParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Focus-loss commit for burst length.
        /// </summary>
        private void textBoxBurstLength_Leave(object sender, EventArgs e)
        {
            try
            {
                burstLengthParameter.Value = int.Parse(this.textBoxBurstLength.Text);
            }
            catch (Exception)
            {
                this.textBoxBurstLength.Text = burstLengthParameter.ValueString;
            }
        }

        #endregion

        #region Trackbar events
        #region Intens Trackbar
        /// <summary>
        /// Writes the slider position when the mouse is released, so a drag sends one value instead
        /// of one per step. The null check covers a setup without an intensity parameter.
        /// </summary>
        private void trackBarIntens_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.intensParameter != null)
            {
                this.intensParameter.Value = this.trackBarIntens.Value;
            }
        }

        // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
        private void trackBarIntens_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarIntens_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Keyboard changes commit on key release, so holding an arrow key sends one value when the
        /// key is let go.
        /// </summary>
        private void trackBarIntens_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.intensParameter != null)
            {
                this.intensParameter.Value = this.trackBarIntens.Value;
            }
        }

        #endregion

        #region Auto regulation radio buttons
        /// <summary>
        /// Only the auto radio writes the parameter. When manual is checked, auto is unchecked in
        /// the same container and raises this handler with Checked false, which writes false. The
        /// comparison skips the write when the radio is only echoing a parameter change.
        /// </summary>
        private void radioButtonAuto_CheckedChanged_1(object sender, EventArgs e)
        {
            if (this.autoRegulationParameter.Value != this.radioButtonAuto.Checked)
            {
                this.autoRegulationParameter.Value = this.radioButtonAuto.Checked;
            }
        }

        private void radioButtonManual_CheckedChanged_1(object sender, EventArgs e)
        {

        }
        #endregion

        #region Target Brightness Parameter
        /// <summary>
        /// Writes the released target brightness slider position.
        /// </summary>
        private void trackBarBrightness_MouseUp(object sender, MouseEventArgs e)
        {
            this.targetBrightnessParameter.Value = this.trackBarBrightness.Value;
        }

        /// <summary>
        /// Deferred through BeginInvoke like the intensity wheel handler, so the slider has moved
        /// before its value is read.
        /// </summary>
        private void trackBarBrightness_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarBrightness_MouseUp), new object[] { sender, e });
        }
        /// <summary>
        /// Key-release commit for target brightness.
        /// </summary>
        private void trackBarBrightness_KeyUp(object sender, KeyEventArgs e)
        {
            this.targetBrightnessParameter.Value = this.trackBarBrightness.Value;
        }

        #endregion

        #region Gain Parameter
        /// <summary>
        /// Writes the released gain slider position.
        /// </summary>
        private void trackBarGain_MouseUp(object sender, MouseEventArgs e)
        {
            this.gainParameter.Value = this.trackBarGain.Value;
        }

        /// <summary>
        /// Deferred gain write after a wheel step, as for intensity.
        /// </summary>
        private void trackBarGain_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarGain_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Key-release commit for gain.
        /// </summary>
        private void trackBarGain_KeyUp(object sender, KeyEventArgs e)
        {
            this.gainParameter.Value = this.trackBarGain.Value;
        }

        #endregion

        #region Exposure Parameter
        /// <summary>
        /// Writes the selected position as the enumeration value. This also runs whenever code sets
        /// SelectedIndex, including the reselection in SetLanguage and in the parameter handler.
        /// </summary>
        private void comboBoxExposure_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.exposureParameter.Value = this.comboBoxExposure.SelectedIndex;
        }
        #endregion

		#region Max Exposure Parameter******
		/// <summary>
		/// Writes the selected position as the upper exposure limit value, and also runs on
		/// programmatic reselection.
		/// </summary>
		private void comboBoxMaxExposure_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.maxExposureParameter.Value = this.comboBoxMaxExposure.SelectedIndex;
		}
		#endregion

        #region Interval Parameter
        /// <summary>
        /// Key-release commit for the trigger frequency slider.
        /// </summary>
        private void trackBarInterval_KeyUp(object sender, KeyEventArgs e)
        {
            this.intervalParameter.Value = this.trackBarInterval.Value;
        }

        /// <summary>
        /// Mouse-release commit for the trigger frequency slider.
        /// </summary>
        private void trackBarInterval_MouseUp(object sender, MouseEventArgs e)
        {
            this.intervalParameter.Value = this.trackBarInterval.Value;
        }

        /// <summary>
        /// Deferred write after a wheel step, as for intensity.
        /// </summary>
        private void trackBarInterval_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarInterval_MouseUp), new object[] { sender, e });
        }
        #endregion

        #region Trigger Delay Parameter
        /// <summary>
        /// Key-release commit for trigger delay.
        /// </summary>
        private void trackBarTriggerDelay_KeyUp(object sender, KeyEventArgs e)
        {
            this.triggerDelayParameter.Value = this.trackBarTriggerDelay.Value;
        }

        /// <summary>
        /// Mouse-release commit for trigger delay.
        /// </summary>
        private void trackBarTriggerDelay_MouseUp(object sender, MouseEventArgs e)
        {
            this.triggerDelayParameter.Value = this.trackBarTriggerDelay.Value;
        }

        /// <summary>
        /// Deferred trigger delay write after a wheel step.
        /// </summary>
        private void trackBarTriggerDelay_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarTriggerDelay_MouseUp), new object[] { sender, e });
        }
        #endregion

        #region Burst Length Parameter
        /// <summary>
        /// Key-release commit for burst length.
        /// </summary>
        private void trackBarBurstLength_KeyUp(object sender, KeyEventArgs e)
        {
            this.burstLengthParameter.Value = this.trackBarBurstLength.Value;
        }

        /// <summary>
        /// Mouse-release commit for burst length.
        /// </summary>
        private void trackBarBurstLength_MouseUp(object sender, MouseEventArgs e)
        {
            this.burstLengthParameter.Value = this.trackBarBurstLength.Value;
        }

        /// <summary>
        /// Deferred burst length write after a wheel step.
        /// </summary>
        private void trackBarBurstLength_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarBurstLength_MouseUp), new object[] { sender, e });
        }
        #endregion

        #region Trigger Type Parameter
        /// <summary>
        /// Writes the selected position as the operation mode value, relying on the item order
        /// matching the enumeration.
        /// </summary>
        private void comboBoxTriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.triggerTypeParameter.Value = this.comboBoxTriggerType.SelectedIndex;
        }

        #endregion

        #region Aimer button check-box event
        /// <summary>
        /// Writes 1 for checked and 0 for unchecked, matching Init's rule that any nonzero value
        /// means checked, then redraws the illustration.
        /// </summary>
        private void checkBoxAimerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxAimerEnabled.Checked)
            {
                this.targetLedParameter.Value = 1;
            }
            else
            {
                this.targetLedParameter.Value = 0;
            }
            SetImage();
        }
        #endregion

        #endregion
        #endregion
        #region Windows Events
        /// <summary>
        /// Pins the back panel to the origin and makes the control exactly its size (432 by 568
        /// from the designer) on every layout pass, so a size set by a parent is replaced.
        /// </summary>
        private void LightSettingsAdvanced_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.Size = this.panelBack.Size;
        }

        #endregion
        /// <summary>
        /// Chooses which of the four stacked pictures is in front from two bits: 1 when the aimer
        /// box is checked, 2 when illumination is Internal. For example, aimer on with Internal
        /// gives 1 | 2 = 3, which is pictureBox3; aimer off with External gives 0, which is
        /// pictureBox0. Any exception, such as a null description, is logged at level 3 and leaves
        /// the current picture in front.
        /// </summary>
        private void SetImage()
        {
            try
            {
                int selIndex = 0;
                int externalAimerStatus = 0;
                int internalIllumStatus = 0;

				if ( checkBoxAimerEnabled.Checked )
					externalAimerStatus=1;

				// Trim tolerates surrounding spaces in the description. Off, External and any
				// other value leave this bit at 0.
				if ( illuminationParameter != null 
					&& illuminationParameter.ValueDescription.Trim().Equals("Internal") )
					internalIllumStatus=2;

				selIndex = externalAimerStatus | internalIllumStatus;

                ( (PictureBox)mPictureBoxList[selIndex]).BringToFront();
            }
            catch (Exception ex)
            {
                Debug.print(this, 3, ex);
            }
        }

        /// <summary>
        /// Does nothing unless a manager is set and connected. Each click obtains a worker for this
        /// setup's id, subscribes to its Completed event and starts it. When it completes,
        /// DefaultArrived is raised; this control itself reloads nothing.
        /// </summary>
        private void buttonResetSetup_Click(object sender, EventArgs e)
        {
            if(this.mManager != null && this.mManager.Connected)
            {
                ManagerBase.DefaultWorker defaultWorker = this.mManager.GetDefaultWorker(this.mId.ToString());
                defaultWorker.Completed += new EventHandler(defaultWorker_Completed);
                defaultWorker.StartWorker();
            }
        }

        /// <summary>
        /// Raised after a reset-to-defaults worker completes. The sender is this control, not the
        /// worker.
        /// </summary>
        public event EventHandler DefaultArrived;

        /// <summary>
        /// Forwards completion to subscribers, if any, with empty event data.
        /// </summary>
        private void defaultWorker_Completed(object sender, EventArgs e)
        {
            if (this.DefaultArrived != null)
            {
                this.DefaultArrived(this, new EventArgs());
            }
        }
        /// <summary>
        /// Re-evaluates Show into Visible and State into Enabled for every bound parameter, through
        /// the manager. Chained assignments pass one result to all controls of a parameter and to
        /// the local flags, and those flags decide the auto and manual groups at the end. Runs on
        /// any change to a parameter that an expression depends on, and once at subscription time.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.intensParameter != null)
            {
                this.groupBoxIntens.Visible = mManager.EvaluateExpression(
                    this.intensParameter.Show, this.intensParameter);
                this.groupBoxIntens.Enabled = mManager.EvaluateExpression(
                    this.intensParameter.State, this.intensParameter);
            }
            if (this.autoRegulationParameter != null)
            {
                this.radioButtonManual.Visible = this.radioButtonAuto.Visible = mManager.EvaluateExpression(
                    this.autoRegulationParameter.Show, this.autoRegulationParameter);
                this.radioButtonManual.Enabled = this.radioButtonAuto.Enabled = mManager.EvaluateExpression(
                    this.autoRegulationParameter.State, this.autoRegulationParameter);
            }
            // Flags for the group boxes, false when the matching parameter is absent. The auto
            // group follows target brightness, and the manual group follows gain or exposure.
            bool switchedToAutoManual = false;
            bool labelSwitchedEnabled = false;
            bool switchedToManualGain = false;
            bool switchedToManualExposure = false;

            if (this.targetBrightnessParameter != null)
            {
                // For example, Show true with State false shows the target brightness slider, box
                // and labels greyed out, and the auto group below becomes visible but disabled.
                switchedToAutoManual =
                this.labelTargetBrightness.Visible = this.labelTargetBrightnessMax.Visible = this.labelTargetBrightnessMin.Visible =
                this.trackBarBrightness.Visible = this.textBoxTargetBrightness.Visible =
                mManager.EvaluateExpression(this.targetBrightnessParameter.Show, this.targetBrightnessParameter);
                labelSwitchedEnabled =
                this.labelTargetBrightness.Enabled = this.labelTargetBrightnessMax.Enabled = this.labelTargetBrightnessMin.Enabled =
                this.trackBarBrightness.Enabled = this.textBoxTargetBrightness.Enabled =
                mManager.EvaluateExpression(this.targetBrightnessParameter.State, this.targetBrightnessParameter);
            }

			if (this.maxExposureParameter != null)
			{
				// Max exposure toggles only its own label and combo; it has no effect on the auto
				// group's flags.
				this.labelMaxExposure.Visible = this.comboBoxMaxExposure.Visible =
					mManager.EvaluateExpression(this.maxExposureParameter.Show, this.maxExposureParameter);
                this.labelMaxExposure.Enabled = this.comboBoxMaxExposure.Enabled =
					mManager.EvaluateExpression(this.maxExposureParameter.State, this.maxExposureParameter);
			}
            if (this.gainParameter != null)
            {
                // gainVisible is updated here too, so the manual group below uses the current Show
                // result. Without a gain parameter it keeps the false set by Init.
                this.labelGain.Visible = this.labelGainHighest.Visible = this.labelGainLowest.Visible = this.trackBarGain.Visible = this.textBoxGain.Visible =
                    this.gainVisible = mManager.EvaluateExpression(this.gainParameter.Show, this.gainParameter);

                this.labelGain.Enabled = this.labelGainHighest.Enabled = this.labelGainLowest.Enabled = this.trackBarGain.Enabled = this.textBoxGain.Enabled =
                    switchedToManualGain = mManager.EvaluateExpression(this.gainParameter.State, this.gainParameter);
            }

            if (this.exposureParameter != null)
            {
                // exposureVisible follows the exposure Show expression in the same way. The
                // exposure label is enabled together with the combo.
                this.labelExposure.Visible = this.comboBoxExposure.Visible =
                    this.exposureVisible = mManager.EvaluateExpression(this.exposureParameter.Show, this.exposureParameter);

                this.comboBoxExposure.Enabled =
                    switchedToManualExposure = mManager.EvaluateExpression(this.exposureParameter.State, this.exposureParameter);
                this.labelExposure.Enabled = switchedToManualExposure;
            }


            if (this.burstLengthParameter != null)
            {
            this.labelBurstLength.Visible = this.labelBurstLengthMax.Visible = this.labelBurstLengthMin.Visible = this.trackBarBurstLength.Visible =
            this.textBoxBurstLength.Visible = mManager.EvaluateExpression(this.burstLengthParameter.Show, this.burstLengthParameter);
            this.labelBurstLength.Enabled = this.labelBurstLengthMax.Enabled = this.labelBurstLengthMin.Enabled = this.trackBarBurstLength.Enabled =
            this.textBoxBurstLength.Enabled = mManager.EvaluateExpression(this.burstLengthParameter.State, this.burstLengthParameter);
            }
            if (this.triggerTypeParameter != null)
            {
                this.labelTriggerType.Visible = this.comboBoxTriggerType.Visible = mManager.EvaluateExpression(
                    this.triggerTypeParameter.Show, this.triggerTypeParameter);
                this.labelTriggerType.Enabled = this.comboBoxTriggerType.Enabled = mManager.EvaluateExpression(
                    this.triggerTypeParameter.State, this.triggerTypeParameter);
            }

            // External's visibility is not changed here. It uses the same State rule as Off and
            // Internal, and when the reservation parameter exists it also needs the reservation to
            // be true.
            if (this.illuminationParameter != null)
            {
                this.radioButtonOff.Visible = this.radioButtonInternal.Visible = mManager.EvaluateExpression(
                    this.illuminationParameter.Show, this.illuminationParameter);
                this.radioButtonOff.Enabled = this.radioButtonInternal.Enabled = mManager.EvaluateExpression(
                    this.illuminationParameter.State, this.illuminationParameter);

                if(reserveForExtIlluParameter != null)
                {
                    this.radioButtonExternal.Enabled = reserveForExtIlluParameter.Value &&
                        mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
                }
                else
                {
                    this.radioButtonExternal.Enabled = mManager.EvaluateExpression(
                        this.illuminationParameter.State, this.illuminationParameter);
                }
            }


            if (this.targetLedParameter != null)
            {
                this.checkBoxAimerEnabled.Visible = mManager.EvaluateExpression(
                    this.targetLedParameter.Show, this.targetLedParameter);
                this.checkBoxAimerEnabled.Enabled = mManager.EvaluateExpression(
                    this.targetLedParameter.State, this.targetLedParameter);
            }

            if (this.intervalParameter != null)
            {
                this.labelInterval.Visible = this.labelIntervalMin.Visible = this.labelIntervalMax.Visible  = this.trackBarInterval.Visible =
                this.textBoxInterval.Visible = mManager.EvaluateExpression(this.intervalParameter.Show, this.intervalParameter);
                this.labelInterval.Enabled = this.labelIntervalMin.Enabled = this.labelIntervalMax.Enabled = this.trackBarInterval.Enabled =
                this.textBoxInterval.Enabled = mManager.EvaluateExpression(this.intervalParameter.State, this.intervalParameter);
                // Raised again because the visibility changes above may leave the overlapping
                // interval slider drawn over them.
                this.labelIntervalMin.BringToFront();
                this.labelIntervalMax.BringToFront();
            }

            if (this.triggerDelayParameter != null)
            {
                this.labelTriggerDelay.Visible = this.labelTriggerDelayMin.Visible = this.labelTriggerDelayMax.Visible = this.trackBarTriggerDelay.Visible =
                this.textBoxTriggerDelay.Visible = mManager.EvaluateExpression(this.triggerDelayParameter.Show, this.triggerDelayParameter);
                this.labelTriggerDelay.Enabled = this.labelTriggerDelayMin.Enabled = this.labelTriggerDelayMax.Enabled = this.trackBarTriggerDelay.Enabled =
                this.textBoxTriggerDelay.Enabled = mManager.EvaluateExpression(this.triggerDelayParameter.State, this.triggerDelayParameter);
            }

            // The timeout box and its label share one Show and one State result.
            if (this.timeoutParameter != null)
            {
                this.textBoxTimeout.Visible = this.labelTimeout.Visible = mManager.EvaluateExpression(
                    this.timeoutParameter.Show, this.timeoutParameter);
                this.textBoxTimeout.Enabled = this.labelTimeout.Enabled = mManager.EvaluateExpression(
                    this.timeoutParameter.State, this.timeoutParameter);
            }
            // The manual group is visible when gain or exposure is visible, and enabled when
            // either is enabled. For example, gain visible and enabled with exposure hidden gives
            // a visible, enabled group; both hidden hides it.
            this.groupBoxManual.Visible = (gainVisible || exposureVisible);
            this.groupBoxManual.Enabled = (switchedToManualGain || switchedToManualExposure);

            
            // The auto group follows the target brightness expressions only.
            this.groupBoxAuto.Visible = switchedToAutoManual;
            this.groupBoxAuto.Enabled = labelSwitchedEnabled;

        }

        
    }
}
