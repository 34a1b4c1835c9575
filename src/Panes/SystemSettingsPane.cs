/*
 * Binds a settings pane to device setup parameters looked up by path: presentation mode, the beep
 * tone, beep count and LED color for good reads, no-reads, validation failures and verification
 * failures, plus the no-read output string. Setting Manager to a non-null value runs Init, which
 * fetches each parameter from the main setup, fills and selects its control, hides controls and
 * whole group boxes for parameters the setup lacks, and subscribes to each parameter's
 * ValueChanged. Setting it to null runs UnInit, which removes those subscriptions. Edits flow both
 * ways: control events write parameter values, and parameter events move the controls. A second
 * layer of subscriptions re-evaluates each parameter's Show and State expressions whenever a
 * parameter they depend on changes, driving control visibility and enabled state, while
 * SetLanguage re-translates captions and item texts and the Layout handler stacks the panels under
 * the title.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Text.RegularExpressions;
using System.Text;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Pane for presentation mode and read, no-read, validation and verification feedback settings.
    /// </summary>
    public class SystemSettingsPane : PaneBase
    {
        /// <summary>
        /// Each path is a key into the main setup's ContentDataObjects and selects one parameter.
        /// Init casts the looked-up entry straight to the type of the field it fills (Boolean,
        /// Integer, Enumeration or Text), so each key must name a parameter of that type or the
        /// cast throws.
        /// </summary>
        private string presentationModePathId = "/Communication/Interfaces/Input/Presentation mode";
        private string goodReadBeepNumberPathId = "/Communication/Interfaces/Output/Good read/Number of beeps";
        private string badReadBeepNumberPathId = "/Communication/Interfaces/Output/Bad read/Number of beeps";
        private string goodReadBeepTonePathId = "/Communication/Interfaces/Output/Good read/Beep tone";
        private string goodReadLedColorPathId = "/Communication/Interfaces/Output/Good read/LED color action";
        private string badReadBeepTonePathId = "/Communication/Interfaces/Output/Bad read/Beep tone";
        private string badReadLedColorPathId = "/Communication/Interfaces/Output/Bad read/LED color action";
        private string validationBeepNumberPathId = "/Communication/Interfaces/Output/Validation failure/Number of beeps";
        private string validationBeepTonePathId = "/Communication/Interfaces/Output/Validation failure/Beep tone";
        private string validationLedColorPathId = "/Communication/Interfaces/Output/Validation failure/LED color action";
        private string verificationBeepNumberPathId = "/Communication/Interfaces/Output/Verification failure/Number of beeps";
        private string verificationBeepTonePathId = "/Communication/Interfaces/Output/Verification failure/Beep tone";
        private string verificationLedColorPathId = "/Communication/Interfaces/Output/Verification failure/LED color action";
        /// <summary>
        /// Unlike the other keys this one sits under the raw protocol rather than the output
        /// interfaces; it feeds the no-read output string text box.
        /// </summary>
        private string errorCodePathId = "/Communication/Protocols/raw/Error code";

        /// <summary>
        /// Localized pane caption returned by MenuItemName; written by the constructor and again by
        /// SetLanguage.
        /// </summary>
        private string mMenuItemName;
        /// <summary>
        /// Parameter references cached by Init. Each stays null when the lookup returns null; Init
        /// then hides the matching label and control, and the null checks in SetLanguage, UnInit
        /// and the expression handler skip that entry.
        /// </summary>
        private BooleanParameter presentationModeParameter;
        private IntegerParameter goodBeepNumParameter;
        private IntegerParameter badBeepNumParameter;
        private EnumerationParameter goodBeepToneParameter;
        private EnumerationParameter goodColorParameter;
        private EnumerationParameter badBeepToneParameter;
        private EnumerationParameter badColorParameter;
        private IntegerParameter validationBeepNumParameter;
        private EnumerationParameter validationBeepToneParameter;
        private EnumerationParameter validationColorParameter;
        private IntegerParameter verificationBeepNumParameter;
        private EnumerationParameter verificationBeepToneParameter;
        private EnumerationParameter verificationColorParameter;
        private TextParameter errorCodeParameter;
        /// <summary>
        /// Set only through the Manager property; supplies the setup container that Init reads,
        /// plus the expression evaluation and dependency lookup used for visibility and enabled
        /// state.
        /// </summary>
        private ManagerBase mManager;
        /// <summary>
        /// Backing field for Advanced; it is only stored and returned, and nothing else in this
        /// class reads it.
        /// </summary>
        private bool mAdvanced = false;
        #region Component Designer generated code
        
        /// <summary>
        /// Controls built by InitializeComponent: panelBack holds panelPresentationMode,
        /// panelAction (no-read and read groups) and panelVVAction (validation and verification
        /// groups), and the Layout handler moves these three panels.
        /// </summary>
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.CheckBox checkBoxPresentationMode;
        private System.Windows.Forms.GroupBox groupBoxGoodReadIndicators;
        private System.Windows.Forms.ComboBox comboBoxGoodLEDColor;
        private System.Windows.Forms.ComboBox comboBoxGoodNumBeeps;
        private System.Windows.Forms.ComboBox comboBoxGoodBeepTone;
        private System.Windows.Forms.GroupBox groupBoxBadReadIndicators;
        private System.Windows.Forms.ComboBox comboBoxBadLedColor;
        private System.Windows.Forms.ComboBox comboBoxBadNumBeeps;
        private System.Windows.Forms.ComboBox comboBoxBadBeepTone;
        private System.Windows.Forms.Label labelGoodBeepTone;
        private System.Windows.Forms.Label labelGoodBeepNo;
        private System.Windows.Forms.Label labelGoodLedColor;
        private System.Windows.Forms.Label labelBadBeepTone;
        private System.Windows.Forms.Label labelBadBeepNo;
        private System.Windows.Forms.Label labelBadLedColor;
        private System.Windows.Forms.Panel panelPresentationMode;
        private System.Windows.Forms.Panel panelAction;
        private System.Windows.Forms.Panel panelVVAction;
        private System.Windows.Forms.GroupBox groupBoxValidationFailureAction;
        private System.Windows.Forms.Label labelValidationLedColor;
        private System.Windows.Forms.Label labelValidationBeepNo;
        private System.Windows.Forms.Label labelValidationBeepTone;
        private System.Windows.Forms.ComboBox comboBoxValidationLedColor;
        private System.Windows.Forms.ComboBox comboBoxValidationBeepNo;
        private System.Windows.Forms.ComboBox comboBoxValidationBeepTone;
        private System.Windows.Forms.GroupBox groupBoxVerificationFailureAction;
        private System.Windows.Forms.Label labelVerificationLedColor;
        private System.Windows.Forms.Label labelVerificationBeepNo;
        private System.Windows.Forms.Label labelVerificationBeepTone;
        private System.Windows.Forms.ComboBox comboBoxVerificationLedColor;
        private System.Windows.Forms.ComboBox comboBoxVerificationBeepNo;
        private System.Windows.Forms.ComboBox comboBoxVerificationBeepTone;
        /// <summary>
        /// Edits here reach errorCodeParameter only on Return, when the box loses focus or when the
        /// pane becomes hidden, not on each keystroke.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxNoRead;
        private System.Windows.Forms.Label labelNoRead;
        private System.Windows.Forms.GroupBox groupBoxPresentationMode;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls, sets the captions and registers four sub-dialogs. Dialogs maps each
        /// dialog's Text to the dialog itself, while DialogNamesOrdered keeps the same captions in
        /// the order they are added, because enumerating a Hashtable gives no guaranteed order.
        /// </summary>
        public SystemSettingsPane()
        {
            InitializeComponent();
            // Text and mMenuItemName get the localized caption, while Name is read from a separate
            // English resource key.
            string menuName = UIResources.GetString("SystemSettingsPaneName");
            mMenuItemName = menuName;
            Text = menuName;
            Name = UIResources.GetString("SystemSettingsPaneNameEnglish");

            // Both collections are keyed by caption, and Hashtable.Add throws ArgumentException on
            // a duplicate key, so the four dialogs must have distinct Text values.
            Dialogs = new Hashtable();
            DialogNamesOrdered = new ArrayList();

            // The order of these four Add pairs fixes DialogNamesOrdered as timeouts, presentation
            // mode, startup message, results logging; SetLanguage rebuilds both collections in the
            // same order.
            TimeoutsDialog TimeoutsDlg = new TimeoutsDialog();
            Dialogs.Add(TimeoutsDlg.Text, TimeoutsDlg);
            DialogNamesOrdered.Add(TimeoutsDlg.Text);

            PresentationModeDialog presentationModeDialog = new PresentationModeDialog();
            Dialogs.Add(presentationModeDialog.Text, presentationModeDialog);
            DialogNamesOrdered.Add(presentationModeDialog.Text);

            StartupMessageDialog startupMessageDialog = new StartupMessageDialog();
            Dialogs.Add(startupMessageDialog.Text, startupMessageDialog);
            DialogNamesOrdered.Add(startupMessageDialog.Text);

            ResultsLoggingDialog ResultsLoggingDialog = new ResultsLoggingDialog();
            Dialogs.Add(ResultsLoggingDialog.Text, ResultsLoggingDialog);
            DialogNamesOrdered.Add(ResultsLoggingDialog.Text);

        }

        /// <summary>
        /// Re-applies the current UI language to every caption, dialog title and enumeration item
        /// the pane shows. The combo rebuilds at the end need the parameter fields set by Init, and
        /// each one is skipped while its parameter is still null.
        /// </summary>
        public override void SetLanguage()
        {
            string menuName = UIResources.GetString("SystemSettingsPaneName");
            mMenuItemName = menuName;
            Text = menuName;
            Name = UIResources.GetString("SystemSettingsPaneNameEnglish");

            TimeoutsDialog timeoutsDlg = null;
            PresentationModeDialog presentationModeDialog = null;
            StartupMessageDialog startupMessageDialog = null;
            ResultsLoggingDialog resultsLoggingDialog = null;
            // Enumeration order of the Hashtable is unspecified, so this loop only picks out each
            // dialog by type and updates its language; the fixed order is restored after the loop.
            foreach (PaneDialogBase dlg in Dialogs.Values)
            {
                if (dlg is TimeoutsDialog)
                {
                    timeoutsDlg = dlg as TimeoutsDialog;
                    // After SetLanguage a dialog's Text can be a different caption, so the
                    // Hashtable entry keyed on the old caption would no longer match; that is why
                    // the collections are rebuilt rather than updated in place.
                    timeoutsDlg.SetLanguage();
                }
                else if (dlg is PresentationModeDialog)
                {
                    presentationModeDialog = dlg as PresentationModeDialog;
                    presentationModeDialog.SetLanguage();
                }
                else if (dlg is StartupMessageDialog)
                {
                    startupMessageDialog = dlg as StartupMessageDialog;
                    startupMessageDialog.SetLanguage();
                }
                else if (dlg is ResultsLoggingDialog)
                {
                    resultsLoggingDialog = dlg as ResultsLoggingDialog;
                    resultsLoggingDialog.SetLanguage();
                }
            }

            // Clear and re-add under the new captions, in the constructor's order, so
            // DialogNamesOrdered and the Dialogs keys agree again. Each of the four locals must
            // have been found by the loop above before these Add calls run.
            Dialogs.Clear();
            DialogNamesOrdered.Clear();
            Dialogs.Add(timeoutsDlg.Text, timeoutsDlg);
            DialogNamesOrdered.Add(timeoutsDlg.Text);
            Dialogs.Add(presentationModeDialog.Text, presentationModeDialog);
            DialogNamesOrdered.Add(presentationModeDialog.Text);
            Dialogs.Add(startupMessageDialog.Text, startupMessageDialog);
            DialogNamesOrdered.Add(startupMessageDialog.Text);
            Dialogs.Add(resultsLoggingDialog.Text, resultsLoggingDialog);
            DialogNamesOrdered.Add(resultsLoggingDialog.Text);


            // These assignments replace the placeholder texts set in InitializeComponent.
            groupBoxPresentationMode.Text = UIResources.GetString("gbPresentationMode");
            checkBoxPresentationMode.Text = UIResources.GetString("cbPresentationMode");

            groupBoxBadReadIndicators.Text = UIResources.GetString("gbBadReadAction");
            labelBadBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelBadBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            labelBadLedColor.Text = UIResources.GetString("lblBadLEDColor");

            groupBoxGoodReadIndicators.Text = UIResources.GetString("gbGoodReadAction");
            labelGoodBeepTone.Text = UIResources.GetString("lblGoodBeepTone");
            labelGoodBeepNo.Text = UIResources.GetString("lblGoodBeepNo");
            labelGoodLedColor.Text = UIResources.GetString("lblGoodLEDColor");
            labelNoRead.Text = UIResources.GetString("lblNoReadOutputString");

            groupBoxValidationFailureAction.Text = UIResources.GetString("gbValidationFailureAction");
            // The validation and verification groups reuse the no-read resource keys, so all three
            // failure groups show the same field captions.
            labelValidationBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelValidationBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            labelValidationLedColor.Text = UIResources.GetString("lblBadLEDColor");

            groupBoxVerificationFailureAction.Text = UIResources.GetString("gbVerificationFailureAction");
            labelVerificationBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelVerificationBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            labelVerificationLedColor.Text = UIResources.GetString("lblBadLEDColor");


            // Only enumeration combos are rebuilt, since their item texts are translated; the beep
            // count combos hold plain integers and keep their items.
            if (goodBeepToneParameter != null)
            {
                comboBoxGoodBeepTone.Items.Clear();
                string[] items = (string[])(goodBeepToneParameter.Items.ToArray(typeof(string)));
                // The pattern matches runs of ASCII letters and digits, including zero-length
                // matches between other characters, so joining every match strips all other
                // characters. For an item "Red / Green" the key becomes "RedGreen"; that key is
                // looked up in UIResources, and when the lookup returns null the raw item text is
                // shown instead.
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxGoodBeepTone.Items.Add(translatedVal);
                }
                // The enumeration value is used directly as a combo index, so the combo's item
                // order must match the parameter's Items order; both come from the same array
                // above. This also restores the selection that Items.Clear removed.
                comboBoxGoodBeepTone.SelectedIndex = goodBeepToneParameter.Value;
            }

            // Same translate-and-reselect steps for the good-read LED color combo, and likewise
            // for each remaining enumeration parameter below.
            if (goodColorParameter != null)
            {
                comboBoxGoodLEDColor.Items.Clear();
                string[] items = (string[])(goodColorParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxGoodLEDColor.Items.Add(translatedVal);
                }
                comboBoxGoodLEDColor.SelectedIndex = goodColorParameter.Value;
            }

            if (badBeepToneParameter != null)
            {
                comboBoxBadBeepTone.Items.Clear();
                string[] items = (string[])(badBeepToneParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxBadBeepTone.Items.Add(translatedVal);
                }
                comboBoxBadBeepTone.SelectedIndex = badBeepToneParameter.Value;
            }

            if (badColorParameter != null)
            {
                comboBoxBadLedColor.Items.Clear();
                string[] items = (string[])(badColorParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxBadLedColor.Items.Add(translatedVal);
                }
                comboBoxBadLedColor.SelectedIndex = badColorParameter.Value;
            }

            // The validation and verification combos follow the same steps; their selection is
            // taken from the parameter value, not from the combo's previous state.
            if (validationBeepToneParameter != null)
            {
                comboBoxValidationBeepTone.Items.Clear();
                string[] items = (string[])(validationBeepToneParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxValidationBeepTone.Items.Add(translatedVal);
                }
                comboBoxValidationBeepTone.SelectedIndex = validationBeepToneParameter.Value;
            }

            if (validationColorParameter != null)
            {
                comboBoxValidationLedColor.Items.Clear();
                string[] items = (string[])(validationColorParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxValidationLedColor.Items.Add(translatedVal);
                }
                comboBoxValidationLedColor.SelectedIndex = validationColorParameter.Value;
            }

            if (verificationBeepToneParameter != null)
            {
                comboBoxVerificationBeepTone.Items.Clear();
                string[] items = (string[])(verificationBeepToneParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxVerificationBeepTone.Items.Add(translatedVal);
                }
                comboBoxVerificationBeepTone.SelectedIndex = verificationBeepToneParameter.Value;
            }

            if (verificationColorParameter != null)
            {
                comboBoxVerificationLedColor.Items.Clear();
                string[] items = (string[])(verificationColorParameter.Items.ToArray(typeof(string)));
                Regex r = new Regex("[A-Za-z0-9]*");
                foreach (string p in items)
                {
                    var matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxVerificationLedColor.Items.Add(translatedVal);
                }
                comboBoxVerificationLedColor.SelectedIndex = verificationColorParameter.Value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; parameter subscriptions are removed
            // by UnInit when Manager is set to null, and Dispose does not call it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control at fixed positions and sizes, nests them in their panels and group
        /// boxes, wires each control's change events to the handlers below, and hooks
        /// VisibleChanged and Layout on the pane itself. The captions set here are replaced
        /// whenever SetLanguage runs, and the initial visibility, including the hidden verification
        /// group, is replaced by Init once a manager is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SystemSettingsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelAction = new System.Windows.Forms.Panel();
            this.groupBoxBadReadIndicators = new System.Windows.Forms.GroupBox();
            this.textBoxNoRead = new System.Windows.Forms.TextBox();
            this.labelNoRead = new System.Windows.Forms.Label();
            this.labelBadLedColor = new System.Windows.Forms.Label();
            this.labelBadBeepNo = new System.Windows.Forms.Label();
            this.labelBadBeepTone = new System.Windows.Forms.Label();
            this.comboBoxBadLedColor = new System.Windows.Forms.ComboBox();
            this.comboBoxBadNumBeeps = new System.Windows.Forms.ComboBox();
            this.comboBoxBadBeepTone = new System.Windows.Forms.ComboBox();
            this.groupBoxGoodReadIndicators = new System.Windows.Forms.GroupBox();
            this.labelGoodLedColor = new System.Windows.Forms.Label();
            this.labelGoodBeepNo = new System.Windows.Forms.Label();
            this.labelGoodBeepTone = new System.Windows.Forms.Label();
            this.comboBoxGoodLEDColor = new System.Windows.Forms.ComboBox();
            this.comboBoxGoodNumBeeps = new System.Windows.Forms.ComboBox();
            this.comboBoxGoodBeepTone = new System.Windows.Forms.ComboBox();
            this.panelPresentationMode = new System.Windows.Forms.Panel();
            this.groupBoxPresentationMode = new System.Windows.Forms.GroupBox();
            this.checkBoxPresentationMode = new System.Windows.Forms.CheckBox();
            this.panelVVAction = new System.Windows.Forms.Panel();
            this.groupBoxValidationFailureAction = new System.Windows.Forms.GroupBox();
            this.labelValidationLedColor = new System.Windows.Forms.Label();
            this.labelValidationBeepNo = new System.Windows.Forms.Label();
            this.labelValidationBeepTone = new System.Windows.Forms.Label();
            this.comboBoxValidationLedColor = new System.Windows.Forms.ComboBox();
            this.comboBoxValidationBeepNo = new System.Windows.Forms.ComboBox();
            this.comboBoxValidationBeepTone = new System.Windows.Forms.ComboBox();
            this.groupBoxVerificationFailureAction = new System.Windows.Forms.GroupBox();
            this.labelVerificationLedColor = new System.Windows.Forms.Label();
            this.labelVerificationBeepNo = new System.Windows.Forms.Label();
            this.labelVerificationBeepTone = new System.Windows.Forms.Label();
            this.comboBoxVerificationLedColor = new System.Windows.Forms.ComboBox();
            this.comboBoxVerificationBeepNo = new System.Windows.Forms.ComboBox();
            this.comboBoxVerificationBeepTone = new System.Windows.Forms.ComboBox();
            this.panelBack.SuspendLayout();
            this.panelAction.SuspendLayout();
            this.groupBoxBadReadIndicators.SuspendLayout();
            this.groupBoxGoodReadIndicators.SuspendLayout();
            this.panelPresentationMode.SuspendLayout();
            this.groupBoxPresentationMode.SuspendLayout();
            this.panelVVAction.SuspendLayout();
            this.groupBoxValidationFailureAction.SuspendLayout();
            this.groupBoxVerificationFailureAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelAction);
            this.panelBack.Controls.Add(this.panelPresentationMode);
            this.panelBack.Controls.Add(this.panelVVAction);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 480);
            this.panelBack.TabIndex = 0;
            // 
            // panelAction
            // 
            this.panelAction.Controls.Add(this.groupBoxBadReadIndicators);
            this.panelAction.Controls.Add(this.groupBoxGoodReadIndicators);
            this.panelAction.Location = new System.Drawing.Point(16, 88);
            this.panelAction.Name = "panelAction";
            this.panelAction.Size = new System.Drawing.Size(432, 208);
            this.panelAction.TabIndex = 18;
            // 
            // groupBoxBadReadIndicators
            // 
            this.groupBoxBadReadIndicators.Controls.Add(this.textBoxNoRead);
            this.groupBoxBadReadIndicators.Controls.Add(this.labelNoRead);
            this.groupBoxBadReadIndicators.Controls.Add(this.labelBadLedColor);
            this.groupBoxBadReadIndicators.Controls.Add(this.labelBadBeepNo);
            this.groupBoxBadReadIndicators.Controls.Add(this.labelBadBeepTone);
            this.groupBoxBadReadIndicators.Controls.Add(this.comboBoxBadLedColor);
            this.groupBoxBadReadIndicators.Controls.Add(this.comboBoxBadNumBeeps);
            this.groupBoxBadReadIndicators.Controls.Add(this.comboBoxBadBeepTone);
            this.groupBoxBadReadIndicators.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBadReadIndicators.Name = "groupBoxBadReadIndicators";
            this.groupBoxBadReadIndicators.Size = new System.Drawing.Size(432, 120);
            this.groupBoxBadReadIndicators.TabIndex = 16;
            this.groupBoxBadReadIndicators.TabStop = false;
            this.groupBoxBadReadIndicators.Text = "No-read Action";
            // 
            // textBoxNoRead
            // 
            this.textBoxNoRead.Location = new System.Drawing.Point(152, 88);
            this.textBoxNoRead.Name = "textBoxNoRead";
            this.textBoxNoRead.Size = new System.Drawing.Size(264, 20);
            this.textBoxNoRead.TabIndex = 28;
            this.textBoxNoRead.Text = "";
            this.textBoxNoRead.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNoRead_KeyDown);
            this.textBoxNoRead.Leave += new System.EventHandler(this.textBoxNoRead_Leave);
            // 
            // labelNoRead
            // 
            this.labelNoRead.Location = new System.Drawing.Point(24, 88);
            this.labelNoRead.Name = "labelNoRead";
            this.labelNoRead.Size = new System.Drawing.Size(128, 16);
            this.labelNoRead.TabIndex = 27;
            this.labelNoRead.Text = "Output string";
            // 
            // labelBadLedColor
            // 
            this.labelBadLedColor.Location = new System.Drawing.Point(248, 24);
            this.labelBadLedColor.Name = "labelBadLedColor";
            this.labelBadLedColor.Size = new System.Drawing.Size(88, 16);
            this.labelBadLedColor.TabIndex = 21;
            this.labelBadLedColor.Text = "LED color";
            // 
            // labelBadBeepNo
            // 
            this.labelBadBeepNo.Location = new System.Drawing.Point(24, 56);
            this.labelBadBeepNo.Name = "labelBadBeepNo";
            this.labelBadBeepNo.Size = new System.Drawing.Size(128, 16);
            this.labelBadBeepNo.TabIndex = 20;
            this.labelBadBeepNo.Text = "Number of tones";
            // 
            // labelBadBeepTone
            // 
            this.labelBadBeepTone.Location = new System.Drawing.Point(24, 24);
            this.labelBadBeepTone.Name = "labelBadBeepTone";
            this.labelBadBeepTone.Size = new System.Drawing.Size(128, 16);
            this.labelBadBeepTone.TabIndex = 19;
            this.labelBadBeepTone.Text = "Sound level";
            // 
            // comboBoxBadLedColor
            // 
            this.comboBoxBadLedColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBadLedColor.Location = new System.Drawing.Point(336, 24);
            this.comboBoxBadLedColor.Name = "comboBoxBadLedColor";
            this.comboBoxBadLedColor.Size = new System.Drawing.Size(80, 21);
            this.comboBoxBadLedColor.TabIndex = 10;
            this.comboBoxBadLedColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxBadLedColor_SelectedIndexChanged);
            // 
            // comboBoxBadNumBeeps
            // 
            this.comboBoxBadNumBeeps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBadNumBeeps.Location = new System.Drawing.Point(152, 56);
            this.comboBoxBadNumBeeps.Name = "comboBoxBadNumBeeps";
            this.comboBoxBadNumBeeps.Size = new System.Drawing.Size(80, 21);
            this.comboBoxBadNumBeeps.TabIndex = 9;
            this.comboBoxBadNumBeeps.SelectedIndexChanged += new System.EventHandler(this.comboBoxBadNumBeeps_SelectedIndexChanged);
            // 
            // comboBoxBadBeepTone
            // 
            this.comboBoxBadBeepTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBadBeepTone.Location = new System.Drawing.Point(152, 24);
            this.comboBoxBadBeepTone.Name = "comboBoxBadBeepTone";
            this.comboBoxBadBeepTone.Size = new System.Drawing.Size(80, 21);
            this.comboBoxBadBeepTone.TabIndex = 8;
            this.comboBoxBadBeepTone.SelectedIndexChanged += new System.EventHandler(this.comboBoxBadBeepTone_SelectedIndexChanged);
            // 
            // groupBoxGoodReadIndicators
            // 
            this.groupBoxGoodReadIndicators.Controls.Add(this.labelGoodLedColor);
            this.groupBoxGoodReadIndicators.Controls.Add(this.labelGoodBeepNo);
            this.groupBoxGoodReadIndicators.Controls.Add(this.labelGoodBeepTone);
            this.groupBoxGoodReadIndicators.Controls.Add(this.comboBoxGoodLEDColor);
            this.groupBoxGoodReadIndicators.Controls.Add(this.comboBoxGoodNumBeeps);
            this.groupBoxGoodReadIndicators.Controls.Add(this.comboBoxGoodBeepTone);
            this.groupBoxGoodReadIndicators.Location = new System.Drawing.Point(0, 120);
            this.groupBoxGoodReadIndicators.Name = "groupBoxGoodReadIndicators";
            this.groupBoxGoodReadIndicators.Size = new System.Drawing.Size(432, 88);
            this.groupBoxGoodReadIndicators.TabIndex = 15;
            this.groupBoxGoodReadIndicators.TabStop = false;
            this.groupBoxGoodReadIndicators.Text = "Read Action";
            // 
            // labelGoodLedColor
            // 
            this.labelGoodLedColor.Location = new System.Drawing.Point(248, 24);
            this.labelGoodLedColor.Name = "labelGoodLedColor";
            this.labelGoodLedColor.Size = new System.Drawing.Size(88, 16);
            this.labelGoodLedColor.TabIndex = 16;
            this.labelGoodLedColor.Text = "LED color";
            // 
            // labelGoodBeepNo
            // 
            this.labelGoodBeepNo.Location = new System.Drawing.Point(24, 56);
            this.labelGoodBeepNo.Name = "labelGoodBeepNo";
            this.labelGoodBeepNo.Size = new System.Drawing.Size(128, 16);
            this.labelGoodBeepNo.TabIndex = 15;
            this.labelGoodBeepNo.Text = "Number of tones";
            // 
            // labelGoodBeepTone
            // 
            this.labelGoodBeepTone.Location = new System.Drawing.Point(24, 24);
            this.labelGoodBeepTone.Name = "labelGoodBeepTone";
            this.labelGoodBeepTone.Size = new System.Drawing.Size(128, 16);
            this.labelGoodBeepTone.TabIndex = 14;
            this.labelGoodBeepTone.Text = "Sound level";
            // 
            // comboBoxGoodLEDColor
            // 
            this.comboBoxGoodLEDColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoodLEDColor.Location = new System.Drawing.Point(336, 24);
            this.comboBoxGoodLEDColor.Name = "comboBoxGoodLEDColor";
            this.comboBoxGoodLEDColor.Size = new System.Drawing.Size(80, 21);
            this.comboBoxGoodLEDColor.TabIndex = 13;
            this.comboBoxGoodLEDColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxGoodLEDColor_SelectedIndexChanged);
            // 
            // comboBoxGoodNumBeeps
            // 
            this.comboBoxGoodNumBeeps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoodNumBeeps.Location = new System.Drawing.Point(152, 56);
            this.comboBoxGoodNumBeeps.Name = "comboBoxGoodNumBeeps";
            this.comboBoxGoodNumBeeps.Size = new System.Drawing.Size(80, 21);
            this.comboBoxGoodNumBeeps.TabIndex = 12;
            this.comboBoxGoodNumBeeps.SelectedIndexChanged += new System.EventHandler(this.comboBoxGoodNumBeeps_SelectedIndexChanged);
            // 
            // comboBoxGoodBeepTone
            // 
            this.comboBoxGoodBeepTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoodBeepTone.Location = new System.Drawing.Point(152, 24);
            this.comboBoxGoodBeepTone.Name = "comboBoxGoodBeepTone";
            this.comboBoxGoodBeepTone.Size = new System.Drawing.Size(80, 21);
            this.comboBoxGoodBeepTone.TabIndex = 11;
            this.comboBoxGoodBeepTone.SelectedIndexChanged += new System.EventHandler(this.comboBoxGoodBeepTone_SelectedIndexChanged);
            // 
            // panelPresentationMode
            // 
            this.panelPresentationMode.Controls.Add(this.groupBoxPresentationMode);
            this.panelPresentationMode.Location = new System.Drawing.Point(16, 16);
            this.panelPresentationMode.Name = "panelPresentationMode";
            this.panelPresentationMode.Size = new System.Drawing.Size(432, 64);
            this.panelPresentationMode.TabIndex = 17;
            // 
            // groupBoxPresentationMode
            // 
            this.groupBoxPresentationMode.Controls.Add(this.checkBoxPresentationMode);
            this.groupBoxPresentationMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPresentationMode.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPresentationMode.Name = "groupBoxPresentationMode";
            this.groupBoxPresentationMode.Size = new System.Drawing.Size(432, 64);
            this.groupBoxPresentationMode.TabIndex = 18;
            this.groupBoxPresentationMode.TabStop = false;
            this.groupBoxPresentationMode.Text = "Presentation Mode";
            // 
            // checkBoxPresentationMode
            // 
            this.checkBoxPresentationMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPresentationMode.Location = new System.Drawing.Point(24, 24);
            this.checkBoxPresentationMode.Name = "checkBoxPresentationMode";
            this.checkBoxPresentationMode.Size = new System.Drawing.Size(200, 24);
            this.checkBoxPresentationMode.TabIndex = 0;
            this.checkBoxPresentationMode.Text = "Enabled";
            this.checkBoxPresentationMode.CheckedChanged += new System.EventHandler(this.checkBoxPresentationMode_CheckedChanged);
            // 
            // panelVVAction
            // 
            this.panelVVAction.Controls.Add(this.groupBoxValidationFailureAction);
            this.panelVVAction.Controls.Add(this.groupBoxVerificationFailureAction);
            this.panelVVAction.Location = new System.Drawing.Point(16, 296);
            this.panelVVAction.Name = "panelVVAction";
            this.panelVVAction.Size = new System.Drawing.Size(432, 176);
            this.panelVVAction.TabIndex = 19;
            // 
            // groupBoxValidationFailureAction
            // 
            this.groupBoxValidationFailureAction.Controls.Add(this.labelValidationLedColor);
            this.groupBoxValidationFailureAction.Controls.Add(this.labelValidationBeepNo);
            this.groupBoxValidationFailureAction.Controls.Add(this.labelValidationBeepTone);
            this.groupBoxValidationFailureAction.Controls.Add(this.comboBoxValidationLedColor);
            this.groupBoxValidationFailureAction.Controls.Add(this.comboBoxValidationBeepNo);
            this.groupBoxValidationFailureAction.Controls.Add(this.comboBoxValidationBeepTone);
            this.groupBoxValidationFailureAction.Location = new System.Drawing.Point(0, 0);
            this.groupBoxValidationFailureAction.Name = "groupBoxValidationFailureAction";
            this.groupBoxValidationFailureAction.Size = new System.Drawing.Size(432, 88);
            this.groupBoxValidationFailureAction.TabIndex = 16;
            this.groupBoxValidationFailureAction.TabStop = false;
            this.groupBoxValidationFailureAction.Text = "No-read Action";
            // 
            // labelValidationLedColor
            // 
            this.labelValidationLedColor.Location = new System.Drawing.Point(248, 24);
            this.labelValidationLedColor.Name = "labelValidationLedColor";
            this.labelValidationLedColor.Size = new System.Drawing.Size(88, 16);
            this.labelValidationLedColor.TabIndex = 21;
            this.labelValidationLedColor.Text = "LED color";
            // 
            // labelValidationBeepNo
            // 
            this.labelValidationBeepNo.Location = new System.Drawing.Point(24, 56);
            this.labelValidationBeepNo.Name = "labelValidationBeepNo";
            this.labelValidationBeepNo.Size = new System.Drawing.Size(128, 16);
            this.labelValidationBeepNo.TabIndex = 20;
            this.labelValidationBeepNo.Text = "Number of tones";
            // 
            // labelValidationBeepTone
            // 
            this.labelValidationBeepTone.Location = new System.Drawing.Point(24, 24);
            this.labelValidationBeepTone.Name = "labelValidationBeepTone";
            this.labelValidationBeepTone.Size = new System.Drawing.Size(128, 16);
            this.labelValidationBeepTone.TabIndex = 19;
            this.labelValidationBeepTone.Text = "Sound level";
            // 
            // comboBoxValidationLedColor
            // 
            this.comboBoxValidationLedColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValidationLedColor.Location = new System.Drawing.Point(336, 24);
            this.comboBoxValidationLedColor.Name = "comboBoxValidationLedColor";
            this.comboBoxValidationLedColor.Size = new System.Drawing.Size(80, 21);
            this.comboBoxValidationLedColor.TabIndex = 10;
            this.comboBoxValidationLedColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxValidationLedColor_SelectedIndexChanged);
            // 
            // comboBoxValidationBeepNo
            // 
            this.comboBoxValidationBeepNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValidationBeepNo.Location = new System.Drawing.Point(152, 56);
            this.comboBoxValidationBeepNo.Name = "comboBoxValidationBeepNo";
            this.comboBoxValidationBeepNo.Size = new System.Drawing.Size(80, 21);
            this.comboBoxValidationBeepNo.TabIndex = 9;
            this.comboBoxValidationBeepNo.SelectedIndexChanged += new System.EventHandler(this.comboBoxValidationBeepNo_SelectedIndexChanged);
            // 
            // comboBoxValidationBeepTone
            // 
            this.comboBoxValidationBeepTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValidationBeepTone.Location = new System.Drawing.Point(152, 24);
            this.comboBoxValidationBeepTone.Name = "comboBoxValidationBeepTone";
            this.comboBoxValidationBeepTone.Size = new System.Drawing.Size(80, 21);
            this.comboBoxValidationBeepTone.TabIndex = 8;
            this.comboBoxValidationBeepTone.SelectedIndexChanged += new System.EventHandler(this.comboBoxValidationBeepTone_SelectedIndexChanged);
            // 
            // groupBoxVerificationFailureAction
            // 
            this.groupBoxVerificationFailureAction.Controls.Add(this.labelVerificationLedColor);
            this.groupBoxVerificationFailureAction.Controls.Add(this.labelVerificationBeepNo);
            this.groupBoxVerificationFailureAction.Controls.Add(this.labelVerificationBeepTone);
            this.groupBoxVerificationFailureAction.Controls.Add(this.comboBoxVerificationLedColor);
            this.groupBoxVerificationFailureAction.Controls.Add(this.comboBoxVerificationBeepNo);
            this.groupBoxVerificationFailureAction.Controls.Add(this.comboBoxVerificationBeepTone);
            this.groupBoxVerificationFailureAction.Location = new System.Drawing.Point(0, 88);
            this.groupBoxVerificationFailureAction.Name = "groupBoxVerificationFailureAction";
            this.groupBoxVerificationFailureAction.Size = new System.Drawing.Size(432, 88);
            this.groupBoxVerificationFailureAction.TabIndex = 15;
            this.groupBoxVerificationFailureAction.TabStop = false;
            this.groupBoxVerificationFailureAction.Text = "Read Action";
            this.groupBoxVerificationFailureAction.Visible = false;
            // 
            // labelVerificationLedColor
            // 
            this.labelVerificationLedColor.Location = new System.Drawing.Point(248, 24);
            this.labelVerificationLedColor.Name = "labelVerificationLedColor";
            this.labelVerificationLedColor.Size = new System.Drawing.Size(88, 16);
            this.labelVerificationLedColor.TabIndex = 16;
            this.labelVerificationLedColor.Text = "LED color";
            // 
            // labelVerificationBeepNo
            // 
            this.labelVerificationBeepNo.Location = new System.Drawing.Point(24, 56);
            this.labelVerificationBeepNo.Name = "labelVerificationBeepNo";
            this.labelVerificationBeepNo.Size = new System.Drawing.Size(128, 16);
            this.labelVerificationBeepNo.TabIndex = 15;
            this.labelVerificationBeepNo.Text = "Number of tones";
            // 
            // labelVerificationBeepTone
            // 
            this.labelVerificationBeepTone.Location = new System.Drawing.Point(24, 24);
            this.labelVerificationBeepTone.Name = "labelVerificationBeepTone";
            this.labelVerificationBeepTone.Size = new System.Drawing.Size(128, 16);
            this.labelVerificationBeepTone.TabIndex = 14;
            this.labelVerificationBeepTone.Text = "Sound level";
            // 
            // comboBoxVerificationLedColor
            // 
            this.comboBoxVerificationLedColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerificationLedColor.Location = new System.Drawing.Point(336, 24);
            this.comboBoxVerificationLedColor.Name = "comboBoxVerificationLedColor";
            this.comboBoxVerificationLedColor.Size = new System.Drawing.Size(80, 21);
            this.comboBoxVerificationLedColor.TabIndex = 13;
            this.comboBoxVerificationLedColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVerificationLedColor_SelectedIndexChanged);
            // 
            // comboBoxVerificationBeepNo
            // 
            this.comboBoxVerificationBeepNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerificationBeepNo.Location = new System.Drawing.Point(152, 56);
            this.comboBoxVerificationBeepNo.Name = "comboBoxVerificationBeepNo";
            this.comboBoxVerificationBeepNo.Size = new System.Drawing.Size(80, 21);
            this.comboBoxVerificationBeepNo.TabIndex = 12;
            this.comboBoxVerificationBeepNo.SelectedIndexChanged += new System.EventHandler(this.comboBoxVerificationBeepNo_SelectedIndexChanged);
            // 
            // comboBoxVerificationBeepTone
            // 
            this.comboBoxVerificationBeepTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerificationBeepTone.Location = new System.Drawing.Point(152, 24);
            this.comboBoxVerificationBeepTone.Name = "comboBoxVerificationBeepTone";
            this.comboBoxVerificationBeepTone.Size = new System.Drawing.Size(80, 21);
            this.comboBoxVerificationBeepTone.TabIndex = 11;
            this.comboBoxVerificationBeepTone.SelectedIndexChanged += new System.EventHandler(this.comboBoxVerificationBeepTone_SelectedIndexChanged);
            // 
            // SystemSettingsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "SystemSettingsPane";
            this.Size = new System.Drawing.Size(464, 488);
            this.VisibleChanged += new System.EventHandler(this.SystemSettingsPane_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SystemSettingsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelAction.ResumeLayout(false);
            this.groupBoxBadReadIndicators.ResumeLayout(false);
            this.groupBoxGoodReadIndicators.ResumeLayout(false);
            this.panelPresentationMode.ResumeLayout(false);
            this.groupBoxPresentationMode.ResumeLayout(false);
            this.panelVVAction.ResumeLayout(false);
            this.groupBoxValidationFailureAction.ResumeLayout(false);
            this.groupBoxVerificationFailureAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Reads every parameter from the main setup in a fixed order: presentation mode, the read
        /// group, the no-read group with its output string, then the validation and verification
        /// groups. For each one it rebuilds the control, shows or hides it and subscribes to
        /// ValueChanged; it then hides any group box whose parameters were all absent and finally
        /// wires the Show and State dependencies. Every lookup is added to mContentParameters even
        /// when null, so after Init the list holds fourteen entries in this order.
        /// </summary>
        private void Init()
        {
            // One regex instance serves every enumeration loop below and builds resource keys as
            // described in SetLanguage. The list is cleared before any lookup because
            // UnSubscribeDependentParams later walks it and must find exactly what this call
            // subscribed.
            Regex r = new Regex("[A-Za-z0-9]*");
            //Parameters and UI for presentation mode
            mContentParameters.Clear();
            // A null result is treated as the setup not having this parameter and hides its
            // control; an entry of another type would make the cast throw.
            presentationModeParameter = (BooleanParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[presentationModePathId];

            mContentParameters.Add(presentationModeParameter);

            // Hiding the whole panel also makes the Layout handler shift the other two panels up.
            if (presentationModeParameter == null)
            {
                panelPresentationMode.Visible = false;
            }
            else
            {
                panelPresentationMode.Visible = true;
                // Set before subscribing; if this changes Checked, CheckedChanged writes the same
                // value straight back to the parameter.
                checkBoxPresentationMode.Checked = presentationModeParameter.Value;
                presentationModeParameter.ValueChanged += new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
            }

            // These flags start true and are set to false as soon as any parameter of their group
            // is found. A flag that is still true after its group's lookups means the group has
            // nothing to show, and its box is hidden.
            bool goodActionsVisible = true;
            bool badActionsVisible = true;
            bool validationActionsVisible = true;
            bool verificationActionsVisible = true;


            //Parameters and UI for beep tone parameter Actions
            goodBeepToneParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[goodReadBeepTonePathId];
            mContentParameters.Add(goodBeepToneParameter);

            if (goodBeepToneParameter == null)
            {
                labelGoodBeepTone.Visible = false;
                comboBoxGoodBeepTone.Visible = false;
            }
            else
            {
                labelGoodBeepTone.Visible = true;
                comboBoxGoodBeepTone.Visible = true;
                comboBoxGoodBeepTone.Items.Clear();
                string[] items = (string[])(goodBeepToneParameter.Items.ToArray(typeof(string)));

                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxGoodBeepTone.Items.Add(translatedVal);
                }

                // Relies on the combo's item order matching the enumeration's Items order, as both
                // are built from the same array.
                comboBoxGoodBeepTone.SelectedIndex = goodBeepToneParameter.Value;
                goodActionsVisible = false;
                // Subscribed after the combo is filled, so the handler always finds the items in
                // place when it sets SelectedIndex.
                goodBeepToneParameter.ValueChanged += new ParameterValueChangedHandler(goodBeepToneParameter_ValueChanged);
            }


            //Parameters and UI for beep number parameter Actions
            goodBeepNumParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[goodReadBeepNumberPathId];
            mContentParameters.Add(goodBeepNumParameter);

            if (goodBeepNumParameter == null)
            {
                labelGoodBeepNo.Visible = false;
                comboBoxGoodNumBeeps.Visible = false;
            }
            else
            {
                labelGoodBeepNo.Visible = true;
                comboBoxGoodNumBeeps.Visible = true;
                comboBoxGoodNumBeeps.Items.Clear();
                // Items are the integers Min through Max inclusive, stored as boxed ints; Min 1
                // and Max 5 give the five items 1, 2, 3, 4, 5.
                for (int i = goodBeepNumParameter.Min; i <= goodBeepNumParameter.Max; i++)
                {
                    comboBoxGoodNumBeeps.Items.Add(i);
                }

                // IndexOf compares boxed ints by value, so a value of 3 in that example gives
                // index 2. A value outside Min..Max gives -1 and the first item is selected
                // instead; if that changes the selection, the SelectedIndexChanged handler writes
                // Min back to the parameter.
                int index = comboBoxGoodNumBeeps.Items.IndexOf(goodBeepNumParameter.Value);
                if (index >= 0)
                {
                    comboBoxGoodNumBeeps.SelectedIndex = index;
                }
                else
                {
                    comboBoxGoodNumBeeps.SelectedIndex = 0;
                }
                goodActionsVisible = false;
                goodBeepNumParameter.ValueChanged += new ParameterValueChangedHandler(goodBeepNumParameter_ValueChanged);
            }


            //Parameters and UI for LED color parameter Actions
            goodColorParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[goodReadLedColorPathId];
            mContentParameters.Add(goodColorParameter);

            if (goodColorParameter == null)
            {
                labelGoodLedColor.Visible = false;
                comboBoxGoodLEDColor.Visible = false;
            }
            else
            {
                labelGoodLedColor.Visible = true;
                comboBoxGoodLEDColor.Visible = true;
                comboBoxGoodLEDColor.Items.Clear();
                string[] items = (string[])(goodColorParameter.Items.ToArray(typeof(string)));
                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxGoodLEDColor.Items.Add(translatedVal);
                }

                comboBoxGoodLEDColor.SelectedIndex = goodColorParameter.Value;
                goodActionsVisible = false;
                goodColorParameter.ValueChanged += new ParameterValueChangedHandler(goodColorParameter_ValueChanged);
            }

            //Hide Group Box if no parameters for good actions
            if (goodActionsVisible)
            {
                // Any of the three read parameters being present keeps this box visible, even if
                // the other two controls are hidden inside it.
                groupBoxGoodReadIndicators.Visible = false;
            }
            else
            {
                groupBoxGoodReadIndicators.Visible = true;
            }


            //Parameters and UI for beep tone parameter Actions
            badBeepToneParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[badReadBeepTonePathId];
            // The no-read group follows the same pattern, and the output string lookup below also
            // counts toward this group's visibility.
            mContentParameters.Add(badBeepToneParameter);

            if (badBeepToneParameter == null)
            {
                labelBadBeepTone.Visible = false;
                comboBoxBadBeepTone.Visible = false;
            }
            else
            {
                labelBadBeepTone.Visible = true;
                comboBoxBadBeepTone.Visible = true;
                comboBoxBadBeepTone.Items.Clear();
                string[] items = (string[])(badBeepToneParameter.Items.ToArray(typeof(string)));

                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxBadBeepTone.Items.Add(translatedVal);
                }
                comboBoxBadBeepTone.SelectedIndex = badBeepToneParameter.Value;
                badActionsVisible = false;
                badBeepToneParameter.ValueChanged += new ParameterValueChangedHandler(badBeepToneParameter_ValueChanged);
            }


            //Parameters and UI for beep number parameter Actions
            badBeepNumParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[badReadBeepNumberPathId];
            mContentParameters.Add(badBeepNumParameter);

            if (badBeepNumParameter == null)
            {
                labelBadBeepNo.Visible = false;
                comboBoxBadNumBeeps.Visible = false;
            }
            else
            {
                labelBadBeepNo.Visible = true;
                comboBoxBadNumBeeps.Visible = true;
                comboBoxBadNumBeeps.Items.Clear();
                for (int i = badBeepNumParameter.Min; i <= badBeepNumParameter.Max; i++)
                {
                    comboBoxBadNumBeeps.Items.Add(i);
                }

                int index = comboBoxBadNumBeeps.Items.IndexOf(badBeepNumParameter.Value);
                if (index >= 0)
                {
                    comboBoxBadNumBeeps.SelectedIndex = index;
                }
                else
                {
                    comboBoxBadNumBeeps.SelectedIndex = 0;
                }
                badActionsVisible = false;
                badBeepNumParameter.ValueChanged += new ParameterValueChangedHandler(badBeepNumParameter_ValueChanged);
            }


            //Parameters and UI for LED color parameter Actions
            badColorParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[badReadLedColorPathId];
            mContentParameters.Add(badColorParameter);

            if (badColorParameter == null)
            {
                labelBadLedColor.Visible = false;
                comboBoxBadLedColor.Visible = false;
            }
            else
            {
                labelBadLedColor.Visible = true;
                comboBoxBadLedColor.Visible = true;
                comboBoxBadLedColor.Items.Clear();
                string[] items = (string[])(badColorParameter.Items.ToArray(typeof(string)));
                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxBadLedColor.Items.Add(translatedVal);
                }

                comboBoxBadLedColor.SelectedIndex = badColorParameter.Value;
                badActionsVisible = false;
                badColorParameter.ValueChanged += new ParameterValueChangedHandler(badColorParameter_ValueChanged);
            }

            //Parameters and UI for the no-read output string
            errorCodeParameter = (TextParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[errorCodePathId];
            mContentParameters.Add(errorCodeParameter);

            // Only this parameter logs a warning when absent; the other missing parameters just
            // hide their controls.
            if (errorCodeParameter == null)
            {
                labelNoRead.Visible = false;
                textBoxNoRead.Visible = false;
                Debug.print(this, Debug.LogLevel.Warning, "Error Code parameter not present for Setup");
            }
            else
            {
                labelNoRead.Visible = true;
                textBoxNoRead.Visible = true;
                // MaxLength caps typed input at the parameter's Length, so a length of 10 allows
                // at most 10 typed characters. Text assigned in code, as on the next line, is not
                // limited by MaxLength.
                textBoxNoRead.MaxLength = errorCodeParameter.Length;
                textBoxNoRead.Text = errorCodeParameter.Value;
                badActionsVisible = false;
                errorCodeParameter.ValueChanged += new ParameterValueChangedHandler(errorCodeParameter_ValueChanged);
            }


            //Hide Group Box if no parameters for bad actions
            if (badActionsVisible)
            {
                groupBoxBadReadIndicators.Visible = false;
            }
            else
            {
                groupBoxBadReadIndicators.Visible = true;

            }




            //Parameters and UI for beep tone parameter validation Actions
            validationBeepToneParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[validationBeepTonePathId];
            // Validation failure controls use the same lookup, fill and subscribe pattern with
            // their own group flag.
            mContentParameters.Add(validationBeepToneParameter);

            if (validationBeepToneParameter == null)
            {
                labelValidationBeepTone.Visible = false;
                comboBoxValidationBeepTone.Visible = false;
            }
            else
            {
                labelValidationBeepTone.Visible = true;
                comboBoxValidationBeepTone.Visible = true;
                comboBoxValidationBeepTone.Items.Clear();
                string[] items = (string[])(validationBeepToneParameter.Items.ToArray(typeof(string)));

                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxValidationBeepTone.Items.Add(translatedVal);
                }
                comboBoxValidationBeepTone.SelectedIndex = validationBeepToneParameter.Value;
                validationActionsVisible = false;
                validationBeepToneParameter.ValueChanged += new ParameterValueChangedHandler(validationBeepToneParameter_ValueChanged);
            }


            //Parameters and UI for beep number parameter validation Actions
            validationBeepNumParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[validationBeepNumberPathId];
            mContentParameters.Add(validationBeepNumParameter);

            if (validationBeepNumParameter == null)
            {
                labelValidationBeepNo.Visible = false;
                comboBoxValidationBeepNo.Visible = false;
            }
            else
            {
                labelValidationBeepNo.Visible = true;
                comboBoxValidationBeepNo.Visible = true;
                comboBoxValidationBeepNo.Items.Clear();
                for (int i = validationBeepNumParameter.Min; i <= validationBeepNumParameter.Max; i++)
                {
                    comboBoxValidationBeepNo.Items.Add(i);
                }

                int index = comboBoxValidationBeepNo.Items.IndexOf(validationBeepNumParameter.Value);
                if (index >= 0)
                {
                    comboBoxValidationBeepNo.SelectedIndex = index;
                }
                else
                {
                    comboBoxValidationBeepNo.SelectedIndex = 0;
                }
                validationActionsVisible = false;
                validationBeepNumParameter.ValueChanged += new ParameterValueChangedHandler(validationBeepNumParameter_ValueChanged);
            }


            //Parameters and UI for LED color parameter validation Actions
            validationColorParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[validationLedColorPathId];
            mContentParameters.Add(validationColorParameter);

            if (validationColorParameter == null)
            {
                labelValidationLedColor.Visible = false;
                comboBoxValidationLedColor.Visible = false;
            }
            else
            {
                labelValidationLedColor.Visible = true;
                comboBoxValidationLedColor.Visible = true;
                comboBoxValidationLedColor.Items.Clear();
                string[] items = (string[])(validationColorParameter.Items.ToArray(typeof(string)));
                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxValidationLedColor.Items.Add(translatedVal);
                }

                comboBoxValidationLedColor.SelectedIndex = validationColorParameter.Value;
                validationActionsVisible = false;
                validationColorParameter.ValueChanged += new ParameterValueChangedHandler(validationColorParameter_ValueChanged);
            }

            //Hide Group Box if no parameters for validation actions
            if (validationActionsVisible)
            {
                groupBoxValidationFailureAction.Visible = false;
            }
            else
            {
                groupBoxValidationFailureAction.Visible = true;

            }


            //Parameters and UI for beep tone parameter Verification Actions
            verificationBeepToneParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[verificationBeepTonePathId];
            // The verification group box starts hidden from InitializeComponent; it is shown below
            // only if at least one of its three parameters is found.
            mContentParameters.Add(verificationBeepToneParameter);

            if (verificationBeepToneParameter == null)
            {
                labelVerificationBeepTone.Visible = false;
                comboBoxVerificationBeepTone.Visible = false;
            }
            else
            {
                labelVerificationBeepTone.Visible = true;
                comboBoxVerificationBeepTone.Visible = true;
                comboBoxVerificationBeepTone.Items.Clear();
                string[] items = (string[])(verificationBeepToneParameter.Items.ToArray(typeof(string)));

                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxVerificationBeepTone.Items.Add(translatedVal);
                }
                comboBoxVerificationBeepTone.SelectedIndex = verificationBeepToneParameter.Value;
                verificationActionsVisible = false;
                verificationBeepToneParameter.ValueChanged += new ParameterValueChangedHandler(verificationBeepToneParameter_ValueChanged);
            }


            //Parameters and UI for beep number parameter Verification Actions
            verificationBeepNumParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[verificationBeepNumberPathId];
            mContentParameters.Add(verificationBeepNumParameter);

            if (verificationBeepNumParameter == null)
            {
                labelVerificationBeepNo.Visible = false;
                comboBoxVerificationBeepNo.Visible = false;
            }
            else
            {
                labelVerificationBeepNo.Visible = true;
                comboBoxVerificationBeepNo.Visible = true;
                comboBoxVerificationBeepNo.Items.Clear();
                for (int i = verificationBeepNumParameter.Min; i <= verificationBeepNumParameter.Max; i++)
                {
                    comboBoxVerificationBeepNo.Items.Add(i);
                }

                int index = comboBoxVerificationBeepNo.Items.IndexOf(verificationBeepNumParameter.Value);
                if (index >= 0)
                {
                    comboBoxVerificationBeepNo.SelectedIndex = index;
                }
                else
                {
                    comboBoxVerificationBeepNo.SelectedIndex = 0;
                }
                verificationActionsVisible = false;
                verificationBeepNumParameter.ValueChanged += new ParameterValueChangedHandler(verificationBeepNumParameter_ValueChanged);
            }


            //Parameters and UI for LED color parameter Verification Actions
            verificationColorParameter = (EnumerationParameter)(this.mManager.SetupContainer.MainSetup).ContentDataObjects[verificationLedColorPathId];
            mContentParameters.Add(verificationColorParameter);

            if (verificationColorParameter == null)
            {
                labelVerificationLedColor.Visible = false;
                comboBoxVerificationLedColor.Visible = false;
            }
            else
            {
                labelVerificationLedColor.Visible = true;
                comboBoxVerificationLedColor.Visible = true;
                comboBoxVerificationLedColor.Items.Clear();
                string[] items = (string[])(verificationColorParameter.Items.ToArray(typeof(string)));
                foreach (string p in items)
                {
                    MatchCollection matches = r.Matches(p);
                    string translate = "";
                    for (int i = 0; i < matches.Count; i++) translate += matches[i].Value;
                    string translatedVal = UIResources.GetString(translate);
                    if (translatedVal == null) translatedVal = p;
                    comboBoxVerificationLedColor.Items.Add(translatedVal);
                }

                comboBoxVerificationLedColor.SelectedIndex = verificationColorParameter.Value;
                verificationActionsVisible = false;
                verificationColorParameter.ValueChanged += new ParameterValueChangedHandler(verificationColorParameter_ValueChanged);
            }

            //Hide Group Box if no parameters for verification actions
            if (verificationActionsVisible)
            {
                groupBoxVerificationFailureAction.Visible = false;
            }
            else
            {
                groupBoxVerificationFailureAction.Visible = true;

            }

            // Called last, once every field is set and every entry is in mContentParameters,
            // because it walks that list and its first call to the expression handler reads all
            // the fields.
            SubscribeDependentParams();


        }

        /// <summary>
        /// For each non-null parameter, asks the manager which parameters its Show and State
        /// expressions refer to, gathering both sets into one collection, and subscribes
        /// paramToSubscribe_ValueChanged to each of them. It then runs that handler once, so
        /// visibility and enabled state are correct before any dependency changes.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    ContentParameterCollection paramsToSubscribe = new ContentParameterCollection();
                    // The collection is filled through the third argument instead of being
                    // returned, which is why a fresh one is created for each parameter.
                    this.mManager.ExpressionDependsOn(param.Show, param, paramsToSubscribe);
                    this.mManager.ExpressionDependsOn(param.State, param, paramsToSubscribe);
                    foreach (ContentParameter paramToSubscribe in paramsToSubscribe.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

            // Call it once to have up-to-date info
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));

        }

        /// <summary>
        /// Removes every ValueChanged handler Init added, using the same null checks, then removes
        /// the dependency handlers. Removing works with a newly created delegate because delegates
        /// compare equal when their target and method match. The parameter fields and
        /// mContentParameters are left as they are.
        /// </summary>
        private void UnInit()
        {

            if (presentationModeParameter != null)
            {
                presentationModeParameter.ValueChanged -= new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
            }

            if (goodBeepToneParameter != null)
            {
                goodBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(goodBeepToneParameter_ValueChanged);
            }

            if (goodBeepNumParameter != null)
            {
                goodBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(goodBeepNumParameter_ValueChanged);
            }

            if (goodColorParameter != null)
            {
                goodColorParameter.ValueChanged -= new ParameterValueChangedHandler(goodColorParameter_ValueChanged);
            }

            if (badBeepToneParameter != null)
            {
                badBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(badBeepToneParameter_ValueChanged);
            }

            if (badBeepNumParameter != null)
            {
                badBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(badBeepNumParameter_ValueChanged);
            }

            if (badColorParameter != null)
            {
                badColorParameter.ValueChanged -= new ParameterValueChangedHandler(badColorParameter_ValueChanged);
            }

            if (errorCodeParameter != null)
            {
                errorCodeParameter.ValueChanged -= new ParameterValueChangedHandler(errorCodeParameter_ValueChanged);
            }

            if (validationBeepToneParameter != null)
            {
                validationBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(validationBeepToneParameter_ValueChanged);
            }


            if (validationBeepNumParameter != null)
            {
                validationBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(validationBeepNumParameter_ValueChanged);
            }

            if (validationColorParameter != null)
            {
                validationColorParameter.ValueChanged -= new ParameterValueChangedHandler(validationColorParameter_ValueChanged);
            }

            if (verificationBeepToneParameter != null)
            {
                verificationBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(verificationBeepToneParameter_ValueChanged);
            }


            if (verificationBeepNumParameter != null)
            {
                verificationBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(verificationBeepNumParameter_ValueChanged);
            }

            if (verificationColorParameter != null)
            {
                verificationColorParameter.ValueChanged -= new ParameterValueChangedHandler(verificationColorParameter_ValueChanged);
            }

            // Must run while mContentParameters still holds Init's list and the manager is still
            // set, because it recomputes the dependency sets from both.
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Mirrors SubscribeDependentParams: it recomputes the same dependency sets through the
        /// manager and removes one handler for each entry. This removes exactly what was added only
        /// if the expressions name the same dependencies as when they were subscribed.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    ContentParameterCollection paramsToUnSubscribe = new ContentParameterCollection();
                    this.mManager.ExpressionDependsOn(param.Show, param, paramsToUnSubscribe);
                    this.mManager.ExpressionDependsOn(param.State, param, paramsToUnSubscribe);
                    foreach (ContentParameter paramToUnSubscribe in paramsToUnSubscribe.ToArray())
                    {
                        if (paramToUnSubscribe != null)
                        {
                            paramToUnSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

        }

        #region Edit menu

        /// <summary>
        /// Acts only on textBoxNoRead, the pane's one free-text control, and only while the pane is
        /// visible and some text is selected; it does not check which control has focus.
        /// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Cut()
        {
            if (!this.Visible) return;
            if (textBoxNoRead.SelectionLength > 0)
            {
                textBoxNoRead.Cut();
            }
        }


        /// <summary>
        /// Same conditions as Cut: the pane must be visible and the text box must have a selection.
        /// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Copy()
        {
            if (!this.Visible) return;
            if (textBoxNoRead.SelectionLength > 0)
            {
                textBoxNoRead.Copy();
            }
        }


        /// <summary>
        /// Unlike Cut and Copy, pasting also requires text on the clipboard and keyboard focus in
        /// the text box, so it never inserts into an unfocused box.
        /// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Paste()
        {
            if (!this.Visible) return;
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && textBoxNoRead.Focused)
            {
                textBoxNoRead.Paste();
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Writes the checkbox state to the parameter. When a parameter change moves the checkbox,
        /// this runs again with the same value, and the loop stops there because setting Checked to
        /// its current value raises no event.
        /// </summary>
        private void checkBoxPresentationMode_CheckedChanged(object sender, EventArgs e)
        {
            presentationModeParameter.Value = checkBoxPresentationMode.Checked;
        }

        private void comboBoxGoodBeepTone_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // For enumeration combos the selected position is the enumeration value, the inverse
            // of the SelectedIndex assignment in Init.
            this.goodBeepToneParameter.Value = comboBoxGoodBeepTone.SelectedIndex;
        }

        private void comboBoxGoodNumBeeps_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxGoodNumBeeps.SelectedIndex;
            // Number combos hold the values themselves, so the item is unboxed instead of using
            // the position: with items 1 to 5, selecting position 2 writes 3.
            this.goodBeepNumParameter.Value = (int)comboBoxGoodNumBeeps.Items[index];
        }

        private void comboBoxGoodLEDColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.goodColorParameter.Value = comboBoxGoodLEDColor.SelectedIndex;
        }

        private void comboBoxBadBeepTone_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same index-as-value rule for the no-read beep tone.
            this.badBeepToneParameter.Value = comboBoxBadBeepTone.SelectedIndex;
        }

        private void comboBoxBadNumBeeps_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxBadNumBeeps.SelectedIndex;
            // Same unboxing as the read beep count; the value written is the item, not its
            // position.
            this.badBeepNumParameter.Value = (int)comboBoxBadNumBeeps.Items[index];
        }

        private void comboBoxBadLedColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.badColorParameter.Value = comboBoxBadLedColor.SelectedIndex;
        }

        private void textBoxNoRead_Leave(object sender, System.EventArgs e)
        {
            // Commits the output string when focus leaves the box; the same write happens on
            // Return and when the pane is hidden.
            this.errorCodeParameter.Value = textBoxNoRead.Text;
        }

        private void textBoxNoRead_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key commits; other keys just edit the text box.
            if (e.KeyCode == Keys.Return) this.errorCodeParameter.Value = textBoxNoRead.Text;
        }

        //Reposition the panels and resize - order is important
        private void SystemSettingsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // panelBack is placed 8 pixels below the value GetTitleBottom returns, and it is
            // repositioned on every layout pass.
            int settingsBottom = GetTitleBottom();
            panelBack.Location = new Point(0, settingsBottom + 8);
            // With the presentation panel hidden, the other two panels move up by 72 pixels (88 to
            // 16 and 296 to 224), the height of the 64-pixel presentation panel plus its 8-pixel
            // gap.
            if (panelPresentationMode.Visible == false)
            {
                panelAction.Location = new Point(16, 16);
                panelVVAction.Location = new Point(16, 224);
            }
            else
            {
                panelAction.Location = new Point(16, 88);
                panelVVAction.Location = new Point(16, 296);
            }

            //Do the back panel first
            int sliceBottom = GetLargestBottomValue(panelBack);
            int sliceRight = GetLargestRightValue(panelBack);
            // panelBack takes the size that the base helpers return for its children, so it
            // shrinks when panels are hidden or moved.
            panelBack.Size = new Size(sliceRight, sliceBottom);

            // The pane is measured only after panelBack has been resized, so the new panelBack
            // size is included in its extent.
            sliceBottom = GetLargestBottomValue(this);
            sliceRight = GetLargestRightValue(this);
            Size = new Size(sliceRight, sliceBottom);


        }
        #endregion

        #region Properties
        /// <summary>
        /// This is the dockstyle that the pane was designed to have
        /// </summary>
        [
        Browsable(true),
        Description("This is the dockstyle that the pane was designed to have"),
        Category("Layout")
        ]
        public override DockStyle RecommendedDockStyle
        {
            // None, because the Layout handler sizes the pane itself from its contents.
            get
            {
                return DockStyle.None;
            }
        }

        public override bool Advanced
        {
            // Only stored and returned; nothing in this class changes behavior based on it.
            get
            {
                return mAdvanced;
            }
            set
            {
                mAdvanced = value;
            }
        }

        /// <summary>
        /// This is the name of the pane as it shold appear in the applications menu
        /// </summary>
        [
        Browsable(true),
        Description("This is the name of the pane as it shold appear in the applications menu"),
        Category("Appearance")
        ]
        public override string MenuItemName
        {
            // The localized caption set by the constructor and by SetLanguage.
            get
            {
                return mMenuItemName;
            }
        }

        [
        Browsable(false),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
        ReadOnly(true)
        ]
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            // A non-null value is stored and Init runs against the new manager's main setup. A
            // null value runs UnInit only when a manager was already held; UnInit uses that
            // still-stored manager to recompute dependencies, and mManager keeps that reference
            // afterwards.
            set
            {
                if (value != null)
                {
                    mManager = value;
                    Init();
                }
                else
                {
                    if (mManager != null) UnInit();
                }
            }
        }
        #endregion
        #region parameter methods
        /// <summary>
        /// Parameter-to-control handlers: each moves its control to the parameter's new value,
        /// which fires the control's own change handler only when the value differs from what the
        /// control already shows.
        /// </summary>
        private void presentationModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxPresentationMode.Checked = presentationModeParameter.Value;
        }

        private void goodBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The enumeration value is the combo index, as in Init.
            this.comboBoxGoodBeepTone.SelectedIndex = goodBeepToneParameter.Value;
        }

        private void goodBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same lookup as in Init: the value is found among the boxed ints, and the first item
            // is selected when it lies outside Min..Max.
            int index = comboBoxGoodNumBeeps.Items.IndexOf(goodBeepNumParameter.Value);
            if (index >= 0)
            {
                comboBoxGoodNumBeeps.SelectedIndex = index;
            }
            else
            {
                comboBoxGoodNumBeeps.SelectedIndex = 0;
            }
        }

        private void goodColorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxGoodLEDColor.SelectedIndex = goodColorParameter.Value;
        }

        private void badBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same index-as-value rule for the no-read beep tone.
            this.comboBoxBadBeepTone.SelectedIndex = badBeepToneParameter.Value;
        }

        private void badBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same lookup and first-item fallback for the no-read beep count.
            int index = comboBoxBadNumBeeps.Items.IndexOf(badBeepNumParameter.Value);
            if (index >= 0)
            {
                comboBoxBadNumBeeps.SelectedIndex = index;
            }
            else
            {
                comboBoxBadNumBeeps.SelectedIndex = 0;
            }
        }

        private void badColorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxBadLedColor.SelectedIndex = badColorParameter.Value;
        }

        private void errorCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Replaces the whole text box content, including any edit the user has not yet
            // committed.
            this.textBoxNoRead.Text = errorCodeParameter.Value;
        }
        #endregion

        /// <summary>
        /// Re-evaluates every present parameter's Show expression for visibility and its State
        /// expression for enabled state, and applies each result to the label and its control
        /// together. Sender and arguments are ignored, so any dependency change recomputes all of
        /// them, and SubscribeDependentParams calls it once with the pane itself as sender. Group
        /// boxes and panels keep the visibility Init chose, even if every control inside them
        /// evaluates as hidden.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (presentationModeParameter != null)
            {
                // Presentation mode has no separate label; only the checkbox is shown or enabled,
                // and its panel is left as Init set it.
                checkBoxPresentationMode.Visible = mManager.EvaluateExpression(presentationModeParameter.Show, presentationModeParameter);
                checkBoxPresentationMode.Enabled = mManager.EvaluateExpression(presentationModeParameter.State, presentationModeParameter);
            }

            if (badBeepToneParameter != null)
            {
                // A chained assignment: the evaluated result goes to the combo first, and the same
                // value is then given to the label.
                labelBadBeepTone.Visible = comboBoxBadBeepTone.Visible = mManager.EvaluateExpression(badBeepToneParameter.Show, badBeepToneParameter);
                labelBadBeepTone.Enabled = comboBoxBadBeepTone.Enabled = mManager.EvaluateExpression(badBeepToneParameter.State, badBeepToneParameter);
            }

            if (badBeepNumParameter != null)
            {
                labelBadBeepNo.Visible = comboBoxBadNumBeeps.Visible = mManager.EvaluateExpression(badBeepNumParameter.Show, badBeepNumParameter);
                labelBadBeepNo.Enabled = comboBoxBadNumBeeps.Enabled = mManager.EvaluateExpression(badBeepNumParameter.State, badBeepNumParameter);
            }

            if (badColorParameter != null)
            {
                labelBadLedColor.Visible = comboBoxBadLedColor.Visible = mManager.EvaluateExpression(badColorParameter.Show, badColorParameter);
                labelBadLedColor.Enabled = comboBoxBadLedColor.Enabled = mManager.EvaluateExpression(badColorParameter.State, badColorParameter);
            }

            if (errorCodeParameter != null)
            {
                // The output string's label and text box follow its Show and State expressions in
                // the same way.
                labelNoRead.Visible = textBoxNoRead.Visible = mManager.EvaluateExpression(errorCodeParameter.Show, errorCodeParameter);
                labelNoRead.Enabled = textBoxNoRead.Enabled = mManager.EvaluateExpression(errorCodeParameter.State, errorCodeParameter);
            }

            if (goodBeepToneParameter != null)
            {
                labelGoodBeepTone.Visible = comboBoxGoodBeepTone.Visible = mManager.EvaluateExpression(goodBeepToneParameter.Show, goodBeepToneParameter);
                labelGoodBeepTone.Enabled = comboBoxGoodBeepTone.Enabled = mManager.EvaluateExpression(goodBeepToneParameter.State, goodBeepToneParameter);
            }

            if (goodBeepNumParameter != null)
            {
                labelGoodBeepNo.Visible = comboBoxGoodNumBeeps.Visible = mManager.EvaluateExpression(goodBeepNumParameter.Show, goodBeepNumParameter);
                labelGoodBeepNo.Enabled = comboBoxGoodNumBeeps.Enabled = mManager.EvaluateExpression(goodBeepNumParameter.State, goodBeepNumParameter);
            }

            if (goodColorParameter != null)
            {
                labelGoodLedColor.Visible = comboBoxGoodLEDColor.Visible = mManager.EvaluateExpression(goodColorParameter.Show, goodColorParameter);
                labelGoodLedColor.Enabled = comboBoxGoodLEDColor.Enabled = mManager.EvaluateExpression(goodColorParameter.State, goodColorParameter);
            }

            if (validationBeepToneParameter != null)
            {
                labelValidationBeepTone.Visible = comboBoxValidationBeepTone.Visible = mManager.EvaluateExpression(validationBeepToneParameter.Show, validationBeepToneParameter);
                labelValidationBeepTone.Enabled = comboBoxValidationBeepTone.Enabled = mManager.EvaluateExpression(validationBeepToneParameter.State, validationBeepToneParameter);
            }

            if (validationBeepNumParameter != null)
            {
                labelValidationBeepNo.Visible = comboBoxValidationBeepNo.Visible = mManager.EvaluateExpression(validationBeepNumParameter.Show, validationBeepNumParameter);
                labelValidationBeepNo.Enabled = comboBoxValidationBeepNo.Enabled = mManager.EvaluateExpression(validationBeepNumParameter.State, validationBeepNumParameter);
            }

            if (validationColorParameter != null)
            {
                labelValidationLedColor.Visible = comboBoxValidationLedColor.Visible = mManager.EvaluateExpression(validationColorParameter.Show, validationColorParameter);
                labelValidationLedColor.Enabled = comboBoxValidationLedColor.Enabled = mManager.EvaluateExpression(validationColorParameter.State, validationColorParameter);
            }

            if (verificationBeepToneParameter != null)
            {
                labelVerificationBeepTone.Visible = comboBoxVerificationBeepTone.Visible = mManager.EvaluateExpression(verificationBeepToneParameter.Show, verificationBeepToneParameter);
                labelVerificationBeepTone.Enabled = comboBoxVerificationBeepTone.Enabled = mManager.EvaluateExpression(verificationBeepToneParameter.State, verificationBeepToneParameter);
            }

            if (verificationBeepNumParameter != null)
            {
                labelVerificationBeepNo.Visible = comboBoxVerificationBeepNo.Visible = mManager.EvaluateExpression(verificationBeepNumParameter.Show, verificationBeepNumParameter);
                labelVerificationBeepNo.Enabled = comboBoxVerificationBeepNo.Enabled = mManager.EvaluateExpression(verificationBeepNumParameter.State, verificationBeepNumParameter);
            }

            if (verificationColorParameter != null)
            {
                labelVerificationLedColor.Visible = comboBoxVerificationLedColor.Visible = mManager.EvaluateExpression(verificationColorParameter.Show, verificationColorParameter);
                labelVerificationLedColor.Enabled = comboBoxVerificationLedColor.Enabled = mManager.EvaluateExpression(verificationColorParameter.State, verificationColorParameter);
            }
        }

        /// <summary>
        /// Validation parameter-to-control handlers, following the same rules as the read and
        /// no-read ones.
        /// </summary>
        private void validationBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxValidationBeepTone.SelectedIndex = validationBeepToneParameter.Value;
        }

        /// <summary>
        /// Same lookup and first-item fallback for the validation beep count.
        /// </summary>
        private void validationBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int index = comboBoxValidationBeepNo.Items.IndexOf(validationBeepNumParameter.Value);
            if (index >= 0)
            {
                comboBoxValidationBeepNo.SelectedIndex = index;
            }
            else
            {
                comboBoxValidationBeepNo.SelectedIndex = 0;
            }
        }

        private void validationColorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxValidationLedColor.SelectedIndex = validationColorParameter.Value;
        }

        /// <summary>
        /// Validation control-to-parameter handlers: the tone and color write the selected index,
        /// and the count writes the unboxed item.
        /// </summary>
        private void comboBoxValidationBeepTone_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.validationBeepToneParameter.Value = comboBoxValidationBeepTone.SelectedIndex;
        }

        private void comboBoxValidationBeepNo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxValidationBeepNo.SelectedIndex;
            this.validationBeepNumParameter.Value = (int)comboBoxValidationBeepNo.Items[index];
        }

        private void comboBoxValidationLedColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.validationColorParameter.Value = comboBoxValidationLedColor.SelectedIndex;
        }

        /// <summary>
        /// Verification parameter-to-control handlers, following the same rules.
        /// </summary>
        private void verificationBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxVerificationBeepTone.SelectedIndex = verificationBeepToneParameter.Value;
        }

        /// <summary>
        /// Same lookup and first-item fallback for the verification beep count.
        /// </summary>
        private void verificationBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int index = comboBoxVerificationBeepNo.Items.IndexOf(verificationBeepNumParameter.Value);
            if (index >= 0)
            {
                comboBoxVerificationBeepNo.SelectedIndex = index;
            }
            else
            {
                comboBoxVerificationBeepNo.SelectedIndex = 0;
            }
        }

        private void verificationColorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxVerificationLedColor.SelectedIndex = verificationColorParameter.Value;
        }

        /// <summary>
        /// Verification control-to-parameter handlers, matching the validation ones.
        /// </summary>
        private void comboBoxVerificationBeepTone_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.verificationBeepToneParameter.Value = comboBoxVerificationBeepTone.SelectedIndex;
        }

        private void comboBoxVerificationBeepNo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxVerificationBeepNo.SelectedIndex;
            this.verificationBeepNumParameter.Value = (int)comboBoxVerificationBeepNo.Items[index];
        }

        private void comboBoxVerificationLedColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.verificationColorParameter.Value = comboBoxVerificationLedColor.SelectedIndex;
        }

        /// <summary>
        /// A third commit point besides Leave and Return: when the pane becomes hidden, the current
        /// text box content is written to the parameter. Showing the pane does nothing here.
        /// </summary>
        private void SystemSettingsPane_VisibleChanged(object sender, System.EventArgs e)
        {
            if ((Visible == false) && (errorCodeParameter != null)) this.errorCodeParameter.Value = textBoxNoRead.Text;
        }
    }
}
