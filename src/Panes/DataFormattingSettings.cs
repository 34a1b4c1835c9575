/*
 * Binds one symbology's code-parsing parameters to a control where the user builds a
 * data-formatting string from localized field tokens and sets leading text, trailing text, CR/LF
 * and delimiter. Init must run first: it builds parameter paths from the symbology, hides panels
 * whose parameter is missing, fills the controls and subscribes to parameter and manager events;
 * UnInit drops the parameter subscriptions. The parameter stores raw tokens such as <r>,
 * textBoxData shows localized names, and TranslateDataformattingValue and UpdateManual convert
 * between them. Tokens come from the Add button or from drags out of three lists, and read results
 * pick which list rows are bold.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for DataFormattingSettings.
	/// </summary>
	public class DataFormattingSettings : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// These four paths are absolute and are looked up in the manager's main setup rather than
		/// in the setup tree given to Init, so they do not change with the symbology. A missing
		/// entry leaves the matching field null, which only turns off the related bolding or the
		/// Verification tab.
		/// </summary>
		private String codeQualityEnabledPathId = "/Code Quality Settings/Enabled";
		private String codeQualityModePathId = "/Code Quality Settings/Code Quality Mode";
		private String codeQualityVerifyMethodPathId = "/Code Quality Settings/Metric Selection Settings/Verify Method";
		private String pcmPathId = "/Code Quality Settings/Process Control Metrics";

		private System.Windows.Forms.TabControl tabControlFields;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.ListBox listBoxGeneral;
		private System.Windows.Forms.Button buttonSubString;

		private string subStringFieldName = UIResources.GetString("SubString");
		private string fullStringFieldName = UIResources.GetString("FullString");

		/// <summary>
		/// Each path field stays null until Init prefixes it with the symbology, and each parameter
		/// field holds whatever the setup tree returned for that path, null included. The handlers
		/// below read these fields, so Init has to run before the control is used.
		/// </summary>
		private string codeParsingModePathId;
		private EnumerationParameter codeParsingModeParameter;

		private string standardParsingPathId;
		private BooleanParameter standardParsingParameter;

		private string advancedParsingPathId;
		private BooleanParameter advancedParsingParameter;
		
		private string dataFormattingPathId;
		private TextParameter dataFormattingParameter;

		private string headerPathId;
		private TextParameter headerParameter;

		private string trailerPathId;
		private TextParameter trailerParameter;

		private string crlfPathId;
		private BooleanParameter crlfParameter;

		private string dodUidPathId;
		private BooleanParameter dodUidParameter;

		private string delimiterPathId;
		private EnumerationParameter delimiterParameter;

		/// <summary>
		/// Holds the code-parsing parameters in the order Init fetched them, null entries included,
		/// so that SubscribeDependentParams and UnSubscribeDependentParams walk the same set and
		/// skip the nulls. Init clears it first, so a second Init does not keep old entries.
		/// </summary>
		private ArrayList mContentParameters = new ArrayList();

		private BooleanParameter codeQualityEnabledParameter;
		private EnumerationParameter codeQualityModeParameter;
		private EnumerationParameter codeQualityVerifyMethodParameter;
		private BooleanParameter pcmParameter;

		/// <summary>
		/// One dialog instance lives as long as the control, so the sub-string range last confirmed
		/// stays in SubStringText between uses. While that text is empty, adding the sub-string
		/// field is refused with an error box.
		/// </summary>
		private FormSubString subStringDialog = new FormSubString();
		private bool mAdvanced = false;
		/// <summary>
		/// Insertion point for the next token in textBoxData: -1 means append at the end, and any
		/// other value is a character index recorded on a left mouse-up. It is reset to -1 after
		/// every insertion or removal and whenever the text is rebuilt, because an old index would
		/// no longer point at a token boundary in the new text.
		/// </summary>
		private int mDataSelectionStart = -1;

		/// <summary>
		/// One flag per row of listBoxValidation, in row order 0 to 3. CheckValidationFields sets
		/// them from the latest read result, and listBoxValidation_DrawItem draws a row bold when
		/// its flag is true.
		/// </summary>
		private bool EIenabled = false;
		private bool SNenabled = false;
		private bool PNenabled = false;
		private bool UIIenabled = false;
		
        private GroupBox groupBoxFormattingEnabled;
        private CheckBox checkBoxFormattingEnabled;
        private Panel panelData;
        private Panel panelLeadingText;
        private GroupBox groupBoxLeadingText;
        private TextBox textBoxLeadingText;
        private GroupBox groupBoxData;
        private Panel panelTrailingText;
        private GroupBox groupBoxTrailingText;
        private TextBox textBoxTrailingText;
        private CheckBox checkBoxCRLF;
        private TextBox textBoxData;
        private Button buttonAdd;
        private Button buttonRemove;
        private Panel panelPSREInfo;
        private GroupBox groupBoxPSREInfo;
        private Label labelPSREInfo;
        private TabPage tabPageValidation;
        private ListBox listBoxValidation;
        private Panel panelOptions;
        private GroupBox groupBoxOptions;
        private Label labelDelimiter;
        private ComboBox comboBoxDelimiter;
        private Button buttonTest;
        private TextBox textBoxTest;
        private TabPage tabPageVerification;
        private ListBox listBoxVerification;
        private CheckBox checkBoxAdvancedFormattingEnabled;

		private SetupTree mSetup;
		/// <summary>
		/// Supplies the main setup, expression evaluation, read events and the formatting-test
		/// worker. Init stores it before any other step, and SetLanguage, buttonAdd_Click and the
		/// visibility handler read it.
		/// </summary>
		private ManagerBase mManager;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the child controls; no parameter is bound until Init. SetLanguage reads
		/// mManager, so it is meant to run only after Init has set it.
		/// </summary>
		public DataFormattingSettings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Refills the three field lists and all captions from the current resources, then rebuilds
		/// the localized data string and the delimiter rows so they match the language. The list
		/// contents are plain display strings, and the Add, drag and draw handlers recognise
		/// entries by this exact text and by row position, so the order here is part of how those
		/// handlers work.
		/// </summary>
		public void SetLanguage()
		{
			// The device counts as DataMatrix only when /Info/DeviceID exists in the main setup
			// and its text is exactly "14". The null test comes first, so a missing entry just
			// leaves the flag false.
			Boolean isDataMatrix = false;
			if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] != null &&
				mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString.Equals("14"))
			{
				isDataMatrix = true;
			}

			//list of fields
			listBoxGeneral.Items.Clear();
			// Each entry is the resource text wrapped in angle brackets. The first one, the
			// sub-string entry, is matched by this exact text in buttonAdd_Click and
			// textBoxData_DragDrop and replaced there by a version that carries the range.
			listBoxGeneral.Items.Add("<" + UIResources.GetString("SubString") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("FullString") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("DecodeTime") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("TriggerTime") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("Symbology") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("CRLF") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("TAB2") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("SP") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("isym_id") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("mosi") + ">");
			listBoxGeneral.Items.Add("<" + UIResources.GetString("ipos") + ">");

			listBoxValidation.Items.Clear();
			// Rows 0 to 3 correspond, in this order, to EIenabled, SNenabled, PNenabled and
			// UIIenabled in listBoxValidation_DrawItem, so inserting or reordering rows would bold
			// the wrong entries.
			listBoxValidation.Items.Add("<" + UIResources.GetString("va_eid") + ">");
			listBoxValidation.Items.Add("<" + UIResources.GetString("va_sn") + ">");
			listBoxValidation.Items.Add("<" + UIResources.GetString("va_pn") + ">");
			listBoxValidation.Items.Add("<" + UIResources.GetString("va_uii") + ">");

			listBoxVerification.Items.Clear();
			// Row positions drive listBoxVerification_DrawItem. Rows 0 to 13 are the ones checked
			// by CheckIfEntryIsGrade, rows 14 and 15 are bolded by the process-control-metrics
			// rule, and rows 16 to 18 are bolded whenever the code-quality gate there passes.
			// Adding or moving a row shifts every range in that method.
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_lminv") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_lming") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_mod") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpd") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scv") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scg") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_anv") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_ang") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecv") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecg") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gnv") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gng") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_rd") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_pg_vert") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_pg_hori") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_post") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_angt") + ">");
			listBoxVerification.Items.Add("<" + UIResources.GetString("ve_dist") + ">");

			// On DataMatrix devices 27 more rows follow: 19 to 31 for the _15415 group plus
			// ve_extrfg, 32 to 38 for the _le group, 39 to 43 for the first five _dp rows, and 44
			// and 45 for ve_aodv and ve_aodg. These match the index ranges in
			// listBoxVerification_DrawItem. Other devices keep only rows 0 to 18, so the higher
			// ranges are never drawn.
			if (isDataMatrix)
			{
				//Datamatrix-specific VC fields
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_mod_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpd_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scv_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scg_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_anv_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_ang_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecv_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecg_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gnv_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gng_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_rd_15415") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_extrfg") + ">");

				//Datamatrix-specific AS9132 linear fields
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg_le") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scv_le") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scg_le") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfxv_le") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfxg_le") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfyv_le") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfyg_le") + ">");

				//Datamatrix-specific AS9132 2D fields
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg_dp") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fsofv_dp") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fsofg_dp") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpfv_dp") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpfg_dp") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_aodv") + ">");
				listBoxVerification.Items.Add("<" + UIResources.GetString("ve_aodg") + ">");
			}

			checkBoxFormattingEnabled.Text = UIResources.GetString("cbFormattingEnabled");
			groupBoxLeadingText.Text = UIResources.GetString("gbLeadingText");
			groupBoxData.Text = UIResources.GetString("gbData");
			tabPageGeneral.Text = UIResources.GetString("tpGeneral");
			tabPageValidation.Text = UIResources.GetString("tpValidation");
			tabPageVerification.Text = UIResources.GetString("tpMQA");
			buttonSubString.Text = UIResources.GetString("btnSubStringRange");
			buttonAdd.Text = UIResources.GetString("btnAdd");
			buttonRemove.Text = UIResources.GetString("btnRemove");
			groupBoxTrailingText.Text = UIResources.GetString("gbTrailingText");
			checkBoxCRLF.Text = UIResources.GetString("cbCRLF");
			labelPSREInfo.Text = UIResources.GetString("PSREWarning");
			groupBoxOptions.Text = UIResources.GetString("gbOptions");
			labelDelimiter.Text = UIResources.GetString("lblDelimiter");
			buttonTest.Text = UIResources.GetString("btnTest");
			checkBoxAdvancedFormattingEnabled.Text = UIResources.GetString("cbAdvancedFormattingEnabled");

			//re-translate data string
			textBoxData.Clear();
			// The old insertion index is dropped because the text is rebuilt in the new language
			// and may have a different length.
			mDataSelectionStart = -1;
			if (dataFormattingParameter != null)
			{
				// A blank or whitespace-only stored value leaves the box empty instead of being
				// translated.
				if (dataFormattingParameter.Value.Trim().Length != 0)
				{
					textBoxData.Text = TranslateDataformattingValue(dataFormattingParameter.Value);
				}
			}

			//delimiter resources
			if( delimiterParameter != null )
			{
				comboBoxDelimiter.Items.Clear();
				// Each delimiter item becomes a resource key made only of its letters and digits.
				// The pattern matches every run of alphanumerics, plus empty matches that add
				// nothing, and the runs are joined; for example, the item "a-b c" gives the key
				// "abc". When no resource exists for that key, the raw item text is shown.
				string[] arrayValues = (string[]) delimiterParameter.Items.ToArray(typeof(string));
				Regex regex = new Regex(@"[A-Za-z0-9]*");
				foreach(string strItemValue in arrayValues)
				{
					MatchCollection matches = regex.Matches(strItemValue);
					string strResourceArg = "";

					for( int i = 0; i < matches.Count; ++i )
					{
						strResourceArg += matches[i].Value;
					}
					string strTranslation = UIResources.GetString(strResourceArg);
					if( null == strTranslation)
					{
						strTranslation = strItemValue;
					}

					comboBoxDelimiter.Items.Add(strTranslation);
				}

				// Combo rows are added in the same order as the parameter's Items, so the
				// parameter's integer value is used directly as the row index.
				comboBoxDelimiter.SelectedIndex = delimiterParameter.Value;
			}

			// The sub-string dialog keeps its own captions, so it is relocalized here as well.
			subStringDialog.SetLanguage();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer component container only when called from Dispose(), not from
			// the finalizer, then lets the base control release the rest.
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
            this.panelData = new System.Windows.Forms.Panel();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.tabControlFields = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.listBoxGeneral = new System.Windows.Forms.ListBox();
            this.tabPageValidation = new System.Windows.Forms.TabPage();
            this.listBoxValidation = new System.Windows.Forms.ListBox();
            this.tabPageVerification = new System.Windows.Forms.TabPage();
            this.listBoxVerification = new System.Windows.Forms.ListBox();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonSubString = new System.Windows.Forms.Button();
            this.groupBoxFormattingEnabled = new System.Windows.Forms.GroupBox();
            this.panelPSREInfo = new System.Windows.Forms.Panel();
            this.groupBoxPSREInfo = new System.Windows.Forms.GroupBox();
            this.labelPSREInfo = new System.Windows.Forms.Label();
            this.panelLeadingText = new System.Windows.Forms.Panel();
            this.groupBoxLeadingText = new System.Windows.Forms.GroupBox();
            this.textBoxLeadingText = new System.Windows.Forms.TextBox();
            this.checkBoxFormattingEnabled = new System.Windows.Forms.CheckBox();
            this.panelTrailingText = new System.Windows.Forms.Panel();
            this.groupBoxTrailingText = new System.Windows.Forms.GroupBox();
            this.checkBoxCRLF = new System.Windows.Forms.CheckBox();
            this.textBoxTrailingText = new System.Windows.Forms.TextBox();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.textBoxTest = new System.Windows.Forms.TextBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.comboBoxDelimiter = new System.Windows.Forms.ComboBox();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.checkBoxAdvancedFormattingEnabled = new System.Windows.Forms.CheckBox();
            this.panelData.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.tabControlFields.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageValidation.SuspendLayout();
            this.tabPageVerification.SuspendLayout();
            this.groupBoxFormattingEnabled.SuspendLayout();
            this.panelPSREInfo.SuspendLayout();
            this.groupBoxPSREInfo.SuspendLayout();
            this.panelLeadingText.SuspendLayout();
            this.groupBoxLeadingText.SuspendLayout();
            this.panelTrailingText.SuspendLayout();
            this.groupBoxTrailingText.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.groupBoxData);
            this.panelData.Location = new System.Drawing.Point(24, 64);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(408, 264);
            this.panelData.TabIndex = 8;
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.buttonRemove);
            this.groupBoxData.Controls.Add(this.buttonAdd);
            this.groupBoxData.Controls.Add(this.tabControlFields);
            this.groupBoxData.Controls.Add(this.textBoxData);
            this.groupBoxData.Controls.Add(this.buttonSubString);
            this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxData.Location = new System.Drawing.Point(0, 0);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size(408, 264);
            this.groupBoxData.TabIndex = 11;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Data";
            // 
            // buttonRemove
            // 
            this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRemove.Location = new System.Drawing.Point(232, 200);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.TabIndex = 6;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonAdd.Location = new System.Drawing.Point(104, 200);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // tabControlFields
            // 
            this.tabControlFields.Controls.Add(this.tabPageGeneral);
            this.tabControlFields.Controls.Add(this.tabPageValidation);
            this.tabControlFields.Controls.Add(this.tabPageVerification);
            this.tabControlFields.Location = new System.Drawing.Point(8, 16);
            this.tabControlFields.Name = "tabControlFields";
            this.tabControlFields.SelectedIndex = 0;
            this.tabControlFields.Size = new System.Drawing.Size(384, 144);
            this.tabControlFields.TabIndex = 2;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.listBoxGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(376, 118);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // listBoxGeneral
            // 
            this.listBoxGeneral.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxGeneral.Location = new System.Drawing.Point(0, 0);
            this.listBoxGeneral.Name = "listBoxGeneral";
            this.listBoxGeneral.Size = new System.Drawing.Size(376, 121);
            this.listBoxGeneral.TabIndex = 3;
            this.listBoxGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxGeneral_MouseDown);
            this.listBoxGeneral.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxGeneral_MeasureItem);
            this.listBoxGeneral.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxGeneral_DrawItem);
            this.listBoxGeneral.SelectedIndexChanged += new System.EventHandler(this.listBoxGeneral_SelectedIndexChanged);
            // 
            // tabPageValidation
            // 
            this.tabPageValidation.Controls.Add(this.listBoxValidation);
            this.tabPageValidation.Location = new System.Drawing.Point(4, 22);
            this.tabPageValidation.Name = "tabPageValidation";
            this.tabPageValidation.Size = new System.Drawing.Size(376, 118);
            this.tabPageValidation.TabIndex = 1;
            // 
            // listBoxValidation
            // 
            this.listBoxValidation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxValidation.Location = new System.Drawing.Point(0, 0);
            this.listBoxValidation.Name = "listBoxValidation";
            this.listBoxValidation.Size = new System.Drawing.Size(376, 121);
            this.listBoxValidation.TabIndex = 0;
            this.listBoxValidation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxValidation_MouseDown);
            this.listBoxValidation.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxValidation_MeasureItem);
            this.listBoxValidation.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxValidation_DrawItem);
            this.listBoxValidation.SelectedIndexChanged += new System.EventHandler(this.listBoxValidation_SelectedIndexChanged);
            // 
            // tabPageVerification
            // 
            this.tabPageVerification.Controls.Add(this.listBoxVerification);
            this.tabPageVerification.Location = new System.Drawing.Point(4, 22);
            this.tabPageVerification.Name = "tabPageVerification";
            this.tabPageVerification.Size = new System.Drawing.Size(376, 118);
            this.tabPageVerification.TabIndex = 2;
            // 
            // listBoxVerification
            // 
            this.listBoxVerification.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxVerification.Location = new System.Drawing.Point(0, 0);
            this.listBoxVerification.Name = "listBoxVerification";
            this.listBoxVerification.Size = new System.Drawing.Size(376, 121);
            this.listBoxVerification.TabIndex = 0;
            this.listBoxVerification.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxVerification_MouseDown);
            this.listBoxVerification.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxVerification_MeasureItem);
            this.listBoxVerification.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxVerification_DrawItem);
            this.listBoxVerification.SelectedIndexChanged += new System.EventHandler(this.listBoxVerification_SelectedIndexChanged);
            // 
            // textBoxData
            // 
            this.textBoxData.AllowDrop = true;
            this.textBoxData.Location = new System.Drawing.Point(16, 232);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.ReadOnly = true;
            this.textBoxData.Size = new System.Drawing.Size(376, 20);
            this.textBoxData.TabIndex = 7;
            this.textBoxData.Text = "";
            this.textBoxData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyDown);
            this.textBoxData.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxData_DragDrop);
            this.textBoxData.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxData_DragEnter);
            this.textBoxData.DoubleClick += new System.EventHandler(this.textBoxData_DoubleClick);
            this.textBoxData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxData_MouseUp);
            this.textBoxData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyUp);
            // 
            // buttonSubString
            // 
            this.buttonSubString.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSubString.Location = new System.Drawing.Point(104, 168);
            this.buttonSubString.Name = "buttonSubString";
            this.buttonSubString.Size = new System.Drawing.Size(200, 23);
            this.buttonSubString.TabIndex = 4;
            this.buttonSubString.Text = "Set sub-string range";
            this.buttonSubString.Click += new System.EventHandler(this.buttonSubString_Click);
            // 
            // groupBoxFormattingEnabled
            // 
            this.groupBoxFormattingEnabled.Controls.Add(this.panelPSREInfo);
            this.groupBoxFormattingEnabled.Controls.Add(this.panelLeadingText);
            this.groupBoxFormattingEnabled.Controls.Add(this.checkBoxFormattingEnabled);
            this.groupBoxFormattingEnabled.Controls.Add(this.panelData);
            this.groupBoxFormattingEnabled.Controls.Add(this.panelTrailingText);
            this.groupBoxFormattingEnabled.Controls.Add(this.panelOptions);
            this.groupBoxFormattingEnabled.Location = new System.Drawing.Point(0, 8);
            this.groupBoxFormattingEnabled.Name = "groupBoxFormattingEnabled";
            this.groupBoxFormattingEnabled.Size = new System.Drawing.Size(456, 496);
            this.groupBoxFormattingEnabled.TabIndex = 10;
            this.groupBoxFormattingEnabled.TabStop = false;
            // 
            // panelPSREInfo
            // 
            this.panelPSREInfo.Controls.Add(this.groupBoxPSREInfo);
            this.panelPSREInfo.Location = new System.Drawing.Point(24, 24);
            this.panelPSREInfo.Name = "panelPSREInfo";
            this.panelPSREInfo.Size = new System.Drawing.Size(408, 100);
            this.panelPSREInfo.TabIndex = 11;
            this.panelPSREInfo.Visible = false;
            // 
            // groupBoxPSREInfo
            // 
            this.groupBoxPSREInfo.Controls.Add(this.labelPSREInfo);
            this.groupBoxPSREInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxPSREInfo.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPSREInfo.Name = "groupBoxPSREInfo";
            this.groupBoxPSREInfo.Size = new System.Drawing.Size(408, 100);
            this.groupBoxPSREInfo.TabIndex = 0;
            this.groupBoxPSREInfo.TabStop = false;
            // 
            // labelPSREInfo
            // 
            this.labelPSREInfo.Location = new System.Drawing.Point(3, 16);
            this.labelPSREInfo.Name = "labelPSREInfo";
            this.labelPSREInfo.Size = new System.Drawing.Size(402, 81);
            this.labelPSREInfo.TabIndex = 0;
            this.labelPSREInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLeadingText
            // 
            this.panelLeadingText.Controls.Add(this.groupBoxLeadingText);
            this.panelLeadingText.Location = new System.Drawing.Point(24, 16);
            this.panelLeadingText.Name = "panelLeadingText";
            this.panelLeadingText.Size = new System.Drawing.Size(408, 48);
            this.panelLeadingText.TabIndex = 9;
            // 
            // groupBoxLeadingText
            // 
            this.groupBoxLeadingText.Controls.Add(this.textBoxLeadingText);
            this.groupBoxLeadingText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLeadingText.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLeadingText.Name = "groupBoxLeadingText";
            this.groupBoxLeadingText.Size = new System.Drawing.Size(408, 48);
            this.groupBoxLeadingText.TabIndex = 10;
            this.groupBoxLeadingText.TabStop = false;
            this.groupBoxLeadingText.Text = "Leading Text";
            // 
            // textBoxLeadingText
            // 
            this.textBoxLeadingText.Location = new System.Drawing.Point(16, 16);
            this.textBoxLeadingText.Name = "textBoxLeadingText";
            this.textBoxLeadingText.Size = new System.Drawing.Size(372, 20);
            this.textBoxLeadingText.TabIndex = 1;
            this.textBoxLeadingText.Text = "";
            this.textBoxLeadingText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLeadingText_KeyDown);
            this.textBoxLeadingText.Leave += new System.EventHandler(this.textBoxLeadingText_Leave);
            this.textBoxLeadingText.Enter += new System.EventHandler(this.textBoxLeadingText_Enter);
            // 
            // checkBoxFormattingEnabled
            // 
            this.checkBoxFormattingEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxFormattingEnabled.Location = new System.Drawing.Point(8, -5);
            this.checkBoxFormattingEnabled.Name = "checkBoxFormattingEnabled";
            this.checkBoxFormattingEnabled.Size = new System.Drawing.Size(200, 24);
            this.checkBoxFormattingEnabled.TabIndex = 0;
            this.checkBoxFormattingEnabled.Text = "Formatting Enabled";
            this.checkBoxFormattingEnabled.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
            // 
            // panelTrailingText
            // 
            this.panelTrailingText.Controls.Add(this.groupBoxTrailingText);
            this.panelTrailingText.Location = new System.Drawing.Point(24, 328);
            this.panelTrailingText.Name = "panelTrailingText";
            this.panelTrailingText.Size = new System.Drawing.Size(408, 72);
            this.panelTrailingText.TabIndex = 10;
            // 
            // groupBoxTrailingText
            // 
            this.groupBoxTrailingText.Controls.Add(this.checkBoxCRLF);
            this.groupBoxTrailingText.Controls.Add(this.textBoxTrailingText);
            this.groupBoxTrailingText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTrailingText.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTrailingText.Name = "groupBoxTrailingText";
            this.groupBoxTrailingText.Size = new System.Drawing.Size(408, 72);
            this.groupBoxTrailingText.TabIndex = 12;
            this.groupBoxTrailingText.TabStop = false;
            this.groupBoxTrailingText.Text = "Trailing Text";
            // 
            // checkBoxCRLF
            // 
            this.checkBoxCRLF.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxCRLF.Location = new System.Drawing.Point(16, 40);
            this.checkBoxCRLF.Name = "checkBoxCRLF";
            this.checkBoxCRLF.TabIndex = 9;
            this.checkBoxCRLF.Text = "CR/LF";
            this.checkBoxCRLF.CheckedChanged += new System.EventHandler(this.checkBoxCRLF_CheckedChanged);
            // 
            // textBoxTrailingText
            // 
            this.textBoxTrailingText.Location = new System.Drawing.Point(16, 16);
            this.textBoxTrailingText.Name = "textBoxTrailingText";
            this.textBoxTrailingText.Size = new System.Drawing.Size(372, 20);
            this.textBoxTrailingText.TabIndex = 8;
            this.textBoxTrailingText.Text = "";
            this.textBoxTrailingText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTrailingText_KeyDown);
            this.textBoxTrailingText.Leave += new System.EventHandler(this.textBoxTrailingText_Leave);
            this.textBoxTrailingText.Enter += new System.EventHandler(this.textBoxTrailingText_Enter);
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.groupBoxOptions);
            this.panelOptions.Location = new System.Drawing.Point(24, 400);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(408, 80);
            this.panelOptions.TabIndex = 11;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.textBoxTest);
            this.groupBoxOptions.Controls.Add(this.buttonTest);
            this.groupBoxOptions.Controls.Add(this.comboBoxDelimiter);
            this.groupBoxOptions.Controls.Add(this.labelDelimiter);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(408, 80);
            this.groupBoxOptions.TabIndex = 0;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "groupBoxOptions";
            // 
            // textBoxTest
            // 
            this.textBoxTest.Location = new System.Drawing.Point(152, 48);
            this.textBoxTest.Name = "textBoxTest";
            this.textBoxTest.ReadOnly = true;
            this.textBoxTest.Size = new System.Drawing.Size(232, 20);
            this.textBoxTest.TabIndex = 3;
            this.textBoxTest.Text = "";
            // 
            // buttonTest
            // 
            this.buttonTest.Enabled = false;
            this.buttonTest.Location = new System.Drawing.Point(40, 48);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.TabIndex = 2;
            this.buttonTest.Text = "button1";
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // comboBoxDelimiter
            // 
            this.comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDelimiter.Location = new System.Drawing.Point(152, 16);
            this.comboBoxDelimiter.Name = "comboBoxDelimiter";
            this.comboBoxDelimiter.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDelimiter.TabIndex = 1;
            this.comboBoxDelimiter.SelectedIndexChanged += new System.EventHandler(this.comboBoxDelimiter_SelectedIndexChanged);
            // 
            // labelDelimiter
            // 
            this.labelDelimiter.Location = new System.Drawing.Point(40, 16);
            this.labelDelimiter.Name = "labelDelimiter";
            this.labelDelimiter.TabIndex = 0;
            this.labelDelimiter.Text = "label1";
            // 
            // checkBoxAdvancedFormattingEnabled
            // 
            this.checkBoxAdvancedFormattingEnabled.Location = new System.Drawing.Point(8, 512);
            this.checkBoxAdvancedFormattingEnabled.Name = "checkBoxAdvancedFormattingEnabled";
            this.checkBoxAdvancedFormattingEnabled.Size = new System.Drawing.Size(200, 24);
            this.checkBoxAdvancedFormattingEnabled.TabIndex = 11;
            this.checkBoxAdvancedFormattingEnabled.Text = "advanced formatting";
            this.checkBoxAdvancedFormattingEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
            // 
            // DataFormattingSettings
            // 
            this.Controls.Add(this.checkBoxAdvancedFormattingEnabled);
            this.Controls.Add(this.groupBoxFormattingEnabled);
            this.Name = "DataFormattingSettings";
            this.Size = new System.Drawing.Size(464, 552);
            this.panelData.ResumeLayout(false);
            this.groupBoxData.ResumeLayout(false);
            this.tabControlFields.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageValidation.ResumeLayout(false);
            this.tabPageVerification.ResumeLayout(false);
            this.groupBoxFormattingEnabled.ResumeLayout(false);
            this.panelPSREInfo.ResumeLayout(false);
            this.groupBoxPSREInfo.ResumeLayout(false);
            this.panelLeadingText.ResumeLayout(false);
            this.groupBoxLeadingText.ResumeLayout(false);
            this.panelTrailingText.ResumeLayout(false);
            this.groupBoxTrailingText.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.groupBoxOptions.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Binds the control to one symbology's parameters and to the manager. A null setup tree
		/// throws ArgumentNullException; otherwise every path through the method returns true.
		/// mManager is stored before the null test, so it is set even when the call throws. Each
		/// missing parameter is logged and its panel hidden instead of failing. The steps run in a
		/// fixed order: parameters, visibility, code-quality tab, manager events, dependent
		/// subscriptions, then SetLanguage.
		/// </summary>
		public bool Init(SetupTree setupTree, String symbology, ManagerBase manager)
		{
			mManager = manager;

			if (setupTree == null)
			{
				throw new System.ArgumentNullException("setupTree");
			}

			// compose parameters ids
			codeParsingModePathId = symbology + "/Code parsing/Mode";
			// All paths hang below the symbology prefix. For a symbology "/S", the mode parameter
			// is read from "/S/Code parsing/Mode" and the DoD UID flag from "/S/Data
			// Validation/DoD UID".
			standardParsingPathId = symbology + "/Code parsing/Standard parsing";
			advancedParsingPathId = symbology + "/Code parsing/Advanced parsing";
			dataFormattingPathId = symbology + "/Code parsing/Data formatting";
			headerPathId = symbology + "/Code parsing/Header";
			trailerPathId = symbology + "/Code parsing/Trailer";
			crlfPathId = symbology + "/Code parsing/CRLF";
			dodUidPathId = symbology + "/Data Validation/DoD UID";
			delimiterPathId = symbology + "/Code parsing/Delimiter";

			//get the PSRB SetupTree
			this.mSetup = setupTree;

			//clear the content parameters
			mContentParameters.Clear();

			// Without /Info/DeviceID in the main setup, both non-general lists are disabled, and
			// their draw handlers then grey every row. buttonAdd_Click applies the same test and
			// refuses entries from those lists.
			if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
			{
				this.listBoxValidation.Enabled = this.listBoxVerification.Enabled = false;
			}
			else
			{
				this.listBoxValidation.Enabled = this.listBoxVerification.Enabled = true;
			}

			dodUidParameter = (BooleanParameter) setupTree.ContentDataObjects[dodUidPathId];
			dataFormattingParameter = (TextParameter) setupTree.ContentDataObjects[dataFormattingPathId];
			// The parameter is added to mContentParameters even when null, and the same happens
			// for each parameter below; the subscription helpers skip the nulls.
			mContentParameters.Add(dataFormattingParameter);
			if (dataFormattingParameter == null)
			{
				// A missing data-formatting parameter hides the whole data panel, including the
				// field lists and their buttons, and is only logged.
				this.panelData.Visible = false;
				Debug.print(this, 1, "data formatting parameter not present in Setup");
			}
			else
			{
				this.panelData.Visible = true;

				textBoxData.Clear();
				mDataSelectionStart = -1;
				//re-translate data string
				if (dataFormattingParameter.Value.Trim().Length != 0)
				{
					this.textBoxData.Text = this.TranslateDataformattingValue(this.dataFormattingParameter.Value);
				}


				buttonSubString.Visible = true;

				// From here on, each ValueChanged from the parameter rebuilds the display text
				// through dataFormattingParameter_ValueChanged, whether the change came from this
				// control or from elsewhere.
				this.dataFormattingParameter.ValueChanged += new ParameterValueChangedHandler(this.dataFormattingParameter_ValueChanged);
			}

			this.headerParameter = (TextParameter) setupTree.ContentDataObjects[this.headerPathId];
			this.mContentParameters.Add(this.headerParameter);
			if (headerParameter == null)
			{
				this.panelLeadingText.Visible = false;
				Debug.print(this, 1, "header parameter not present in Setup");
			}
			else
			{
				this.panelLeadingText.Visible = true;
				// Header and trailer are shown verbatim; unlike the data string, they carry no
				// tokens to translate.
				textBoxLeadingText.Text = this.headerParameter.Value;
				this.headerParameter.ValueChanged += new ParameterValueChangedHandler(this.headerParameter_ValueChanged);
			}

			this.trailerParameter = (TextParameter) setupTree.ContentDataObjects[this.trailerPathId];
			this.mContentParameters.Add(this.trailerParameter);
			if (trailerParameter == null)
			{
				this.panelTrailingText.Visible = false;
				Debug.print(this, 1, "trailer parameter not present in Setup");
			}
			else
			{
				this.panelTrailingText.Visible = true;
				textBoxTrailingText.Text = this.trailerParameter.Value;
				this.trailerParameter.ValueChanged += new ParameterValueChangedHandler(this.trailerParameter_ValueChanged);
			}

			this.crlfParameter = (BooleanParameter) setupTree.ContentDataObjects[this.crlfPathId];
			this.mContentParameters.Add(this.crlfParameter);
			if (crlfParameter == null)
			{
				this.checkBoxCRLF.Visible = false;
				Debug.print(this, 1, "crlf parameter not present in Setup");
			}
			else
			{
				this.checkBoxCRLF.Visible = true;
				// Setting Checked raises checkBoxCRLF_CheckedChanged only when the state actually
				// changes. That handler writes the same value back to crlfParameter, so the
				// parameter ends up with the value it already had.
				checkBoxCRLF.Checked = this.crlfParameter.Value;
				this.crlfParameter.ValueChanged += new ParameterValueChangedHandler(this.crlfParameter_ValueChanged);
			}
			
			this.advancedParsingParameter = (BooleanParameter) setupTree.ContentDataObjects[this.advancedParsingPathId];
			this.mContentParameters.Add(this.advancedParsingParameter);
			if (advancedParsingParameter == null)
			{
				this.checkBoxAdvancedFormattingEnabled.Visible = false;
				Debug.print(this, 1, "advancedParsingParameter not present in Setup");
			}
			else
			{
				this.checkBoxAdvancedFormattingEnabled.Visible = true;
				// As with CR/LF, a state change here raises
				// checkBoxAdvancedFormattingEnabled_CheckedChanged, which writes the same value
				// back into the parameter.
				checkBoxAdvancedFormattingEnabled.Checked = this.advancedParsingParameter.Value;
				this.advancedParsingParameter.ValueChanged += new ParameterValueChangedHandler(this.advancedParsingParameter_ValueChanged);
			}

			this.delimiterParameter = (EnumerationParameter) setupTree.ContentDataObjects[this.delimiterPathId];
			this.mContentParameters.Add(this.delimiterParameter);
			if( delimiterParameter == null )
			{
				this.panelOptions.Visible = false;
				Debug.print(this, 1, "delimiter parameter not present in Setup");
			}
			else
			{
				this.panelOptions.Visible = true;
				comboBoxDelimiter.Items.Clear();
				// Same key-building translation as in SetLanguage. The two blocks have to stay in
				// step so the combo rows keep matching the parameter's item order.
				string[] arrayValues = (string[]) delimiterParameter.Items.ToArray(typeof(string));
				Regex regex = new Regex(@"[A-Za-z0-9]*");
				foreach(string strItemValue in arrayValues)
				{
					MatchCollection matches = regex.Matches(strItemValue);
					string strResourceArg = "";

					for( int i = 0; i < matches.Count; ++i )
					{
						strResourceArg += matches[i].Value;
					}
					string strTranslation = UIResources.GetString(strResourceArg);
					if( null == strTranslation)
					{
						strTranslation = strItemValue;
					}

					comboBoxDelimiter.Items.Add(strTranslation);
				}
				
				// Setting SelectedIndex raises comboBoxDelimiter_SelectedIndexChanged when the row
				// changes, which stores the same index back into delimiterParameter.
				comboBoxDelimiter.SelectedIndex = delimiterParameter.Value;

				this.delimiterParameter.ValueChanged += new ParameterValueChangedHandler(this.delimiterParameter_ValueChanged);
			}


			// Both the mode and the standard-parsing parameters are tried. The enumeration mode
			// takes precedence below, and the boolean is used only when no mode parameter exists.
			this.codeParsingModeParameter = (EnumerationParameter) setupTree.ContentDataObjects[this.codeParsingModePathId];
			this.mContentParameters.Add(this.codeParsingModeParameter);
			this.standardParsingParameter = (BooleanParameter) setupTree.ContentDataObjects[this.standardParsingPathId];
			this.mContentParameters.Add(this.standardParsingParameter);
			if (codeParsingModeParameter == null && standardParsingParameter == null)
			{
				// With neither parameter present, the whole control is hidden, although the
				// remaining steps of Init still run.
				this.Visible = false;
				this.checkBoxFormattingEnabled.Visible = false;
				Debug.print(this, 1, "code parsing mode parameter not present in Setup!!");
			}

			if (this.codeParsingModeParameter != null)
			{
				this.Visible = true;
				this.checkBoxFormattingEnabled.Visible = true;

				// refresh 
				if (this.codeParsingModeParameter.Value == 0)
				{
					this.checkBoxFormattingEnabled.Checked = false;
				}
				else
				{
					this.checkBoxFormattingEnabled.Checked = true;
				}

				// Setup Classic: PSRE
				if (this.codeParsingModeParameter.Value == 2)
				{
					// Mode 2 replaces the four editing panels with the information panel, whose
					// label text comes from the PSREWarning resource.
					this.panelLeadingText.Visible = false;
					this.panelData.Visible = false;
					this.panelTrailingText.Visible = false;
					this.panelOptions.Visible = false;

					this.panelPSREInfo.Visible = true;
				}
				else
				{
					// In every other mode, each panel is shown only if its parameter exists, so a
					// setup without a header parameter keeps the leading-text panel hidden.
					this.panelLeadingText.Visible = this.headerParameter != null;
					this.panelData.Visible = this.dataFormattingParameter != null;
					this.panelTrailingText.Visible = this.trailerParameter != null;
					this.panelOptions.Visible = this.delimiterParameter != null;

					this.panelPSREInfo.Visible = false;
				}

				// While formatting is unchecked, the panels stay visible but are greyed out, so
				// the stored values remain readable.
				this.panelData.Enabled = this.checkBoxFormattingEnabled.Checked;
				this.panelLeadingText.Enabled = this.checkBoxFormattingEnabled.Checked;
				this.panelTrailingText.Enabled = this.checkBoxFormattingEnabled.Checked;
				this.panelOptions.Enabled = this.checkBoxFormattingEnabled.Checked;

				this.codeParsingModeParameter.ValueChanged += new ParameterValueChangedHandler(this.codeParsingModeParameter_ValueChanged);
			}
			else if (this.standardParsingParameter != null)
			{
				// Used only when there is no mode parameter: the boolean maps straight onto the
				// checkbox, and there is no information-panel state.
				this.Visible = true;
				this.checkBoxFormattingEnabled.Visible = true;

				this.checkBoxFormattingEnabled.Checked = this.standardParsingParameter.Value;
				this.panelLeadingText.Visible = this.headerParameter != null;
				this.panelData.Visible = this.dataFormattingParameter != null;
				this.panelTrailingText.Visible = this.trailerParameter != null;
				this.panelOptions.Visible = this.delimiterParameter != null;
				this.panelPSREInfo.Visible = false;

				this.panelData.Enabled = this.checkBoxFormattingEnabled.Checked;
				this.panelLeadingText.Enabled = this.checkBoxFormattingEnabled.Checked;
				this.panelTrailingText.Enabled = this.checkBoxFormattingEnabled.Checked;
				this.panelOptions.Enabled = this.checkBoxFormattingEnabled.Checked;

				this.standardParsingParameter.ValueChanged += new ParameterValueChangedHandler(this.standardParsingParameter_ValueChanged);
			}

			//Code Quality presence handling


			pcmParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[this.pcmPathId];

			// The Verification tab appears only when the main setup has the code-quality enabled
			// parameter. Its ValueChanged handler repaints the list, because bolding depends on
			// that value.
			codeQualityEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[this.codeQualityEnabledPathId];

			if (codeQualityEnabledParameter != null) //adding MQA tab if it is not already there
			{
				// The Contains tests keep repeated Init calls from adding the page twice or
				// removing a page that is already gone.
				if (!tabControlFields.Contains(tabPageVerification))
				{
					tabControlFields.Controls.Add(tabPageVerification);
				}
				codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler(this.codeQualityEnabledParameter_ValueChanged);
			}
			else if (tabControlFields.Contains(tabPageVerification))
			{
				tabControlFields.Controls.Remove(tabPageVerification);
			}
			// Init always starts on the General tab. This also matters for buttonAdd_Click, which
			// picks its list by visibility.
			tabControlFields.SelectedIndex = 0;

			codeQualityModeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[this.codeQualityModePathId];

			codeQualityVerifyMethodParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[this.codeQualityVerifyMethodPathId];


			// These manager subscriptions are added on each Init; results arrive in
			// mManager_FormattingTestArrived and mManager_CodeReadArrived.
			mManager.FormattingTestArrived +=new CodeHandler(mManager_FormattingTestArrived);
			mManager.CodeReadArrived +=new CodeHandler(mManager_CodeReadArrived);

			// Runs only after all parameters are in mContentParameters and the controls hold their
			// values, because it immediately applies the Show and State expressions to those
			// controls.
			this.SubscribeDependentParams();

			// SetLanguage runs last and rebuilds the lists, captions, data text and delimiter
			// rows, so anything localized earlier in Init is replaced with the current language.
			this.SetLanguage();
			return true;
		}

		/// <summary>
		/// For each non-null content parameter, asks the manager which parameters its Show and
		/// State expressions depend on, and subscribes paramToSubscribe_ValueChanged to each of
		/// them. A change anywhere in those expressions then re-evaluates visibility and
		/// enablement. A parameter that several content parameters depend on gets one subscription
		/// per content parameter, and UnSubscribeDependentParams removes them the same way.
		/// </summary>
		private void SubscribeDependentParams()
		{
			foreach (Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter parToSubscribe in mContentParameters)
			{
				if (parToSubscribe != null)
				{
					ContentParameterCollection paramCollection = new ContentParameterCollection();

					// Both calls add into the same fresh collection, one for the parameter's Show
					// expression and one for its State expression.
					this.mManager.ExpressionDependsOn(parToSubscribe.Show, parToSubscribe, paramCollection);
					this.mManager.ExpressionDependsOn(parToSubscribe.State, parToSubscribe, paramCollection);

					foreach (Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter param in paramCollection.ToArray())
						{
							if (param != null)
							{
								param.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
							}
						}
				}
			}
			// Called directly, with this control as sender, so the controls get their initial
			// visibility and enabled state without waiting for a change.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}


		/// <summary>
		/// Reverses the parameter subscriptions made by Init. Each removal is guarded by the same
		/// null test that guarded the subscription. Removing with a new delegate works because
		/// delegates to the same method on the same instance compare equal. Always returns true.
		/// </summary>
		public bool UnInit(SetupTree setupTree, String symbology, ManagerBase manager)
		{
			//disable DM test button
			this.buttonTest.Enabled = false;

			if (dataFormattingParameter != null)
			{
				this.dataFormattingParameter.ValueChanged -= new ParameterValueChangedHandler(this.dataFormattingParameter_ValueChanged);
			}

			if (headerParameter != null)
			{
				this.headerParameter.ValueChanged -= new ParameterValueChangedHandler(this.headerParameter_ValueChanged);
			}

			if (trailerParameter != null)
			{
				this.trailerParameter.ValueChanged -= new ParameterValueChangedHandler(this.trailerParameter_ValueChanged);
			}

			if (crlfParameter != null)
			{
				this.crlfParameter.ValueChanged -= new ParameterValueChangedHandler(this.crlfParameter_ValueChanged);
			}

			if (codeParsingModeParameter != null)
			{
				this.codeParsingModeParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeParsingModeParameter_ValueChanged);
			}

			if (standardParsingParameter != null)
			{
				this.standardParsingParameter.ValueChanged -= new ParameterValueChangedHandler(this.standardParsingParameter_ValueChanged);
			}

			if( delimiterParameter != null )
			{
				this.delimiterParameter.ValueChanged -= new ParameterValueChangedHandler(this.delimiterParameter_ValueChanged);
			}

			if (advancedParsingParameter != null)
			{
				this.advancedParsingParameter.ValueChanged -= new ParameterValueChangedHandler(this.advancedParsingParameter_ValueChanged);
			}

			if (codeQualityEnabledParameter != null)
			{
				this.codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeQualityEnabledParameter_ValueChanged);
			}

			// Dependent-parameter handlers are removed last. The set is recomputed from the same
			// expressions, so it has to be the same as at Init for every handler to be removed.
			this.UnSubscribeDependentParams();
			return true;
		}

		/// <summary>
		/// Mirrors SubscribeDependentParams: collects the same dependencies again for each non-null
		/// content parameter and removes paramToSubscribe_ValueChanged from each. Removing a
		/// handler that is not attached has no effect.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			foreach (Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter parToSubscribe in mContentParameters)
			{
				if (parToSubscribe != null)
				{
					ContentParameterCollection paramCollection = new ContentParameterCollection();

					this.mManager.ExpressionDependsOn(parToSubscribe.Show, parToSubscribe, paramCollection);
					this.mManager.ExpressionDependsOn(parToSubscribe.State, parToSubscribe, paramCollection);

					foreach (Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter param in paramCollection.ToArray())
					{
						if (param != null)
						{
							param.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns the stored formatting string into its display form by replacing each raw token
		/// with "&lt;" + localized name + "&gt;". Each token is handled by a Match test followed by
		/// a Replace of every occurrence, and tokens with no rule pass through unchanged. The table
		/// must stay the exact inverse of UpdateManual, or a value will change when it is shown and
		/// written back.
		/// </summary>
		private String TranslateDataformattingValue(String input)
		{
			string ret = (string)input.Clone();

			//replace sub-strings with their  translations
			if (Regex.Match(ret, @"<r>").Success)
			{
				// <r> must be replaced before the sub-string rule. Otherwise "<r><itdc>" would be
				// matched by <r(.+?)> as one token capturing "><itdc", because the lazy part needs
				// at least one character.
				ret = Regex.Replace(ret, @"<r>", @"<" + UIResources.GetString("FullString") +  ">");
			}
			// Any other <r...> token is a sub-string field: "<r2,5>" becomes "<" + SubString text
			// + ":2,5>", keeping the stored range text exactly.
			if (Regex.Match(ret, @"<r.+?>").Success)
			{
				ret = Regex.Replace(ret, @"<r(.+?)>", @"<" + UIResources.GetString("SubString")  + ":$1>");
			}
			if (Regex.Match(ret, @"<itdc>").Success)
			{
				ret = Regex.Replace(ret, @"<itdc>", @"<" + UIResources.GetString("DecodeTime")  + ">");
			}
			if (Regex.Match(ret, @"<ittr>").Success)
			{
				ret = Regex.Replace(ret, @"<ittr>", @"<" + UIResources.GetString("TriggerTime")  + ">");
			}
			if (Regex.Match(ret, @"<isym>").Success)
			{
				ret = Regex.Replace(ret, @"<isym>", @"<" + UIResources.GetString("Symbology")  + ">");
			}
			// In these verbatim patterns, \\ matches one literal backslash. The stored value
			// therefore holds the characters \040 (and \r\n and \t below) as text, not a real
			// space, line break or tab.
			if (Regex.Match(ret, @"<t\\040>").Success)
			{
				ret = Regex.Replace(ret, @"<t\\040>", @"<" + UIResources.GetString("SP")  + ">");
			}
			if (Regex.Match(ret, @"<t\\r\\n>").Success)
			{
				ret = Regex.Replace(ret, @"<t\\r\\n>", @"<" + UIResources.GetString("CRLF")  + ">");
			}
			if (Regex.Match(ret, @"<t\\t>").Success)
			{
				ret = Regex.Replace(ret, @"<t\\t>", @"<" + UIResources.GetString("TAB2")  + ">");
			}
			// Because each pattern ends with >, the <isym> rule above never matches inside
			// <isym_id>, so the two rules do not clash.
			if (Regex.Match(ret, @"<isym_id>").Success)
			{
				ret = Regex.Replace(ret, @"<isym_id>", @"<" + UIResources.GetString("isym_id")  + ">");
			}
			if (Regex.Match(ret, @"<imosi>").Success)
			{
				ret = Regex.Replace(ret, @"<imosi>", @"<" + UIResources.GetString("mosi")  + ">");
			}
			if (Regex.Match(ret, @"<ipos>").Success)
			{
				ret = Regex.Replace(ret, @"<ipos>", @"<" + UIResources.GetString("ipos")  + ">");
			}
			if (Regex.Match(ret, @"<va_eid>").Success)
			{
				ret = Regex.Replace(ret, @"<va_eid>", @"<" + UIResources.GetString("va_eid")  + ">");
			}
			if (Regex.Match(ret, @"<va_sn>").Success)
			{
				ret = Regex.Replace(ret, @"<va_sn>", @"<" + UIResources.GetString("va_sn")  + ">");
			}
			if (Regex.Match(ret, @"<va_pn>").Success)
			{
				ret = Regex.Replace(ret, @"<va_pn>", @"<" + UIResources.GetString("va_pn")  + ">");
			}
			if (Regex.Match(ret, @"<va_uii>").Success)
			{
				ret = Regex.Replace(ret, @"<va_uii>", @"<" + UIResources.GetString("va_uii")  + ">");
			}
			if (Regex.Match(ret, @"<ve_sg>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_sg>", @"<" + UIResources.GetString("ve_sg")  + ">");
			}
			if (Regex.Match(ret, @"<ve_lminv>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_lminv>", @"<" + UIResources.GetString("ve_lminv")  + ">");
			}
			if (Regex.Match(ret, @"<ve_lming>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_lming>", @"<" + UIResources.GetString("ve_lming")  + ">");
			}
			if (Regex.Match(ret, @"<ve_mod>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_mod>", @"<" + UIResources.GetString("ve_mod")  + ">");
			}
			if (Regex.Match(ret, @"<ve_fpd>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_fpd>", @"<" + UIResources.GetString("ve_fpd")  + ">");
			}
			if (Regex.Match(ret, @"<ve_scv>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_scv>", @"<" + UIResources.GetString("ve_scv")  + ">");
			}
			if (Regex.Match(ret, @"<ve_scg>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_scg>", @"<" + UIResources.GetString("ve_scg")  + ">");
			}
			if (Regex.Match(ret, @"<ve_anv>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_anv>", @"<" + UIResources.GetString("ve_anv")  + ">");
			}
			if (Regex.Match(ret, @"<ve_ang>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_ang>", @"<" + UIResources.GetString("ve_ang")  + ">");
			}
			if (Regex.Match(ret, @"<ve_uecv>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_uecv>", @"<" + UIResources.GetString("ve_uecv")  + ">");
			}
			if (Regex.Match(ret, @"<ve_uecg>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_uecg>", @"<" + UIResources.GetString("ve_uecg")  + ">");
			}
			if (Regex.Match(ret, @"<ve_gnv>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_gnv>", @"<" + UIResources.GetString("ve_gnv")  + ">");
			}
			if (Regex.Match(ret, @"<ve_gng>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_gng>", @"<" + UIResources.GetString("ve_gng")  + ">");
			}
			if (Regex.Match(ret, @"<ve_rd>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_rd>", @"<" + UIResources.GetString("ve_rd")  + ">");
			}
			// The two mils tokens are shown under the ve_pg_vert and ve_pg_hori resources, whose
			// keys differ from the stored token names; UpdateManual maps them back.
			if (Regex.Match(ret, @"<ve_cgv_mils>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_cgv_mils>", @"<" + UIResources.GetString("ve_pg_vert")  + ">");
			}
			if (Regex.Match(ret, @"<ve_cgh_mils>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_cgh_mils>", @"<" + UIResources.GetString("ve_pg_hori")  + ">");
			}
			if (Regex.Match(ret, @"<ve_post>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_post>", @"<" + UIResources.GetString("ve_post")  + ">");
			}
			if (Regex.Match(ret, @"<ve_angt>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_angt>", @"<" + UIResources.GetString("ve_angt")  + ">");
			}
			if (Regex.Match(ret, @"<ve_dist>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_dist>", @"<" + UIResources.GetString("ve_dist")  + ">");
			}
			// Tokens ending in _15415, _le or _dp are matched whole, including the closing >, so
			// the shorter tokens above never consume them.
			if (Regex.Match(ret, @"<ve_sg_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_sg_15415>", @"<" + UIResources.GetString("ve_sg_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_mod_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_mod_15415>", @"<" + UIResources.GetString("ve_mod_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_fpd_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_fpd_15415>", @"<" + UIResources.GetString("ve_fpd_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_scv_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_scv_15415>", @"<" + UIResources.GetString("ve_scv_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_scg_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_scg_15415>", @"<" + UIResources.GetString("ve_scg_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_anv_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_anv_15415>", @"<" + UIResources.GetString("ve_anv_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_ang_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_ang_15415>", @"<" + UIResources.GetString("ve_ang_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_uecv_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_uecv_15415>", @"<" + UIResources.GetString("ve_uecv_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_uecg_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_uecg_15415>", @"<" + UIResources.GetString("ve_uecg_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_gnv_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_gnv_15415>", @"<" + UIResources.GetString("ve_gnv_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_gng_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_gng_15415>", @"<" + UIResources.GetString("ve_gng_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_rd_15415>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_rd_15415>", @"<" + UIResources.GetString("ve_rd_15415")  + ">");
			}
			if (Regex.Match(ret, @"<ve_extrfg>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_extrfg>", @"<" + UIResources.GetString("ve_extrfg")  + ">");
			}
			if (Regex.Match(ret, @"<ve_sg_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_sg_le>", @"<" + UIResources.GetString("ve_sg_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_scv_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_scv_le>", @"<" + UIResources.GetString("ve_scv_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_scg_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_scg_le>", @"<" + UIResources.GetString("ve_scg_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_cfxv_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_cfxv_le>", @"<" + UIResources.GetString("ve_cfxv_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_cfxg_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_cfxg_le>", @"<" + UIResources.GetString("ve_cfxg_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_cfyv_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_cfyv_le>", @"<" + UIResources.GetString("ve_cfyv_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_cfyg_le>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_cfyg_le>", @"<" + UIResources.GetString("ve_cfyg_le")  + ">");
			}
			if (Regex.Match(ret, @"<ve_sg_dp>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_sg_dp>", @"<" + UIResources.GetString("ve_sg_dp")  + ">");
			}
			if (Regex.Match(ret, @"<ve_fsofv_dp>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_fsofv_dp>", @"<" + UIResources.GetString("ve_fsofv_dp")  + ">");
			}
			if (Regex.Match(ret, @"<ve_fsofg_dp>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_fsofg_dp>", @"<" + UIResources.GetString("ve_fsofg_dp")  + ">");
			}
			if (Regex.Match(ret, @"<ve_fpfv_dp>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_fpfv_dp>", @"<" + UIResources.GetString("ve_fpfv_dp")  + ">");
			}
			if (Regex.Match(ret, @"<ve_fpfg_dp>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_fpfg_dp>", @"<" + UIResources.GetString("ve_fpfg_dp")  + ">");
			}
			if (Regex.Match(ret, @"<ve_aodv>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_aodv>", @"<" + UIResources.GetString("ve_aodv")  + ">");
			}
			if (Regex.Match(ret, @"<ve_aodg>").Success)
			{
				ret = Regex.Replace(ret, @"<ve_aodg>", @"<" + UIResources.GetString("ve_aodg")  + ">");
			}
			return ret;
		}

		/// <summary>
		/// Reapplies the mode logic from Init on every mode change, so the two copies must stay
		/// identical. The Checked write raises checkBoxFormattingEnabled_CheckedChanged only on a
		/// real change, and that handler never alters the new mode: going to 0 it writes 0 again,
		/// and going to 1 or 2 it finds a nonzero mode and writes nothing.
		/// </summary>
		private void codeParsingModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.codeParsingModeParameter.Value == 0)
			{
				this.checkBoxFormattingEnabled.Checked = false;
			}
			else
			{
				this.checkBoxFormattingEnabled.Checked = true;
			}

			// Setup Classic: PSRE
			if (this.codeParsingModeParameter.Value == 2)
			{
				this.panelLeadingText.Visible = false;
				this.panelData.Visible = false;
				this.panelTrailingText.Visible = false;
				this.panelOptions.Visible = false;

				this.panelPSREInfo.Visible = true;
			}
			else
			{
				this.panelLeadingText.Visible = this.headerParameter != null;
				this.panelData.Visible = this.dataFormattingParameter != null;
				this.panelTrailingText.Visible = this.trailerParameter != null;
				this.panelOptions.Visible = this.delimiterParameter != null;

				this.panelPSREInfo.Visible = false;
			}

			this.panelData.Enabled = this.checkBoxFormattingEnabled.Checked;
			this.panelLeadingText.Enabled = this.checkBoxFormattingEnabled.Checked;
			this.panelTrailingText.Enabled = this.checkBoxFormattingEnabled.Checked;
			this.panelOptions.Enabled = this.checkBoxFormattingEnabled.Checked;

		}

		/// <summary>
		/// Accepts a field text dragged out of one of the lists, inserts it into the display
		/// string, then converts and stores the result through UpdateManual. Only string data is
		/// used; anything else dropped on the box is ignored.
		/// </summary>
		private void textBoxData_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{             
				string str = (string)e.Data.GetData(DataFormats.StringFormat);
				// The plain sub-string entry is expanded with the dialog's range. For example, the
				// range "3-7" turns "<SubString text>" into "<SubString text:3-7>", which
				// UpdateManual later stores as "<r3-7>".
				if (str.Equals("<" + UIResources.GetString("SubString") + ">"))
				{
					//check if the sub-string range dialog box has been edited
					if (subStringDialog.SubStringText.Equals(""))
					{
						MessageBox.Show(this, UIResources.GetString("EmptySubstringError"), UIResources.GetString("Error"));
						return;
					}
					else
					{
						str = "<" + UIResources.GetString("SubString")  + ":" + subStringDialog.SubStringText+ ">";
					}
				}
				// The text is inserted at the last recorded token start when there is one,
				// otherwise appended. The index is then cleared, so the next token goes to the end
				// unless the user clicks again.
				if (this.mDataSelectionStart != -1)
				{
					this.textBoxData.Text = this.textBoxData.Text.Insert(this.mDataSelectionStart, str);
				}
				else
				{
					this.textBoxData.Text += str;
				}
				this.mDataSelectionStart = -1;
				UpdateManual();
				DisplayWarning();
			}
		}

		private void textBoxData_DragEnter(object sender, DragEventArgs e)
		{
			// A move is allowed for every drag over the box, whatever its data; the drop handler
			// decides what to accept.
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Starts a drag of the row under the pointer. IndexFromPoint gives -1 when the pointer is
		/// below the last row, and the range test turns that into an early return. Refresh repaints
		/// the owner-drawn rows first, and DoDragDrop does not return until the drag ends.
		/// </summary>
		private void listBoxGeneral_MouseDown(object sender, MouseEventArgs e)
		{
			if ( listBoxGeneral.Items.Count == 0)
			{
				//if Items is empty, don't do anything
				return;
			}
			int index = this.listBoxGeneral.IndexFromPoint(e.X, e.Y);
			string s = "";
			if (index < this.listBoxGeneral.Items.Count && index >= 0)
			{  
				s = this.listBoxGeneral.Items[index].ToString();
			}
			else
			{
				return;
			}
			listBoxGeneral.Refresh();
			listBoxGeneral.DoDragDrop(s, DragDropEffects.Move);
		}

		/// <summary>
		/// Shows the range dialog modally. On OK, the current display string is converted and
		/// stored again. On any other result, the range text from before the dialog is restored, so
		/// a cancelled edit does not affect the next sub-string insertion.
		/// </summary>
		private void buttonSubString_Click(object sender, System.EventArgs e)
		{
			string oldText = subStringDialog.SubStringText;
			DisplayWarning();
			DialogResult res = subStringDialog.ShowDialog(this);
			if (res == DialogResult.OK)
				UpdateManual();
			else
				subStringDialog.SubStringText = oldText;
		}

		/// <summary>
		/// Converts the display string in textBoxData back into raw tokens and writes it to the
		/// data-formatting parameter. Each localized name, wrapped in angle brackets, is used as a
		/// regex pattern and replaced by its raw token, and every rule is the inverse of one in
		/// TranslateDataformattingValue. textBoxData itself is not changed here.
		/// </summary>
		private void UpdateManual()
		{
			string inputBuilder = (string)this.textBoxData.Text.Clone();

			//replace sub-strings and fields with their  translations
			if (Regex.Match(inputBuilder, "<" + UIResources.GetString("FullString") + ">").Success)
			{
				// The full-string rule runs first, so its display text is gone before the
				// sub-string rule runs.
				inputBuilder = Regex.Replace(inputBuilder, "<" + UIResources.GetString("FullString")  + ">", @"<r>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("SubString") + @":.*?>").Success)
			{
				// The range is copied as it is: with a SubString text of "Sub", "<Sub:3-7>"
				// becomes "<r3-7>". The lazy .*? also accepts an empty range, so "<Sub:>" becomes
				// "<r>", the full-string token.
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("SubString")  + @":(.*?)>", @"<r$1>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("DecodeTime") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("DecodeTime")  + ">", @"<itdc>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("Symbology") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("Symbology")  + ">", @"<isym>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("SP") + ">").Success)
			{
				// In a Replace replacement only $ is special, so the backslashes are written
				// literally. The stored token is the text <t\040>, which the \\ patterns in
				// TranslateDataformattingValue read back.
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("SP")  + ">",@"<t\040>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("CRLF") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("CRLF")  + ">",@"<t\r\n>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("TAB2") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("TAB2")  + ">",@"<t\t>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("TriggerTime") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("TriggerTime")  + ">",@"<ittr>");
			}			
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("isym_id") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("isym_id")  + ">",@"<isym_id>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("mosi") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("mosi")  + ">",@"<imosi>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ipos") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ipos")  + ">",@"<ipos>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("va_eid") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("va_eid")  + ">",@"<va_eid>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("va_sn") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("va_sn")  + ">",@"<va_sn>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("va_pn") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("va_pn")  + ">",@"<va_pn>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("va_uii") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("va_uii")  + ">",@"<va_uii>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_sg") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_sg")  + ">",@"<ve_sg>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_lminv") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_lminv")  + ">",@"<ve_lminv>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_lming") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_lming")  + ">",@"<ve_lming>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_mod") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_mod")  + ">",@"<ve_mod>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_fpd") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_fpd")  + ">",@"<ve_fpd>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_scv") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_scv")  + ">",@"<ve_scv>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_scg") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_scg")  + ">",@"<ve_scg>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_anv") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_anv")  + ">",@"<ve_anv>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_ang") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_ang")  + ">",@"<ve_ang>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_uecv") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_uecv")  + ">",@"<ve_uecv>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_uecg") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_uecg")  + ">",@"<ve_uecg>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_gnv") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_gnv")  + ">",@"<ve_gnv>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_gng") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_gng")  + ">",@"<ve_gng>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_rd") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_rd")  + ">",@"<ve_rd>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_pg_vert") + ">").Success)
			{
				// The display names for ve_pg_vert and ve_pg_hori are stored under the different
				// raw names ve_cgv_mils and ve_cgh_mils.
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_pg_vert")  + ">",@"<ve_cgv_mils>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_pg_hori") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_pg_hori")  + ">",@"<ve_cgh_mils>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_post") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_post")  + ">",@"<ve_post>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_angt") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_angt")  + ">",@"<ve_angt>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_dist") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_dist")  + ">",@"<ve_dist>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_sg_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_sg_15415")  + ">",@"<ve_sg_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_mod_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_mod_15415")  + ">",@"<ve_mod_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_fpd_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_fpd_15415")  + ">",@"<ve_fpd_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_scv_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_scv_15415")  + ">",@"<ve_scv_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_scg_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_scg_15415")  + ">",@"<ve_scg_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_anv_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_anv_15415")  + ">",@"<ve_anv_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_ang_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_ang_15415")  + ">",@"<ve_ang_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_uecv_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_uecv_15415")  + ">",@"<ve_uecv_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_uecg_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_uecg_15415")  + ">",@"<ve_uecg_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_gnv_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_gnv_15415")  + ">",@"<ve_gnv_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_gng_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_gng_15415")  + ">",@"<ve_gng_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_rd_15415") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_rd_15415")  + ">",@"<ve_rd_15415>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_extrfg") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_extrfg")  + ">",@"<ve_extrfg>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_sg_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_sg_le")  + ">",@"<ve_sg_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_scv_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_scv_le")  + ">",@"<ve_scv_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_scg_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_scg_le")  + ">",@"<ve_scg_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_cfxv_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_cfxv_le")  + ">",@"<ve_cfxv_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_cfxg_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_cfxg_le")  + ">",@"<ve_cfxg_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_cfyv_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_cfyv_le")  + ">",@"<ve_cfyv_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_cfyg_le") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_cfyg_le")  + ">",@"<ve_cfyg_le>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_sg_dp") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_sg_dp")  + ">",@"<ve_sg_dp>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_fsofv_dp") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_fsofv_dp")  + ">",@"<ve_fsofv_dp>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_fsofg_dp") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_fsofg_dp")  + ">",@"<ve_fsofg_dp>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_fpfv_dp") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_fpfv_dp")  + ">",@"<ve_fpfv_dp>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_fpfg_dp") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_fpfg_dp")  + ">",@"<ve_fpfg_dp>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_aodv") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_aodv")  + ">",@"<ve_aodv>");
			}
			if (Regex.Match(inputBuilder, @"<" + UIResources.GetString("ve_aodg") + ">").Success)
			{
				inputBuilder = Regex.Replace(inputBuilder, @"<" + UIResources.GetString("ve_aodg")  + ">",@"<ve_aodg>");
			}

			// Assigning the value can raise the parameter's ValueChanged, whose handler here
			// rebuilds textBoxData from the stored value and clears the insertion index.
			this.dataFormattingParameter.Value = inputBuilder;
		}

		private void textBoxData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter stores the current display string again. The box is read-only, so its text
			// changes only through Add, Remove and drops.
			if (e.KeyCode == Keys.Enter)  //update data when Enter is pressed
			{
				UpdateManual();
			}
		}

		/// <summary>
		/// Rebuilds the display string from the stored value on every change. This also discards
		/// the insertion index, because the index may no longer point at a token start.
		/// </summary>
		private void dataFormattingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxData.Clear();
			//re-translate data string
			if (dataFormattingParameter.Value.Trim().Length != 0)
			{
				this.textBoxData.Text = this.TranslateDataformattingValue(this.dataFormattingParameter.Value);
			}
			mDataSelectionStart = -1;
		}

		private void headerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Header and trailer changes are copied verbatim into their text boxes.
			textBoxLeadingText.Text = this.headerParameter.Value;
		}

		private void trailerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			textBoxTrailingText.Text = this.trailerParameter.Value;
		}
		
		private void crlfParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Setting Checked raises checkBoxCRLF_CheckedChanged on a real change, and that
			// handler writes the same value back.
			this.checkBoxCRLF.Checked = this.crlfParameter.Value;
		}

		/// <summary>
		/// Turns the checkbox into a mode change. Unchecking always stores mode 0. Checking stores
		/// 1 only when the mode is 0, so an existing nonzero mode such as 2 survives. Without a
		/// mode parameter, the boolean standard-parsing parameter takes the checkbox state
		/// directly; with neither parameter, the click changes nothing.
		/// </summary>
		private void checkBoxFormattingEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.codeParsingModeParameter != null)
			{
				if (false == checkBoxFormattingEnabled.Checked)
				{
					this.codeParsingModeParameter.Value = 0;
				}
				else
				{
					if (codeParsingModeParameter.Value == 0)
					{
						this.codeParsingModeParameter.Value = 1;
					}
				}
			}
			else if( this.standardParsingParameter != null)
			{
				this.standardParsingParameter.Value = checkBoxFormattingEnabled.Checked;
			}
		}
			
		private void checkBoxCRLF_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stores the checkbox state in crlfParameter, which assumes the parameter exists; Init
			// hides the checkbox when it is missing.
			this.crlfParameter.Value = checkBoxCRLF.Checked;
			DisplayWarning();
		}

		private void textBoxLeadingText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Leading text is committed on Enter here and on Leave below, not on every keystroke.
			if (e.KeyCode == Keys.Enter)
			{
				this.headerParameter.Value = this.textBoxLeadingText.Text;
			}
		}

		private void textBoxTrailingText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.trailerParameter.Value = this.textBoxTrailingText.Text;
			}
		}

		/// <summary>
		/// Inserts the selected entry of the list on the visible tab into the display string at the
		/// recorded position, then stores it through UpdateManual. Nothing happens when no entry is
		/// selected. Entries from the Validation and Verification lists are refused when the main
		/// setup has no /Info/DeviceID.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			ListBox listBoxCommands;
			// Only the list on the selected tab page is visible, so this picks the list of the
			// active tab. When neither the General nor the Validation list is visible, the
			// Verification list is used.
			if (this.listBoxGeneral.Visible)
			{
				listBoxCommands = this.listBoxGeneral;
			}
			else if (this.listBoxValidation.Visible)
			{
				listBoxCommands = this.listBoxValidation;
			}
			else // verification
			{
				listBoxCommands = this.listBoxVerification;
			}

			// notAvail ends up false only when /Info/DeviceID is missing, and then only the
			// General list may be used.
			bool notAvail = true;

			if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
			{
				notAvail = false;
			}

			if (!notAvail && listBoxCommands != this.listBoxGeneral)
			{
				return;
			}

			int index = listBoxCommands.SelectedIndex;
			string s = "";
			if (index >= 0 && index < listBoxCommands.Items.Count)
			{  
				s = (string)listBoxCommands.Items[index];
			}
			else
			{
				return;
			}

			// Same sub-string expansion as in textBoxData_DragDrop: an empty range shows an error
			// box and inserts nothing.
			if( System.String.Equals(s, ( "<" + UIResources.GetString("SubString") + ">") ) )
			{
				//check if the sub-string range dialog box has been edited
				if (subStringDialog.SubStringText.Equals(""))
				{
					MessageBox.Show(this, UIResources.GetString("EmptySubstringError"), UIResources.GetString("Error"));
					return;
				}
				else
				{
					s = "<" + UIResources.GetString("SubString")  + ":" + subStringDialog.SubStringText + ">";
				}
			}
			if (this.mDataSelectionStart != -1)
			{
				this.textBoxData.Text = this.textBoxData.Text.Insert(this.mDataSelectionStart, s);
			}
			else
			{
				this.textBoxData.Text += s;
			}
			this.mDataSelectionStart = -1;
			UpdateManual();
			DisplayWarning();
		}

		/// <summary>
		/// Removes the current selection, which mouse-up and Shift handling widen to whole tokens,
		/// so normally complete fields are removed. With no selection, nothing is deleted, but the
		/// string is stored again. Example: selection start 2 and length 4 in "ab&lt;xy&gt;cd"
		/// leaves "abcd".
		/// </summary>
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			this.textBoxData.Text = this.textBoxData.Text.Remove(this.textBoxData.SelectionStart, this.textBoxData.SelectionLength);
			this.mDataSelectionStart = -1;
			UpdateManual();
			DisplayWarning();
		}

		private void DisplayWarning()
		{
		}

		private void textBoxTrailingText_Leave(object sender, System.EventArgs e)
		{
			// Trailing text is committed on Leave and on Enter, not on every keystroke.
			this.trailerParameter.Value = this.textBoxTrailingText.Text;
		}

		private void textBoxLeadingText_Leave(object sender, System.EventArgs e)
		{
			this.headerParameter.Value = this.textBoxLeadingText.Text;
		}

		/// <summary>
		/// Ignored while the control is hidden; otherwise cuts from each text box that has a
		/// selection, in the order leading, trailing, data.
		/// </summary>
		public void Cut()
		{
			if (!this.Visible)
			{
				return;
			}

			if (this.textBoxLeadingText.SelectionLength > 0)
			{
				this.textBoxLeadingText.Cut();
			}
			if (this.textBoxTrailingText.SelectionLength > 0)
			{
				this.textBoxTrailingText.Cut();
			}
			if (this.textBoxData.SelectionLength > 0)
			{
				this.textBoxData.Cut();
			}
		}

		/// <summary>
		/// Copies from each text box that has a selection, in turn, test box included. Each Copy
		/// replaces the clipboard, so the last box with a selection wins, and the test output takes
		/// precedence.
		/// </summary>
		public void Copy()
		{
			if (!this.Visible)
			{
				return;
			}

			if (this.textBoxLeadingText.SelectionLength > 0)
			{
				this.textBoxLeadingText.Copy();
			}
			if (this.textBoxTrailingText.SelectionLength > 0)
			{
				this.textBoxTrailingText.Copy();
			}
			if (this.textBoxData.SelectionLength > 0)
			{
				this.textBoxData.Copy();
			}
			if (this.textBoxTest.SelectionLength > 0)
			{
				this.textBoxTest.Copy();
			}
		}

		/// <summary>
		/// Pastes only into the focused text box, and only when the clipboard holds text; the test
		/// box is never a target.
		/// </summary>
		public void Paste()
		{
			if (!this.Visible )
			{
				return;
			}

			//make sure the clipboard contains text
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				//focus on the sender
				if (this.textBoxData.Focused)
				{
					this.textBoxData.Paste();
				}
				if (this.textBoxLeadingText.Focused)
				{
					this.textBoxLeadingText.Paste();
				}
				if (this.textBoxTrailingText.Focused)
				{
					this.textBoxTrailingText.Paste();
				}
			}
		}

		/// <summary>
		/// The property only stores and returns mAdvanced; nothing shown in this control reads the
		/// flag.
		/// </summary>
		[
			Description("This is the Image of the pane as it shold appear in the applications menu"),
			Category("Appearance"),
		]
		public bool Advanced
		{
			get
			{
				return this.mAdvanced;
			}
			set
			{
				this.mAdvanced = value;
			}
		}

		/// <summary>
		/// After a click, the selection is widened to the whole token under the caret, and a left
		/// click also records the widened selection start as the insertion point. Example: clicking
		/// between x and y in "ab&lt;xy&gt;cd" selects "&lt;xy&gt;" and records 2, so the next
		/// added token goes before &lt;xy&gt;.
		/// </summary>
		private void textBoxData_MouseUp(object sender, MouseEventArgs e)
		{
			//"Swallow" the "IndexOutOfRange" exception that occurs if the user tries to select an item but misses.
			try
			{
				// Clicking after the last character leaves SelectionStart equal to the text
				// length, so the first index in MarkCompleteTokens is out of range. Catching that
				// exception keeps the selection as it was, and the click position is still
				// recorded.
				MarkCompleteTokens();
			} 
			catch (System.IndexOutOfRangeException)
			{
			}

			if (e.Button == MouseButtons.Left)
			{
				this.mDataSelectionStart = this.textBoxData.SelectionStart;
			}
		}

		/// <summary>
		/// Widens the selection to whole tokens. First it moves the start left until it sits on
		/// '&lt;' or reaches 0, growing the length by one per step so the end stays put. Then it
		/// grows the length until the last selected character is '&gt;' or the selection reaches
		/// the final character. Trace for "ab&lt;xy&gt;cd" with the caret at 4: the start goes 4,
		/// 3, 2 with length 0, 1, 2, then the length goes 3, 4 and stops on the '&gt;' at 5,
		/// selecting "&lt;xy&gt;".
		/// </summary>
		private void MarkCompleteTokens()
		{
			//Find start of the token
			while (this.textBoxData.SelectionStart > 0 && this.textBoxData.Text[this.textBoxData.SelectionStart] != '<')
			{
				this.textBoxData.SelectionStart--;
				this.textBoxData.SelectionLength++;
			}

			//Find end of the token
			while (this.textBoxData.SelectionStart + this.textBoxData.SelectionLength <= this.textBoxData.Text.Length - 1)
			{
				if (this.textBoxData.Text[this.textBoxData.SelectionStart + this.textBoxData.SelectionLength - 1] == '>')
				{
					break;
				}
				this.textBoxData.SelectionLength++;
			}
		}

		private void textBoxData_DoubleClick(object sender, EventArgs e)
		{
			// Selects the whole string, so a following Remove clears every token.
			this.textBoxData.SelectAll();
		}

		private void textBoxLeadingText_Enter(object sender, System.EventArgs e)
		{
			DisplayWarning();
		}

		private void textBoxTrailingText_Enter(object sender, System.EventArgs e)
		{
			DisplayWarning();
		}

		/// <summary>
		/// When a Shift-extended selection is released, it is widened to whole tokens the same way
		/// a click is; an empty selection is left alone.
		/// </summary>
		private void textBoxData_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
			{
				if (this.textBoxData.SelectionLength == 0)
				{
					return;
				}
				MarkCompleteTokens();
			}
		}
        /// <summary>
        /// Re-evaluates the Show and State expressions of each bound parameter through the manager
        /// and applies them to the Visible and Enabled properties of the matching controls. The
        /// mode and standard-parsing parameters both drive groupBoxFormattingEnabled; when both
        /// exist, the standard-parsing result is applied last and wins.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {

            if (this.codeParsingModeParameter != null)
            {
                this.groupBoxFormattingEnabled.Visible = mManager.EvaluateExpression(this.codeParsingModeParameter.Show, this.codeParsingModeParameter);
                this.groupBoxFormattingEnabled.Enabled = mManager.EvaluateExpression(this.codeParsingModeParameter.State, this.codeParsingModeParameter);
            }
            if (this.standardParsingParameter != null)
            {
                this.groupBoxFormattingEnabled.Visible = mManager.EvaluateExpression(this.standardParsingParameter.Show, this.standardParsingParameter);
                this.groupBoxFormattingEnabled.Enabled = mManager.EvaluateExpression(this.standardParsingParameter.State, this.standardParsingParameter);
            }

            if (this.headerParameter != null)
            {
                this.textBoxLeadingText.Visible = mManager.EvaluateExpression(this.headerParameter.Show, this.headerParameter);
                this.textBoxLeadingText.Enabled = mManager.EvaluateExpression(this.headerParameter.State, this.headerParameter);
            }

            if (this.dataFormattingParameter != null)
            {
                this.textBoxData.Visible = mManager.EvaluateExpression(this.dataFormattingParameter.Show, this.dataFormattingParameter);
                this.textBoxData.Enabled = mManager.EvaluateExpression(this.dataFormattingParameter.State, this.dataFormattingParameter);
            }

            if (this.trailerParameter != null)
            {
                this.textBoxTrailingText.Visible = mManager.EvaluateExpression(this.trailerParameter.Show, this.trailerParameter);
                this.textBoxTrailingText.Enabled = mManager.EvaluateExpression(this.trailerParameter.State, this.trailerParameter);
            }

            if (this.crlfParameter != null)
            {
                this.checkBoxCRLF.Visible = mManager.EvaluateExpression(this.crlfParameter.Show, this.crlfParameter);
                this.checkBoxCRLF.Enabled = mManager.EvaluateExpression(this.crlfParameter.State, this.crlfParameter);
            }

            if (this.delimiterParameter != null)
            {
                // The label and the combo share one result, so they always appear and grey out
                // together.
                this.labelDelimiter.Visible = this.comboBoxDelimiter.Visible = mManager.EvaluateExpression(this.delimiterParameter.Show, this.delimiterParameter);
                this.labelDelimiter.Enabled = this.comboBoxDelimiter.Enabled = mManager.EvaluateExpression(this.delimiterParameter.State, this.delimiterParameter);
            }

            if (this.advancedParsingParameter != null)
            {
                this.checkBoxAdvancedFormattingEnabled.Visible = mManager.EvaluateExpression(this.advancedParsingParameter.Show, this.advancedParsingParameter);
                this.checkBoxAdvancedFormattingEnabled.Enabled = mManager.EvaluateExpression(this.advancedParsingParameter.State, this.advancedParsingParameter);
            }
        }

        /// <summary>
        /// Draws each General row in bold 8-point sans serif. The text colour follows the state:
        /// window text normally, grey when the list is disabled whether or not the row is selected,
        /// and white for the selected row of an enabled list. A negative index, raised when there
        /// is no row to draw, draws nothing.
        /// </summary>
        private void listBoxGeneral_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (this.listBoxGeneral.Enabled && e.Index != this.listBoxGeneral.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxGeneral.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds);
            }
            else if (!this.listBoxGeneral.Enabled && e.Index != this.listBoxGeneral.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxGeneral.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            }
            else if (!this.listBoxGeneral.Enabled && e.Index == this.listBoxGeneral.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxGeneral.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            }
            else if (this.listBoxGeneral.Enabled && e.Index == this.listBoxGeneral.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxGeneral.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds);
            }
        }

        private void listBoxGeneral_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 14;
        }

        /// <summary>
        /// Same drag start as the General list. A disabled list raises no mouse events, so nothing
        /// is dragged from it without /Info/DeviceID.
        /// </summary>
        private void listBoxValidation_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listBoxValidation.Items.Count == 0)
            {
                //if Items is empty, don't do anything
                return;
            }
            int index = this.listBoxValidation.IndexFromPoint(e.X, e.Y);
            string s = "";
            if (index < this.listBoxValidation.Items.Count && index >= 0)
            {
                s = this.listBoxValidation.Items[index].ToString();
            }
            else
            {
                return;
            }
            listBoxValidation.Refresh();
            listBoxValidation.DoDragDrop(s, DragDropEffects.Move);
        }

        /// <summary>
        /// Same colour rules as the General list, but rows are regular unless the latest read
        /// result set the flag for that row.
        /// </summary>
        private void listBoxValidation_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Row 0 follows EIenabled, row 1 SNenabled, row 2 PNenabled and row 3 UIIenabled; any
            // further row stays regular.
            FontStyle boldState = FontStyle.Regular;
            if (e.Index == 0 && EIenabled)
            {
                boldState = FontStyle.Bold;
            }
            else if (e.Index == 1 && SNenabled)
            {
                boldState = FontStyle.Bold;
            }
            else if (e.Index == 2 && PNenabled)
            {
                boldState = FontStyle.Bold;
            }
            else if (e.Index == 3 && UIIenabled)
            {
                boldState = FontStyle.Bold;
            }
            if ( this.listBoxValidation.Enabled && e.Index != this.listBoxValidation.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxValidation.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds);
            }
            else if (!this.listBoxValidation.Enabled && e.Index != this.listBoxValidation.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxValidation.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds); 
            }
            else if (!this.listBoxValidation.Enabled && e.Index == this.listBoxValidation.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxValidation.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds); 
            }
            else if (this.listBoxValidation.Enabled && e.Index == this.listBoxValidation.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxValidation.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds);
            }
        }

        private void listBoxValidation_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 14;
        }

        private void delimiterParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Copies external delimiter changes into the combo; the resulting SelectedIndexChanged
            // stores the same index back.
            this.comboBoxDelimiter.SelectedIndex = this.delimiterParameter.Value;
        }

        private void comboBoxDelimiter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Stores the selected row as the delimiter value, relying on the rows being in the
            // parameter's item order.
            this.delimiterParameter.Value = this.comboBoxDelimiter.SelectedIndex;
        }

        /// <summary>
        /// Handles the result of a formatting test started by buttonTest_Click: shows the formatted
        /// code string and recomputes the validation flags. A null result is ignored and leaves the
        /// test box unchanged.
        /// </summary>
        private void mManager_FormattingTestArrived(object sender, CodeReadEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }

            textBoxTest.Text = e.Result.CodeString;

            CheckValidationFields(e.Result);
        }

        /// <summary>
        /// Recomputes the four validation flags from one read result and repaints the Validation
        /// list. All flags are cleared first, so a result that is not ResultValid leaves every row
        /// regular. Each data element is placed by its prefix into at most one group, tested in the
        /// order EI, SN, PN. A non-empty ConcatenatedUID sets the UII flag.
        /// </summary>
        private void CheckValidationFields(DataManReadResult res)
        {
            EIenabled = SNenabled = PNenabled = UIIenabled = false;

            if (res.ValidationStatus == DataManResultAvailability.ResultValid)
            {
                foreach (string element in res.DataElements)
                {
                    // The order decides overlaps: "SPL..." matches this first group, so it never
                    // reaches the "S" test of the serial-number group.
                    if (
                            element.StartsWith("7L") ||
                            element.StartsWith("17V") ||
                            element.StartsWith("12V") ||
                            element.StartsWith("3V") ||
                            element.StartsWith("18V") ||
                            element.StartsWith("95") ||
                            element.StartsWith("CAG") ||
                            element.StartsWith("MFR") ||
                            element.StartsWith("SPL") ||
                            element.StartsWith("DUN") ||
                            element.StartsWith("EUC")
                    )
                    {
                        EIenabled = true;
                    }
                    else if (
                            element.StartsWith("1T") ||
                            element.StartsWith("SER") ||
                            element.StartsWith("UCN") ||
                            element.StartsWith("S") ||
                            element.StartsWith("21") ||
                            element.StartsWith("SEQ")
                    )
                    {
                        // Each element starting with S that the first group did not take lands
                        // here, for example "SER1" or "S123".
                        SNenabled = true;
                    }
                    else if (
                            element.StartsWith("10") ||
                            element.StartsWith("LOT") ||
                            element.StartsWith("BII") ||
                            element.StartsWith("LTN") ||
                            element.StartsWith("1P") ||
                            element.StartsWith("01") ||
                            element.StartsWith("PNO")
                    )
                    {
                        // Prefixes such as "10", "01" and "1P" mark this group; "1T" was already
                        // taken by the serial-number group.
                        PNenabled = true;
                    }
                }

                if (res.ConcatenatedUID != "")
                {
                    UIIenabled = true;
                }
            }
            // Repainting applies the new bold states; the Validation list is redrawn even when the
            // flags did not change.
            listBoxValidation.Refresh();
        }

        /// <summary>
        /// Clears the test output and starts the manager's formatting-test worker; the result comes
        /// back through mManager_FormattingTestArrived. The button is enabled only after a read
        /// result with ResultAvailable status, and UnInit disables it again.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            this.textBoxTest.Text = "";
            this.mManager.GetFormattingTestWorker(true).StartWorker();
        }

        /// <summary>
        /// Draws a Verification row, deciding bold from the code-quality settings and the row
        /// index, with the same colour rules as the other lists. Bolding happens only when code
        /// quality is enabled, and the index ranges match the row order built in SetLanguage.
        /// </summary>
        private void listBoxVerification_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            e.DrawFocusRectangle();
            FontStyle boldState = FontStyle.Regular;

            // Grouped bolding needs the mode and verify-method parameters to be present, code
            // quality to be enabled, and a mode other than "Calibrate System". Otherwise only the
            // rule for rows 14 and 15 below can make a row bold.
            if (this.codeQualityModeParameter != null &&
                !this.codeQualityModeParameter.ValueDescription.Equals("Calibrate System") &&
                this.codeQualityVerifyMethodParameter != null &&
                codeQualityEnabledParameter != null && codeQualityEnabledParameter.Value
            )
            {
                // Rows 0 to 13 are all bold in "Contract Compliant Verification" mode with the
                // "AIM-DPM Contract Compliant" method. In "Mark Quality Assesement" mode with the
                // same method, only the rows chosen by CheckIfEntryIsGrade are bold. Any other
                // combination leaves them regular.
                if (e.Index < 14)
                {
                    if (codeQualityModeParameter.ValueDescription.Equals("Contract Compliant Verification") &&
                        codeQualityVerifyMethodParameter.ValueDescription.Equals("AIM-DPM Contract Compliant")
                    )
                    {
                        boldState = FontStyle.Bold;
                    }
                    else if (codeQualityModeParameter.ValueDescription.Equals("Mark Quality Assesement") &&
                        codeQualityVerifyMethodParameter.ValueDescription.Equals("AIM-DPM Contract Compliant"))
                    {
                        boldState =  CheckIfEntryIsGrade(e.Index);
                    }
                }
                else if (e.Index > 15 && e.Index < 19)
                {
                    // Rows 16 to 18 are bold whenever the gate above passes, whatever the method.
                    boldState = FontStyle.Bold;
                }
                else if (e.Index > 18 && e.Index < 32)
                {
                    // Rows 19 to 31, which exist only on DataMatrix devices, are bold with the
                    // "ISO/IEC 15415" method.
                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("ISO/IEC 15415"))
                    {
                        boldState = FontStyle.Bold;
                    }
                }
                else if (e.Index > 31 && e.Index < 39)
                {
                    // Rows 32 to 38 are bold with the "AS9132-LaserEtch" method.
                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-LaserEtch"))
                    {
                        boldState = FontStyle.Bold;
                    }
                }
                else if (e.Index > 38 && e.Index < 44)
                {
                    // Rows 39 to 43 are bold with the "AS9132-DotPeen" method.
                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-DotPeen"))
                    {
                        boldState = FontStyle.Bold;
                    }
                }
                else if (e.Index > 43 && e.Index < 46)
                {
                    // Rows 44 and 45 are bold with either of the two AS9132 methods.
                    if (
                        codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-DotPeen") ||
                            codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-LaserEtch")
                        )
                    {
                        boldState = FontStyle.Bold;
                    }
                }
            }

            // Rows 14 and 15 are bold whenever the process-control-metrics flag and code quality
            // are both on, regardless of mode, method or the gate above. This test runs last, so
            // it can only add bold, never remove it.
            if (pcmParameter != null && pcmParameter.Value && codeQualityEnabledParameter != null && codeQualityEnabledParameter.Value && ((e.Index >= 14) && (e.Index <= 15)))
            {
                boldState = FontStyle.Bold;
            }
            if (this.listBoxVerification.Enabled && e.Index != this.listBoxVerification.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxVerification.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds);
            }
            else if (!this.listBoxVerification.Enabled && e.Index != this.listBoxVerification.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxVerification.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            }
            else if (!this.listBoxVerification.Enabled && e.Index == this.listBoxVerification.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxVerification.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            }
            else if (this.listBoxVerification.Enabled && e.Index == this.listBoxVerification.SelectedIndex)
            {
                e.Graphics.DrawString((string)listBoxVerification.Items[e.Index], new Font(FontFamily.GenericSansSerif, 8, boldState), new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds);
            }
        }

        /// <summary>
        /// Maps a row index from 0 to 13 to bold or regular for the Mark Quality assessment case.
        /// The indices follow the row order in SetLanguage, where row 0 is ve_sg, row 2 ve_lming,
        /// row 3 ve_mod, and so on. Example: index 1 (ve_lminv) is regular and index 2 (ve_lming)
        /// is bold.
        /// </summary>
        private FontStyle CheckIfEntryIsGrade(int index)
        {
            // Symbol Grade, Cell Contrast Grade, Decodability Grade, Minimum Reflectance, Unused CRC Margin, Axial Nonuniformity, Grid Nonuniformity, Symbol Contrast Grade
            if ((index == 0) || (index == 2) || (index == 3) || (index == 4) || (index == 6) || (index == 8) || (index == 10) || (index == 12) || (index == 13)) 
            {
                return FontStyle.Bold;
            }
            else
            {
                return FontStyle.Regular;
            }
        }

        private void listBoxVerification_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 14;
        }

        /// <summary>
        /// Same drag start as the other lists. The dragged text is the row's localized name, which
        /// UpdateManual later maps back to its raw token.
        /// </summary>
        private void listBoxVerification_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listBoxVerification.Items.Count == 0)
            {
                //if Items is empty, don't do anything
                return;
            }
            int index = this.listBoxVerification.IndexFromPoint(e.X, e.Y);
            string s = "";
            if (index < this.listBoxVerification.Items.Count && index >= 0)
            {
                s = this.listBoxVerification.Items[index].ToString();
            }
            else
            {
                return;
            }
            listBoxVerification.Refresh();
            listBoxVerification.DoDragDrop(s, DragDropEffects.Move);
        }

        private void listBoxGeneral_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Repaints on every selection change, so the previously selected row loses its white
            // text and the new one gains it.
            this.listBoxGeneral.Refresh();
        }

        private void listBoxValidation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.listBoxValidation.Refresh();
        }

        private void listBoxVerification_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.listBoxVerification.Refresh();
        }
        /// <summary>
        /// Copies the standard-parsing flag into the checkbox and the panel enablement. The Checked
        /// write raises checkBoxFormattingEnabled_CheckedChanged, and because this handler is
        /// attached only when no mode parameter exists, that handler writes the same flag back.
        /// </summary>
        private void standardParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxFormattingEnabled.Checked = this.standardParsingParameter.Value;
            this.panelData.Enabled = this.checkBoxFormattingEnabled.Checked;
            this.panelLeadingText.Enabled = this.checkBoxFormattingEnabled.Checked;
            this.panelTrailingText.Enabled = this.checkBoxFormattingEnabled.Checked;
            this.panelOptions.Enabled = this.checkBoxFormattingEnabled.Checked;
        }

        /// <summary>
        /// The advanced-formatting flag and its checkbox mirror each other. A change in either
        /// direction writes the same value back once, because CheckedChanged fires only on a real
        /// change.
        /// </summary>
        private void advancedParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxAdvancedFormattingEnabled.Checked = this.advancedParsingParameter.Value;
        }

        private void checkBoxAdvancedFormattingEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Stores the checkbox state directly; Init hides the checkbox when the parameter is
            // missing.
            this.advancedParsingParameter.Value = this.checkBoxAdvancedFormattingEnabled.Checked;
        }

		/// <summary>
		/// Each read from the manager can update the validation flags. Only a result whose general
		/// status is ResultAvailable counts, and its arrival enables the Test button.
		/// </summary>
		private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
		{
			try
			{
			    DataManReadResult readres = e.Result;

                // Any other status is ignored, leaving the previous flags and button state.
                if (readres.GeneralStatus != DataManResultAvailability.ResultAvailable)
                {
                    return;
                }

                this.buttonTest.Enabled = true;
              
                CheckValidationFields(readres);
			}
			catch (System.ObjectDisposedException exc)
			{
				// An ObjectDisposedException while handling a read is logged, and then the
				// application is ended.
				Debug.print(this, 3, exc);
				Application.Exit();
			}
		}

		private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Enabling or disabling code quality changes which verification rows are bold, so the
			// list is repainted.
			this.listBoxVerification.Refresh();
		}

		public void Clear()
		{
			// Empties only the test output; settings and parameters are left untouched.
			this.textBoxTest.Text = "";
		}
	}
}
