/*
 * Binds a device's serial port, PS/2 keyboard and multi-port setup parameters to WinForms controls
 * on a settings pane. Assigning a non-null Manager runs InitControlValues, which looks each
 * parameter up by path in the manager's main setup, then fills or hides its control and subscribes
 * to the parameter's ValueChanged. Control events write user choices back to the same parameter
 * fields, so the binding runs in both directions. SubscribeDependentParams then asks the manager
 * which parameters each Show and State expression depends on, and re-evaluates visibility and
 * enablement whenever one of them changes. Assigning null afterwards removes those subscriptions,
 * and SetLanguage re-reads all visible text, including translated list items, from UIResources.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// A pane with two contents that share one spot: panelActive holds the serial, PS/2 and
    /// multi-port controls, and panelNonActive holds text about connections. InitControlValues
    /// makes exactly one of them visible.
    /// </summary>
    public class CommunicationSettingsPane : PaneBase
    {
        /// <summary>The layout step in pixels; the back panel sits three steps below the title.</summary>
        private const int ALIGNMENT_VALUE = 8;
        private Panel panelBack;
        private Panel panelSerialSettings;
        private GroupBox groupBoxSerialSettings;
        private Label labelBaud;
        private ComboBox comboBoxBaud;
        private ComboBox comboBoxParity;
        private Label labelParity;
        private Label labelProtocol;
        private ComboBox comboBoxProtocol;
        /// <summary>
        /// This panel stays visible even when its group box is hidden, and InitControlValues reuses
        /// its location for the multi-port panel.
        /// </summary>
        private Panel panelPS2Settings;
        private GroupBox groupBoxPS2Settings;
        private Label labelKeyboardLanguage;
        private ComboBox comboBoxStopBits;
        private Label labelStopBits;
        private ComboBox comboBoxKeyboardLanguage;
        private ComboBox comboBoxDataBits;
        private Label labelDataBits;
        /// <summary>
        /// Localized menu name, set in the constructor and refreshed by SetLanguage. Name holds an
        /// English resource name instead.
        /// </summary>
        private string mMenuItemName;
        /// <summary>
        /// Set only by the Manager property. Every parameter lookup and expression evaluation goes
        /// through it, so InitControlValues and paramToSubscribe_ValueChanged need it to be
        /// non-null.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

        /// <summary>
        /// Each parameter field is null when the setup has no entry at its path, and the matching
        /// label and control are then hidden. The fields keep their values after the manager is set
        /// to null.
        /// </summary>
        private EnumerationParameter baudRateParameter;
        private BooleanParameter enableMultiPortParameter;
        private EnumerationParameter parityParameter;
        private EnumerationParameter protocolParameter;
        private IntegerParameter dataBitsParameter;
        private IntegerParameter stopBitsParameter;
        /// <summary>
        /// Both panels sit at (0,0) inside panelBack, and InitControlValues makes exactly one of
        /// them visible.
        /// </summary>
        private Panel panelActive;
        private Panel panelNonActive;
        private Panel panelBaseStationConnection;
        private GroupBox groupBoxBaseStationConnection;
        private Panel panelDirectBluetoothConnection;
        private GroupBox groupBoxDirectBluetoothConnection;
        /// <summary>
        /// label1 and label2 carry the explanatory text of the base station and direct Bluetooth
        /// group boxes, and SetLanguage replaces that text.
        /// </summary>
        private Label label1;
        private Label label2;
        private Panel panelEnableMultiPort;
        private System.Windows.Forms.CheckBox checkBoxEnableMultiPort;
        /// <summary>
        /// Backs the keyboard language list in the PS/2 group box, which is shown only when this
        /// parameter exists.
        /// </summary>
        private EnumerationParameter countryCodeParameter;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Keys into the manager's ContentDataObjects. The lookup uses the exact string, so any
        /// change here must match the key in the setup data.
        /// </summary>
        private string baudRatePathId = "/Communication/Interfaces/COM1/Baud rate";
        private string enableMultiPortPathId = "/Communication/Enable Multi-Port (RS-232 Sharing)";
        private string parityPathId = "/Communication/Interfaces/COM1/Parity";
        private string protocolPathId = "/Communication/Interfaces/COM1/Protocol";
        private string databitsPathId = "/Communication/Interfaces/COM1/Databits";
        private string stopBitsPathId = "/Communication/Interfaces/COM1/Stopbits";
        private string countryCodePathId = "/Communication/Interfaces/PS2/Country code";
        /// <summary>
        /// Only stored and returned by the Advanced property. Nothing else in this class reads it.
        /// </summary>
        private bool mAdvanced = false;

        /// <summary>
        /// Builds the controls, sets the localized Text and the English Name, and registers the
        /// four dialogs.
        /// </summary>
        public CommunicationSettingsPane()
        {
            InitializeComponent();

            string menuName = UIResources.GetString("CommunicationSettingsPaneName");
            mMenuItemName = menuName;
            this.Text = menuName;
            this.Name = UIResources.GetString("CommunicationSettingsPaneNameEnglish");

            // Dialogs are keyed by their Text, and Hashtable.Add throws on a repeated key, so the
            // four dialogs need distinct Text values.
            this.Dialogs = new Hashtable();

            SerialProtocolSettingsDialog serialProtocol = new SerialProtocolSettingsDialog();
            this.Dialogs.Add(serialProtocol.Text, serialProtocol);

            ProtocolTerminatorDialog protocolTerminator = new ProtocolTerminatorDialog();
            this.Dialogs.Add(protocolTerminator.Text, protocolTerminator);

            NonprintingCharactersDialog nonprintChars = new NonprintingCharactersDialog();
            this.Dialogs.Add(nonprintChars.Text, nonprintChars);

            BluetoothDialog BluetoothDialog = new BluetoothDialog();
            this.Dialogs.Add(BluetoothDialog.Text, BluetoothDialog);

            // keep a list of the dialog names in the order in which they're declared
            this.DialogNamesOrdered = new ArrayList();
            // A Hashtable enumerates in no defined order, so this list is the only record of
            // declaration order.
            this.DialogNamesOrdered.Add(serialProtocol.Text);
            this.DialogNamesOrdered.Add(protocolTerminator.Text);
            this.DialogNamesOrdered.Add(nonprintChars.Text);
            this.DialogNamesOrdered.Add(BluetoothDialog.Text);
        }

        /// <summary>
        /// Re-applies resource strings to the pane, its dialogs and all labels. The three
        /// enumeration lists are rebuilt with translated item text only after InitControlValues has
        /// loaded their parameters. Baud items come straight from the parameter, and data and stop
        /// bits items are integers, so those lists are left as they are.
        /// </summary>
        public override void SetLanguage()
        {
            string theName = UIResources.GetString("CommunicationSettingsPaneName");
            mMenuItemName = theName;
            this.Text = theName;

            SerialProtocolSettingsDialog spd = null;
            ProtocolTerminatorDialog ptd = null;
            NonprintingCharactersDialog npc = null;
            BluetoothDialog bdc = null;

            // Each dialog is found by type rather than by key because its key is still the
            // old-language Text. The variables hold the dialogs for re-insertion below.
            foreach (PaneDialogBase tempDialog in this.Dialogs.Values)
            {
                if (tempDialog is SerialProtocolSettingsDialog)
                {
                    spd = tempDialog as SerialProtocolSettingsDialog;
                    spd.SetLanguage();
                }
                else if (tempDialog is ProtocolTerminatorDialog)
                {
                    ptd = tempDialog as ProtocolTerminatorDialog;
                    ptd.SetLanguage();
                }
                else if (tempDialog is NonprintingCharactersDialog)
                {
                    npc = tempDialog as NonprintingCharactersDialog;
                    npc.SetLanguage();
                }
                else if (tempDialog is BluetoothDialog)
                {
                    bdc = tempDialog as BluetoothDialog;
                    bdc.SetLanguage();
                }
            }

            // Dialogs are keyed by their Text, which SetLanguage has just changed, so the table
            // and ordered list are rebuilt under the new names. The order is always the serial
            // protocol, protocol terminator, non-printing characters and Bluetooth dialog. All
            // four dialogs are expected to be present.
            this.Dialogs.Clear();
            this.DialogNamesOrdered.Clear();
            this.Dialogs.Add(spd.Text, spd);
            this.Dialogs.Add(ptd.Text, ptd);
            this.Dialogs.Add(npc.Text, npc);
            this.Dialogs.Add(bdc.Text, bdc);
            this.DialogNamesOrdered.Add(spd.Text);
            this.DialogNamesOrdered.Add(ptd.Text);
            this.DialogNamesOrdered.Add(npc.Text);
            this.DialogNamesOrdered.Add(bdc.Text);


            // Fixed labels are looked up by resource key. The texts set in InitializeComponent are
            // only design-time defaults.
            groupBoxBaseStationConnection.Text = UIResources.GetString("gbBaseStationConnection");
            label1.Text = UIResources.GetString("lblBaseStationConnection");
            groupBoxDirectBluetoothConnection.Text = UIResources.GetString("gbDirectBluetoothConnection");
            label2.Text = UIResources.GetString("lblDirectBluetoothConnection");
            
            groupBoxSerialSettings.Text = UIResources.GetString("gbSerialPortSettings");
            labelBaud.Text = UIResources.GetString("lblBaud");
            labelParity.Text = UIResources.GetString("lblParity");
            labelProtocol.Text = UIResources.GetString("lblProtocol");
            labelDataBits.Text = UIResources.GetString("lblDataBits");
            labelStopBits.Text = UIResources.GetString("lblStopBits");
            groupBoxPS2Settings.Text = UIResources.GetString("gbPS2Settings");
            labelKeyboardLanguage.Text = UIResources.GetString("lblKeyboardLanguage");

            checkBoxEnableMultiPort.Text = UIResources.GetString("cbEnableMultiPort");

            // this should ONLY be run when the manager is assigned--see that method for details
            if (parityParameter != null)
            {
                // The list is rebuilt from the parameter's raw items, as in InitControlValues, and
                // then re-selected at the parameter's value, because SelectedIndex is a position
                // in the same order.
                comboBoxParity.Items.Clear();
                string[] items = (string[])parityParameter.Items.ToArray(typeof(string));
                // The pattern matches each run of ASCII letters and digits, plus empty matches in
                // between that add nothing. Joining all matches therefore strips every other
                // character: an item "Odd (1)" becomes the key "Odd1".
                System.Text.RegularExpressions.Regex PropNameRegexChk = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");

                foreach (string item in items)
                {
                    System.Text.RegularExpressions.MatchCollection matchValues = PropNameRegexChk.Matches(item);
                    string x = "";
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        x += matchValues[i].Value;
                    }
                    string resourceStirng = UIResources.GetString(x);
                    // An item with no resource under its stripped key is shown in its raw form, so
                    // an untranslated item still appears in the list.
                    if (resourceStirng == null)
                    {
                        resourceStirng = item;
                    }
                    comboBoxParity.Items.Add(resourceStirng);
                }
                // SelectedIndex mirrors the enumeration value, which treats the parameter's Value
                // as a zero-based position in Items.
                comboBoxParity.SelectedIndex = parityParameter.Value;
            }
            
            // Same rebuild for the handshake protocol list.
            if (protocolParameter != null)
            {
                comboBoxProtocol.Items.Clear();
                string[] items = (string[])protocolParameter.Items.ToArray(typeof(string));
                System.Text.RegularExpressions.Regex PropNameRegexChk = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");

                foreach (string item in items)
                {
                    System.Text.RegularExpressions.MatchCollection matchValues = PropNameRegexChk.Matches(item);
                    string x = "";
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        x += matchValues[i].Value;
                    }
                    string resourceStirng = UIResources.GetString(x);
                    if (resourceStirng == null)
                    {
                        resourceStirng = item;
                    }
                    comboBoxProtocol.Items.Add(resourceStirng);
                }
                comboBoxProtocol.SelectedIndex = protocolParameter.Value;
            }
            
            // Same rebuild for the keyboard language list.
            if (countryCodeParameter != null)
            {
                comboBoxKeyboardLanguage.Items.Clear();
                string[] items = (string[])countryCodeParameter.Items.ToArray(typeof(string));
                System.Text.RegularExpressions.Regex PropNameRegexChk = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");

                foreach (string item in items)
                {
                    System.Text.RegularExpressions.MatchCollection matchValues = PropNameRegexChk.Matches(item);
                    string x = "";
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        x += matchValues[i].Value;
                    }
                    string resourceStirng = UIResources.GetString(x);
                    if (resourceStirng == null)
                    {
                        resourceStirng = item;
                    }
                    comboBoxKeyboardLanguage.Items.Add(resourceStirng);
                }
                comboBoxKeyboardLanguage.SelectedIndex = countryCodeParameter.Value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose. The base call runs in either
            // case.
            if (disposing && components != null)
            {
                components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommunicationSettingsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelActive = new System.Windows.Forms.Panel();
            this.panelSerialSettings = new System.Windows.Forms.Panel();
            this.groupBoxSerialSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
            this.labelDataBits = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.labelParity = new System.Windows.Forms.Label();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.labelBaud = new System.Windows.Forms.Label();
            this.panelPS2Settings = new System.Windows.Forms.Panel();
            this.groupBoxPS2Settings = new System.Windows.Forms.GroupBox();
            this.comboBoxKeyboardLanguage = new System.Windows.Forms.ComboBox();
            this.labelKeyboardLanguage = new System.Windows.Forms.Label();
            this.panelNonActive = new System.Windows.Forms.Panel();
            this.panelBaseStationConnection = new System.Windows.Forms.Panel();
            this.groupBoxBaseStationConnection = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelDirectBluetoothConnection = new System.Windows.Forms.Panel();
            this.groupBoxDirectBluetoothConnection = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelEnableMultiPort = new System.Windows.Forms.Panel();
            this.checkBoxEnableMultiPort = new System.Windows.Forms.CheckBox();
            this.panelBack.SuspendLayout();
            this.panelActive.SuspendLayout();
            this.panelSerialSettings.SuspendLayout();
            this.groupBoxSerialSettings.SuspendLayout();
            this.panelPS2Settings.SuspendLayout();
            this.groupBoxPS2Settings.SuspendLayout();
            this.panelNonActive.SuspendLayout();
            this.panelBaseStationConnection.SuspendLayout();
            this.groupBoxBaseStationConnection.SuspendLayout();
            this.panelDirectBluetoothConnection.SuspendLayout();
            this.groupBoxDirectBluetoothConnection.SuspendLayout();
            this.panelEnableMultiPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelActive);
            this.panelBack.Controls.Add(this.panelNonActive);
            this.panelBack.Location = new System.Drawing.Point(0, 56);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(360, 360);
            this.panelBack.TabIndex = 15;
            // 
            // panelActive
            // 
            this.panelActive.Controls.Add(this.panelSerialSettings);
            this.panelActive.Controls.Add(this.panelPS2Settings);
            this.panelActive.Controls.Add(this.panelEnableMultiPort);
            this.panelActive.Location = new System.Drawing.Point(0, 0);
            this.panelActive.Name = "panelActive";
            this.panelActive.Size = new System.Drawing.Size(360, 360);
            this.panelActive.TabIndex = 14;
            // 
            // panelSerialSettings
            // 
            this.panelSerialSettings.Controls.Add(this.groupBoxSerialSettings);
            this.panelSerialSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSerialSettings.Name = "panelSerialSettings";
            this.panelSerialSettings.Size = new System.Drawing.Size(360, 224);
            this.panelSerialSettings.TabIndex = 0;
            // 
            // groupBoxSerialSettings
            // 
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxStopBits);
            this.groupBoxSerialSettings.Controls.Add(this.labelStopBits);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxDataBits);
            this.groupBoxSerialSettings.Controls.Add(this.labelDataBits);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxProtocol);
            this.groupBoxSerialSettings.Controls.Add(this.labelProtocol);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxParity);
            this.groupBoxSerialSettings.Controls.Add(this.labelParity);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxBaud);
            this.groupBoxSerialSettings.Controls.Add(this.labelBaud);
            this.groupBoxSerialSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSerialSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSerialSettings.Name = "groupBoxSerialSettings";
            this.groupBoxSerialSettings.Size = new System.Drawing.Size(360, 224);
            this.groupBoxSerialSettings.TabIndex = 12;
            this.groupBoxSerialSettings.TabStop = false;
            this.groupBoxSerialSettings.Text = "Serial Port Settings";
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.Location = new System.Drawing.Point(176, 144);
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxStopBits.TabIndex = 4;
            this.comboBoxStopBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxStopBits_SelectedIndexChanged);
            // 
            // labelStopBits
            // 
            this.labelStopBits.Location = new System.Drawing.Point(32, 144);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.Size = new System.Drawing.Size(136, 16);
            this.labelStopBits.TabIndex = 10;
            this.labelStopBits.Text = "Stop Bits";
            // 
            // comboBoxDataBits
            // 
            this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataBits.Location = new System.Drawing.Point(176, 104);
            this.comboBoxDataBits.Name = "comboBoxDataBits";
            this.comboBoxDataBits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDataBits.TabIndex = 3;
            this.comboBoxDataBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataBits_SelectedIndexChanged);
            // 
            // labelDataBits
            // 
            this.labelDataBits.Location = new System.Drawing.Point(32, 104);
            this.labelDataBits.Name = "labelDataBits";
            this.labelDataBits.Size = new System.Drawing.Size(136, 16);
            this.labelDataBits.TabIndex = 9;
            this.labelDataBits.Text = "Data Bits";
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.Location = new System.Drawing.Point(176, 184);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(121, 21);
            this.comboBoxProtocol.TabIndex = 2;
            this.comboBoxProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxProtocol_SelectedIndexChanged);
            // 
            // labelProtocol
            // 
            this.labelProtocol.Location = new System.Drawing.Point(32, 184);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(136, 16);
            this.labelProtocol.TabIndex = 8;
            this.labelProtocol.Text = "Handshake";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.Location = new System.Drawing.Point(176, 64);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(121, 21);
            this.comboBoxParity.TabIndex = 1;
            this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
            // 
            // labelParity
            // 
            this.labelParity.Location = new System.Drawing.Point(32, 64);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(136, 16);
            this.labelParity.TabIndex = 7;
            this.labelParity.Text = "Parity";
            // 
            // comboBoxBaud
            // 
            this.comboBoxBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaud.Location = new System.Drawing.Point(176, 24);
            this.comboBoxBaud.Name = "comboBoxBaud";
            this.comboBoxBaud.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBaud.TabIndex = 0;
            this.comboBoxBaud.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaud_SelectedIndexChanged);
            // 
            // labelBaud
            // 
            this.labelBaud.Location = new System.Drawing.Point(32, 24);
            this.labelBaud.Name = "labelBaud";
            this.labelBaud.Size = new System.Drawing.Size(136, 16);
            this.labelBaud.TabIndex = 6;
            this.labelBaud.Text = "Speed";
            // 
            // panelPS2Settings
            // 
            this.panelPS2Settings.Controls.Add(this.groupBoxPS2Settings);
            this.panelPS2Settings.Location = new System.Drawing.Point(0, 224);
            this.panelPS2Settings.Name = "panelPS2Settings";
            this.panelPS2Settings.Size = new System.Drawing.Size(360, 88);
            this.panelPS2Settings.TabIndex = 1;
            // 
            // groupBoxPS2Settings
            // 
            this.groupBoxPS2Settings.Controls.Add(this.comboBoxKeyboardLanguage);
            this.groupBoxPS2Settings.Controls.Add(this.labelKeyboardLanguage);
            this.groupBoxPS2Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPS2Settings.Location = new System.Drawing.Point(0, 8);
            this.groupBoxPS2Settings.Name = "groupBoxPS2Settings";
            this.groupBoxPS2Settings.Size = new System.Drawing.Size(360, 80);
            this.groupBoxPS2Settings.TabIndex = 13;
            this.groupBoxPS2Settings.TabStop = false;
            this.groupBoxPS2Settings.Text = "PS/2 Keyboard Wedge Settings";
            // 
            // comboBoxKeyboardLanguage
            // 
            this.comboBoxKeyboardLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyboardLanguage.Location = new System.Drawing.Point(176, 32);
            this.comboBoxKeyboardLanguage.Name = "comboBoxKeyboardLanguage";
            this.comboBoxKeyboardLanguage.Size = new System.Drawing.Size(120, 21);
            this.comboBoxKeyboardLanguage.TabIndex = 5;
            this.comboBoxKeyboardLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyboardLanguage_SelectedIndexChanged);
            // 
            // labelKeyboardLanguage
            // 
            this.labelKeyboardLanguage.Location = new System.Drawing.Point(32, 32);
            this.labelKeyboardLanguage.Name = "labelKeyboardLanguage";
            this.labelKeyboardLanguage.Size = new System.Drawing.Size(136, 16);
            this.labelKeyboardLanguage.TabIndex = 11;
            this.labelKeyboardLanguage.Text = "Language";
            // 
            // panelNonActive
            // 
            this.panelNonActive.Controls.Add(this.panelBaseStationConnection);
            this.panelNonActive.Controls.Add(this.panelDirectBluetoothConnection);
            this.panelNonActive.Location = new System.Drawing.Point(0, 0);
            this.panelNonActive.Name = "panelNonActive";
            this.panelNonActive.Size = new System.Drawing.Size(360, 192);
            this.panelNonActive.TabIndex = 2;
            // 
            // panelBaseStationConnection
            // 
            this.panelBaseStationConnection.Controls.Add(this.groupBoxBaseStationConnection);
            this.panelBaseStationConnection.Location = new System.Drawing.Point(0, 0);
            this.panelBaseStationConnection.Name = "panelBaseStationConnection";
            this.panelBaseStationConnection.Size = new System.Drawing.Size(360, 88);
            this.panelBaseStationConnection.TabIndex = 16;
            // 
            // groupBoxBaseStationConnection
            // 
            this.groupBoxBaseStationConnection.Controls.Add(this.label1);
            this.groupBoxBaseStationConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBaseStationConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBaseStationConnection.Name = "groupBoxBaseStationConnection";
            this.groupBoxBaseStationConnection.Size = new System.Drawing.Size(360, 88);
            this.groupBoxBaseStationConnection.TabIndex = 0;
            this.groupBoxBaseStationConnection.TabStop = false;
            this.groupBoxBaseStationConnection.Text = "Base Station Connection";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(328, 56);
            this.label1.TabIndex = 0;
            this.label1.Text = "Base station communication settings are automatically configured. Scan the codes " +
                "printed in the Quick Reference Guide to configure the base station connection.";
            // 
            // panelDirectBluetoothConnection
            // 
            this.panelDirectBluetoothConnection.Controls.Add(this.groupBoxDirectBluetoothConnection);
            this.panelDirectBluetoothConnection.Location = new System.Drawing.Point(0, 96);
            this.panelDirectBluetoothConnection.Name = "panelDirectBluetoothConnection";
            this.panelDirectBluetoothConnection.Size = new System.Drawing.Size(360, 88);
            this.panelDirectBluetoothConnection.TabIndex = 1;
            this.panelDirectBluetoothConnection.Visible = false;
            // 
            // groupBoxDirectBluetoothConnection
            // 
            this.groupBoxDirectBluetoothConnection.Controls.Add(this.label2);
            this.groupBoxDirectBluetoothConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDirectBluetoothConnection.Location = new System.Drawing.Point(0, 8);
            this.groupBoxDirectBluetoothConnection.Name = "groupBoxDirectBluetoothConnection";
            this.groupBoxDirectBluetoothConnection.Size = new System.Drawing.Size(360, 80);
            this.groupBoxDirectBluetoothConnection.TabIndex = 0;
            this.groupBoxDirectBluetoothConnection.TabStop = false;
            this.groupBoxDirectBluetoothConnection.Text = "Direct Bluetooth Connection";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(328, 48);
            this.label2.TabIndex = 0;
            this.label2.Text = "See the online documentation for information on connecting using a Bluetooth adap" +
                "ter.";
            // 
            // panelEnableMultiPort
            // 
            this.panelEnableMultiPort.Controls.Add(this.checkBoxEnableMultiPort);
            this.panelEnableMultiPort.Location = new System.Drawing.Point(0, 312);
            this.panelEnableMultiPort.Name = "panelEnableMultiPort";
            this.panelEnableMultiPort.Size = new System.Drawing.Size(360, 40);
            this.panelEnableMultiPort.TabIndex = 15;
            // 
            // checkBoxEnableMultiPort
            // 
            this.checkBoxEnableMultiPort.Location = new System.Drawing.Point(88, 8);
            this.checkBoxEnableMultiPort.Name = "checkBoxEnableMultiPort";
            this.checkBoxEnableMultiPort.Size = new System.Drawing.Size(224, 24);
            this.checkBoxEnableMultiPort.TabIndex = 0;
            this.checkBoxEnableMultiPort.Text = "checkBox1";
            this.checkBoxEnableMultiPort.CheckedChanged += new System.EventHandler(this.checkBoxEnableMultiPort_CheckedChanged);
            // 
            // CommunicationSettingsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "CommunicationSettingsPane";
            this.Size = new System.Drawing.Size(552, 696);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CommunicationSettingsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelActive.ResumeLayout(false);
            this.panelSerialSettings.ResumeLayout(false);
            this.groupBoxSerialSettings.ResumeLayout(false);
            this.panelPS2Settings.ResumeLayout(false);
            this.groupBoxPS2Settings.ResumeLayout(false);
            this.panelNonActive.ResumeLayout(false);
            this.panelBaseStationConnection.ResumeLayout(false);
            this.groupBoxBaseStationConnection.ResumeLayout(false);
            this.panelDirectBluetoothConnection.ResumeLayout(false);
            this.groupBoxDirectBluetoothConnection.ResumeLayout(false);
            this.panelEnableMultiPort.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Rebuilds the pane from the current manager. Each parameter is fetched by path, its
        /// controls are shown and filled or hidden, and its ValueChanged is subscribed. Group and
        /// panel visibility follow from which parameters exist, and the dependent-expression
        /// subscriptions come last. mContentParameters is cleared first and then receives all seven
        /// lookups, nulls included.
        /// </summary>
        private void InitControlValues()
        {
            this.mContentParameters.Clear();

            // The English name depends on the device ID. An absent entry or any value other than
            // the string "14" gives the default resource, and "14" gives the alternate one.
            if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
            {
                this.Name = UIResources.GetString("CommunicationSettingsPaneNameEnglish");
            }
            else if (((ContentParameter)(DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"]).ValueString.Equals("14"))
            {
                this.Name = UIResources.GetString("CommunicationSettingsPaneNameEnglishForDM100");
            }
            else
            {
                this.Name = UIResources.GetString("CommunicationSettingsPaneNameEnglish");
            }

            // Starts true and is cleared when any of the five serial parameters is found, so the
            // serial group box is hidden only when none of them exists.
            bool hidePanelSerialSettings = true;

            // The cast throws if the setup holds a different parameter type at this path. An
            // absent entry yields null and hides the row.
            baudRateParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[baudRatePathId];
            this.mContentParameters.Add(baudRateParameter);

            if (baudRateParameter == null)
            {
                // Hidden rows keep their designer positions, so the remaining rows do not move up.
                labelBaud.Visible = false;
                comboBoxBaud.Visible = false;
            }
            else
            {
                labelBaud.Visible = true;
                comboBoxBaud.Visible = true;
                comboBoxBaud.Items.Clear();
                // Baud items are shown untranslated and in parameter order, so the selected
                // position equals the enumeration value.
                comboBoxBaud.Items.AddRange((string[])baudRateParameter.Items.ToArray(typeof(string)));
                comboBoxBaud.SelectedIndex = baudRateParameter.Value;
                // Subscribing after the selection means the write-back from
                // comboBoxBaud_SelectedIndexChanged during setup does not reach this pane's own
                // ValueChanged handler.
                baudRateParameter.ValueChanged += new ParameterValueChangedHandler(baudRateParameter_ValueChanged);
                hidePanelSerialSettings = false;
            }

            parityParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[parityPathId];
            this.mContentParameters.Add(parityParameter);
            
            if (parityParameter == null)
            {
                labelParity.Visible = false;
                comboBoxParity.Visible = false;
            }
            else
            {
                labelParity.Visible = true;
                comboBoxParity.Visible = true;
                comboBoxParity.Items.Clear();

                string[] items = (string[])parityParameter.Items.ToArray(typeof(string));
                // Items are translated the same way as in SetLanguage.
                System.Text.RegularExpressions.Regex PropNameRegexChk = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");

                foreach (string item in items)
                {
                    System.Text.RegularExpressions.MatchCollection matchValues = PropNameRegexChk.Matches(item);
                    string x = "";
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        x += matchValues[i].Value;
                    }
                    string resourceStirng = UIResources.GetString(x);
                    if (resourceStirng == null)
                    {
                        resourceStirng = item;
                    }
                    comboBoxParity.Items.Add(resourceStirng);
                }

                comboBoxParity.SelectedIndex = parityParameter.Value;
                hidePanelSerialSettings = false;
                parityParameter.ValueChanged += new ParameterValueChangedHandler(parityParameter_ValueChanged);
            }

            stopBitsParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[stopBitsPathId];
            this.mContentParameters.Add(stopBitsParameter);

            if (stopBitsParameter == null)
            {
                labelStopBits.Visible = false;
                comboBoxStopBits.Visible = false;
            }
            else
            {
                labelStopBits.Visible = true;
                comboBoxStopBits.Visible = true;
                comboBoxStopBits.Items.Clear();
                // Integer parameters list every value from Min to Max inclusive, so the items are
                // values, not positions. For example, Min 1 and Max 2 give the items 1 and 2.
                for (int i = stopBitsParameter.Min; i <= stopBitsParameter.Max; i++)
                {
                    comboBoxStopBits.Items.Add(i);
                }
                // IndexOf compares the boxed int with each boxed item by value: with items 1 and 2
                // and a value of 2, it returns 1. A value outside the range returns -1, and the
                // first item is selected instead. Through comboBoxStopBits_SelectedIndexChanged,
                // that selection writes the first value into the parameter.
                int curValue = comboBoxStopBits.Items.IndexOf(stopBitsParameter.Value);
                if (curValue >= 0)
                {
                    comboBoxStopBits.SelectedIndex = curValue;
                }
                else
                {
                    comboBoxStopBits.SelectedIndex = 0;
                }
                hidePanelSerialSettings = false;
                stopBitsParameter.ValueChanged += new ParameterValueChangedHandler(stopBitsParameter_ValueChanged);
            }

            dataBitsParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[databitsPathId];
            this.mContentParameters.Add(dataBitsParameter);
            
            if (dataBitsParameter == null)
            {
                labelDataBits.Visible = false;
                comboBoxDataBits.Visible = false;
            }
            else
            {
                labelDataBits.Visible = true;
                comboBoxDataBits.Visible = true;
                comboBoxDataBits.Items.Clear();
                // Same value list and fallback as for stop bits.
                for (int i = dataBitsParameter.Min; i <= dataBitsParameter.Max; i++)
                {
                    comboBoxDataBits.Items.Add(i);
                }
                int curValue = comboBoxDataBits.Items.IndexOf(dataBitsParameter.Value);
                if (curValue >= 0)
                {
                    comboBoxDataBits.SelectedIndex = curValue;
                }
                else
                {
                    comboBoxDataBits.SelectedIndex = 0;
                }
                hidePanelSerialSettings = false;
                dataBitsParameter.ValueChanged += new ParameterValueChangedHandler(dataBitsParameter_ValueChanged);
            }

            protocolParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[protocolPathId];
            this.mContentParameters.Add(protocolParameter);
            
            if (protocolParameter == null)
            {
                labelProtocol.Visible = false;
                comboBoxProtocol.Visible = false;
            }
            else
            {
                labelProtocol.Visible = true;
                comboBoxProtocol.Visible = true;
                comboBoxProtocol.Items.Clear();

                string[] items = (string[])protocolParameter.Items.ToArray(typeof(string));
                System.Text.RegularExpressions.Regex PropNameRegexChk = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");

                foreach (string item in items)
                {
                    System.Text.RegularExpressions.MatchCollection matchValues = PropNameRegexChk.Matches(item);
                    string x = "";
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        x += matchValues[i].Value;
                    }
                    string resourceStirng = UIResources.GetString(x);
                    if (resourceStirng == null)
                    {
                        resourceStirng = item;
                    }
                    comboBoxProtocol.Items.Add(resourceStirng);
                }


                comboBoxProtocol.SelectedIndex = protocolParameter.Value;
                hidePanelSerialSettings = false;
                protocolParameter.ValueChanged += new ParameterValueChangedHandler(protocolParameter_ValueChanged);
            }

            if (hidePanelSerialSettings)
            {
                groupBoxSerialSettings.Visible = false;
            }
            else
            {
                groupBoxSerialSettings.Visible = true;
            }

            bool hidePanelPS2Settings = true;
            // The PS/2 group box depends on this single parameter.
            countryCodeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[countryCodePathId];
            this.mContentParameters.Add(countryCodeParameter);

            if (countryCodeParameter == null)
            {
                // Hiding the group box leaves panelPS2Settings itself in place.
                groupBoxPS2Settings.Visible = false;
            }
            else
            {
                groupBoxPS2Settings.Visible = true;
                comboBoxKeyboardLanguage.Items.Clear();

                string[] items = (string[])countryCodeParameter.Items.ToArray(typeof(string));
                System.Text.RegularExpressions.Regex PropNameRegexChk = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");

                foreach (string item in items)
                {
                    System.Text.RegularExpressions.MatchCollection matchValues = PropNameRegexChk.Matches(item);
                    string x = "";
                    for (int i = 0; i < matchValues.Count; i++)
                    {
                        x += matchValues[i].Value;
                    }
                    string resourceStirng = UIResources.GetString(x);
                    if (resourceStirng == null)
                    {
                        resourceStirng = item;
                    }
                    comboBoxKeyboardLanguage.Items.Add(resourceStirng);
                }

                comboBoxKeyboardLanguage.SelectedIndex = countryCodeParameter.Value;
                hidePanelPS2Settings = false;
                countryCodeParameter.ValueChanged += new ParameterValueChangedHandler(countryCodeParameter_ValueChanged);
            }

            if (hidePanelPS2Settings)
            {
                groupBoxPS2Settings.Visible = false;
            }
            else
            {
                groupBoxPS2Settings.Visible = true;
            }

            bool hidePanelEnableMultiPort = true;
            enableMultiPortParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enableMultiPortPathId];
            this.mContentParameters.Add(enableMultiPortParameter);

            if (enableMultiPortParameter == null)
            {
                checkBoxEnableMultiPort.Visible = false;
            }
            else
            {
                checkBoxEnableMultiPort.Visible = true;
                // Setting Checked raises CheckedChanged only when the state changes, and that
                // event writes the same value back through checkBoxEnableMultiPort_CheckedChanged
                // before this pane subscribes to the parameter.
                checkBoxEnableMultiPort.Checked = enableMultiPortParameter.Value;
                hidePanelEnableMultiPort = false;
                enableMultiPortParameter.ValueChanged += new ParameterValueChangedHandler(enableMultiPortParameter_ValueChanged);
            }

            if (hidePanelEnableMultiPort)
            {
                panelEnableMultiPort.Visible = false;
            }
            else
            {
                panelEnableMultiPort.Visible = true;
                // When the PS/2 group is hidden, the multi-port panel moves to the PS/2 panel's
                // location, (0,224) from the designer. Otherwise it goes to (0,312), just below
                // the PS/2 panel (224 + 88).
                if (hidePanelPS2Settings)
                {
                    panelEnableMultiPort.Location = panelPS2Settings.Location;
                }
                else
                {
                    panelEnableMultiPort.Location = new System.Drawing.Point(0, 312);
                }
            }

            // The second operand is just hidePanelPS2Settings. The information panel therefore
            // replaces the settings only when both the serial and PS/2 settings are absent, and a
            // multi-port parameter alone does not keep panelActive shown.
            if (hidePanelSerialSettings && hidePanelPS2Settings != false)
            {
                panelActive.Visible = false;
                panelNonActive.Visible = true;
            }
            else
            {
                panelActive.Visible = true;
                panelNonActive.Visible = false;
            }

            // Runs last because it reads the mContentParameters list filled above, and it
            // evaluates expressions that may hide controls just made visible.
            this.SubscribeDependentParams();
        }

        /// <summary>
        /// Undoes the subscriptions made by InitControlValues for every non-null parameter field.
        /// Removal with a new delegate works because delegate removal matches by target and method.
        /// The fields and mContentParameters are left as they are, so the dependency lookup below
        /// sees the same parameters that were subscribed.
        /// </summary>
        private void UnInitControlValues()
        {
            if (baudRateParameter != null)
            {
                baudRateParameter.ValueChanged -= new ParameterValueChangedHandler(baudRateParameter_ValueChanged);
            }

            if (parityParameter != null)
            {
                parityParameter.ValueChanged -= new ParameterValueChangedHandler(parityParameter_ValueChanged);
            }

            if (stopBitsParameter != null)
            {
                stopBitsParameter.ValueChanged -= new ParameterValueChangedHandler(stopBitsParameter_ValueChanged);
            }

            if (dataBitsParameter != null)
            {
                dataBitsParameter.ValueChanged -= new ParameterValueChangedHandler(dataBitsParameter_ValueChanged);
            }

            if (protocolParameter != null)
            {
                protocolParameter.ValueChanged -= new ParameterValueChangedHandler(protocolParameter_ValueChanged);
            }

            if (countryCodeParameter != null)
            {
                countryCodeParameter.ValueChanged -= new ParameterValueChangedHandler(countryCodeParameter_ValueChanged);
            }

            if (enableMultiPortParameter != null)
            {
                enableMultiPortParameter.ValueChanged -= new ParameterValueChangedHandler(enableMultiPortParameter_ValueChanged);
            }

            this.UnSubscribeDependentParams();
        }

        /// <summary>
        /// For each non-null parameter, ExpressionDependsOn receives a fresh collection for both
        /// the Show and the State expression. Every non-null entry the collection then holds gets
        /// paramToSubscribe_ValueChanged attached. The direct call at the end applies the current
        /// Show and State results without waiting for a change.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter cparam in this.mContentParameters)
            {
                if (cparam != null)
                {
                    ContentParameterCollection referencedParameters = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(cparam.Show, cparam, referencedParameters);
                    mManager.ExpressionDependsOn(cparam.State, cparam, referencedParameters);

                    foreach (ContentParameter dependent in referencedParameters.ToArray())
                    {
                        if (dependent != null)
                        {
                            dependent.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

            // The handler ignores its sender and arguments, so any event-args value serves here.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Repeats the same dependency lookup and detaches the handler from each entry. This
        /// balances SubscribeDependentParams only while the Show and State expressions still depend
        /// on the same parameters.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter cparam in this.mContentParameters)
            {
                if (cparam != null)
                {
                    ContentParameterCollection referencedParameters = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(cparam.Show, cparam, referencedParameters);
                    mManager.ExpressionDependsOn(cparam.State, cparam, referencedParameters);

                    foreach (ContentParameter dependent in referencedParameters.ToArray())
                    {
                        if (dependent != null)
                        {
                            dependent.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }


        #region event handlers

        /// <summary>
        /// Places panelBack three alignment steps (24 px) below the title and sizes the pane to fit
        /// it. With a title bottom of 32, panelBack goes to y 56, and the pane becomes 360 wide and
        /// 32 + 360 + 24 = 416 high.
        /// </summary>
        private void CommunicationSettingsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            int titleBottom = GetTitleBottom();

            this.panelBack.Location = new Point(0, titleBottom + ALIGNMENT_VALUE * 3);

            // Both branches put both panels at the origin of panelBack, so whichever panel is
            // visible appears in the same place.
            if (this.panelActive.Visible)
            {
                this.panelActive.Location = new Point(0, 0);  // both active and inactive panel have the same location
                this.panelNonActive.Location = new Point(0, 0);
            }
            else if (this.panelNonActive.Visible)
            {
                this.panelNonActive.Location = new Point(0, 0);
                this.panelActive.Location = new Point(0, 0);  // both active and inactive panel have the same location
            }

            GetLargestBottomValue(this.panelBack);
            GetLargestRightValue(this.panelBack);

            // panelBack takes panelActive's size even when panelNonActive is the one shown, so the
            // pane's height does not change with the panel choice.
            this.panelBack.Size = panelActive.Size;  // both active and inactive panel have the same size

            this.Size = new Size(panelBack.Size.Width, GetTitleBottom() + panelBack.Height + (ALIGNMENT_VALUE * 3));
        }

        /// <summary>
        /// Enumeration values are written as list positions. This matches because the list was
        /// filled from the parameter's Items in order.
        /// </summary>
        private void comboBoxBaud_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            baudRateParameter.Value = comboBoxBaud.SelectedIndex;
        }

        private void comboBoxParity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            parityParameter.Value = comboBoxParity.SelectedIndex;
        }

        private void comboBoxProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            protocolParameter.Value = comboBoxProtocol.SelectedIndex;
        }

        /// <summary>
        /// Integer parameters receive the item value itself, not the index: selecting index 1 of
        /// the items 7 and 8 writes 8.
        /// </summary>
        private void comboBoxDataBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxDataBits.SelectedIndex;
            dataBitsParameter.Value = (int)comboBoxDataBits.Items[index];
        }

        private void comboBoxStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxStopBits.SelectedIndex;
            stopBitsParameter.Value = (int)comboBoxStopBits.Items[index];
        }

        /// <summary>
        /// Written as a position, like the other enumeration lists.
        /// </summary>
        private void comboBoxKeyboardLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            countryCodeParameter.Value = comboBoxKeyboardLanguage.SelectedIndex;
        }

        #endregion

        /// <summary>
        /// Always None. The pane's size comes from its own Layout handler.
        /// </summary>
        [BrowsableAttribute(true),
        CategoryAttribute("Layout"),
        DescriptionAttribute("This is the dockstyle that the pane was designed to have")]
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        public override bool Advanced
        {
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
        /// Returns the localized name that SetLanguage refreshes.
        /// </summary>
        [DescriptionAttribute("This is the name of the pane as it shold appear in the applications menu"),
        BrowsableAttribute(true),
        CategoryAttribute("Appearance")]
        public override string MenuItemName
        {
            get
            {
                return this.mMenuItemName;
            }
        }

        #region properties overidden from PaneBase

        // this is the manager that will provide all the functionality of retrieving and setting
        // parameters and other logic provided by the business layer (for simple panes that only
        // provide get/set of parameters, the Manager is largely unnecessary--it's really intended
        // for panes that will have to call business methods or other, more complex behaviour
        [BrowsableAttribute(false),
        ReadOnlyAttribute(true),
        DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            // A non-null value replaces the manager and reloads everything through
            // InitControlValues. Null only unsubscribes, and only when a manager was set before,
            // leaving mManager and the parameter fields in place. Each non-null assignment
            // subscribes afresh, so non-null and null assignments are expected to alternate.
            set
            {
                // this gets called a lot--anytime there is a problem with the communication between deserializing
                // parameters, it seems to call this, once when it's set to the real manager and once switching it to null;
                // In the interest of being asynchronous, it's may not a problem to have InitValues and such getting called
                // more than once; if there's a problem caused by errors in the businesslayer, it should be looked at again.
                if (value != null)
                {
                    mManager = (Cognex.GalnoRia.DataMan.UIBase.ManagerBase)value;
                    this.InitControlValues();
                }
                else if (mManager != null)
                {
                    this.UnInitControlValues();
                }
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// On a parameter-side change, the selection moves. If the position differs,
        /// SelectedIndexChanged writes it back to the parameter, where it is the same value.
        /// </summary>
        private void baudRateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxBaud.SelectedIndex = baudRateParameter.Value;
        }

        private void parityParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxParity.SelectedIndex = parityParameter.Value;
        }

        /// <summary>
        /// Same search and first-item fallback as in InitControlValues.
        /// </summary>
        private void stopBitsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int curValue = comboBoxStopBits.Items.IndexOf(stopBitsParameter.Value);
            if (curValue >= 0)
            {
                comboBoxStopBits.SelectedIndex = curValue;
            }
            else
            {
                comboBoxStopBits.SelectedIndex = 0;
            }
        }

        private void dataBitsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int curValue = comboBoxDataBits.Items.IndexOf(dataBitsParameter.Value);
            if (curValue >= 0)
            {
                comboBoxDataBits.SelectedIndex = curValue;
            }
            else
            {
                comboBoxDataBits.SelectedIndex = 0;
            }
        }

        private void protocolParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxProtocol.SelectedIndex = protocolParameter.Value;
        }

        private void countryCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxKeyboardLanguage.SelectedIndex = countryCodeParameter.Value;
        }

        /// <summary>
        /// Checked raises CheckedChanged only on a real change, so this does not echo an unchanged
        /// value back.
        /// </summary>
        private void enableMultiPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnableMultiPort.Checked = enableMultiPortParameter.Value;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Writes the user's choice to the parameter. Together with
        /// enableMultiPortParameter_ValueChanged, this keeps the checkbox and the parameter in step
        /// in both directions.
        /// </summary>
        private void checkBoxEnableMultiPort_CheckedChanged(object sender, System.EventArgs e)
        {
            enableMultiPortParameter.Value = checkBoxEnableMultiPort.Checked;
        }

        #endregion

        #region ParameterSubscription Methods

        /// <summary>
        /// Re-evaluates each existing parameter's Show expression for Visible and its State
        /// expression for Enabled, applying the same result to the label and its control through
        /// chained assignment. This overrides the visibility that InitControlValues set for present
        /// parameters. Absent parameters are skipped, so their controls stay hidden.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (baudRateParameter != null)
            {
                comboBoxBaud.Visible = labelBaud.Visible = mManager.EvaluateExpression(baudRateParameter.Show, baudRateParameter);
                comboBoxBaud.Enabled = labelBaud.Enabled = mManager.EvaluateExpression(baudRateParameter.State, baudRateParameter);
            }

            if (parityParameter != null)
            {
                comboBoxParity.Visible = labelParity.Visible = mManager.EvaluateExpression(parityParameter.Show, parityParameter);
                comboBoxParity.Enabled = labelParity.Enabled = mManager.EvaluateExpression(parityParameter.State, parityParameter);
            }

            if (protocolParameter != null)
            {
                comboBoxProtocol.Visible = labelProtocol.Visible = mManager.EvaluateExpression(protocolParameter.Show, protocolParameter);
                comboBoxProtocol.Enabled = labelProtocol.Enabled = mManager.EvaluateExpression(protocolParameter.State, protocolParameter);
            }

            if (dataBitsParameter != null)
            {
                comboBoxDataBits.Visible = labelDataBits.Visible = mManager.EvaluateExpression(dataBitsParameter.Show, dataBitsParameter);
                comboBoxDataBits.Enabled = labelDataBits.Enabled = mManager.EvaluateExpression(dataBitsParameter.State, dataBitsParameter);
            }

            if (stopBitsParameter != null)
            {
                comboBoxStopBits.Visible = labelStopBits.Visible = mManager.EvaluateExpression(stopBitsParameter.Show, stopBitsParameter);
                comboBoxStopBits.Enabled = labelStopBits.Enabled = mManager.EvaluateExpression(stopBitsParameter.State, stopBitsParameter);
            }

            if (countryCodeParameter != null)
            {
                comboBoxKeyboardLanguage.Visible = labelKeyboardLanguage.Visible = mManager.EvaluateExpression(countryCodeParameter.Show, countryCodeParameter);
                comboBoxKeyboardLanguage.Enabled = labelKeyboardLanguage.Enabled = mManager.EvaluateExpression(countryCodeParameter.State, countryCodeParameter);
            }

            if (enableMultiPortParameter != null)
            {
                // The multi-port parameter has no label, so only the checkbox changes.
                // panelEnableMultiPort keeps the visibility that InitControlValues gave it.
                checkBoxEnableMultiPort.Visible = mManager.EvaluateExpression(enableMultiPortParameter.Show, enableMultiPortParameter);
                checkBoxEnableMultiPort.Enabled = mManager.EvaluateExpression(enableMultiPortParameter.State, enableMultiPortParameter);
            }
        }

        #endregion
    }
}
