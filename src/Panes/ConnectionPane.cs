/*
 * A Windows Forms pane for picking a serial port, a connection type and a packet size, and for
 * connecting or disconnecting through the ManagerBase assigned to Manager. Assigning Manager fills
 * the port and packet-size lists, hooks the manager's events and restores the last choices from an
 * XML file. The connect button drives a small state machine in connectionState. Connecting saves
 * the choices, starts a connect-and-download worker, and lets that worker's Failed, Cancelled or
 * Completed events settle the state. The status area is four stacked picture boxes, and the pane
 * shows a state by bringing one of them to the front, blinking between two while connecting.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class ConnectionPane : PaneBase
    {
        /// <summary>
        /// Localized pane title, kept so MenuItemName can return it after SetLanguage changes the
        /// language.
        /// </summary>
        string mMenuItemName;
        /// <summary>
        /// Drives the connect button's meaning in DoConnectDisconnect and its caption in
        /// SetLanguage; it is set only by the Set* helpers and the Manager setter.
        /// </summary>
        ConnectionState connectionState;

        #region Windows Form Designer generated code

        private System.Windows.Forms.Button buttonConnectDisconnect;
        private System.Windows.Forms.ComboBox comboBoxComPort;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.GroupBox groupBoxConnectionStatus;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.GroupBox groupBoxPort;
        private System.Windows.Forms.RadioButton radioButtonBaseStation;
        private System.Windows.Forms.RadioButton radioButtonCabledReader;
        private System.Windows.Forms.Button buttonRefreshPorts;
        private System.Windows.Forms.Timer timerBlink;
        private System.Windows.Forms.Timer timerComSearchStarter;
        private System.Windows.Forms.RadioButton radioButtonSerCon;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ComboBox comboBoxPacketSize;
        private System.Windows.Forms.Label labelPacketSize;
        private System.Windows.Forms.Panel panelPacketSize;
        private System.Windows.Forms.Panel panelWarning;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.CheckBox checkBoxForcePacketSizeUsage;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        //the combination of values for the current selected radiobutton
        ArrayList possibleConnParams;
        //list of possible connectionParams
        ArrayList possibleConnParamsRB;

        /// <summary>
        /// Default location under the user's application-data folder; SetFilePath replaces it. The
        /// static field below is initialized before any instance exists, so the file name is
        /// already set when this initializer runs.
        /// </summary>
        string filePath = Path.Combine(Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData), connectionParameterFileName);
        /// <summary>
        /// Folder part of filePath, set only by SetFilePath; SaveConnectionParameters creates this
        /// folder before writing.
        /// </summary>
        string filePathWoName;
        private static string connectionParameterFileName = "ConnectionParameters";

        /// <summary>
        /// Worker of the connect attempt in progress, kept so its four handlers can be detached
        /// when it ends or when a new attempt starts.
        /// </summary>
        ManagerBase.ConnectAndDownloadWorker lastConnectWorker = null;
        /// <summary>
        /// Created on the first apply-before-disconnect and reused after that.
        /// </summary>
        ManagerBase.ApplyWorker lastApplyWorker = null;

        public readonly Color DisconnectedColor = Color.Red;
        public readonly Color ConnectingColor = Color.Yellow;
        public readonly Color ConnectedColor = Color.Green;
        public readonly Color ConnectingGrayColor = Color.Gray;

        /// <summary>
        /// Works only as a toggle flag for timerBlink_Tick: Yellow means the next tick shows
        /// pictureBox3.
        /// </summary>
        Color actBlinkColor = Color.Yellow;

        bool mShowMessageBoxes = true;

        /// <summary>
        /// Ensures the manager's initial, non-forced port search is requested only once.
        /// </summary>
        bool initialized = false;//if false, searching for com ports has not been called

        public ConnectionPane()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            string menuItem = UIResources.GetString("ConnectionPaneName");
            mMenuItemName = menuItem;
            Text = menuItem;
            Name = UIResources.GetString("ConnectionPaneNameEnglish");

            // Must run after InitializeComponent, because it stores references to the radio
            // buttons created there.
            InitPossibleConnParamsAndRB();

            groupBoxType.Visible = false;
            panelPacketSize.Visible = false;
            panelWarning.Visible = false;

            // Starts in Disconnected, with the "disconnected" picture on top and all controls
            // enabled.
            SetDisconnected();

            // The picture boxes hold resource images, and these handlers draw the localized status
            // text over them.
            pictureBox4.Paint += new PaintEventHandler(pictureBox4_Paint);
            pictureBox3.Paint += new PaintEventHandler(pictureBox3_Paint);
            pictureBox2.Paint += new PaintEventHandler(pictureBox2_Paint);
            pictureBox1.Paint += new PaintEventHandler(pictureBox1_Paint);
        }

        /// <summary>
        /// Localize Strings
        /// </summary>
        public override void SetLanguage()
        {

            string menuItem = UIResources.GetString("ConnectionPaneName");
            mMenuItemName = menuItem;
            Text = menuItem;
            Name = UIResources.GetString("ConnectionPaneNameEnglish");

            groupBoxConnectionStatus.Text = UIResources.GetString("GBStatus");

            groupBoxPort.Text = UIResources.GetString("gbPort");
            labelComPort.Text = UIResources.GetString("lblPort");
            buttonRefreshPorts.Text = UIResources.GetString("btnScanPorts");
            labelWarning.Text = UIResources.GetString("lblWarning");

            radioButtonCabledReader.Text = UIResources.GetString("ConnectionTypeCabled");
            radioButtonBaseStation.Text = UIResources.GetString("ConnectionTypeBluetooth");
            radioButtonSerCon.Text = UIResources.GetString("ConnectionTypeSerial");

            labelPacketSize.Text = UIResources.GetString("ConnectionTypePacketSize");

            // The button caption depends on the state; Connecting and Cancelling both show the
            // cancel text.
            switch (connectionState)
            {
                case ConnectionState.Disconnected:

                    buttonConnectDisconnect.Text = UIResources.GetString("connectString");
                    break;
                case ConnectionState.Connecting:
                    buttonConnectDisconnect.Text = UIResources.GetString("cancelString");
                    break;
                case ConnectionState.Connected:

                    buttonConnectDisconnect.Text = UIResources.GetString("disconnectString");
                    break;
                case ConnectionState.Cancelling:
                    buttonConnectDisconnect.Text = UIResources.GetString("cancelString");
                    break;
            }
        }

        /// <summary>
        /// Cancelling counts as neither connecting nor disconnected for these two checks.
        /// </summary>
        public bool IsConnecting()
        {
            if (connectionState == ConnectionState.Connecting)
                return true;
            return false;
        }

        public bool IsDisconnected()
        {
            if (connectionState == ConnectionState.Disconnected)
                return true;
            return false;
        }



        /// <summary>
        /// Shows the connection-type group and the packet-size panel, and hides the warning.
        /// </summary>
        public void AddSecret()
        {
            this.groupBoxType.Visible = true;
            this.panelPacketSize.Visible = true;
            panelWarning.Visible = false;
        }

        public void RemoveSecret()
        {
            this.groupBoxType.Visible = false;
            this.panelPacketSize.Visible = false;
            // Hides those controls again. The warning is shown unless the cabled-reader button is
            // checked and the packet-size entry at index 3 is selected.
            this.panelWarning.Visible = (!radioButtonCabledReader.Checked || comboBoxPacketSize.SelectedIndex != 3);
        }

        /// <summary>
        /// Builds two parallel lists that share one index: parameter template i belongs to radio
        /// button i. That makes 0 base station (fixed speed), 1 cabled reader (variable speed), and
        /// 2 serial connection (SerialConnectionToDm7xxx set). Port name, packet size and force
        /// flag are filled in at connect time.
        /// </summary>
        private void InitPossibleConnParamsAndRB()
        {
            possibleConnParams = new ArrayList();
            {
                ConnectionParameters param = new ConnectionParameters();
                param.ConnectionMethod = ConnectionMethod.Serial;
                param.FixedSpeed = true;
                param.ForceConnect = false;
                param.PacketSize = 2048;
                param.PortSpeed = 115200;
                param.SerialConnectionToDm7xxx = false;
                param.PortName = "";
                param.ForcePacketSizeUsage = false;
                possibleConnParams.Add(param);
            }

            {
                ConnectionParameters param = new ConnectionParameters();
                param.ConnectionMethod = ConnectionMethod.Serial;
                param.FixedSpeed = false;
                param.ForceConnect = false;
                param.PacketSize = 2048;
                param.PortSpeed = 115200;
                param.SerialConnectionToDm7xxx = false;
                param.PortName = "";
                param.ForcePacketSizeUsage = false;
                possibleConnParams.Add(param);
            }

            {
                ConnectionParameters param = new ConnectionParameters();
                param.ConnectionMethod = ConnectionMethod.Serial;
                param.FixedSpeed = false;
                param.ForceConnect = false;
                param.PacketSize = 2048;
                param.PortSpeed = 115200;
                param.SerialConnectionToDm7xxx = true;
                param.PortName = "";
                param.ForcePacketSizeUsage = false;
                possibleConnParams.Add(param);
            }

            // The order of this list defines SaveData.SelectedRB and the template index used in
            // DoConnectAndDownload, so it must match the order of possibleConnParams.
            possibleConnParamsRB = new ArrayList();
            possibleConnParamsRB.Add(radioButtonBaseStation);
            possibleConnParamsRB.Add(radioButtonCabledReader);
            possibleConnParamsRB.Add(radioButtonSerCon);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Detaches this pane's handlers from the manager, which can outlive the pane.
                if (mManager != null)
                {
                    mManager.ConnectedChanged -= new EventHandler(mManager_ConnectedChanged);
                    mManager.ConnectionLost -= new EventHandler(mManager_ConnectionLost);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxPort = new System.Windows.Forms.GroupBox();
            this.buttonRefreshPorts = new System.Windows.Forms.Button();
            this.labelComPort = new System.Windows.Forms.Label();
            this.comboBoxComPort = new System.Windows.Forms.ComboBox();
            this.buttonConnectDisconnect = new System.Windows.Forms.Button();
            this.groupBoxConnectionStatus = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioButtonSerCon = new System.Windows.Forms.RadioButton();
            this.radioButtonCabledReader = new System.Windows.Forms.RadioButton();
            this.radioButtonBaseStation = new System.Windows.Forms.RadioButton();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.timerComSearchStarter = new System.Windows.Forms.Timer(this.components);
            this.comboBoxPacketSize = new System.Windows.Forms.ComboBox();
            this.labelPacketSize = new System.Windows.Forms.Label();
            this.panelPacketSize = new System.Windows.Forms.Panel();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.labelWarning = new System.Windows.Forms.Label();
            this.checkBoxForcePacketSizeUsage = new System.Windows.Forms.CheckBox();
            this.panelBack.SuspendLayout();
            this.groupBoxPort.SuspendLayout();
            this.groupBoxConnectionStatus.SuspendLayout();
            this.groupBoxType.SuspendLayout();
            this.panelPacketSize.SuspendLayout();
            this.panelWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelBack.AutoScroll = true;
            this.panelBack.Controls.Add(this.groupBoxPort);
            this.panelBack.Controls.Add(this.buttonConnectDisconnect);
            this.panelBack.Controls.Add(this.groupBoxConnectionStatus);
            this.panelBack.Controls.Add(this.groupBoxType);
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(296, 336);
            this.panelBack.TabIndex = 0;
            // 
            // groupBoxPort
            // 
            this.groupBoxPort.Controls.Add(this.buttonRefreshPorts);
            this.groupBoxPort.Controls.Add(this.labelComPort);
            this.groupBoxPort.Controls.Add(this.comboBoxComPort);
            this.groupBoxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBoxPort.Location = new System.Drawing.Point(0, 80);
            this.groupBoxPort.Name = "groupBoxPort";
            this.groupBoxPort.Size = new System.Drawing.Size(296, 100);
            this.groupBoxPort.TabIndex = 5;
            this.groupBoxPort.TabStop = false;
            this.groupBoxPort.Text = "Port";
            // 
            // buttonRefreshPorts
            // 
            this.buttonRefreshPorts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRefreshPorts.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonRefreshPorts.Location = new System.Drawing.Point(88, 64);
            this.buttonRefreshPorts.Name = "buttonRefreshPorts";
            this.buttonRefreshPorts.Size = new System.Drawing.Size(128, 23);
            this.buttonRefreshPorts.TabIndex = 1;
            this.buttonRefreshPorts.Text = "Scan Ports";
            this.buttonRefreshPorts.Click += new System.EventHandler(this.buttonRefreshPorts_Click);
            // 
            // labelComPort
            // 
            this.labelComPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelComPort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelComPort.Location = new System.Drawing.Point(16, 24);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(48, 16);
            this.labelComPort.TabIndex = 5;
            this.labelComPort.Text = "Port:";
            // 
            // comboBoxComPort
            // 
            this.comboBoxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComPort.Location = new System.Drawing.Point(72, 24);
            this.comboBoxComPort.Name = "comboBoxComPort";
            this.comboBoxComPort.Size = new System.Drawing.Size(152, 21);
            this.comboBoxComPort.TabIndex = 0;
            // 
            // buttonConnectDisconnect
            // 
            this.buttonConnectDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConnectDisconnect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonConnectDisconnect.Location = new System.Drawing.Point(112, 192);
            this.buttonConnectDisconnect.Name = "buttonConnectDisconnect";
            this.buttonConnectDisconnect.Size = new System.Drawing.Size(80, 23);
            this.buttonConnectDisconnect.TabIndex = 2;
            this.buttonConnectDisconnect.Text = "Connect";
            this.buttonConnectDisconnect.Click += new System.EventHandler(this.buttonConnectDisconnect_Click);
            // 
            // groupBoxConnectionStatus
            // 
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox4);
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox3);
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox2);
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox1);
            this.groupBoxConnectionStatus.Location = new System.Drawing.Point(0, 1);
            this.groupBoxConnectionStatus.Name = "groupBoxConnectionStatus";
            this.groupBoxConnectionStatus.Size = new System.Drawing.Size(296, 71);
            this.groupBoxConnectionStatus.TabIndex = 3;
            this.groupBoxConnectionStatus.TabStop = false;
            this.groupBoxConnectionStatus.Text = "Status";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(13, 18);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(270, 40);
            this.pictureBox4.TabIndex = 14;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(13, 18);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(270, 40);
            this.pictureBox3.TabIndex = 13;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(13, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(270, 40);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(13, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(270, 40);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.radioButtonSerCon);
            this.groupBoxType.Controls.Add(this.radioButtonCabledReader);
            this.groupBoxType.Controls.Add(this.radioButtonBaseStation);
            this.groupBoxType.Location = new System.Drawing.Point(0, 216);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(296, 120);
            this.groupBoxType.TabIndex = 4;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "Type";
            // 
            // radioButtonSerCon
            // 
            this.radioButtonSerCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSerCon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonSerCon.Location = new System.Drawing.Point(72, 80);
            this.radioButtonSerCon.Name = "radioButtonSerCon";
            this.radioButtonSerCon.Size = new System.Drawing.Size(216, 32);
            this.radioButtonSerCon.TabIndex = 2;
            this.radioButtonSerCon.Text = "Serial Connection";
            // 
            // radioButtonCabledReader
            // 
            this.radioButtonCabledReader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCabledReader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonCabledReader.Location = new System.Drawing.Point(72, 24);
            this.radioButtonCabledReader.Name = "radioButtonCabledReader";
            this.radioButtonCabledReader.Size = new System.Drawing.Size(216, 24);
            this.radioButtonCabledReader.TabIndex = 1;
            this.radioButtonCabledReader.Text = "Cabled reader or base station";
            // 
            // radioButtonBaseStation
            // 
            this.radioButtonBaseStation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonBaseStation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonBaseStation.Location = new System.Drawing.Point(72, 56);
            this.radioButtonBaseStation.Name = "radioButtonBaseStation";
            this.radioButtonBaseStation.Size = new System.Drawing.Size(216, 24);
            this.radioButtonBaseStation.TabIndex = 0;
            this.radioButtonBaseStation.Text = "Bluetooth-enabled PC";
            // 
            // timerBlink
            // 
            this.timerBlink.Interval = 500;
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // timerComSearchStarter
            // 
            this.timerComSearchStarter.Interval = 3000;
            this.timerComSearchStarter.Tick += new System.EventHandler(this.timerComSearchStarter_Tick);
            // 
            // comboBoxPacketSize
            // 
            this.comboBoxPacketSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPacketSize.Location = new System.Drawing.Point(128, 8);
            this.comboBoxPacketSize.Name = "comboBoxPacketSize";
            this.comboBoxPacketSize.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPacketSize.TabIndex = 1;
            // 
            // labelPacketSize
            // 
            this.labelPacketSize.Location = new System.Drawing.Point(16, 8);
            this.labelPacketSize.Name = "labelPacketSize";
            this.labelPacketSize.Size = new System.Drawing.Size(112, 23);
            this.labelPacketSize.TabIndex = 2;
            this.labelPacketSize.Text = "Packet size:";
            // 
            // panelPacketSize
            // 
            this.panelPacketSize.Controls.Add(this.checkBoxForcePacketSizeUsage);
            this.panelPacketSize.Controls.Add(this.labelPacketSize);
            this.panelPacketSize.Controls.Add(this.comboBoxPacketSize);
            this.panelPacketSize.Location = new System.Drawing.Point(0, 400);
            this.panelPacketSize.Name = "panelPacketSize";
            this.panelPacketSize.Size = new System.Drawing.Size(296, 56);
            this.panelPacketSize.TabIndex = 3;
            // 
            // panelWarning
            // 
            this.panelWarning.Controls.Add(this.labelWarning);
            this.panelWarning.Location = new System.Drawing.Point(0, 368);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new System.Drawing.Size(296, 32);
            this.panelWarning.TabIndex = 4;
            this.panelWarning.Visible = false;
            // 
            // labelWarning
            // 
            this.labelWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(0, 0);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(296, 32);
            this.labelWarning.TabIndex = 0;
            this.labelWarning.Text = "labelWarning";
            this.labelWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxForcePacketSizeUsage
            // 
            this.checkBoxForcePacketSizeUsage.Location = new System.Drawing.Point(128, 32);
            this.checkBoxForcePacketSizeUsage.Name = "checkBoxForcePacketSizeUsage";
            this.checkBoxForcePacketSizeUsage.Size = new System.Drawing.Size(120, 24);
            this.checkBoxForcePacketSizeUsage.TabIndex = 3;
            this.checkBoxForcePacketSizeUsage.Text = "Force Packet size";
            // 
            // ConnectionPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelWarning);
            this.Controls.Add(this.panelPacketSize);
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "ConnectionPane";
            this.Size = new System.Drawing.Size(392, 464);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ConnectionPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.Controls.SetChildIndex(this.panelPacketSize, 0);
            this.Controls.SetChildIndex(this.panelWarning, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxPort.ResumeLayout(false);
            this.groupBoxConnectionStatus.ResumeLayout(false);
            this.groupBoxType.ResumeLayout(false);
            this.panelPacketSize.ResumeLayout(false);
            this.panelWarning.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        
        /// <summary>
        /// This func is called from the designer code after the size is modified!
        /// Thus GetTitleBottom can be used as an indication for the current size
        /// 
        /// This automatically reduces or extends the pane 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectionPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // Keeps panelBack 24 pixels below the title. The pane is then resized from the largest
            // child bottom and right edge reported by the base helpers, plus a 20-pixel width
            // margin.
            int titleBottom = GetTitleBottom();
            this.panelBack.Location = new Point(0, titleBottom + 24);
            int newHeight = GetLargestBottomValue(this);
            int newWidth = GetLargestRightValue(this) + 20;
            this.Size = new Size(newWidth, newHeight);
        }

        /// <summary>
        /// Sets and gets the current connection data
        /// </summary>
        ConnectionPane.SaveData ConnectionParameters
        {
            get {
                // Finds the index of the checked button. If none is checked, the loop runs to the
                // end and index stays at 2, the last button.
                int index = -1;
                foreach (RadioButton rb in possibleConnParamsRB)
                {
                    index++;
                    if (rb.Checked)
                    {
                        break;
                    }
                }

                ConnectionPane.SaveData data = new ConnectionPane.SaveData();
                data.SelectedRB = index;
                 // Stores only the first space-separated word. For example, "COM3 DM" gives
                 // "COM3", and an empty combo gives "".
                 string[] parts = comboBoxComPort.Text.Split(new char[] {' '});
                data.PortName = parts[0];
                // Needs a selected packet size; the unboxing cast expects an int item.
                data.PacketSize = (int)comboBoxPacketSize.SelectedItem;
                data.ForcePacketSizeUsage = checkBoxForcePacketSizeUsage.Checked;
                return data;
            }
            set {
                // Selects the first port as a fallback, then overrides it with any entry whose
                // first word equals the saved name. When several match, the last one wins.
                if (comboBoxComPort.Items.Count > 0)
                {
                    comboBoxComPort.SelectedIndex = 0;
                }
                foreach (object item in comboBoxComPort.Items)
                {
                        string s = item as string;
                        string str = s.Trim();
                    if (str.Split(new char[] {' '})[0].Equals(value.PortName))
                    {
                            comboBoxComPort.SelectedItem = item;
                    }
                }

                // A stored index outside 0..2 falls back to button 1, the cabled reader.
                if (value.SelectedRB >= 0 && value.SelectedRB < possibleConnParamsRB.Count)
                {
                    ((RadioButton)possibleConnParamsRB[value.SelectedRB]).Checked = true;
                }
                else
                {
                    ((RadioButton)possibleConnParamsRB[1]).Checked = true;
                }

                // Selects the entry equal to the stored size. If none matches (for example, a
                // stored 0), the current selection stays.
                foreach (object o in comboBoxPacketSize.Items)
                {
                    int i = (int)o;
                    if (i == value.PacketSize)
                    {
                        comboBoxPacketSize.SelectedItem = o;
                    }
                }

                checkBoxForcePacketSizeUsage.Checked = value.ForcePacketSizeUsage;
            }
        }

        /// <summary>
        /// XmlSerializer writes and reads these public fields; the class needs to keep a public
        /// parameterless constructor for that.
        /// </summary>
        [Serializable]
        public class SaveData
        {
           public int SelectedRB;
           public string PortName;
           public int PacketSize;
           public bool ForcePacketSizeUsage;
        }

        /// <summary>
        /// Sets the folder in which the connection parameters are stored
        /// </summary>
        /// <param name="path">the folder of the connection parameter file</param>
        public void SetFilePath(string path)
        {
            filePathWoName = path;
            filePath = Path.Combine(path, connectionParameterFileName);
        }
        /// <summary>
        /// Writes the choices currently shown in the controls, replacing any existing file
        /// (FileMode.Create). Errors are only logged, so a failed save does not stop a connect.
        /// </summary>
        public void SaveConnectionParameters()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConnectionPane.SaveData));
            FileStream fs = null;
            try
            {
                //create directory if not available
                if (!Directory.Exists(filePathWoName))
                {
                    Directory.CreateDirectory(filePathWoName);
                }


                fs = new FileStream(filePath, FileMode.Create);
                xmlSerializer.Serialize(fs, ConnectionParameters);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 2, ex);
            }
            catch (Exception ex)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 2, ex);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Restores the saved choices into the controls. Call it after the port and packet-size
        /// lists are filled, because the setter matches against their items.
        /// </summary>
        public void LoadStoredConnectionParameters()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConnectionPane.SaveData));
            FileStream fs = null;
            ConnectionPane.SaveData data = new ConnectionPane.SaveData();
            try
            {
                // With no saved file, the cabled reader is chosen and the method returns early,
                // which skips the warning update at the end.
                if (Directory.Exists(Path.GetDirectoryName(filePath)) && System.IO.File.Exists(filePath))
                    fs = new FileStream(filePath, FileMode.Open);
                else
                {
                    (possibleConnParamsRB[1] as RadioButton).Checked = true;
                    return;
                }

                try
                {
                    // A malformed file is logged and treated like a missing one through data =
                    // null.
                    data = (ConnectionPane.SaveData)xmlSerializer.Deserialize(fs);
                }
                catch (Exception ex)
                {
                    Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3, ex);
                    data = null;
                }
            }

            catch (System.Runtime.Serialization.SerializationException ex)
            {
                // If opening the file throws, data keeps the freshly built default object. Its
                // SelectedRB of 0 then checks the base-station button, and its null PortName
                // matches no port.
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 2, ex);
            }
            catch (Exception ex)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 2, ex);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            if (data != null)
            {
                ConnectionParameters = data;
            }
            else
            {
                (possibleConnParamsRB[1] as RadioButton).Checked = true;
            }

            // Same warning rule as RemoveSecret, applied after the restored choices are in place.
            panelWarning.Visible = !(radioButtonCabledReader.Checked && comboBoxPacketSize.SelectedIndex == 3);
        }
        /// <summary>
        /// Raised after clicking on connect button (all checkings done)
        /// </summary>
        public event EventHandler ConnectClicked;
        protected virtual void OnConnectClicked(EventArgs e)
        {
            if (ConnectClicked != null)
            {
                ConnectClicked(this, e);
            }
        }

        /// <summary>
        /// Callback for Connect/Disconnect button.
        /// </summary>
        public void buttonConnectDisconnect_Click(object sender, EventArgs e)
        {
            DoConnectDisconnect();
        }

        /// <summary>
        /// Acts on the current state. Disconnected starts a connect, Connected disconnects
        /// (optionally applying changes first), and Connecting cancels. Cancelling has no case, so
        /// a click then does nothing. Without a manager nothing happens.
        /// </summary>
        public void DoConnectDisconnect()
        {
            if (mManager == null)
            {
                return;
            }

            switch (connectionState)
            {
                case ConnectionState.Disconnected:
                    {
                        Debug.print(this, 3, "NEW state: Connecting");
                        //remove events for lingering worker
                        if (lastConnectWorker != null)
                        {
                            lastConnectWorker.Failed -= new TaskMessageHandler(connectAndDownloadWorker_Failed);
                            lastConnectWorker.Cancelled -= new EventHandler(connectAndDownloadWorker_Cancelled);
                            lastConnectWorker.Completed -= new EventHandler(connectAndDownloadWorker_Completed);
                            lastConnectWorker.ProgressChanged -= new ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);
                        }
                        lastConnectWorker = null;

                        // The state becomes Connecting before the worker starts, so a quick
                        // Completed or Failed event finds the expected state.
                        SetConnecting();

                        //save parameters for ConnectionPane
                        SaveConnectionParameters();

                        //start worker
                        lastConnectWorker = DoConnectAndDownload();

                        // Listeners are told after the worker has already started.
                        OnConnectClicked(EventArgs.Empty);
                        //Connecting... function must be called by whom is listening
                        break;
                    }
                case ConnectionState.Connected:
                    {
                        // Unapplied parameter changes trigger a Yes/No/Cancel question. Yes
                        // applies them, and the apply worker's completion calls back into this
                        // method. No discards them and disconnects. Cancel leaves the connection
                        // open.
                        if (mManager.AnyParameterChanges) {
                            DialogResult res;
                            res = MessageBox.Show(this, UIResources.GetString("MessageBoxApplySettings"), UIResources.GetString("MessageBoxApplySettingsCaption"), MessageBoxButtons.YesNoCancel);
                            if (res == DialogResult.Yes) {
                                mManager.AnyParameterChanges = false;

                                //get apply worker
                                if (lastApplyWorker == null)
                                {
                                    lastApplyWorker = mManager.GetApplyWorker();
                                }
                                // applyOnDisconnect_Completed will click again.
                                // AnyParameterChanges is false by then, so the second pass takes
                                // the plain disconnect path.
                                lastApplyWorker.Completed += new System.EventHandler(applyOnDisconnect_Completed);
                                lastApplyWorker.StartWorker();
                                //EventHandlers need a senderobject!
                                //Thus the apply-disconnect-semantic must be created here manually
                            }
                            else if (res == DialogResult.Cancel)
                            {
                                return;
                            }
                            else
                            {
                                mManager.AnyParameterChanges = false;
                                mManager.GetDisconnectWorker().StartWorker();
                            }
                        } else
                        { 
                            // The pane state does not change here; mManager_ConnectedChanged moves
                            // it to Disconnected when the manager reports the loss.
                            mManager.GetDisconnectWorker().StartWorker();
                        }
                        // A 3000 ms one-shot; in this pane its tick only stops the timer.
                        timerComSearchStarter.Start();
                        Debug.print(this, 3, "NEW state: Disconnected");
                        Debug.print(this, 3, "Trace: " + Environment.StackTrace);
                        break;
                    }
                case ConnectionState.Connecting:
                    {
                        // Disables the button until the worker's Cancelled or Completed handler
                        // returns the pane to Disconnected.
                        SetCancelling();
                        //disable Button for cancelling
                        Debug.print(this, 3, "NEW state: Cancelling");
                        if (lastConnectWorker != null)
                        {
                            lastConnectWorker.Cancel();
                        }
                        break;
                    }
            }
        }

        private void applyOnDisconnect_Completed(object sender, EventArgs e)
        {
            // Detached first, so reusing lastApplyWorker later does not call this handler more
            // than once.
            lastApplyWorker.Completed -= new System.EventHandler(applyOnDisconnect_Completed);
            mManager.AnyParameterChanges = false;
            // Re-enters the click while the state is still Connected, which now takes the plain
            // disconnect path.
            this.buttonConnectDisconnect_Click(this, new EventArgs());
        }

        /// <summary>
        /// Starts the connect and dwnload worker thread
        /// </summary>
        private ManagerBase.ConnectAndDownloadWorker DoConnectAndDownload()
        {
            // Returns null when no manager is set. The caller then keeps no worker, and the pane
            // stays in Connecting.
            ManagerBase.ConnectAndDownloadWorker newWorker = null;

            if (mManager != null)
            {
                // Same checked-button search as the ConnectionParameters getter; with none
                // checked, the last template is used.
                int index = -1;
                foreach (RadioButton rb in possibleConnParamsRB)
                {
                    index++;
                    if (rb.Checked)
                    {
                        break;
                    }
                }

                ConnectionParameters param = (ConnectionParameters)possibleConnParams[index];
                // Takes the first run of word characters. For example, "COM3 DM" or " COM3" both
                // give "COM3".
                param.PortName = Regex.Match(comboBoxComPort.Text, @"\w+").Value;
                param.PacketSize = (int) comboBoxPacketSize.SelectedItem;
                param.ForcePacketSizeUsage = checkBoxForcePacketSizeUsage.Checked;
                newWorker = mManager.GetConnectAndDownloadWorker(param);
                // Handlers are attached before StartWorker so no early event is missed.
                newWorker.Failed += new TaskMessageHandler(connectAndDownloadWorker_Failed);
                newWorker.Cancelled += new EventHandler(connectAndDownloadWorker_Cancelled);
                newWorker.Completed += new EventHandler(connectAndDownloadWorker_Completed);
                newWorker.ProgressChanged += new ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);
                //start worker
                newWorker.StartWorker();
            }

            return newWorker;
        }

        /// <summary>
        /// Locks every choice control while a connect runs, shows pictureBox2 and starts the 500 ms
        /// blink.
        /// </summary>
        private void SetConnecting()
        {
            connectionState = ConnectionState.Connecting;

            //set port searching objects
            buttonRefreshPorts.Enabled = false;

            //set packet size objects
            panelPacketSize.Enabled = false;

            comboBoxComPort.Enabled = labelComPort.Enabled = false;
            foreach (RadioButton rb in possibleConnParamsRB)
            {
                rb.Enabled = false;
            }

            //set button text connect->cancel
            buttonConnectDisconnect.Text = UIResources.GetString("cancelString");

            pictureBox2.BringToFront();
            actBlinkColor = Color.Yellow;
            timerBlink.Start();

            // Repaints at once, before the synchronous work that follows in the caller.
            base.Update();
        }

        /// <summary>
        /// Leaves the port, type and packet controls disabled from SetConnecting; only
        /// SetDisconnected enables them again.
        /// </summary>
        private void SetConnected()
        {
            //set button text disconnect
            buttonConnectDisconnect.Text = UIResources.GetString("disconnectString");

            timerBlink.Stop();
            pictureBox1.BringToFront();
            // Clears any progress shown during the download.
            OnProgressChanged(TaskProgressArgs.EmptyProgress);

            connectionState = ConnectionState.Connected;
        }

        /// <summary>
        /// Returns the pane to its idle state. It also re-enables the connect button, which
        /// SetCancelling disabled.
        /// </summary>
        private void SetDisconnected()
        {
            timerBlink.Stop();

            //set button text connect
            buttonConnectDisconnect.Text = UIResources.GetString("connectString");

            pictureBox4.BringToFront();

            //set port searching objects
            buttonRefreshPorts.Enabled = true;

            //enable dnld device selection groupbox
            comboBoxComPort.Enabled = labelComPort.Enabled = true;

            //set packet size objects
            panelPacketSize.Enabled = true;

            foreach (RadioButton rb in possibleConnParamsRB)
            {
                rb.Enabled = true;
            }

            connectionState = ConnectionState.Disconnected;
            OnProgressChanged(TaskProgressArgs.EmptyProgress);
            buttonConnectDisconnect.Enabled = true;
        }

        /// <summary>
        /// Only changes the state and disables the button; the worker events finish the transition.
        /// </summary>
        private void SetCancelling()
        {
            connectionState = ConnectionState.Cancelling;
            buttonConnectDisconnect.Enabled = false;
        }

        //if connection is cancelled from manager or lost
        private void mManager_ConnectedChanged(object sender, EventArgs e)
        {
            if (IsDisposed || mManager == null)
                return;
            // Only the change to disconnected is handled here. The change to connected is handled
            // in connectAndDownloadWorker_Completed.
            if (!mManager.Connected)
            {
                SetDisconnected();
            }
        }


        private void mManager_ConnectionLost(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                SetDisconnected();
                // Starts the same 3000 ms one-shot timer as a normal disconnect.
                timerComSearchStarter.Start();
            }
        }


        /// <summary>
        /// Raised after failed connection and cancelling the connection
        /// </summary>
        public event EventHandler ConnectFailed;
        protected virtual void OnConnectFailed(EventArgs e)
        {
            if (ConnectFailed != null)
            {
                ConnectFailed(this, e);
            }
            // Runs even when nobody listens to ConnectFailed.
            timerComSearchStarter.Start();
        }

        /// <summary>
        /// Controls only the failure message box; the apply-settings question is always shown.
        /// </summary>
        public bool ShowMessageBoxes
        {
            get
            {
                return mShowMessageBoxes;
            }
            set
            {
                mShowMessageBoxes = value;
            }
        }

        /// <summary>
        /// A failed attempt resets the pane, tells listeners, then detaches and drops
        /// lastConnectWorker so the next connect starts with no stale handlers.
        /// </summary>
        private void connectAndDownloadWorker_Failed(object sender, TaskMessageArgs e)
        {
            if (this.IsDisposed)
                return;

            if (mShowMessageBoxes)
                MessageBox.Show(this, UIResources.GetString("ConnectFailedText"), UIResources.GetString("ConnectFailedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            SetDisconnected();
            OnConnectFailed(EventArgs.Empty);
            if (lastConnectWorker != null)
            {
                lastConnectWorker.Failed -= new TaskMessageHandler(connectAndDownloadWorker_Failed);
                lastConnectWorker.Cancelled -= new EventHandler(connectAndDownloadWorker_Cancelled);
                lastConnectWorker.Completed -= new EventHandler(connectAndDownloadWorker_Completed);
                lastConnectWorker.ProgressChanged -= new ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);
            }
            lastConnectWorker = null;
        }

        private void connectAndDownloadWorker_Cancelled(object sender, EventArgs e)
        {
            // Cleanup below runs even on a disposed pane, so the worker no longer holds its
            // handlers.
            if (!this.IsDisposed)
            {
                SetDisconnected();
                OnConnectFailed(EventArgs.Empty);
            }

            if (lastConnectWorker != null)
            {
                lastConnectWorker.Failed -= new TaskMessageHandler(connectAndDownloadWorker_Failed);
                lastConnectWorker.Cancelled -= new EventHandler(connectAndDownloadWorker_Cancelled);
                lastConnectWorker.Completed -= new EventHandler(connectAndDownloadWorker_Completed);
                lastConnectWorker.ProgressChanged -= new ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);
            }
            lastConnectWorker = null;
        }

        private void connectAndDownloadWorker_Completed(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                // A completion that arrives after the user pressed cancel still ends with the pane
                // showing Disconnected.
                if (mManager.Connected 
                    && connectionState!=ConnectionState.Cancelling)
                {
                    SetConnected();
                }
                else
                {
                    SetDisconnected();
                }
            }

            if (lastConnectWorker != null)
            {
                lastConnectWorker.Failed -= new TaskMessageHandler(connectAndDownloadWorker_Failed);
                lastConnectWorker.Cancelled -= new EventHandler(connectAndDownloadWorker_Cancelled);
                lastConnectWorker.Completed -= new EventHandler(connectAndDownloadWorker_Completed);
                lastConnectWorker.ProgressChanged -= new ProgressReportHandler(connectAndDownloadWorker_ProgressChanged);
            }
            lastConnectWorker = null;
        }

        /// <summary>
        /// Forwards worker progress to the base pane's progress reporting.
        /// </summary>
        private void connectAndDownloadWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            if (!this.IsDisposed)
            {
                OnProgressChanged(e);
            }
        }

        public override string MenuItemName
        {
            get
            {
                return mMenuItemName;
            }
        }

        ManagerBase mManager;
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // Only the first assignment of a manager takes effect; later assignments,
                // including null, are ignored.
                if (mManager != null)
                    return;

                mManager = value;

                if (mManager != null)
                {
                        if (!initialized)
                            mManager.SearchAvailableComPorts(false);
                        // Gives the manager's port search one second to fill its list. This blocks
                        // the calling thread for that time.
                        initialized = true;

                    //wait for port map to be finished
                    System.Threading.Thread.Sleep(1000);

                    //search for com ports
                    ArrayList portList = mManager.AvailalbeComPorts;
                    string[] ports = new string[portList.Count];
                    for (int i = 0; i < portList.Count; i++)
                    {
                        // Only the Port text of each scan result is kept, so later code matches
                        // ports by the text's first word.
                        ports[i] = ((ComPortScanResult)(portList[i])).Port;
                    }

                    comboBoxComPort.Items.Clear();
                    comboBoxComPort.Items.AddRange(ports);
                    mManager.ComPortAvailabilityChanged += new EventHandler(mManager_ComPortAvailabilityChanged);
                    if (comboBoxComPort.Items.Count > 0)
                    {
                        comboBoxComPort.SelectedIndex = 0;
                    }

                    //find the correct packetsize combo box value
                    ArrayList allLogicalPacketSizeOptions = new ArrayList();
                    // Builds sizes from MinPacketSize, doubling each time while below
                    // MaxPacketSize, then adds MaxPacketSize and reverses. For example, Min 256
                    // and Max 2048 give 256, 512, 1024, then 2048, shown as 2048, 1024, 512, 256.
                    for (int i = mManager.MinPacketSize; i < mManager.MaxPacketSize; i *= 2)
                    {
                        allLogicalPacketSizeOptions.Add(i);
                    }
                    allLogicalPacketSizeOptions.Add(mManager.MaxPacketSize);
                    allLogicalPacketSizeOptions.Reverse();

                    comboBoxPacketSize.Items.Clear();
                    foreach (int i in allLogicalPacketSizeOptions)
                    {
                        comboBoxPacketSize.Items.Add(i);
                    }

                    // If the default is not one of the generated sizes, nothing is selected here.
                    if (comboBoxPacketSize.Items.Contains(mManager.DefaultPacketSize))
                    {
                        comboBoxPacketSize.SelectedItem = mManager.DefaultPacketSize;

                    }

                    mManager.ConnectedChanged += new EventHandler(mManager_ConnectedChanged);
                    mManager.ConnectionLost += new EventHandler(mManager_ConnectionLost);


                    //set connection state
                    if (mManager.Connected)
                    {
                        connectionState = ConnectionState.Connected;
                    }
                    else
                    {
                        connectionState = ConnectionState.Disconnected;
                    }
                                        
                    
                    // Runs after both lists are filled, so stored port and size values can be
                    // matched.
                    LoadStoredConnectionParameters();
                    mManager.ComPortSearchingFinished += new EventHandler(mManager_ComPortSearchingFinished);
                }
            }
        }

        /// <summary>
        /// Not docked, because ConnectionPane_Layout sizes the pane itself.
        /// </summary>
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        /// <summary>
        /// Swaps pictureBox3 and pictureBox2 on each 500 ms tick while Connecting; both draw the
        /// connecting text.
        /// </summary>
        private void timerBlink_Tick(object sender, System.EventArgs e)
        {
            //toggle last picture
            if (actBlinkColor==Color.Yellow) {
                pictureBox3.BringToFront();
                actBlinkColor = this.BackColor;
            } else {
                pictureBox2.BringToFront();
                actBlinkColor = Color.Yellow;
            }

            // Processes pending messages so the swap is painted even while the UI thread is busy.
            System.Windows.Forms.Application.DoEvents();
        }

        private void timerComSearchStarter_Tick(object sender, System.EventArgs e)
        {
            timerComSearchStarter.Stop();
        }

        /// <summary>
        /// The button and cursor are restored in mManager_ComPortSearchingFinished.
        /// </summary>
        private void buttonRefreshPorts_Click(object sender, System.EventArgs e)
        {
            buttonRefreshPorts.Enabled = false;

            mManager.SearchAvailableComPorts(true);

            this.Cursor = Cursors.WaitCursor;

        }

        bool mAdvanced = false;
        /// <summary>
        /// Stored only; nothing in this pane reads it.
        /// </summary>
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
        /// Refills the port list from the manager when it reports that the available ports
        /// changed, keeping the entry whose first word names the port selected before.
        /// </summary>
        private void mManager_ComPortAvailabilityChanged(object sender, EventArgs e)
        {
            if (IsDisposed || mManager == null)
                return;
            // Remembers the first word of the current selection. Items.Clear resets SelectedIndex
            // to -1, so the check below detects whether a match was found. If several entries
            // match, the last one wins.
            string act_com = comboBoxComPort.Text.Split(new char[] {' '})[0];
            comboBoxComPort.BeginUpdate();
            comboBoxComPort.Items.Clear();
            foreach (ComPortScanResult result in mManager.AvailalbeComPorts)
            {
                comboBoxComPort.Items.Add(result.Port);
                if (result.Port.Split(new char[] {' '})[0].Equals(act_com))
                    comboBoxComPort.SelectedIndex = comboBoxComPort.Items.Count - 1;
            }
            if (comboBoxComPort.SelectedIndex < 0 && comboBoxComPort.Items.Count > 0)
                comboBoxComPort.SelectedIndex = 0;
            comboBoxComPort.EndUpdate();
        }

        /// <summary>
        /// The cursor is always restored. The port selection is rebuilt only while disconnected, so
        /// an ongoing connection keeps its port.
        /// </summary>
        private void mManager_ComPortSearchingFinished(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            if (connectionState == ConnectionState.Connecting
                || connectionState == ConnectionState.Connected
                || connectionState == ConnectionState.Cancelling)
                return;

            // labelComPort is enabled only in the Disconnected layout, so the scan button is
            // re-enabled only when scanning is allowed.
            if (labelComPort.Enabled == true)
                buttonRefreshPorts.Enabled = true;

            comboBoxComPort.SuspendLayout();
            string text = comboBoxComPort.Text;
            // Captured before the loop, because SelectedItem changes inside it also change Text.
            string act_com = text.Split(new char[] {' '})[0];
            try
            {
                bool first = false;
                foreach (object item in comboBoxComPort.Items)
                {
                    string s = item as string;
                    s = s.Trim();
                    string[] parts = s.Split(new char[] {' '});
                    // Only two-word entries can be selected. The first such entry is taken, and a
                    // later two-word entry whose first word equals the previous port overrides it.
                    // For example, with "COM1 DM", "COM4" and "COM5 DM" and previous port COM5,
                    // the result is "COM5 DM".
                    switch (parts.Length)
                    {
                        case 2: // device is a cabled reader or in a basestation
                            {
                                if (!first)
                                {
                                    comboBoxComPort.SelectedItem = item;
                                    first = true;
                                } 
                                else if (parts[0].Equals(act_com))
                                {
                                    comboBoxComPort.SelectedItem = item;
                                }
                                break;
                            }
                        case 1: // device is a bluetooth device
                            {
                                break;
                            }
                        default:
                            Debug.print(this, 3, "Garbage in comboboxComPorts Entry");
                            break;
                    }
                }
            }catch (Exception ex)
            {
                Debug.print (this, 3, ex);
            }
            finally
            {
        
                comboBoxComPort.ResumeLayout();
            }
        }

        /// <summary>
        /// Draws the disconnected text centered in the box's 270×40 area.
        /// </summary>
        private void pictureBox4_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            SolidBrush brush = new SolidBrush(SystemColors.ControlText);
            Font f_ = new Font("Tahoma", 19);
            RectangleF rect = new RectangleF(new PointF (0.0f, 0.0f), new SizeF(270.0f, 40.0f));
            StringFormat stringformat = new StringFormat();
            stringformat.Alignment = StringAlignment.Center;
            stringformat.LineAlignment = StringAlignment.Center;
            graphics.DrawString(UIResources.GetString ("DisconnectedString"), f_, brush, rect, stringformat);
        }

        /// <summary>
        /// pictureBox3 and pictureBox2 draw the same connecting text; the blink alternates between
        /// them.
        /// </summary>
        private void pictureBox3_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            SolidBrush brush = new SolidBrush(SystemColors.ControlText);
            Font f_ = new Font("Tahoma", 19);
            RectangleF rect = new RectangleF(new PointF (0.0f, 0.0f), new SizeF(270.0f, 40.0f));
            StringFormat stringformat = new StringFormat();
            stringformat.Alignment = StringAlignment.Center;
            stringformat.LineAlignment = StringAlignment.Center;
            graphics.DrawString(UIResources.GetString ("connectingString"), f_, brush, rect, stringformat);
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            SolidBrush brush = new SolidBrush(SystemColors.ControlText);
            Font f_ = new Font("Tahoma", 19);
            RectangleF rect = new RectangleF(new PointF (0.0f, 0.0f), new SizeF(270.0f, 40.0f));
            StringFormat stringformat = new StringFormat();
            stringformat.Alignment = StringAlignment.Center;
            stringformat.LineAlignment = StringAlignment.Center;
            graphics.DrawString(UIResources.GetString ("connectingString"), f_, brush, rect, stringformat);
        }

        /// <summary>
        /// Draws the connected text shown after SetConnected.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            SolidBrush brush = new SolidBrush(SystemColors.ControlText);
            Font f_ = new Font("Tahoma", 19);
            RectangleF rect = new RectangleF(new PointF (0.0f, 0.0f), new SizeF(270.0f, 40.0f));
            StringFormat stringformat = new StringFormat();
            stringformat.Alignment = StringAlignment.Center;
            stringformat.LineAlignment = StringAlignment.Center;
            graphics.DrawString(UIResources.GetString ("connectedString"), f_, brush, rect, stringformat);
        }

        /// <summary>
        /// The numeric values are not persisted in this pane; only comparisons by name are used.
        /// </summary>
        private enum ConnectionState
        {
            Disconnected = 0,
            Connecting = 1,
            Connected = 2,
            Cancelling = 3
        }

    }
}
