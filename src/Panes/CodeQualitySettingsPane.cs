/*
 * Binds code-quality setup parameters to the check boxes, radio buttons, combo boxes and text
 * boxes of a Windows Forms pane, and keeps both sides in step. Each parameter is looked up by path
 * in the manager's main setup. Assigning Manager runs InitControlValues, which fetches each
 * parameter, hides the controls of absent ones, loads values, and subscribes to ValueChanged and
 * to the parameters that their Show and State expressions depend on. Assigning null runs
 * UnInitControlValues to remove those handlers. Control events write the parameters and parameter
 * events update the controls. Calibration uses one CalibrationDialog at a time, guarded by calLock
 * and run on the UI thread through BeginInvoke.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Genghis;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Threading;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Each bound setting has a parameter field and a path string. InitControlValues looks the path
	/// up in mManager.SetupContainer.MainSetup.ContentDataObjects and casts the result to the
	/// field's type. A missing path casts null to null and the pane hides the matching controls. An
	/// object of another parameter type makes the cast throw InvalidCastException.
	/// </summary>
	public class CodeQualitySettingsPane : PaneBase
	{
        /// <summary>
        /// Assigned only through the Manager property. Every parameter lookup, Show and State
        /// evaluation and CalibrationDialog creation goes through it, so no initialization can
        /// happen before it is set.
        /// </summary>
        private ManagerBase mManager;
        private System.Windows.Forms.Panel panelBack;
        private string mMenuItemName;
        private DisplayParameter enabledLicensesParameter;
        /// <summary>
        /// Fetched only for its ValueChanged event. Unlike the other parameters it is never added
        /// to mContentParameters, so it does not count toward Active and its Show and State
        /// expressions are not watched.
        /// </summary>
        private string enabledLicensesPathId = "/Info/Software/Enabled licenses";
        private EnumerationParameter codeQualityModeParameter;
        /// <summary>
        /// The four mode radio buttons correspond to the item strings of this enumeration. The pane
        /// writes the chosen item's index into Value and reads the current choice back through
        /// ValueDescription.
        /// </summary>
        private string codeQualityModePathId = "/Code Quality Settings/Metric Selection Settings/Verify Method";
        /// <summary>
        /// A second mode enumeration that no control shows. Calibrate reads it for "Contract
        /// Compliant Verification" or "Mark Quality Assesement" and restores it afterwards, and its
        /// own change handler opens the calibration dialog when it becomes "Calibrate System".
        /// </summary>
        private EnumerationParameter codeQualityModeOrigParameter;
        private BooleanParameter codeQualityEnabledParameter;
        private string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";
        private string codeQualityModeOrigPathId = "/Code Quality Settings/Code Quality Mode";
        private BooleanParameter pcmParameter;
        private string pcmPathId = "/Code Quality Settings/Process Control Metrics";
        private EnumerationParameter illuminationSettingParameter;
        private string illuminationSettingPathId = "/Code Quality Settings/Illumination setting";
        /// <summary>
        /// Holds either the literal "System calibrated" or text that DateTime.Parse can read.
        /// Calibrate writes DateTime.Now.ToString() here after an OK dialog, and any other content
        /// is displayed as uncalibrated.
        /// </summary>
        private TextParameter calibrationDateParameter;
        private string calibrationDatePathId = "/Code Quality Settings/Calibration date";
        private EnumerationParameter minPassGradeParameter;
        private string minPassGradePathId = "/Code Quality Settings/Minimum pass grade";
        private EnumerationParameter minPassGrade15415Parameter;
        private string minPassGrade15415PathId = "/Code Quality Settings/Minimum pass grade 15415";
        private EnumerationParameter unitsParameter;
        private string unitsPathId = "/Code Quality Settings/Metric Selection Settings/Physical units";
        private BooleanParameter graphicsOptionsParameter;
        private string graphicsOptionsPathId = "/Code Quality Settings/Graphical Output Settings/Graphics enabled";
        // New Illumination Parameters
        private BooleanParameter enable90Parameter;
        /// <summary>
        /// If any of the five Enabled parameters in this group is found, InitControlValues shows
        /// groupBoxIlluminationSettingNew and never fetches illuminationSettingParameter. The old
        /// single-combo group is used only when none of them exists.
        /// </summary>
        private string enable90PathId = "/Code Quality Settings/Verifier Setups/Bright field 90/Enabled";
        private BooleanParameter enable30QParameter;
        private string enable30QPathId = "/Code Quality Settings/Verifier Setups/Dark field 30Q/Enabled";
        private BooleanParameter enable30TEWParameter;
        private string enable30TEWPathId = "/Code Quality Settings/Verifier Setups/Dark field 30T EW/Enabled";
        private BooleanParameter enable30TNSParameter;
        private string enable30TNSPathId = "/Code Quality Settings/Verifier Setups/Dark field 30T NS/Enabled";
        private BooleanParameter enableCustomParameter;
        private string enableCustomPathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Enabled";
        private TextParameter customNameParameter;
        private string customNamePathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Description";
        private TextParameter customGradeDescriptorParameter;
        private string customGradeDescriptorPathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/AIM-DPM Descriptor";
        /// <summary>
        /// Edited as free text. textBoxLightWavelength commits it with int.Parse on Leave or Enter,
        /// and puts the stored ValueString back into the box when the text does not parse.
        /// </summary>
        private IntegerParameter customLightWavelengthParameter;
        private string customLightWavelengthPathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Light Wavelength";
        /// <summary>
        /// Offered as a drop-down of number strings built from the parameter's Min, Max and Step.
        /// The selection is matched against the list and parsed back to an int as text.
        /// </summary>
        private IntegerParameter customIOLineParameter;
        private string customIOLinePathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Output Line";

        # region controls

        private System.Windows.Forms.GroupBox groupBoxMode;
        /// <summary>
        /// radioButtonCCV sits directly in groupBoxMode, while the other three mode buttons sit in
        /// panelOnlyDm100. WinForms only makes radio buttons in the same container exclusive, so
        /// the CheckedChanged handlers clear the other side by hand.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonCCV;
        private System.Windows.Forms.CheckBox checkBoxPCM;
        private System.Windows.Forms.GroupBox groupBoxCalibration;
        private System.Windows.Forms.Button buttonCalibrate;
        private System.Windows.Forms.GroupBox groupBoxIlluminationSetting;
        private System.Windows.Forms.ComboBox comboBoxIlluminationSetting;
        private System.Windows.Forms.Label labelCalibrate;
        /// <summary>
        /// pictureBoxCal and pictureBoxUnCal occupy the same 16 by 16 spot in groupBoxCalibration.
        /// The code chooses which one shows by calling BringToFront on it.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxCal;
		private System.Windows.Forms.PictureBox pictureBoxUnCal;
		private System.Windows.Forms.ComboBox comboBoxMinPassGrade;
		private System.Windows.Forms.Label labelMinPassGrade;
        private System.Windows.Forms.CheckBox checkBoxGraphicsEnabled;
        private System.Windows.Forms.GroupBox groupBoxCodeQualityEnabled;
        /// <summary>
        /// A 16-pixel check box with no text, placed just left of groupBoxCodeQualityEnabled so
        /// that the group box title acts as its caption. Its state enables or disables the whole
        /// group box.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCodeQualityEnabled;
		private System.Windows.Forms.RadioButton radioButton15415;
		private System.Windows.Forms.RadioButton radioButtonLaserEtch;
		private System.Windows.Forms.RadioButton radioButtonDotPeen;
        private System.Windows.Forms.Label labelMinPassGrade15415;
        private System.Windows.Forms.ComboBox comboBoxMinPassGrade15415;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.ComboBox comboBoxUnits;
        /// <summary>
        /// This group box and groupBoxIlluminationSetting overlap in the layout. InitControlValues
        /// leaves at most one of them visible.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxIlluminationSettingNew;
        private System.Windows.Forms.CheckBox checkBoxEnable90;
        private System.Windows.Forms.CheckBox checkBoxEnable30Q;
        private System.Windows.Forms.CheckBox checkBoxEnable30TEW;
        private System.Windows.Forms.CheckBox checkBoxEnable30TNS;
        /// <summary>
        /// Captionless, like checkBoxCodeQualityEnabled. groupBoxCustom's title, set from the
        /// cbCQEnableCustom resource, labels it from beside it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEnableCustom;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.GroupBox groupBoxCustom;
        private System.Windows.Forms.Panel panelCustom;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxGradeDescriptor;
        private System.Windows.Forms.TextBox textBoxLightWavelength;
        private System.Windows.Forms.ComboBox comboBoxIOLine;
        private System.Windows.Forms.Label labelIOLine;
        private System.Windows.Forms.Label labelLightWavelength;
        private System.Windows.Forms.Label labelGradeDescriptor;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelWarning;

        # endregion

		/// <summary>
		/// These panels follow isDM100, which is true when the device ID string equals "14". They
		/// follow it only when the mode parameter exists; otherwise they keep their designer
		/// visibility. panelOnlyDm100 holds the 15415, LaserEtch and DotPeen radio buttons, and
		/// panelOnlyDM100_2 holds the 15415 minimum pass grade combo.
		/// </summary>
		private System.Windows.Forms.Panel panelOnlyDm100;
		private System.Windows.Forms.Panel panelOnlyDM100_2;
		/// <summary>
		/// Designer component container. Dispose releases it when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;

        # region Constructors

		public CodeQualitySettingsPane()
		{
			// Builds the controls first, because the lines below assign properties of the pane.
			InitializeComponent();
			
			// The menu and window name of the pane should be the same
			string paneName = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CodeQualitySettingsPaneName");
            
			mMenuItemName = paneName;
			this.Text = paneName;
			// Text gets the localized name and Name the English one. InitControlValues later
			// replaces Name with the DM100 variant when the device ID string is "14".
			this.Name = UIResources.GetString("CodeQualitySettingsPaneNameEnglish");

			// The Device Builder will pull up wizards. That is why this form by default is visible.
			// We don't want it to show up on Device Builder
			this.Visible = false;
        }

        # endregion

        # region Code Quality Settings Stuff

        /// <summary>
        /// Guards calDialog and the check-then-create step in Calibrate and
        /// codeQualityModeOrigParameter_ValueChanged, so at most one CalibrationDialog exists at a
        /// time. Both methods also reach the lock through the CalDialog property while already
        /// holding it. This does not block, because C# lock is reentrant on the same thread.
        /// </summary>
        private readonly Object calLock = new Object();
        /// <summary>
        /// Non-null while a calibration dialog is open. The code that created it resets it to null
        /// after ShowDialog returns, which lets the next request create a new dialog.
        /// </summary>
        private CalibrationDialog calDialog = null;

        /// <summary>
        /// Thread-safe access to the currently open calibration dialog.
        /// </summary>
        private CalibrationDialog CalDialog
        {
            get
            {
                CalibrationDialog ret = null;
                lock (calLock)
                {
                    ret = calDialog;
                }
                return ret;
            }
            set
            {
                lock (calLock)
                {
                    calDialog = value;
                }
            }
        }

        /// <summary>
        /// Overrides PaneBase.SetLanguage so that this class's visual elements get the text they 
        /// are supposed to have according to the current language.
        /// </summary>
        public override void SetLanguage()
        {
            // Re-reads each caption from UIResources for the current language. Updating
            // mMenuItemName also changes what MenuItemName reports.
            string paneName = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CodeQualitySettingsPaneName");

            this.mMenuItemName = paneName;
            this.Text = paneName;

            //// Groupbox for setting control mode (strict/relaxed).
            this.groupBoxMode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbQualityMetrics");
            this.radioButtonCCV.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbCCVEnabled");
            this.radioButton15415.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbIso15415");
            this.radioButtonLaserEtch.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbLaserEtch");
            this.radioButtonDotPeen.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbDotPeen");
            this.checkBoxPCM.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbPCMEnabled");
            //// Groupbox for setting calibration.
            this.groupBoxCalibration.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbCalibrate");
            this.buttonCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnCalibrate");

            // Groupbox for illumination settings.
            this.groupBoxIlluminationSetting.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbIlluminationSetting");


            // Groupbox for settings for min. pass grade (case 15415) or units(for Laser Etch).
            this.labelMinPassGrade.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblMinPassGrade");
            // The 15415 label reuses the lblMinPassGrade key, so both minimum pass grade labels
            // always show the same text.
            this.labelMinPassGrade15415.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblMinPassGrade");
            this.labelUnits.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblUnits");

            // Checkbox for the graphic options.
            this.checkBoxGraphicsEnabled.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblGraphicsOptions");

            // Group box for other settings.
            this.groupBoxIlluminationSettingNew.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbIlluminationSetting");
            this.checkBoxEnable90.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbCQEnable90");
            this.checkBoxEnable30Q.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbCQEnable30Q");
            this.checkBoxEnable30TEW.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbCQEnable30TEW");
            this.checkBoxEnable30TNS.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbCQEnable30TNS");
            // checkBoxEnableCustom has no text of its own, so the custom-light caption goes on the
            // title of the group box next to it.
            this.groupBoxCustom.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbCQEnableCustom");
            this.labelWarning.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCQWarning");


            this.labelName.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCQCustomName");
            this.labelGradeDescriptor.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCQCustomGradeDescriptor");
            this.labelLightWavelength.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCQCustomLightWavelength");
            this.labelIOLine.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCQCustomIOLine");

            // Aggiungo la lista per quanto riguarda il campo illuminationSettingParameter.
            if (illuminationSettingParameter != null)
            {
                // The combo lists are rebuilt, not just relabeled, because their entries are
                // localized strings. Before InitControlValues has run the parameter fields are
                // null, so these blocks are skipped and the combos keep whatever items they had.
                this.comboBoxIlluminationSetting.Items.Clear();
                string[] itDorig = (string[])illuminationSettingParameter.Items.ToArray(typeof(String));
                // Every match of this pattern is a run of ASCII letters and digits, possibly
                // empty, so joining all matches drops every other character. For example, the item
                // "ISO/IEC 15415" becomes the resource key "ISOIEC15415". When UIResources has no
                // string for the key, GetString returns null and the raw item text is shown
                // instead.
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxIlluminationSetting.Items.Add(itemOrData);
                }

                // Value is an index into Items, and the combo was filled in the same order, so the
                // index carries over unchanged. The Clear above dropped the old selection. Setting
                // it here can raise SelectedIndexChanged, which writes the same index back to the
                // parameter.
                this.comboBoxIlluminationSetting.SelectedIndex = illuminationSettingParameter.Value;
            }

            // Aggiungo la lista per quanto riguarda il campo minPassGradeParameter.
            if (minPassGradeParameter != null)
            {
                // Same key-stripping and raw-text fallback as the illumination list, applied to
                // the minimum pass grade items.
                this.comboBoxMinPassGrade.Items.Clear();
                string[] itDorig = (string[])minPassGradeParameter.Items.ToArray(typeof(String));
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxMinPassGrade.Items.Add(itemOrData);
                }

                this.comboBoxMinPassGrade.SelectedIndex = minPassGradeParameter.Value;
            }

            // Aggiungo la lista per quanto riguarda il campo minPassGrade15415Parameter.
            if (minPassGrade15415Parameter != null)
            {
                // Same rebuild for the ISO 15415 minimum pass grade list, which sits in
                // panelOnlyDM100_2.
                this.comboBoxMinPassGrade15415.Items.Clear();
                string[] itDorig = (string[])minPassGrade15415Parameter.Items.ToArray(typeof(String));
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxMinPassGrade15415.Items.Add(itemOrData);
                }

                this.comboBoxMinPassGrade15415.SelectedIndex = minPassGrade15415Parameter.Value;
            }

            // Aggiungo la lista per quanto riguarda il campo unitsParameter.
            if (unitsParameter != null)
            {
                // Same rebuild for the physical units list.
                this.comboBoxUnits.Items.Clear();
                string[] itDorig = (string[])unitsParameter.Items.ToArray(typeof(String));
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxUnits.Items.Add(itemOrData);
                }

                this.comboBoxUnits.SelectedIndex = unitsParameter.Value;
            }
        }

        /// <summary>
        /// Reports active when at least one fetched parameter exists. mContentParameters keeps a
        /// null for every path that was not found, so a setup that has none of these paths yields
        /// false. The setter only passes the value to the base class and does not affect this
        /// result.
        /// </summary>
        public override bool Active
        {
            get
            {
                bool ret = false;
                foreach (ContentParameter parameter in mContentParameters)
                {
                    if (parameter != null)
                    {
                        ret = true;
                        break;
                    }
                }
                return ret;
            }
            set
            {
                base.Active = value;
            }
        }

        # endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only on an explicit Dispose, not from a finalizer,
			// then lets the base class release the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources
                        = new System.Resources.ResourceManager(typeof(CodeQualitySettingsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxCodeQualityEnabled = new System.Windows.Forms.CheckBox();
            this.groupBoxCodeQualityEnabled = new System.Windows.Forms.GroupBox();
            this.groupBoxIlluminationSettingNew = new System.Windows.Forms.GroupBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.panelCustom = new System.Windows.Forms.Panel();
            this.groupBoxCustom = new System.Windows.Forms.GroupBox();
            this.labelIOLine = new System.Windows.Forms.Label();
            this.labelLightWavelength = new System.Windows.Forms.Label();
            this.labelGradeDescriptor = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.comboBoxIOLine = new System.Windows.Forms.ComboBox();
            this.textBoxLightWavelength = new System.Windows.Forms.TextBox();
            this.textBoxGradeDescriptor = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.checkBoxEnableCustom = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable30TNS = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable30TEW = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable30Q = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable90 = new System.Windows.Forms.CheckBox();
            this.groupBoxCalibration = new System.Windows.Forms.GroupBox();
            this.pictureBoxUnCal = new System.Windows.Forms.PictureBox();
            this.pictureBoxCal = new System.Windows.Forms.PictureBox();
            this.labelCalibrate = new System.Windows.Forms.Label();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.groupBoxIlluminationSetting = new System.Windows.Forms.GroupBox();
            this.comboBoxIlluminationSetting = new System.Windows.Forms.ComboBox();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.panelOnlyDm100 = new System.Windows.Forms.Panel();
            this.radioButtonLaserEtch = new System.Windows.Forms.RadioButton();
            this.radioButton15415 = new System.Windows.Forms.RadioButton();
            this.radioButtonDotPeen = new System.Windows.Forms.RadioButton();
            this.labelUnits = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.labelMinPassGrade15415 = new System.Windows.Forms.Label();
            this.comboBoxMinPassGrade15415 = new System.Windows.Forms.ComboBox();
            this.radioButtonCCV = new System.Windows.Forms.RadioButton();
            this.checkBoxPCM = new System.Windows.Forms.CheckBox();
            this.labelMinPassGrade = new System.Windows.Forms.Label();
            this.comboBoxMinPassGrade = new System.Windows.Forms.ComboBox();
            this.checkBoxGraphicsEnabled = new System.Windows.Forms.CheckBox();
            this.panelOnlyDM100_2 = new System.Windows.Forms.Panel();
            this.panelBack.SuspendLayout();
            this.groupBoxCodeQualityEnabled.SuspendLayout();
            this.groupBoxIlluminationSettingNew.SuspendLayout();
            this.panelCustom.SuspendLayout();
            this.groupBoxCustom.SuspendLayout();
            this.groupBoxCalibration.SuspendLayout();
            this.groupBoxIlluminationSetting.SuspendLayout();
            this.groupBoxMode.SuspendLayout();
            this.panelOnlyDm100.SuspendLayout();
            this.panelOnlyDM100_2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxCodeQualityEnabled);
            this.panelBack.Controls.Add(this.groupBoxCodeQualityEnabled);
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(440, 472);
            this.panelBack.TabIndex = 13;
            // 
            // checkBoxCodeQualityEnabled
            // 
            this.checkBoxCodeQualityEnabled.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxCodeQualityEnabled.Location = new System.Drawing.Point(8, 8);
            this.checkBoxCodeQualityEnabled.Name = "checkBoxCodeQualityEnabled";
            this.checkBoxCodeQualityEnabled.Size = new System.Drawing.Size(16, 24);
            this.checkBoxCodeQualityEnabled.TabIndex = 1;
            this.checkBoxCodeQualityEnabled.CheckedChanged += new System.EventHandler(this.checkBoxCodeQualityEnabled_CheckedChanged);
            // 
            // groupBoxCodeQualityEnabled
            // 
            this.groupBoxCodeQualityEnabled.Controls.Add(this.groupBoxIlluminationSettingNew);
            this.groupBoxCodeQualityEnabled.Controls.Add(this.groupBoxCalibration);
            this.groupBoxCodeQualityEnabled.Controls.Add(this.groupBoxIlluminationSetting);
            this.groupBoxCodeQualityEnabled.Controls.Add(this.groupBoxMode);
            this.groupBoxCodeQualityEnabled.Location = new System.Drawing.Point(24, 8);
            this.groupBoxCodeQualityEnabled.Name = "groupBoxCodeQualityEnabled";
            this.groupBoxCodeQualityEnabled.Size = new System.Drawing.Size(408, 464);
            this.groupBoxCodeQualityEnabled.TabIndex = 0;
            this.groupBoxCodeQualityEnabled.TabStop = false;
            this.groupBoxCodeQualityEnabled.Text = "Code Quality Enabled";
            // 
            // groupBoxIlluminationSettingNew
            // 
            this.groupBoxIlluminationSettingNew.Controls.Add(this.labelWarning);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.panelCustom);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.pictureBoxWarning);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.checkBoxEnableCustom);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.checkBoxEnable30TNS);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.checkBoxEnable30TEW);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.checkBoxEnable30Q);
            this.groupBoxIlluminationSettingNew.Controls.Add(this.checkBoxEnable90);
            this.groupBoxIlluminationSettingNew.Location = new System.Drawing.Point(8, 232);
            this.groupBoxIlluminationSettingNew.Name = "groupBoxIlluminationSettingNew";
            this.groupBoxIlluminationSettingNew.Size = new System.Drawing.Size(392, 224);
            this.groupBoxIlluminationSettingNew.TabIndex = 4;
            this.groupBoxIlluminationSettingNew.TabStop = false;
            // 
            // labelWarning
            // 
            this.labelWarning.Location = new System.Drawing.Point(272, 24);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(112, 88);
            this.labelWarning.TabIndex = 8;
            this.labelWarning.Text = "label1";
            // 
            // panelCustom
            // 
            this.panelCustom.Controls.Add(this.groupBoxCustom);
            this.panelCustom.Location = new System.Drawing.Point(32, 112);
            this.panelCustom.Name = "panelCustom";
            this.panelCustom.Size = new System.Drawing.Size(352, 104);
            this.panelCustom.TabIndex = 7;
            // 
            // groupBoxCustom
            // 
            this.groupBoxCustom.Controls.Add(this.labelIOLine);
            this.groupBoxCustom.Controls.Add(this.labelLightWavelength);
            this.groupBoxCustom.Controls.Add(this.labelGradeDescriptor);
            this.groupBoxCustom.Controls.Add(this.labelName);
            this.groupBoxCustom.Controls.Add(this.comboBoxIOLine);
            this.groupBoxCustom.Controls.Add(this.textBoxLightWavelength);
            this.groupBoxCustom.Controls.Add(this.textBoxGradeDescriptor);
            this.groupBoxCustom.Controls.Add(this.textBoxName);
            this.groupBoxCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCustom.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCustom.Name = "groupBoxCustom";
            this.groupBoxCustom.Size = new System.Drawing.Size(352, 104);
            this.groupBoxCustom.TabIndex = 6;
            this.groupBoxCustom.TabStop = false;
            this.groupBoxCustom.Text = "groupBox1";
            // 
            // labelIOLine
            // 
            this.labelIOLine.Location = new System.Drawing.Point(232, 72);
            this.labelIOLine.Name = "labelIOLine";
            this.labelIOLine.Size = new System.Drawing.Size(56, 23);
            this.labelIOLine.TabIndex = 7;
            this.labelIOLine.Text = "label4";
            // 
            // labelLightWavelength
            // 
            this.labelLightWavelength.Location = new System.Drawing.Point(8, 72);
            this.labelLightWavelength.Name = "labelLightWavelength";
            this.labelLightWavelength.Size = new System.Drawing.Size(120, 23);
            this.labelLightWavelength.TabIndex = 6;
            this.labelLightWavelength.Text = "label3";
            // 
            // labelGradeDescriptor
            // 
            this.labelGradeDescriptor.Location = new System.Drawing.Point(8, 48);
            this.labelGradeDescriptor.Name = "labelGradeDescriptor";
            this.labelGradeDescriptor.Size = new System.Drawing.Size(120, 23);
            this.labelGradeDescriptor.TabIndex = 5;
            this.labelGradeDescriptor.Text = "label2";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 24);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 23);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "label1";
            // 
            // comboBoxIOLine
            // 
            this.comboBoxIOLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIOLine.Location = new System.Drawing.Point(288, 72);
            this.comboBoxIOLine.Name = "comboBoxIOLine";
            this.comboBoxIOLine.Size = new System.Drawing.Size(56, 21);
            this.comboBoxIOLine.TabIndex = 3;
            this.comboBoxIOLine.SelectedIndexChanged += new System.EventHandler(this.comboBoxIOLine_SelectedIndexChanged);
            // 
            // textBoxLightWavelength
            // 
            this.textBoxLightWavelength.Location = new System.Drawing.Point(128, 72);
            this.textBoxLightWavelength.Name = "textBoxLightWavelength";
            this.textBoxLightWavelength.Size = new System.Drawing.Size(96, 20);
            this.textBoxLightWavelength.TabIndex = 2;
            this.textBoxLightWavelength.Text = "";
            this.textBoxLightWavelength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLightWavelength_KeyDown);
            this.textBoxLightWavelength.Leave += new System.EventHandler(this.textBoxLightWavelength_Leave);
            // 
            // textBoxGradeDescriptor
            // 
            this.textBoxGradeDescriptor.Location = new System.Drawing.Point(128, 48);
            this.textBoxGradeDescriptor.Name = "textBoxGradeDescriptor";
            this.textBoxGradeDescriptor.Size = new System.Drawing.Size(96, 20);
            this.textBoxGradeDescriptor.TabIndex = 1;
            this.textBoxGradeDescriptor.Text = "";
            this.textBoxGradeDescriptor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGradeDescriptor_KeyDown);
            this.textBoxGradeDescriptor.Leave += new System.EventHandler(this.textBoxGradeDescriptor_Leave);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(128, 24);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(216, 20);
            this.textBoxName.TabIndex = 0;
            this.textBoxName.Text = "";
            this.textBoxName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxName_KeyDown);
            this.textBoxName.Leave += new System.EventHandler(this.textBoxName_Leave);
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = (System.Drawing.Image)(resources.GetObject("pictureBoxWarning.Image"));
            this.pictureBoxWarning.Location = new System.Drawing.Point(248, 24);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWarning.TabIndex = 5;
            this.pictureBoxWarning.TabStop = false;
            // 
            // checkBoxEnableCustom
            // 
            this.checkBoxEnableCustom.Location = new System.Drawing.Point(16, 112);
            this.checkBoxEnableCustom.Name = "checkBoxEnableCustom";
            this.checkBoxEnableCustom.Size = new System.Drawing.Size(16, 24);
            this.checkBoxEnableCustom.TabIndex = 4;
            this.checkBoxEnableCustom.CheckedChanged += new System.EventHandler(this.checkBoxEnableCustom_CheckedChanged);
            // 
            // checkBoxEnable30TNS
            // 
            this.checkBoxEnable30TNS.Location = new System.Drawing.Point(16, 88);
            this.checkBoxEnable30TNS.Name = "checkBoxEnable30TNS";
            this.checkBoxEnable30TNS.Size = new System.Drawing.Size(248, 24);
            this.checkBoxEnable30TNS.TabIndex = 3;
            this.checkBoxEnable30TNS.Text = "checkBox4";
            this.checkBoxEnable30TNS.CheckedChanged += new System.EventHandler(this.checkBoxEnable30TNS_CheckedChanged);
            // 
            // checkBoxEnable30TEW
            // 
            this.checkBoxEnable30TEW.Location = new System.Drawing.Point(16, 64);
            this.checkBoxEnable30TEW.Name = "checkBoxEnable30TEW";
            this.checkBoxEnable30TEW.Size = new System.Drawing.Size(248, 24);
            this.checkBoxEnable30TEW.TabIndex = 2;
            this.checkBoxEnable30TEW.Text = "checkBox3";
            this.checkBoxEnable30TEW.CheckedChanged += new System.EventHandler(this.checkBoxEnable30TEW_CheckedChanged);
            // 
            // checkBoxEnable30Q
            // 
            this.checkBoxEnable30Q.Location = new System.Drawing.Point(16, 40);
            this.checkBoxEnable30Q.Name = "checkBoxEnable30Q";
            this.checkBoxEnable30Q.Size = new System.Drawing.Size(232, 24);
            this.checkBoxEnable30Q.TabIndex = 1;
            this.checkBoxEnable30Q.Text = "checkBox2";
            this.checkBoxEnable30Q.CheckedChanged += new System.EventHandler(this.checkBoxEnable30Q_CheckedChanged);
            // 
            // checkBoxEnable90
            // 
            this.checkBoxEnable90.Location = new System.Drawing.Point(16, 16);
            this.checkBoxEnable90.Name = "checkBoxEnable90";
            this.checkBoxEnable90.Size = new System.Drawing.Size(224, 24);
            this.checkBoxEnable90.TabIndex = 0;
            this.checkBoxEnable90.Text = "checkBox1";
            this.checkBoxEnable90.CheckedChanged += new System.EventHandler(this.checkBoxEnable90_CheckedChanged);
            // 
            // groupBoxCalibration
            // 
            this.groupBoxCalibration.Controls.Add(this.pictureBoxUnCal);
            this.groupBoxCalibration.Controls.Add(this.pictureBoxCal);
            this.groupBoxCalibration.Controls.Add(this.labelCalibrate);
            this.groupBoxCalibration.Controls.Add(this.buttonCalibrate);
            this.groupBoxCalibration.Location = new System.Drawing.Point(8, 16);
            this.groupBoxCalibration.Name = "groupBoxCalibration";
            this.groupBoxCalibration.Size = new System.Drawing.Size(392, 56);
            this.groupBoxCalibration.TabIndex = 2;
            this.groupBoxCalibration.TabStop = false;
            // 
            // pictureBoxUnCal
            // 
            this.pictureBoxUnCal.Image = (System.Drawing.Image)(resources.GetObject("pictureBoxUnCal.Image"));
            this.pictureBoxUnCal.Location = new System.Drawing.Point(16, 24);
            this.pictureBoxUnCal.Name = "pictureBoxUnCal";
            this.pictureBoxUnCal.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxUnCal.TabIndex = 3;
            this.pictureBoxUnCal.TabStop = false;
            // 
            // pictureBoxCal
            // 
            this.pictureBoxCal.Image = (System.Drawing.Image)(resources.GetObject("pictureBoxCal.Image"));
            this.pictureBoxCal.Location = new System.Drawing.Point(16, 24);
            this.pictureBoxCal.Name = "pictureBoxCal";
            this.pictureBoxCal.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxCal.TabIndex = 2;
            this.pictureBoxCal.TabStop = false;
            // 
            // labelCalibrate
            // 
            this.labelCalibrate.Location = new System.Drawing.Point(40, 24);
            this.labelCalibrate.Name = "labelCalibrate";
            this.labelCalibrate.Size = new System.Drawing.Size(248, 23);
            this.labelCalibrate.TabIndex = 1;
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Location = new System.Drawing.Point(288, 20);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(96, 24);
            this.buttonCalibrate.TabIndex = 0;
            this.buttonCalibrate.Text = "Calibrate";
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // groupBoxIlluminationSetting
            // 
            this.groupBoxIlluminationSetting.Controls.Add(this.comboBoxIlluminationSetting);
            this.groupBoxIlluminationSetting.Location = new System.Drawing.Point(8, 336);
            this.groupBoxIlluminationSetting.Name = "groupBoxIlluminationSetting";
            this.groupBoxIlluminationSetting.Size = new System.Drawing.Size(392, 56);
            this.groupBoxIlluminationSetting.TabIndex = 3;
            this.groupBoxIlluminationSetting.TabStop = false;
            // 
            // comboBoxIlluminationSetting
            // 
            this.comboBoxIlluminationSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIlluminationSetting.Location = new System.Drawing.Point(136, 24);
            this.comboBoxIlluminationSetting.Name = "comboBoxIlluminationSetting";
            this.comboBoxIlluminationSetting.Size = new System.Drawing.Size(121, 21);
            this.comboBoxIlluminationSetting.TabIndex = 0;
            this.comboBoxIlluminationSetting.SelectedIndexChanged += new System.EventHandler(this.comboBoxIlluminationSetting_SelectedIndexChanged);
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.Controls.Add(this.panelOnlyDM100_2);
            this.groupBoxMode.Controls.Add(this.panelOnlyDm100);
            this.groupBoxMode.Controls.Add(this.labelUnits);
            this.groupBoxMode.Controls.Add(this.comboBoxUnits);
            this.groupBoxMode.Controls.Add(this.radioButtonCCV);
            this.groupBoxMode.Controls.Add(this.checkBoxPCM);
            this.groupBoxMode.Controls.Add(this.labelMinPassGrade);
            this.groupBoxMode.Controls.Add(this.comboBoxMinPassGrade);
            this.groupBoxMode.Controls.Add(this.checkBoxGraphicsEnabled);
            this.groupBoxMode.Location = new System.Drawing.Point(8, 80);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.Size = new System.Drawing.Size(392, 152);
            this.groupBoxMode.TabIndex = 0;
            this.groupBoxMode.TabStop = false;
            // 
            // panelOnlyDm100
            // 
            this.panelOnlyDm100.Controls.Add(this.radioButtonLaserEtch);
            this.panelOnlyDm100.Controls.Add(this.radioButton15415);
            this.panelOnlyDm100.Controls.Add(this.radioButtonDotPeen);
            this.panelOnlyDm100.Location = new System.Drawing.Point(16, 48);
            this.panelOnlyDm100.Name = "panelOnlyDm100";
            this.panelOnlyDm100.Size = new System.Drawing.Size(168, 72);
            this.panelOnlyDm100.TabIndex = 10;
            // 
            // radioButtonLaserEtch
            // 
            this.radioButtonLaserEtch.Location = new System.Drawing.Point(0, 24);
            this.radioButtonLaserEtch.Name = "radioButtonLaserEtch";
            this.radioButtonLaserEtch.Size = new System.Drawing.Size(168, 24);
            this.radioButtonLaserEtch.TabIndex = 4;
            this.radioButtonLaserEtch.Text = "LaserEtch";
            this.radioButtonLaserEtch.CheckedChanged += new System.EventHandler(this.radioButtonLaserEtch_CheckedChanged);
            // 
            // radioButton15415
            // 
            this.radioButton15415.Location = new System.Drawing.Point(0, 0);
            this.radioButton15415.Name = "radioButton15415";
            this.radioButton15415.Size = new System.Drawing.Size(168, 24);
            this.radioButton15415.TabIndex = 3;
            this.radioButton15415.Text = "15415";
            this.radioButton15415.CheckedChanged += new System.EventHandler(this.radioButton15415_CheckedChanged);
            // 
            // radioButtonDotPeen
            // 
            this.radioButtonDotPeen.Location = new System.Drawing.Point(0, 48);
            this.radioButtonDotPeen.Name = "radioButtonDotPeen";
            this.radioButtonDotPeen.Size = new System.Drawing.Size(168, 24);
            this.radioButtonDotPeen.TabIndex = 5;
            this.radioButtonDotPeen.Text = "DotPeen";
            this.radioButtonDotPeen.CheckedChanged += new System.EventHandler(this.radioButtonDotPeen_CheckedChanged);
            // 
            // labelUnits
            // 
            this.labelUnits.Location = new System.Drawing.Point(208, 72);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(112, 23);
            this.labelUnits.TabIndex = 9;
            this.labelUnits.Text = "label1";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.Location = new System.Drawing.Point(320, 72);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(64, 21);
            this.comboBoxUnits.TabIndex = 8;
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // labelMinPassGrade15415
            // 
            this.labelMinPassGrade15415.Location = new System.Drawing.Point(0, 0);
            this.labelMinPassGrade15415.Name = "labelMinPassGrade15415";
            this.labelMinPassGrade15415.Size = new System.Drawing.Size(112, 23);
            this.labelMinPassGrade15415.TabIndex = 7;
            this.labelMinPassGrade15415.Text = "label1";
            // 
            // comboBoxMinPassGrade15415
            // 
            this.comboBoxMinPassGrade15415.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMinPassGrade15415.Location = new System.Drawing.Point(112, 0);
            this.comboBoxMinPassGrade15415.Name = "comboBoxMinPassGrade15415";
            this.comboBoxMinPassGrade15415.Size = new System.Drawing.Size(64, 21);
            this.comboBoxMinPassGrade15415.TabIndex = 6;
            this.comboBoxMinPassGrade15415.SelectedIndexChanged += new System.EventHandler(this.comboBoxMinPassGrade15415_SelectedIndexChanged);
            // 
            // radioButtonCCV
            // 
            this.radioButtonCCV.Location = new System.Drawing.Point(16, 24);
            this.radioButtonCCV.Name = "radioButtonCCV";
            this.radioButtonCCV.Size = new System.Drawing.Size(168, 24);
            this.radioButtonCCV.TabIndex = 2;
            this.radioButtonCCV.Text = "CCV";
            this.radioButtonCCV.CheckedChanged += new System.EventHandler(this.radioButtonCCV_CheckedChanged);
            // 
            // checkBoxPCM
            // 
            this.checkBoxPCM.Location = new System.Drawing.Point(16, 120);
            this.checkBoxPCM.Name = "checkBoxPCM";
            this.checkBoxPCM.Size = new System.Drawing.Size(168, 24);
            this.checkBoxPCM.TabIndex = 0;
            this.checkBoxPCM.Text = "PCM";
            this.checkBoxPCM.CheckedChanged += new System.EventHandler(this.checkBoxPCM_CheckedChanged);
            // 
            // labelMinPassGrade
            // 
            this.labelMinPassGrade.Location = new System.Drawing.Point(208, 24);
            this.labelMinPassGrade.Name = "labelMinPassGrade";
            this.labelMinPassGrade.Size = new System.Drawing.Size(112, 23);
            this.labelMinPassGrade.TabIndex = 3;
            this.labelMinPassGrade.Text = "label1";
            // 
            // comboBoxMinPassGrade
            // 
            this.comboBoxMinPassGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMinPassGrade.Location = new System.Drawing.Point(320, 24);
            this.comboBoxMinPassGrade.Name = "comboBoxMinPassGrade";
            this.comboBoxMinPassGrade.Size = new System.Drawing.Size(64, 21);
            this.comboBoxMinPassGrade.TabIndex = 1;
            this.comboBoxMinPassGrade.SelectedIndexChanged += new System.EventHandler(this.comboBoxMinPassGrade_SelectedIndexChanged);
            // 
            // checkBoxGraphicsEnabled
            // 
            this.checkBoxGraphicsEnabled.Location = new System.Drawing.Point(216, 120);
            this.checkBoxGraphicsEnabled.Name = "checkBoxGraphicsEnabled";
            this.checkBoxGraphicsEnabled.Size = new System.Drawing.Size(168, 24);
            this.checkBoxGraphicsEnabled.TabIndex = 4;
            this.checkBoxGraphicsEnabled.Text = "checkBox1";
            this.checkBoxGraphicsEnabled.CheckedChanged += new System.EventHandler(this.checkBoxGraphicsEnabled_CheckedChanged);
            // 
            // panelOnlyDM100_2
            // 
            this.panelOnlyDM100_2.Controls.Add(this.comboBoxMinPassGrade15415);
            this.panelOnlyDM100_2.Controls.Add(this.labelMinPassGrade15415);
            this.panelOnlyDM100_2.Location = new System.Drawing.Point(208, 48);
            this.panelOnlyDM100_2.Name = "panelOnlyDM100_2";
            this.panelOnlyDM100_2.Size = new System.Drawing.Size(176, 23);
            this.panelOnlyDM100_2.TabIndex = 11;
            // 
            // CodeQualitySettingsPane
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "CodeQualitySettingsPane";
            this.Size = new System.Drawing.Size(456, 504);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CodeQualitySettingsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxCodeQualityEnabled.ResumeLayout(false);
            this.groupBoxIlluminationSettingNew.ResumeLayout(false);
            this.panelCustom.ResumeLayout(false);
            this.groupBoxCustom.ResumeLayout(false);
            this.groupBoxCalibration.ResumeLayout(false);
            this.groupBoxIlluminationSetting.ResumeLayout(false);
            this.groupBoxMode.ResumeLayout(false);
            this.panelOnlyDm100.ResumeLayout(false);
            this.panelOnlyDM100_2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region new Members

        #region static INIT method

        /// <summary>
        /// Rebuilds the binding for the current setup. It clears the parameter list, chooses the
        /// pane Name from the device ID, then fetches each parameter in turn: it shows or hides its
        /// controls, loads its value and subscribes to ValueChanged. It then chooses between the
        /// new and old illumination group and finally subscribes to the Show and State
        /// dependencies. Handlers are added with +=, so each call adds one more subscription, and
        /// UnInitControlValues removes one of each.
        /// </summary>
        private void InitControlValues()
        {
            // Cleared first so that Active, SubscribeDependentParams and
            // UnSubscribeDependentParams see only this setup's parameters.
            mContentParameters.Clear();

            // A missing device ID, or any ID other than the string "14", gives the standard
            // English pane name. "14" gives the DM100 resource name.
            if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
            {
                this.Name = UIResources.GetString("CodeQualitySettingsPaneNameEnglish");
            }
            else
                if (((DisplayParameter)(mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"])).ValueString.Equals("14"))
                {
                    this.Name = UIResources.GetString("CodeQualitySettingsPaneNameEnglishForDM100");
                }
                else
                {
                    this.Name = UIResources.GetString("CodeQualitySettingsPaneNameEnglish");
                }

            // Reset so that CheckCalibration may prompt about missing calibration once more for
            // this setup.
            alreadyWarnedUncalibrated = false;
            bool isDM100 = false;
            if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] != null
                && mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString.Equals("14"))
            {
                isDM100 = true;
            }

            // Set by any of the six mode-area parameters: PCM, mode, both minimum pass grades,
            // units and graphics. At the end it decides whether groupBoxMode shows at all. The
            // enabled flag and the calibration date do not affect it.
            bool parametersPresent = false;


            // set mode from data
            pcmParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[pcmPathId];
            // Added even when null. The loops that read mContentParameters skip null entries.
            mContentParameters.Add(pcmParameter);
            if (pcmParameter == null)
            {
                this.checkBoxPCM.Visible = false;
            }
            else
            {
                parametersPresent = true;
                this.checkBoxPCM.Visible = true;
                // Setting Checked raises checkBoxPCM_CheckedChanged when the state changes, which
                // writes the same value back. This happens before the ValueChanged subscription on
                // the next line.
                this.checkBoxPCM.Checked = pcmParameter.Value;
                pcmParameter.ValueChanged += new ParameterValueChangedHandler(pcmParameter_ValueChanged);
            }


            // set quality mode used on run mode screen and saved in expression files etc
            codeQualityEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityEnabledPathId];
            mContentParameters.Add(codeQualityEnabledParameter);
            if (codeQualityEnabledParameter == null)
            {
                this.checkBoxCodeQualityEnabled.Visible = false;
                Debug.print(this, Debug.MsgType.Error, "Code Quality Enabled parameter not present for setup");
            }
            else
            {
                this.checkBoxCodeQualityEnabled.Visible = true;
                bool value = codeQualityEnabledParameter.Value;
                this.checkBoxCodeQualityEnabled.Checked = value;
                // The group box follows the flag, so every nested control is disabled with it.
                // codeQualityEnabledParameter_ValueChanged repeats this on later changes.
                this.groupBoxCodeQualityEnabled.Enabled = value;
                codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }


            // set mode from data
            codeQualityModeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityModePathId];
            mContentParameters.Add(codeQualityModeParameter);
            if (codeQualityModeParameter == null)
            {
                // Without the mode parameter only the radio buttons are hidden. The two
                // device-specific panels keep their designer visibility.
                this.radioButtonCCV.Visible = this.radioButton15415.Visible = this.radioButtonLaserEtch.Visible = this.radioButtonDotPeen.Visible = false;
            }
            else
            {
                parametersPresent = true;
                // Both device-specific panels follow isDM100. Inside them, each radio button is
                // also hidden when its item string is missing from the enumeration's Items.
                this.panelOnlyDm100.Visible = this.panelOnlyDM100_2.Visible = isDM100;
                // hide/unhide radio buttons according to defines from main setup
                this.radioButtonCCV.Visible = codeQualityModeParameter.Items.Contains("AIM-DPM Contract Compliant");
                this.radioButton15415.Visible = codeQualityModeParameter.Items.Contains("ISO/IEC 15415");
                this.radioButtonLaserEtch.Visible = codeQualityModeParameter.Items.Contains("AS9132-LaserEtch");
                this.radioButtonDotPeen.Visible = codeQualityModeParameter.Items.Contains("AS9132-DotPeen");

                // ValueDescription is the text of the selected item, and a text matching no case
                // unchecks all four buttons. Checking a button here runs its CheckedChanged
                // handler, which writes the mode back. Checking radioButtonCCV also starts
                // CheckCalibration, which does nothing while the pane is hidden.
                switch (codeQualityModeParameter.ValueDescription)
                {
                    case "AIM-DPM Contract Compliant":
                        {
                            this.radioButtonCCV.Checked = true;
                            break;
                        }
                    case "ISO/IEC 15415":
                        {
                            this.radioButton15415.Checked = true;
                            break;
                        }
                    case "AS9132-LaserEtch":
                        {
                            this.radioButtonLaserEtch.Checked = true;
                            break;
                        }
                    case "AS9132-DotPeen":
                        {
                            this.radioButtonDotPeen.Checked = true;
                            break;
                        }
                    default:
                        {
                            this.radioButtonCCV.Checked = this.radioButton15415.Checked = this.radioButtonLaserEtch.Checked = this.radioButtonDotPeen.Checked = false;
                            break;
                        }
                }

                codeQualityModeParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityModeParameter_ValueChanged);
            }


            // set quality mode used on run mode screen and saved in expression files etc
            codeQualityModeOrigParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityModeOrigPathId];
            // Only watched, never shown. A change to "Calibrate System" opens the calibration
            // dialog, and Calibrate writes this parameter back after calibrating.
            mContentParameters.Add(codeQualityModeOrigParameter);
            if (codeQualityModeOrigParameter != null)
            {
                codeQualityModeOrigParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityModeOrigParameter_ValueChanged);
            }


            enabledLicensesParameter = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enabledLicensesPathId];
            if (enabledLicensesParameter != null)
            {
                enabledLicensesParameter.ValueChanged += new ParameterValueChangedHandler(enabledLicensesParameter_ValueChanged);
            }
            else
            {
                Debug.print(this, Debug.MsgType.Error, "enabledLicensesParameter not present for setup");
            }


            // init calibration
            calibrationDateParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[calibrationDatePathId];
            mContentParameters.Add(calibrationDateParameter);

            if (calibrationDateParameter == null)
            {
                this.labelCalibrate.Visible = false;
                this.pictureBoxCal.Visible = this.pictureBoxUnCal.Visible = false;
            }
            else
            {
                this.labelCalibrate.Visible = true;
                this.pictureBoxCal.Visible = this.pictureBoxUnCal.Visible = true;
                try
                {
                    // The calibrated state is either the literal "System calibrated" or text that
                    // DateTime.Parse accepts. A parse failure, or a null Value failing on Equals,
                    // reaches the catch and shows the uncalibrated icon and label.
                    if (calibrationDateParameter.Value.Equals("System calibrated"))
                    {
                        labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrateCalibrated");
                        pictureBoxCal.BringToFront();
                    }
                    else
                    {
                        // DateTime.Parse uses the current culture, so the stored text is read in
                        // whatever date format the running culture expects.
                        DateTime calDate = DateTime.Parse(calibrationDateParameter.Value);
                        // The label shows the parsed DateTime through its default ToString, in the
                        // current culture's format, not the stored text verbatim.
                        labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrate") + " " + calDate;
                        pictureBoxCal.BringToFront();
                    }
                }
                catch (Exception)
                {
                    labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrateUncalibrated");
                    pictureBoxUnCal.BringToFront();
                }

                if (enabledLicensesParameter != null)
                {
                    Regex myRegex = new Regex("HHVerification");
                    bool isContainedHHV = myRegex.IsMatch(enabledLicensesParameter.Value);
                }

                // Subscribed only when the parameter exists. calibrationDateParameter_ValueChanged
                // repeats the same three-way display.
                calibrationDateParameter.ValueChanged += new ParameterValueChangedHandler(calibrationDateParameter_ValueChanged);

            }

            // min pass grade
            minPassGradeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[minPassGradePathId];
            mContentParameters.Add(minPassGradeParameter);
            if (minPassGradeParameter == null)
            {
                this.labelMinPassGrade.Visible = false;
                this.comboBoxMinPassGrade.Visible = false;
                Debug.print(this, Debug.MsgType.Error, "minPassGradeParameter missing for setup");
            }
            else
            {
                parametersPresent = true;
                this.labelMinPassGrade.Visible = true;
                this.comboBoxMinPassGrade.Visible = true;

                // Cleared first so that a second initialization does not append to the previous
                // list. The item order must match the enumeration's Items, because the selected
                // index is stored unchanged as Value.
                comboBoxMinPassGrade.Items.Clear();

                string[] itDorig = (string[])minPassGradeParameter.Items.ToArray(typeof(String));
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxMinPassGrade.Items.Add(itemOrData);
                }

                // The selection is set before subscribing. A SelectedIndexChanged raised here
                // writes that same index back to the parameter.
                comboBoxMinPassGrade.SelectedIndex = minPassGradeParameter.Value;
                minPassGradeParameter.ValueChanged += new ParameterValueChangedHandler(minPassGradeParameter_ValueChanged);
            }

            // min pass grade for iso 15415
            minPassGrade15415Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[minPassGrade15415PathId];
            mContentParameters.Add(minPassGrade15415Parameter);
            if (minPassGrade15415Parameter == null)
            {
                this.labelMinPassGrade15415.Visible = false;
                this.comboBoxMinPassGrade15415.Visible = false;
                Debug.print(this, Debug.MsgType.Error, "minPassGrade15415Parameter missing for setup");
            }
            else
            {
                parametersPresent = true;
                this.labelMinPassGrade15415.Visible = true;
                this.comboBoxMinPassGrade15415.Visible = true;

                // Same rebuild as the minimum pass grade combo above, for the ISO 15415 grade
                // list.
                comboBoxMinPassGrade15415.Items.Clear();

                string[] itDorig = (string[])minPassGrade15415Parameter.Items.ToArray(typeof(String));
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxMinPassGrade15415.Items.Add(itemOrData);
                }

                comboBoxMinPassGrade15415.SelectedIndex = minPassGrade15415Parameter.Value;
                minPassGrade15415Parameter.ValueChanged += new ParameterValueChangedHandler(minPassGrade15415Parameter_ValueChanged);
            }

            // units for laser etch
            unitsParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[unitsPathId];
            mContentParameters.Add(unitsParameter);
            if (unitsParameter == null)
            {
                this.labelUnits.Visible = false;
                this.comboBoxUnits.Visible = false;
                Debug.print(this, Debug.MsgType.Error, "unitsParameter missing for setup");
            }
            else
            {
                parametersPresent = true;
                this.labelUnits.Visible = true;
                this.comboBoxUnits.Visible = true;

                // Same rebuild for the units list. The index written back by
                // comboBoxUnits_SelectedIndexChanged relies on this order matching Items.
                comboBoxUnits.Items.Clear();

                string[] itDorig = (string[])unitsParameter.Items.ToArray(typeof(String));
                Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                foreach (string s in itDorig)
                {
                    MatchCollection theMatches = myRegex.Matches(s);
                    string theText1 = "";
                    for (int i = 0; i < theMatches.Count; i++)
                        theText1 += theMatches[i].Value;
                    string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                    if (itemOrData == null)
                    {
                        itemOrData = s;
                    }
                    this.comboBoxUnits.Items.Add(itemOrData);
                }

                comboBoxUnits.SelectedIndex = unitsParameter.Value;
                unitsParameter.ValueChanged += new ParameterValueChangedHandler(unitsParameter_ValueChanged);
            }

            // graphics options
            graphicsOptionsParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[graphicsOptionsPathId];
            mContentParameters.Add(graphicsOptionsParameter);
            if (graphicsOptionsParameter == null)
            {
                this.checkBoxGraphicsEnabled.Visible = false;
                Debug.print(this, Debug.MsgType.Error, "graphicsOptionsParameter missing for setup");
            }
            else
            {
                parametersPresent = true;
                this.checkBoxGraphicsEnabled.Visible = true;
                // Loading Checked may run checkBoxGraphicsEnabled_CheckedChanged, which writes the
                // same value back.
                this.checkBoxGraphicsEnabled.Checked = graphicsOptionsParameter.Value;

                graphicsOptionsParameter.ValueChanged += new ParameterValueChangedHandler(graphicsOptionsParameter_ValueChanged);

            }
            // Hides the whole mode group only when none of the six mode-area parameters was found.
            this.groupBoxMode.Visible = parametersPresent;

            // Inizializzazione dei nuovi controlli.
            bool newIllumination = false;
            // Any one of the five Enabled parameters sets newIllumination. The warning label and
            // icon follow enable90Parameter alone.
            enable90Parameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enable90PathId];
            mContentParameters.Add(enable90Parameter);
            if (enable90Parameter == null)
            {
                this.checkBoxEnable90.Visible = false;
                this.labelWarning.Visible = this.pictureBoxWarning.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "enable90Parameter missing for setup");
            }
            else
            {
                newIllumination = true;
                this.checkBoxEnable90.Visible = true;
                this.labelWarning.Visible = true;
                this.pictureBoxWarning.Visible = true;
                checkBoxEnable90.Checked = enable90Parameter.Value;
                enable90Parameter.ValueChanged += new ParameterValueChangedHandler(enable90Parameter_ValueChanged);
            }

            enable30QParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enable30QPathId];
            mContentParameters.Add(enable30QParameter);
            if (enable30QParameter == null)
            {
                this.checkBoxEnable30Q.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "enable30QParameter missing for setup");
            }
            else
            {
                newIllumination = true;
                this.checkBoxEnable30Q.Visible = true;
                checkBoxEnable30Q.Checked = enable30QParameter.Value;
                enable30QParameter.ValueChanged += new ParameterValueChangedHandler(enable30QParameter_ValueChanged);
            }

            enable30TEWParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enable30TEWPathId];
            mContentParameters.Add(enable30TEWParameter);
            if (enable30TEWParameter == null)
            {
                this.checkBoxEnable30TEW.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "enable30TEWParameter missing for setup");
            }
            else
            {
                newIllumination = true;
                this.checkBoxEnable30TEW.Visible = true;
                checkBoxEnable30TEW.Checked = enable30TEWParameter.Value;
                enable30TEWParameter.ValueChanged += new ParameterValueChangedHandler(enable30TEWParameter_ValueChanged);
            }

            enable30TNSParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enable30TNSPathId];
            mContentParameters.Add(enable30TNSParameter);
            if (enable30TNSParameter == null)
            {
                this.checkBoxEnable30TNS.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "enable30TNSParameter missing for setup");
            }
            else
            {
                newIllumination = true;
                this.checkBoxEnable30TNS.Visible = true;
                checkBoxEnable30TNS.Checked = enable30TNSParameter.Value;
                enable30TNSParameter.ValueChanged += new ParameterValueChangedHandler(enable30TNSParameter_ValueChanged);
            }

            enableCustomParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enableCustomPathId];
            mContentParameters.Add(enableCustomParameter);
            if (enableCustomParameter == null)
            {
                this.checkBoxEnableCustom.Visible = false;
                // Without the enable flag, the whole custom panel is hidden, whatever the four
                // custom fields below contain.
                this.panelCustom.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "enableCustomParameter missing for setup");
            }
            else
            {
                newIllumination = true;
                this.checkBoxEnableCustom.Visible = true;
                this.panelCustom.Visible = true;
                checkBoxEnableCustom.Checked = enableCustomParameter.Value;
                enableCustomParameter.ValueChanged += new ParameterValueChangedHandler(enableCustomParameter_ValueChanged);
            }

            customNameParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[customNamePathId];
            mContentParameters.Add(customNameParameter);
            if (customNameParameter == null)
            {
                this.textBoxName.Visible = false;
                this.labelName.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "customNameParameter missing for setup");
            }
            else
            {
                this.labelName.Visible = true;
                this.textBoxName.Visible = true;
                // MaxLength comes from the parameter's Length, so typing in the box is limited to
                // what the parameter holds. Text assigned by code is not limited by it.
                textBoxName.MaxLength = customNameParameter.Length;
                textBoxName.Text = customNameParameter.Value;
                customNameParameter.ValueChanged += new ParameterValueChangedHandler(customNameParameter_ValueChanged);
            }

            customGradeDescriptorParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[customGradeDescriptorPathId];
            mContentParameters.Add(customGradeDescriptorParameter);
            if (customGradeDescriptorParameter == null)
            {
                this.textBoxGradeDescriptor.Visible = false;
                this.labelGradeDescriptor.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "customGradeDescriptorParameter missing for setup");
            }
            else
            {
                this.labelGradeDescriptor.Visible = true;
                this.textBoxGradeDescriptor.Visible = true;
                textBoxGradeDescriptor.MaxLength = customGradeDescriptorParameter.Length;
                textBoxGradeDescriptor.Text = customGradeDescriptorParameter.Value;
                customGradeDescriptorParameter.ValueChanged += new ParameterValueChangedHandler(customGradeDescriptorParameter_ValueChanged);
            }

            customLightWavelengthParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[customLightWavelengthPathId];
            mContentParameters.Add(customLightWavelengthParameter);
            if (customLightWavelengthParameter == null)
            {
                this.textBoxLightWavelength.Visible = false;
                this.labelLightWavelength.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "customLightWavelengthParameter missing for setup");
            }
            else
            {
                this.labelLightWavelength.Visible = true;
                this.textBoxLightWavelength.Visible = true;
                // No MaxLength applies here. The parse on commit in textBoxLightWavelength_Leave
                // or KeyDown is the only check on what is typed.
                textBoxLightWavelength.Text = customLightWavelengthParameter.Value.ToString();
                customLightWavelengthParameter.ValueChanged += new ParameterValueChangedHandler(customLightWavelengthParameter_ValueChanged);
            }

            customIOLineParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[customIOLinePathId];
            mContentParameters.Add(customIOLineParameter);
            if (customIOLineParameter == null)
            {
                this.comboBoxIOLine.Visible = false;
                this.labelIOLine.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.Debug.MsgType.Error, "customIOLineParameter missing for setup");
            }
            else
            {
                // Cleared each time so that a second initialization builds a fresh list instead of
                // adding to the old one.
                this.comboBoxIOLine.Items.Clear();
                this.labelIOLine.Visible = true;
                this.comboBoxIOLine.Visible = true;

                ArrayList list = new ArrayList();
                // Builds one string for each allowed value from Min to Max inclusive, in steps of
                // Step. For example, Min 1, Max 4, Step 1 gives "1", "2", "3", "4", and Min 0, Max
                // 4, Step 2 gives "0", "2", "4".
                for (int i = customIOLineParameter.Min; i <= customIOLineParameter.Max; i = i + customIOLineParameter.Step)
                {
                    list.Add(i.ToString());
                }

                comboBoxIOLine.Items.AddRange(list.ToArray());
                // The selection is made by matching Value's string form against these items. A
                // Value that is not on the Min-to-Max grid matches no item.
                this.comboBoxIOLine.SelectedItem = customIOLineParameter.Value.ToString();
                customIOLineParameter.ValueChanged += new ParameterValueChangedHandler(customIOLineParameter_ValueChanged);
            }

            // old illumination setting, used when none of the new illumination parameters is present
            illuminationSettingParameter = null;
            // illuminationSettingParameter was just set to null. So whenever the new group is in
            // use, UnInitControlValues, SetLanguage and paramToSubscribe_ValueChanged skip the old
            // combo entirely.
            if (newIllumination)
            {
                this.groupBoxIlluminationSetting.Visible = false;
                this.groupBoxIlluminationSettingNew.Visible = true;
            }
            else
            {
                this.groupBoxIlluminationSettingNew.Visible = false;
                illuminationSettingParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[illuminationSettingPathId];
                // Added to mContentParameters only on this branch, so its Show and State
                // dependencies are watched only when the old group is in use.
                mContentParameters.Add(illuminationSettingParameter);
                if (illuminationSettingParameter == null)
                {
                    this.groupBoxIlluminationSetting.Visible = false;
                }
                else
                {
                    this.groupBoxIlluminationSetting.Visible = true;

                    comboBoxIlluminationSetting.Items.Clear();

                    string[] itDorig = (string[])illuminationSettingParameter.Items.ToArray(typeof(String));
                    Regex myRegex = new Regex(@"[A-Za-z0-9]*");

                    foreach (string s in itDorig)
                    {
                        MatchCollection theMatches = myRegex.Matches(s);
                        string theText1 = "";
                        for (int i = 0; i < theMatches.Count; i++)
                            theText1 += theMatches[i].Value;
                        string itemOrData = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(theText1);
                        if (itemOrData == null)
                        {
                            itemOrData = s;
                        }
                        comboBoxIlluminationSetting.Items.Add(itemOrData);
                    }

                    // Same key-stripping rebuild as SetLanguage. The stored index selects the
                    // entry, and SelectedIndexChanged may write it back.
                    comboBoxIlluminationSetting.SelectedIndex = illuminationSettingParameter.Value;
                    illuminationSettingParameter.ValueChanged += new ParameterValueChangedHandler(illuminationSettingParameter_ValueChanged);
                }
            }
            // Fine inizializzazione dei nuovi controlli.


            this.SubscribeDependentParams();
        }

        /// <summary>
        /// Sets this pane to observe the values of parameters like Show and State of all Contained Parameters
        /// </summary>
        private void SubscribeDependentParams()
        {
            ContentParameterCollection depsOn;

            foreach (ContentParameter contParam in mContentParameters)
            {
                if (contParam == null)
                {
                    continue;
                }

                // A fresh collection for each parameter. It is handed to ExpressionDependsOn for
                // both the Show and the State expression, then read to find the parameters to
                // subscribe to.
                depsOn = new ContentParameterCollection();
                mManager.ExpressionDependsOn(contParam.Show, contParam, depsOn);
                mManager.ExpressionDependsOn(contParam.State, contParam, depsOn);

                foreach (ContentParameter cp in depsOn.ToArray())
                {
                    if (cp != null)
                    {
                        // A parameter that appears in several expressions gets this handler once
                        // for each of them. Every run recomputes all Visible and Enabled states
                        // from scratch, so repeated runs give the same result.
                        cp.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }

            // One direct call applies the current Show and State results to all controls now,
            // without waiting for a dependency to change.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }
        #endregion

        #region static UNINIT method

        private void UnInitControlValues()
        {
            // Each removal builds a new delegate. It still detaches the earlier one, because
            // delegates with the same target and method compare equal.
            if (codeQualityModeParameter != null)
            {
                codeQualityModeParameter.ValueChanged -= new ParameterValueChangedHandler(codeQualityModeParameter_ValueChanged);
            }

            if (codeQualityModeOrigParameter != null)
            {
                codeQualityModeOrigParameter.ValueChanged -= new ParameterValueChangedHandler(codeQualityModeOrigParameter_ValueChanged);
            }

            if (codeQualityEnabledParameter != null)
            {
                codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }

            if (illuminationSettingParameter != null)
            {
                illuminationSettingParameter.ValueChanged -= new ParameterValueChangedHandler(illuminationSettingParameter_ValueChanged);
            }

            if (minPassGradeParameter != null)
            {
                minPassGradeParameter.ValueChanged -= new ParameterValueChangedHandler(minPassGradeParameter_ValueChanged);
            }

            if (minPassGrade15415Parameter != null)
            {
                minPassGrade15415Parameter.ValueChanged -= new ParameterValueChangedHandler(minPassGrade15415Parameter_ValueChanged);
            }

            if (unitsParameter != null)
            {
                unitsParameter.ValueChanged -= new ParameterValueChangedHandler(unitsParameter_ValueChanged);
            }

            if (graphicsOptionsParameter != null)
            {
                graphicsOptionsParameter.ValueChanged -= new ParameterValueChangedHandler(graphicsOptionsParameter_ValueChanged);
            }

            if (enable90Parameter != null)
            {
                enable90Parameter.ValueChanged -= new ParameterValueChangedHandler(enable90Parameter_ValueChanged);
            }
            if (enable30QParameter != null)
            {
                enable30QParameter.ValueChanged -= new ParameterValueChangedHandler(enable30QParameter_ValueChanged);
            }
            if (enable30TEWParameter != null)
            {
                enable30TEWParameter.ValueChanged -= new ParameterValueChangedHandler(enable30TEWParameter_ValueChanged);
            }
            if (enable30TNSParameter != null)
            {
                enable30TNSParameter.ValueChanged -= new ParameterValueChangedHandler(enable30TNSParameter_ValueChanged);
            }
            if (enableCustomParameter != null)
            {
                enableCustomParameter.ValueChanged -= new ParameterValueChangedHandler(enableCustomParameter_ValueChanged);
            }
            if (customNameParameter != null)
            {
                customNameParameter.ValueChanged -= new ParameterValueChangedHandler(customNameParameter_ValueChanged);
            }
            if (customGradeDescriptorParameter != null)
            {
                customGradeDescriptorParameter.ValueChanged -= new ParameterValueChangedHandler(customGradeDescriptorParameter_ValueChanged);
            }
            if (customLightWavelengthParameter != null)
            {
                customLightWavelengthParameter.ValueChanged -= new ParameterValueChangedHandler(customLightWavelengthParameter_ValueChanged);
            }
            if (customIOLineParameter != null)
            {
                customIOLineParameter.ValueChanged -= new ParameterValueChangedHandler(customIOLineParameter_ValueChanged);
            }

            // Needs mContentParameters to still hold the parameters that were subscribed. It has
            // to run before any later InitControlValues clears that list.
            UnSubscribeDependentParams();
        }

        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection depsOn;

            foreach (ContentParameter contParam in mContentParameters)
            {
                if (contParam == null)
                {
                    continue;
                }

                depsOn = new ContentParameterCollection();
                // Recomputes the dependency sets the same way as SubscribeDependentParams. Each
                // handler is removed only if the expressions still name the same parameters as
                // when it was added.
                mManager.ExpressionDependsOn(contParam.Show, contParam, depsOn);
                mManager.ExpressionDependsOn(contParam.State, contParam, depsOn);

                foreach (ContentParameter cp in depsOn.ToArray())
                {
                    if (cp != null)
                    {
                        cp.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }
        }

        #endregion

        private void CodeQualitySettingsPane_Layout(object sender, LayoutEventArgs e)
        {
        }

        [Browsable(true),
         DescriptionAttribute("This is the name of the pane as it shold appear in the applications menu"),
         CategoryAttribute("Appearance")]
        public override String MenuItemName
        {
            get
            {
                // Set by the constructor and refreshed by SetLanguage, so it follows the current
                // language.
                return mMenuItemName;
            }
        }

        private bool mAdvanced = false;
        public override bool Advanced
        {
            get { return mAdvanced; }
            set
            {
                mAdvanced = value;
            }
        }

        /// <summary>
        /// Necessary because Manager isn't really a parameter.
        /// </summary>
        [Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")]
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // A non-null manager is stored and, if it already has a SetupContainer, bound at
                // once. A null assignment unbinds the previous manager's parameters but keeps
                // mManager, so handlers still attached can still reach it.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        InitControlValues();
                    }
                }
                else
                {
                    if (mManager != null)
                    {
                        UnInitControlValues();
                    }
                }
            }
        }

        [Browsable(true),
         DescriptionAttribute("This is the dockstyle that the pane was designed to have"),
         CategoryAttribute("Layout")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                // None, so the pane keeps the fixed 456 by 504 size it has in InitializeComponent
                // instead of docking.
                return DockStyle.None;
            }
        }

        #endregion

        /// <summary>
        /// Turns each bound parameter's Show expression into Visible and its State expression into
        /// Enabled for its controls. Parameters that were not found are skipped and keep the
        /// visibility InitControlValues gave them. Sender and arguments are ignored, which is why
        /// SubscribeDependentParams can call it directly.
        /// </summary>
        private void paramToSubscribe_ValueChanged(Object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            if (this.pcmParameter != null)
            {
                this.checkBoxPCM.Visible = mManager.EvaluateExpression(pcmParameter.Show, pcmParameter);
                this.checkBoxPCM.Enabled = mManager.EvaluateExpression(pcmParameter.State, pcmParameter);
            }
            if (this.codeQualityModeParameter != null)
            {
                bool show = mManager.EvaluateExpression(codeQualityModeParameter.Show, codeQualityModeParameter);
                // A button needs both a true Show result and its item in the enumeration, so a
                // mode missing from Items stays hidden even when Show is true.
                this.radioButtonCCV.Visible = show && codeQualityModeParameter.Items.Contains("AIM-DPM Contract Compliant");
                this.radioButton15415.Visible = show && codeQualityModeParameter.Items.Contains("ISO/IEC 15415");
                this.radioButtonLaserEtch.Visible = show && codeQualityModeParameter.Items.Contains("AS9132-LaserEtch");
                this.radioButtonDotPeen.Visible = show && codeQualityModeParameter.Items.Contains("AS9132-DotPeen");
                // All four mode buttons share one Enabled value taken from the State expression.
                this.radioButtonCCV.Enabled = this.radioButton15415.Enabled = this.radioButtonLaserEtch.Enabled = this.radioButtonDotPeen.Enabled
                    = mManager.EvaluateExpression(codeQualityModeParameter.State, codeQualityModeParameter);
            }
            if (this.illuminationSettingParameter != null)
            {
                this.comboBoxIlluminationSetting.Visible = mManager.EvaluateExpression(illuminationSettingParameter.Show, illuminationSettingParameter);
                this.comboBoxIlluminationSetting.Enabled = mManager.EvaluateExpression(illuminationSettingParameter.State, illuminationSettingParameter);
            }
            if (this.minPassGradeParameter != null)
            {
                this.labelMinPassGrade.Visible = this.comboBoxMinPassGrade.Visible = mManager.EvaluateExpression(minPassGradeParameter.Show, minPassGradeParameter);
                this.labelMinPassGrade.Enabled = this.comboBoxMinPassGrade.Enabled = mManager.EvaluateExpression(minPassGradeParameter.State, minPassGradeParameter);
            }
            if (this.minPassGrade15415Parameter != null)
            {
                this.labelMinPassGrade15415.Visible = this.comboBoxMinPassGrade15415.Visible = mManager.EvaluateExpression(minPassGrade15415Parameter.Show, minPassGrade15415Parameter);
                this.labelMinPassGrade15415.Enabled = this.comboBoxMinPassGrade15415.Enabled = mManager.EvaluateExpression(minPassGrade15415Parameter.State, minPassGrade15415Parameter);
            }
            if (this.unitsParameter != null)
            {
                this.labelUnits.Visible = this.comboBoxUnits.Visible = mManager.EvaluateExpression(unitsParameter.Show, unitsParameter);
                this.labelUnits.Enabled = this.comboBoxUnits.Enabled = mManager.EvaluateExpression(unitsParameter.State, unitsParameter);
            }
            if (this.graphicsOptionsParameter != null)
            {
                this.checkBoxGraphicsEnabled.Visible = mManager.EvaluateExpression(graphicsOptionsParameter.Show, graphicsOptionsParameter);
                this.checkBoxGraphicsEnabled.Enabled = mManager.EvaluateExpression(graphicsOptionsParameter.State, graphicsOptionsParameter);
            }
            if (this.codeQualityEnabledParameter != null)
            {
                this.checkBoxCodeQualityEnabled.Visible = mManager.EvaluateExpression(codeQualityEnabledParameter.Show, codeQualityEnabledParameter);
                this.checkBoxCodeQualityEnabled.Enabled = mManager.EvaluateExpression(codeQualityEnabledParameter.State, codeQualityEnabledParameter);
            }
            if (this.enable90Parameter != null)
            {
                this.checkBoxEnable90.Visible = mManager.EvaluateExpression(enable90Parameter.Show, enable90Parameter);
                this.checkBoxEnable90.Enabled = mManager.EvaluateExpression(enable90Parameter.State, enable90Parameter);
            }
            if (this.enable30QParameter != null)
            {
                this.checkBoxEnable30Q.Visible = mManager.EvaluateExpression(enable30QParameter.Show, enable30QParameter);
                this.checkBoxEnable30Q.Enabled = mManager.EvaluateExpression(enable30QParameter.State, enable30QParameter);
            }
            if (this.enable30TEWParameter != null)
            {
                this.checkBoxEnable30TEW.Visible = mManager.EvaluateExpression(enable30TEWParameter.Show, enable30TEWParameter);
                this.checkBoxEnable30TEW.Enabled = mManager.EvaluateExpression(enable30TEWParameter.State, enable30TEWParameter);
            }
            if (this.enable30TNSParameter != null)
            {
                this.checkBoxEnable30TNS.Visible = mManager.EvaluateExpression(enable30TNSParameter.Show, enable30TNSParameter);
                this.checkBoxEnable30TNS.Enabled = mManager.EvaluateExpression(enable30TNSParameter.State, enable30TNSParameter);
            }
            if (this.enableCustomParameter != null)
            {
                // The custom panel is shown and enabled together with its check box.
                this.checkBoxEnableCustom.Visible = this.panelCustom.Visible = mManager.EvaluateExpression(enableCustomParameter.Show, enableCustomParameter);
                this.checkBoxEnableCustom.Enabled = this.panelCustom.Enabled = mManager.EvaluateExpression(enableCustomParameter.State, enableCustomParameter);
            }
            if (this.customNameParameter != null)
            {
                this.textBoxName.Visible = this.labelName.Visible = mManager.EvaluateExpression(customNameParameter.Show, customNameParameter);
                this.textBoxName.Enabled = this.labelName.Enabled = mManager.EvaluateExpression(customNameParameter.State, customNameParameter);
            }
            if (this.customGradeDescriptorParameter != null)
            {
                this.textBoxGradeDescriptor.Visible = this.labelGradeDescriptor.Visible = mManager.EvaluateExpression(customGradeDescriptorParameter.Show, customGradeDescriptorParameter);
                this.textBoxGradeDescriptor.Enabled = this.labelGradeDescriptor.Enabled = mManager.EvaluateExpression(customGradeDescriptorParameter.State, customGradeDescriptorParameter);
            }
            if (this.customLightWavelengthParameter != null)
            {
                this.textBoxLightWavelength.Visible = this.labelLightWavelength.Visible = mManager.EvaluateExpression(customLightWavelengthParameter.Show, customLightWavelengthParameter);
                this.textBoxLightWavelength.Enabled = this.labelLightWavelength.Enabled = mManager.EvaluateExpression(customLightWavelengthParameter.State, customLightWavelengthParameter);
            }
            if (this.customIOLineParameter != null)
            {
                this.comboBoxIOLine.Visible = this.labelIOLine.Visible = mManager.EvaluateExpression(customIOLineParameter.Show, customIOLineParameter);
                this.comboBoxIOLine.Enabled = this.labelIOLine.Enabled = mManager.EvaluateExpression(customIOLineParameter.State, customIOLineParameter);
            }
        }

        #region code quality settings
        /// <summary>
        /// Mirrors a device-side mode change into the radio buttons. Checking a button runs its
        /// CheckedChanged handler, which writes the same index back, and checking radioButtonCCV
        /// also starts a calibration check.
        /// </summary>
        private void codeQualityModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            switch (codeQualityModeParameter.ValueDescription)
            {
                case "AIM-DPM Contract Compliant":
                    {
                        this.radioButtonCCV.Checked = true;
                        break;
                    }
                case "ISO/IEC 15415":
                    {
                        this.radioButton15415.Checked = true;
                        break;
                    }
                case "AS9132-LaserEtch":
                    {
                        this.radioButtonLaserEtch.Checked = true;
                        break;
                    }
                case "AS9132-DotPeen":
                    {
                        this.radioButtonDotPeen.Checked = true;
                        break;
                    }
                default:
                    {
                        this.radioButtonCCV.Checked = this.radioButton15415.Checked = this.radioButtonLaserEtch.Checked = this.radioButtonDotPeen.Checked = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// runs calibration checking in a thread to return without locking UI
        /// </summary>
        private void radioButtonCCV_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only becoming checked acts; the uncheck that happens when another mode is chosen
            // does nothing. So each switch writes the mode once, from the newly checked button.
            if (this.radioButtonCCV.Checked)
            {
                // The check starts on a new thread, and CheckCalibration reposts itself to the UI
                // thread with BeginInvoke. It therefore runs after this handler has returned and
                // after the mode below has been written.
                Thread checkCalThread = new Thread(new ThreadStart(this.CheckCalibration));
                checkCalThread.Start();
                codeQualityModeParameter.Value = codeQualityModeParameter.Items.IndexOf(
                        "AIM-DPM Contract Compliant");

                Debug.print(this, Debug.MsgType.Error, Environment.StackTrace);

                // These three share panelOnlyDm100, not radioButtonCCV's container, so WinForms
                // does not clear them by itself.
                this.radioButton15415.Checked = this.radioButtonDotPeen.Checked = this.radioButtonLaserEtch.Checked = false;
            }
        }

        /// <summary>
        /// checks to see if calibration is present/recent, called in a thread
        /// </summary>
        private void CheckCalibration()
        {
            // When called from a worker thread it queues itself on the UI thread and returns, and
            // the queued call does the work. A pane that is not visible shows no prompt.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.CheckCalibration));
                return;
            }

            if (!this.Visible)
            {
                return;
            }

            try
            {
                // A date that parses leaves the display as it is. Only a missing or unparsable
                // value reaches the catch.
                if(calibrationDateParameter.Value.Equals("System calibrated"))
                {
                    labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrateCalibrated");
                    pictureBoxCal.BringToFront();
                }
                else
                {
                    DateTime calDate = DateTime.Parse(calibrationDateParameter.Value);
                }
            }
            catch (Exception)
            {
                // Fix for warning message appears many time
                if (this.alreadyWarnedUncalibrated)
                {
                    return;
                }
                
                // The flag is set before the prompt, so a second check queued while the message
                // box is open returns early. Only InitControlValues clears it, so the prompt
                // appears at most once per setup binding.
                this.alreadyWarnedUncalibrated = true;

                DialogResult ret = MessageBox.Show(this,
                    Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("MessageBoxCalibrate"),
                    Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("Error"),
                    MessageBoxButtons.YesNo);
                // Calibrate is called directly on the UI thread here, so its InvokeRequired branch
                // is skipped.
                if (ret == DialogResult.Yes)
                    Calibrate();
            }

            
        }

        private bool alreadyWarnedUncalibrated = false;

        private void pcmParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // CheckBox raises CheckedChanged only when Checked actually changes. The write-back in
            // checkBoxPCM_CheckedChanged therefore stops the echo after one round.
            this.checkBoxPCM.Checked = pcmParameter.Value;
        }

        private void checkBoxPCM_CheckedChanged(object sender, System.EventArgs e)
        {
            // The PCM check box is hidden when pcmParameter was not found, so this runs only when
            // the parameter exists.
            pcmParameter.Value = this.checkBoxPCM.Checked;
        }

        private void enabledLicensesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// Calibration is started from its own thread so that the click handler returns immediately.
        /// Calibrate then moves its work onto the UI thread.
        /// </summary>
        private void buttonCalibrate_Click(object sender, System.EventArgs e)
        {
            // A new thread for each click. Repeated clicks are settled by the CalDialog check
            // inside Calibrate, which lets only one of them create a dialog.
            Thread calThread = new Thread(new ThreadStart(Calibrate));
            calThread.Start();
        }

        /// <summary>
        /// Moves to the UI thread, then records the enabled flag and the original mode choice. It
        /// shows one modal CalibrationDialog, stores the calibration time on OK, and restores the
        /// recorded mode and flag afterwards, whatever the dialog returned.
        /// </summary>
        private void Calibrate()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.Calibrate));
                return;
            }

            // Without the enabled parameter there is nothing to restore, so no dialog opens.
            if (codeQualityEnabledParameter == null)
            {
                return;
            }

            // regardless Verification Method, we need to remember the following:
            // if user is calibrating in Contract Compliant Verification
            // use wants Verification Method back to Contract Compliant Verification
            // if user is calibrating in Mark Quality Assesement
            // he wants Verification Method back to Mark Quality Assesement
            bool ccv = false;
            bool mqa = false;
            bool enabled = false;

            enabled = codeQualityEnabledParameter.Value;

            // A missing codeQualityModeOrigParameter gives null, which falls to the default case.
            // ccv and mqa then stay false, and the restore below leaves the mode alone.
            switch (codeQualityModeOrigParameter != null ? codeQualityModeOrigParameter.ValueDescription : null)
            {
                case "Contract Compliant Verification":
                    {
                        ccv = true;
                        break;
                    }
                case "Mark Quality Assesement":
                    {
                        mqa = true;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            bool createdCalDialog = false;
            // The check and the creation happen together under calLock, so a concurrent request,
            // such as codeQualityModeOrigParameter_ValueChanged, sees the dialog and creates none.
            // ShowDialog itself runs outside the lock.
            lock (calLock)
            {
                if (this.CalDialog == null)
                {
                    this.CalDialog = new CalibrationDialog(mManager);
                    createdCalDialog = true;
                }
            }

            // Only the caller that created the dialog shows it and later clears it. Any other
            // caller returns at once.
            if (createdCalDialog)
            {

                this.CalDialog.StartPosition = FormStartPosition.CenterParent;
                DialogResult ret = CalDialog.ShowDialog(this);

                if (ret == DialogResult.OK && calibrationDateParameter != null)
                {
                    // DateTime.Now is stored in the current culture's default format, which
                    // DateTime.Parse reads back in calibrationDateParameter_ValueChanged and in
                    // CheckCalibration.
                    calibrationDateParameter.Value = DateTime.Now.ToString();
                    labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrate") + " " + calibrationDateParameter.Value;
                    pictureBoxCal.BringToFront();
                }

                // Runs for every dialog result, Cancel included. Calibrating from any other
                // original mode leaves that parameter as it is.
                if (ccv)
                {
                    codeQualityModeOrigParameter.Value = codeQualityModeOrigParameter.Items.IndexOf(
                    "Contract Compliant Verification");
                }
                else if (mqa)
                {
                    codeQualityModeOrigParameter.Value = codeQualityModeOrigParameter.Items.IndexOf(
                        "Mark Quality Assesement");
                }

                // The enabled flag is written back after the mode, to the value it had before the
                // dialog opened.
                codeQualityEnabledParameter.Value = enabled;

                // Cleared through the locking setter so that the next request can create a new
                // dialog.
                this.CalDialog = null;
            }
        }

        private void illuminationSettingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
			// Parameter-to-combo direction. The combo items follow the enumeration's order, so
			// Value selects the matching entry directly.
			comboBoxIlluminationSetting.SelectedIndex = illuminationSettingParameter.Value;
        }

        private void comboBoxIlluminationSetting_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Because the item order follows the enumeration, the selected index is the value to
			// store.
			illuminationSettingParameter.Value = comboBoxIlluminationSetting.SelectedIndex;
        }

        /// <summary>
        /// Same three-way display as InitControlValues. The literal "System calibrated" shows the
        /// calibrated text. Parsable text shows lblCalibrate followed by the date. Anything else,
        /// or a null value, shows the uncalibrated icon and text.
        /// </summary>
        private void calibrationDateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            try
            {
                if (calibrationDateParameter.Value.Equals("System calibrated"))
                {
                    labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrateCalibrated");
                    pictureBoxCal.BringToFront();
                }
                else
                {
                    DateTime calDate = DateTime.Parse(calibrationDateParameter.Value);
                    labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrate") + " " + calDate;
                    pictureBoxCal.BringToFront();
                }
            }
            catch (Exception)
            {
                labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrateUncalibrated");
                pictureBoxUnCal.BringToFront();
            }
        }


        /// <summary>
        /// Keeps the check box and the group box's enabled state in line with the parameter. When
        /// the flag turns on while radioButtonCCV is selected, it runs the same background
        /// calibration check as selecting that button.
        /// </summary>
        private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            bool check = codeQualityEnabledParameter.Value;
            this.checkBoxCodeQualityEnabled.Checked = check;
            this.groupBoxCodeQualityEnabled.Enabled = check;
            if (check && this.radioButtonCCV.Checked)
            {
                Thread checkCalThread = new Thread(new ThreadStart(this.CheckCalibration));
                checkCalThread.Start();
            }
        }


        private void minPassGradeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
			comboBoxMinPassGrade.SelectedIndex = minPassGradeParameter.Value;
        }

        private void minPassGrade15415Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
			comboBoxMinPassGrade15415.SelectedIndex = minPassGrade15415Parameter.Value;
        }

        private void graphicsOptionsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxGraphicsEnabled.Checked = graphicsOptionsParameter.Value;
        }

        private void comboBoxMinPassGrade_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Stores the index unchanged. It relies on the combo listing the enumeration's items
			// in order, as InitControlValues and SetLanguage build it.
			minPassGradeParameter.Value = comboBoxMinPassGrade.SelectedIndex;
        }

        private void comboBoxMinPassGrade15415_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			minPassGrade15415Parameter.Value = comboBoxMinPassGrade15415.SelectedIndex;
        }

        private void checkBoxGraphicsEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            graphicsOptionsParameter.Value = checkBoxGraphicsEnabled.Checked;
        }

        private void checkBoxCodeQualityEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each write of the parameter can come back through
            // codeQualityEnabledParameter_ValueChanged, which sets Checked to the same value. That
            // raises no further event, because Checked did not change.
            codeQualityEnabledParameter.Value = checkBoxCodeQualityEnabled.Checked;
        }

        /// <summary>
        /// Acts only on becoming checked. The other two buttons in panelOnlyDm100 are cleared by
        /// WinForms, and radioButtonCCV is cleared here because it lives in another container.
        /// </summary>
        private void radioButton15415_CheckedChanged(object sender, System.EventArgs e)
        {
			if (radioButton15415.Checked)
			{
            codeQualityModeParameter.Value = codeQualityModeParameter.Items.IndexOf(
                "ISO/IEC 15415");

			radioButtonCCV.Checked = false;
			}
        }
        
        /// <summary>
        /// Same pattern as radioButton15415_CheckedChanged, with the "AS9132-LaserEtch" item.
        /// </summary>
        private void radioButtonLaserEtch_CheckedChanged(object sender, System.EventArgs e)
        {
			if (radioButtonLaserEtch.Checked)
			{
            codeQualityModeParameter.Value = codeQualityModeParameter.Items.IndexOf(
                "AS9132-LaserEtch");

            radioButtonCCV.Checked = false;
			}
        }

        /// <summary>
        /// Same pattern again, with the "AS9132-DotPeen" item.
        /// </summary>
        private void radioButtonDotPeen_CheckedChanged(object sender, System.EventArgs e)
        {
			if (radioButtonDotPeen.Checked)
			{
            codeQualityModeParameter.Value = codeQualityModeParameter.Items.IndexOf(
                "AS9132-DotPeen");

            radioButtonCCV.Checked = false;
			}
        }

		private void unitsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxUnits.SelectedIndex = unitsParameter.Value;
		}

		private void comboBoxUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stores the index unchanged, relying on the combo listing the units in Items order.
			unitsParameter.Value = comboBoxUnits.SelectedIndex;
		}

        /// <summary>
        /// These handlers copy each new parameter value into its control. The check box handlers
        /// further down write back, and the round trip ends because Checked raises no event when it
        /// is set to the value it already has.
        /// </summary>
        private void enable90Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable90.Checked = enable90Parameter.Value;
        }
        private void enable30QParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable30Q.Checked = enable30QParameter.Value;
        }
        private void enable30TEWParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable30TEW.Checked = enable30TEWParameter.Value;
        }
        private void enable30TNSParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable30TNS.Checked = enable30TNSParameter.Value;
        }
        private void enableCustomParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnableCustom.Checked = enableCustomParameter.Value;
        }
        private void customNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The text boxes commit only on Leave or Enter, so setting Text here does not write
            // back to the parameter.
            textBoxName.Text = customNameParameter.Value;
        }
        private void customGradeDescriptorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxGradeDescriptor.Text = customGradeDescriptorParameter.Value;
        }
        private void customLightWavelengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Shown through ToString, the same form that int.Parse reads back on commit.
            textBoxLightWavelength.Text = customLightWavelengthParameter.Value.ToString();
        }

        private void checkBoxEnable90_CheckedChanged(object sender, System.EventArgs e)
        {
            enable90Parameter.Value = checkBoxEnable90.Checked;
        }
        private void checkBoxEnable30Q_CheckedChanged(object sender, System.EventArgs e)
        {
            enable30QParameter.Value = checkBoxEnable30Q.Checked;
        }
        private void checkBoxEnable30TEW_CheckedChanged(object sender, System.EventArgs e)
        {
            enable30TEWParameter.Value = checkBoxEnable30TEW.Checked;
        }
        private void checkBoxEnable30TNS_CheckedChanged(object sender, System.EventArgs e)
        {
            enable30TNSParameter.Value = checkBoxEnable30TNS.Checked;
        }
        private void checkBoxEnableCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the enable flag is written. The panel's visibility and enabled state come from
            // the Show and State expressions in paramToSubscribe_ValueChanged.
            enableCustomParameter.Value = checkBoxEnableCustom.Checked;
        }
        private void textBoxName_Leave(object sender, System.EventArgs e)
        {
            // Typed text is committed when focus leaves the box or when Enter is pressed. Pressing
            // Enter and then leaving writes the same text twice.
            customNameParameter.Value = textBoxName.Text;
        }
        private void textBoxName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                customNameParameter.Value = textBoxName.Text;
            }
        }
        private void textBoxGradeDescriptor_Leave(object sender, System.EventArgs e)
        {
            // Same commit rule as the name box: on Leave and on Enter.
            customGradeDescriptorParameter.Value = textBoxGradeDescriptor.Text;
        }
        private void textBoxGradeDescriptor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                customGradeDescriptorParameter.Value = textBoxGradeDescriptor.Text;
            }
        }
        private void textBoxLightWavelength_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // int.Parse rejects empty, non-numeric and out-of-range text with FormatException
                // or OverflowException. The catch then puts the stored ValueString back, so typing
                // "12a" reverts the box to the previous number. Anything the parameter setter
                // throws is caught here as well.
                customLightWavelengthParameter.Value = int.Parse(textBoxLightWavelength.Text);
            }
            catch (Exception)
            {
                textBoxLightWavelength.Text = customLightWavelengthParameter.ValueString;
            }
        }
        private void textBoxLightWavelength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    // Same parse-or-revert as textBoxLightWavelength_Leave, applied when Enter is
                    // pressed.
                    customLightWavelengthParameter.Value = int.Parse(textBoxLightWavelength.Text);
                }
                catch (Exception)
                {
                    textBoxLightWavelength.Text = customLightWavelengthParameter.ValueString;
                }
            }
        }
        private void customIOLineParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Selects by string match against the Min-to-Max list built in InitControlValues.
            comboBoxIOLine.SelectedItem = customIOLineParameter.Value.ToString();
        }
        private void comboBoxIOLine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // For a DropDownList combo, Text is the selected item's text. With nothing
                // selected it is empty, int.Parse fails, the error is logged, and the parameter
                // keeps its value.
                customIOLineParameter.Value = int.Parse(this.comboBoxIOLine.Text);
            }
            catch (Exception ex)
            {
                Debug.print(this, Debug.MsgType.Error, ex);
            }
        }

        private void codeQualityModeOrigParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The comparison with "Calibrate System" is exact and case-sensitive.
            // Monitor.IsEntered is true only while the calling thread itself holds calLock.
            string valueDescr = codeQualityModeOrigParameter.ValueDescription;
            // Choosing "Calibrate System" as the mode opens the calibration dialog. It uses the
            // same single-dialog rule as Calibrate. Unlike Calibrate, it does not restore the mode
            // afterwards. The dialog that Calibrate is creating on this thread sets the mode
            // itself; that opens no second dialog.
            if (valueDescr.Equals("Calibrate System") && !Monitor.IsEntered(calLock))
            {
                bool createdCalDialog = false;
                lock (calLock)
                {
                    if (this.CalDialog == null)
                    {
                        this.CalDialog = new CalibrationDialog(mManager);
                        createdCalDialog = true;
                    }
                }

                if (createdCalDialog)
                {

                    this.CalDialog.StartPosition = FormStartPosition.CenterParent;
                    DialogResult ret = CalDialog.ShowDialog(this);

                    if (ret == DialogResult.OK && calibrationDateParameter != null)
                    {
                        // An OK result stores DateTime.Now as text and updates the label and icon,
                        // the same way Calibrate does.
                        calibrationDateParameter.Value = DateTime.Now.ToString();
                        labelCalibrate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblCalibrate") + " " + calibrationDateParameter.Value;
                        pictureBoxCal.BringToFront();

                    }

                    // Cleared only by the caller that created the dialog, through the locking
                    // setter, so later requests can open a new one.
                    this.CalDialog = null;
                }


            }

        }
        #endregion
    }
}
