/*
 * Shows the stream of decoded code reads coming from a device manager: a grid of the last 100
 * reads, the selected read's data and time, and the image or SVG overlay sent with it. It also
 * offers buttons that switch up to four setups and toggle decoder learning and brightness
 * optimization. Assigning Manager hooks the manager's read, snapshot, SVG and progress events and
 * runs Init, which looks up device parameters by path and lays out the button rows. Each read goes
 * into four parallel lists kept oldest first, while the grid is bound to a reversed copy, so grid
 * row r maps to list index Count - 1 - r. The grid's Layout event re-truncates the shown strings
 * to the column widths, and a snapshot that arrives after its read fills the newest slot of the
 * image list.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	using PinkieControls;
	
	using Cognex.GalnoRia.DataMan.UI.Resources;

	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;

	using SetupToolBusinessLayer = Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
	
	public partial class ResultsPane : PaneBase
	{
        /// <summary>
        /// Virtual-key value of Ctrl, the only key for which GetAsyncKeyState below can report a
        /// pressed state.
        /// </summary>
        private const int VK_CONTROL = 0x11; // see keypress flags
		#region members

		/// <summary>
		/// Negative while the key (here only Ctrl is asked for) is held down. Read from the modifier
		/// state Windows Forms keeps, as User32.dll is not there under Mono.
		/// </summary>
		public static short GetAsyncKeyState(int vKey)
		{
			// -32768 has only the sign bit set, so callers test for a pressed key with "< 0"; any
			// other key, or Ctrl released, gives 0.
			return (short)((vKey == VK_CONTROL && (Control.ModifierKeys & Keys.Control) == Keys.Control) ? -32768 : 0);
		}
		
		/// <summary>
		/// Each PathId string is a key into a setup's ContentDataObjects, and the parameter field
		/// after it is filled from that key in Init. A field stays null when the setup has no
		/// object at that path, and the code that uses it checks for null first.
		/// </summary>
		private string enableImageTransferPathId = "/Communication/Presentation mode image transfer";
		private	BooleanParameter enableImageTransferParameter = null;
		
		private string triggerModePathId = "/Communication/Interfaces/Input/Operation mode";
		private	EnumerationParameter triggerModeParameter = null;
		
		private string presentationModePathId = "/Communication/Interfaces/Input/Presentation mode";
		private	BooleanParameter presentationModeParameter = null;
		
		private string transferImagePathId = "/Communication/Transfer image";
		private	BooleanParameter transferImageParameter = null;
		
		/// <summary>
		/// The four setup path ids hold the same path because each is looked up in a different
		/// setup tree: setup 1 in MainSetup, setups 2 to 4 in AdditionalSetups[1] to
		/// AdditionalSetups[3].
		/// </summary>
		private string setup1EnabledPathId = "/Setup control/Enabled";
		private	BooleanParameter setup1EnabledParameter = null;
		
		private string setup2EnabledPathId = "/Setup control/Enabled";
		private	BooleanParameter setup2EnabledParameter = null;

		private string setup3EnabledPathId = "/Setup control/Enabled";
		private	BooleanParameter setup3EnabledParameter = null;
		
		private string setup4EnabledPathId = "/Setup control/Enabled";
		private BooleanParameter setup4EnabledParameter = null;
		
		private string learnedSymbologyPathId = "/Decoder/Learned symbology";
		private EnumerationParameter learnedSymbologyParameter = null;

		private string learnedInfoPathId = "/Decoder/Learned info";
		private TextParameter learnedInfoParameter = null;

		private string dmPathId = "/Decoder/Data Matrix";
		private BooleanParameter dmParameter = null;
		
		private string qrPathId = "/Decoder/QR";
		private BooleanParameter qrParameter = null;
		
		private string upcPathId = "/1D Barcode/Decoder/UPC/EAN/Enabled";
		private BooleanParameter upcParameter = null;
		
		private string code39PathId = "/1D Barcode/Decoder/Code 39/Enabled";
		private BooleanParameter code39Parameter = null;
		
		private string code93PathId = "/1D Barcode/Decoder/Code 93/Enabled";
		private BooleanParameter code93Parameter = null;
		
		private string code128PathId = "/1D Barcode/Decoder/Code 128/Enabled";
		private BooleanParameter code128Parameter = null;
		
		private string interleaved2of5PathId = "/1D Barcode/Decoder/Interleaved 2 of 5/Enabled";
		private BooleanParameter interleaved2of5Parameter = null;
		
		private string optimizeDecoderPathId = "/Decoder/Optimize decoder";
		private EnumerationParameter optimizeDecoderParameter = null;
		
		private string optimizeBrightnessPathId = "/Camera/Optimize brightness";
		private EnumerationParameter optimizeBrightnessParameter = null;
		
		private string exposurePathId = "/Camera/Exposure [s]";
		private EnumerationParameter exposureParameter = null;
		
		private string orientation1DPathId = "/1D Barcode/Learning/Learn Orientation";
		private BooleanParameter orientation1DParameter = null;
		
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelResultHistory;
		private System.Windows.Forms.GroupBox groupBoxResultHistory;
		private System.Windows.Forms.Panel panelLastRead;
		private System.Windows.Forms.GroupBox groupBoxLastRead;
		private System.Windows.Forms.Label labelCode;
		private System.Windows.Forms.Label labelArrivalTime;
		private System.Windows.Forms.Panel panelHistoryGroupBack;
		private System.Windows.Forms.DataGrid dataGridResultHistory;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
		private System.Windows.Forms.Label labelDataTitle;
		private System.Windows.Forms.Label labelArrivalTimeTitle;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelPicBox;
		private Viewer viewer;
        private System.Windows.Forms.Panel panelClearHistory;
        private System.Windows.Forms.Button buttonClearHistory;
        private System.Windows.Forms.Panel panelTransferImage;
        private System.Windows.Forms.CheckBox checkBoxTransferImage;
        private System.Windows.Forms.ContextMenu contextMenuPB;
        private System.Windows.Forms.MenuItem menuItemZI;
        private System.Windows.Forms.MenuItem menuItemZO;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItemFI;
        private System.Windows.Forms.Panel panel2;
        private string mMenuItemName;

        private System.ComponentModel.IContainer components;
        private Panel panelSetups;
        private ButtonXP buttonXP1;
        private ButtonXP buttonXP2;
        private ButtonXP buttonXP3;
        private ButtonXP buttonXP4;
        private ImageList imageListEnabled;
        private ButtonXP buttonXPLearnCode;
        private ButtonXP buttonXPOptBrightness;
        private ToolTip toolTipButtons;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolTip toolTipCode;
        private ContextMenu contextMenuCopy;
        private MenuItem menuItemCopy;
        private DataGridColoredTextBoxColumn dataGridTextBoxColumnData;
        private DataGridColoredTextBoxColumn dataGridTextBoxColumnArrival;

		/// <summary>
		/// Number of setup buttons for which Init found an enabled parameter; it picks which
		/// button-row layout Init applies.
		/// </summary>
		private int mNumSetupsPresent;
		private UIBase.ManagerBase mManager;
		private Queue codeReads;
		/// <summary>
		/// Rows shown in the grid as ShortReadResult objects, oldest at index 0; their strings may
		/// be cut with "..." by MakeTimeStampFixedWidth2 to fit the columns.
		/// </summary>
		private ArrayList readHistory; 
		/// <summary>
		/// Parallel to readHistory; holds read results whose CodeString may be cut to fit the
		/// Selected Read Result label, with every other field copied from the original.
		/// </summary>
		private ArrayList readHistoryL; 
		/// <summary>
		/// The read results as they arrived, used for copying, tooltips and as the source whenever
		/// a shortened string must be rebuilt.
		/// </summary>
		private ArrayList readHistoryOrig; 
		/// <summary>
		/// Snapshot for the read at the same index, or null until mManager_SnapshotArrived stores
		/// one in the newest slot. All four lists are added to, capped and cleared together, so
		/// their counts stay equal.
		/// </summary>
		private ArrayList imageHistory;

		private SetupToolBusinessLayer.CodeHandler mImageHistoryChanged;
		private EventHandler mImageHistoryCleared;
		/// <summary>
		/// False while mManager_CodeReadArrived runs, so a grid layout pass during that handler
		/// does not redisplay the previously selected row over the read being shown.
		/// </summary>
		private bool mUpdateCurrentReadResult;
		/// <summary>
		/// Set when a presentation SVG arrives; the next code read then keeps that overlay instead
		/// of clearing it, and resets the flag.
		/// </summary>
		private bool mPresentationSvgPresent;
		private ManagerBase.SnapshotWorker lastSnapshotWorker;
		/// <summary>
		/// Text put in the labels when a read has no code string.
		/// </summary>
		private string emptyFieldText;

		private EventHandler mZoomFacChanged;
		/// <summary>
		/// Current zoom factor; FitImage and an arriving presentation SVG reset it to 1, while
		/// ZoomIn and ZoomOut double and halve it within fixed limits.
		/// </summary>
		private float zoomFac;
		private bool mAdvanced;

		/// <summary>
		/// Edit boxes the grid creates, collected by dataGridResultHistory_ControlAdded; they are
		/// indexed by column number, so index 0 is the data column and 1 the time stamp column.
		/// </summary>
		private ArrayList cells;
		/// <summary>
		/// Grid row last selected, counted from the top where row 0 is the newest read; set to -1
		/// by a clear.
		/// </summary>
		private int lastSelectedRow;
		/// <summary>
		/// Set when ClearHistory is asked to clear while the pane is hidden and not forced; the
		/// clear then runs when the pane becomes visible or the next read arrives.
		/// </summary>
		private bool clearHistoryPending;

		/// <summary>
		/// Screen position of the cursor when the image context menu opened; the zoom menu items
		/// turn it into a point inside the viewer.
		/// </summary>
		private Point lastMousePos;
		/// <summary>
		/// The user's choice saved while the transfer checkbox was enabled, restored when trigger
		/// and presentation mode enable it again.
		/// </summary>
		private bool transferImageChecked;
		/// <summary>
		/// Share of the free width (grid width minus 125) that the data column keeps when the grid
		/// is resized.
		/// </summary>
		private double dgRatio;
		
		#endregion

		public ResultsPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			string menuItemName = UIResources.GetString("ResultsPaneName");
			mMenuItemName = menuItemName;
			Text = menuItemName;
			Name = UIResources.GetString("ResultsPaneNameEnglish");

			codeReads = new Queue();
			readHistory = new ArrayList();
			readHistoryL = new ArrayList();
			readHistoryOrig = new ArrayList();
			imageHistory = new ArrayList();
			cells = new ArrayList();
			emptyFieldText = "";
			zoomFac = 1.0f;
			mUpdateCurrentReadResult = true;

			// The history grid shows ShortReadResult.CodeString and TimeStampShort. ControlAdded is
			// hooked first so the columns' edit boxes, added with the columns, land in cells.
			dataGridResultHistory.ControlAdded += new ControlEventHandler(dataGridResultHistory_ControlAdded);
			dataGridTextBoxColumnData = new DataGridColoredTextBoxColumn();
			// The mapping names must equal the property names of ShortReadResult, or the grid
			// leaves the column empty.
			dataGridTextBoxColumnData.MappingName = "CodeString";
			dataGridTextBoxColumnData.HeaderText = UIResources.GetString("dgData");
			// Math.Max keeps the data column at least 50 pixels wide while the grid is still
			// narrow; a grid 534 pixels wide gives 409.
			dataGridTextBoxColumnData.Width = Math.Max(dataGridResultHistory.Width - 125, 50);
			dataGridTextBoxColumnArrival = new DataGridColoredTextBoxColumn();
			dataGridTextBoxColumnArrival.MappingName = "TimeStampShort";
			dataGridTextBoxColumnArrival.HeaderText = UIResources.GetString("dgTimeStamp");
			dataGridTextBoxColumnArrival.Width = 100;
			dataGridTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] {dataGridTextBoxColumnData, dataGridTextBoxColumnArrival});
			// The data column takes all the width the 100-pixel time stamp column leaves.
			dgRatio = 1.0;
			// Hooked after both widths are set, so the constructor's own width assignments do not
			// reach the handler; from here on each change of the data column width recomputes the
			// time stamp column and dgRatio.
			dataGridTextBoxColumnData.WidthChanged += new EventHandler(dataGridTextBoxColumnData_WidthChanged);
			// Bound to the empty history from the start, as after ClearHistory (a grid without a data
			// source fails when it loses the focus).
			dataGridResultHistory.DataSource = readHistory;

			// Dialogs is keyed by each dialog's displayed Text, which is why SetLanguage rebuilds
			// the table after retranslating.
			Dialogs = new Hashtable();
			ImageQualityDialog imageQualityDialog = new ImageQualityDialog();
			Dialogs.Add(imageQualityDialog.Text, imageQualityDialog);
		}

		#region designer generated code


        /// <summary>
        /// Set the culture of the application to the culture indicated in the current settings
        /// </summary>
       
        public override void SetLanguage()
        {
            string menuItemName = UIResources.GetString("ResultsPaneName");
            mMenuItemName = menuItemName;
            Text = menuItemName;

            // The image quality dialog is found by type rather than by key, because its key is its
            // old localized Text; if several match, the last one found is kept.
            ImageQualityDialog imageQualityDlg = null;
            foreach (PaneDialogBase dialog in Dialogs.Values)
            {
                if (dialog is ImageQualityDialog)
                {
                    imageQualityDlg = dialog as ImageQualityDialog;
                    imageQualityDlg.SetLanguage();
                }
        
            }

            // Rebuilt so the key matches the dialog's new Text. This needs the ImageQualityDialog
            // added by the constructor to still be in Dialogs, since imageQualityDlg is used
            // without a null check.
            Dialogs.Clear();
            Dialogs.Add(imageQualityDlg.Text, imageQualityDlg);


            //text from resource file

            checkBoxTransferImage.Text = UIResources.GetString("cbTransferImage");
            groupBoxLastRead.Text = UIResources.GetString("gbSelectedReadResult");  // "Selected Read Result";
		    labelDataTitle.Text = UIResources.GetString("lblData");
            labelArrivalTimeTitle.Text = UIResources.GetString("lblTimeStamp");
            groupBoxResultHistory.Text = UIResources.GetString("gbReadResultHistory");
            buttonClearHistory.Text = UIResources.GetString("btnClearHistory");


            dataGridTextBoxColumnData.HeaderText = UIResources.GetString("dgData");
            dataGridTextBoxColumnArrival.HeaderText = UIResources.GetString("dgTimeStamp");

            // Same rule as Init and optimizeDecoderParameter_ValueChanged: value 0 shows the learn
            // caption, any other value, or a missing parameter, the learned caption.
            if (optimizeDecoderParameter != null && optimizeDecoderParameter.Value == 0)
            {
                buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
            }
            else
            {
                buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
            }
            buttonXPOptBrightness.Text = UIResources.GetString("bxpOptimizeBrightness");
            // Re-runs the setup tooltip and caption code, since the button captions are derived
            // from tooltips built with localized fallback names.
            MainSetup_NameTranslatedChanged(this, new EventArgs());
        }

		/// <summary>
		/// Unhooks the manager events whether or not disposing is true. Any exception on the way is
		/// passed to Debug.print and swallowed, and the finally block still runs the base Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
                if( disposing )
                {
                    if(components != null)
                    {
                        components.Dispose();
                    }
                }

                if (mManager != null)
                {
                    // Removing with a new delegate works because delegates for the same method and
                    // target compare equal.
                    mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
                    mManager.SnapshotArrived -= new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
                    mManager.SnapshotCanceled -= new EventHandler(mManager_SnapshotCanceled);
                    mManager.PresentationSvgArrived -= new SetupToolBusinessLayer.SnapShotHandler(mManager_PresentationSvgArrived);
                    mManager.IncomingDataProgressChanged -= new ProgressReportHandler(mManager_IncomingDataProgressChanged);
                }

			}
			catch(Exception e)
			{
				Debug.print(this, 3, e);
			}
			finally
			{
	            base.Dispose( disposing );
			}
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResultsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelSetups = new System.Windows.Forms.Panel();
            this.buttonXPOptBrightness = new PinkieControls.ButtonXP();
            this.buttonXPLearnCode = new PinkieControls.ButtonXP();
            this.buttonXP4 = new PinkieControls.ButtonXP();
            this.buttonXP3 = new PinkieControls.ButtonXP();
            this.buttonXP2 = new PinkieControls.ButtonXP();
            this.buttonXP1 = new PinkieControls.ButtonXP();
            this.panelPicBox = new System.Windows.Forms.Panel();
            this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.contextMenuPB = new System.Windows.Forms.ContextMenu();
            this.menuItemZI = new System.Windows.Forms.MenuItem();
            this.menuItemZO = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemFI = new System.Windows.Forms.MenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelResultHistory = new System.Windows.Forms.Panel();
            this.groupBoxResultHistory = new System.Windows.Forms.GroupBox();
            this.panelHistoryGroupBack = new System.Windows.Forms.Panel();
            this.dataGridResultHistory = new System.Windows.Forms.DataGrid();
            this.contextMenuCopy = new System.Windows.Forms.ContextMenu();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.panelClearHistory = new System.Windows.Forms.Panel();
            this.buttonClearHistory = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelTransferImage = new System.Windows.Forms.Panel();
            this.checkBoxTransferImage = new System.Windows.Forms.CheckBox();
            this.panelLastRead = new System.Windows.Forms.Panel();
            this.groupBoxLastRead = new System.Windows.Forms.GroupBox();
            this.labelArrivalTime = new System.Windows.Forms.Label();
            this.labelArrivalTimeTitle = new System.Windows.Forms.Label();
            this.labelCode = new System.Windows.Forms.Label();
            this.labelDataTitle = new System.Windows.Forms.Label();
            this.toolTipCode = new System.Windows.Forms.ToolTip(this.components);
            this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack.SuspendLayout();
            this.panelSetups.SuspendLayout();
            this.panelPicBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelResultHistory.SuspendLayout();
            this.groupBoxResultHistory.SuspendLayout();
            this.panelHistoryGroupBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridResultHistory)).BeginInit();
            this.panelClearHistory.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelTransferImage.SuspendLayout();
            this.panelLastRead.SuspendLayout();
            this.groupBoxLastRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelSetups);
            this.panelBack.Controls.Add(this.panelPicBox);
            this.panelBack.Controls.Add(this.splitter1);
            this.panelBack.Controls.Add(this.panel1);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(544, 528);
            this.panelBack.TabIndex = 0;
            // 
            // panelSetups
            // 
            this.panelSetups.Controls.Add(this.buttonXPOptBrightness);
            this.panelSetups.Controls.Add(this.buttonXPLearnCode);
            this.panelSetups.Controls.Add(this.buttonXP4);
            this.panelSetups.Controls.Add(this.buttonXP3);
            this.panelSetups.Controls.Add(this.buttonXP2);
            this.panelSetups.Controls.Add(this.buttonXP1);
            this.panelSetups.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSetups.Location = new System.Drawing.Point(0, 0);
            this.panelSetups.Name = "panelSetups";
            this.panelSetups.Size = new System.Drawing.Size(544, 64);
            this.panelSetups.TabIndex = 30;
            // 
            // buttonXPOptBrightness
            // 
            this.buttonXPOptBrightness.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.buttonXPOptBrightness.DefaultScheme = true;
            this.buttonXPOptBrightness.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXPOptBrightness.Hint = "";
            this.buttonXPOptBrightness.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPOptBrightness.Image")));
            this.buttonXPOptBrightness.Location = new System.Drawing.Point(328, 32);
            this.buttonXPOptBrightness.Name = "buttonXPOptBrightness";
            this.buttonXPOptBrightness.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.buttonXPOptBrightness.Size = new System.Drawing.Size(152, 24);
            this.buttonXPOptBrightness.TabIndex = 5;
            this.buttonXPOptBrightness.Click += new System.EventHandler(this.buttonXPOptBrightness_Click);
            // 
            // buttonXPLearnCode
            // 
            this.buttonXPLearnCode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.buttonXPLearnCode.DefaultScheme = true;
            this.buttonXPLearnCode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXPLearnCode.Hint = "";
            this.buttonXPLearnCode.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPLearnCode.Image")));
            this.buttonXPLearnCode.Location = new System.Drawing.Point(80, 32);
            this.buttonXPLearnCode.Name = "buttonXPLearnCode";
            this.buttonXPLearnCode.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.buttonXPLearnCode.Size = new System.Drawing.Size(152, 24);
            this.buttonXPLearnCode.TabIndex = 4;
            this.buttonXPLearnCode.Click += new System.EventHandler(this.buttonXPLearnCode_Click);
            // 
            // buttonXP4
            // 
            this.buttonXP4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.buttonXP4.DefaultScheme = true;
            this.buttonXP4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXP4.Hint = "";
            this.buttonXP4.Location = new System.Drawing.Point(424, 4);
            this.buttonXP4.Name = "buttonXP4";
            this.buttonXP4.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.buttonXP4.Size = new System.Drawing.Size(112, 24);
            this.buttonXP4.TabIndex = 3;
            this.buttonXP4.Click += new System.EventHandler(this.buttonXP4_Click);
            // 
            // buttonXP3
            // 
            this.buttonXP3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.buttonXP3.DefaultScheme = true;
            this.buttonXP3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXP3.Hint = "";
            this.buttonXP3.Location = new System.Drawing.Point(288, 4);
            this.buttonXP3.Name = "buttonXP3";
            this.buttonXP3.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.buttonXP3.Size = new System.Drawing.Size(112, 24);
            this.buttonXP3.TabIndex = 2;
            this.buttonXP3.Click += new System.EventHandler(this.buttonXP3_Click);
            // 
            // buttonXP2
            // 
            this.buttonXP2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.buttonXP2.DefaultScheme = true;
            this.buttonXP2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXP2.Hint = "";
            this.buttonXP2.Location = new System.Drawing.Point(152, 4);
            this.buttonXP2.Name = "buttonXP2";
            this.buttonXP2.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.buttonXP2.Size = new System.Drawing.Size(112, 24);
            this.buttonXP2.TabIndex = 1;
            this.buttonXP2.Click += new System.EventHandler(this.buttonXP2_Click);
            // 
            // buttonXP1
            // 
            this.buttonXP1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.buttonXP1.DefaultScheme = true;
            this.buttonXP1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXP1.Hint = "";
            this.buttonXP1.Location = new System.Drawing.Point(16, 4);
            this.buttonXP1.Name = "buttonXP1";
            this.buttonXP1.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.buttonXP1.Size = new System.Drawing.Size(112, 24);
            this.buttonXP1.TabIndex = 0;
            this.buttonXP1.Click += new System.EventHandler(this.buttonXP1_Click);
            // 
            // panelPicBox
            // 
            this.panelPicBox.Controls.Add(this.viewer);
            this.panelPicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.ScrollableControl)(this.panelPicBox)).DockPadding.Top = 64;
            this.panelPicBox.Location = new System.Drawing.Point(0, 0);
            this.panelPicBox.Name = "panelPicBox";
            this.panelPicBox.Size = new System.Drawing.Size(544, 237);
            this.panelPicBox.TabIndex = 6;
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.ContextMenu = this.contextMenuPB;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.Image = null;
            this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.Normal;
            this.viewer.Location = new System.Drawing.Point(0, 64);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(544, 173);
            this.viewer.TabIndex = 0;
            // 
            // contextMenuPB
            // 
            this.contextMenuPB.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZI,
            this.menuItemZO,
            this.menuItem3,
            this.menuItemFI});
            this.contextMenuPB.Popup += new System.EventHandler(this.contextMenuPB_Popup);
            // 
            // menuItemZI
            // 
            this.menuItemZI.Index = 0;
            this.menuItemZI.Text = "Zoom in";
            this.menuItemZI.Click += new System.EventHandler(this.menuItemZI_Click);
            // 
            // menuItemZO
            // 
            this.menuItemZO.Index = 1;
            this.menuItemZO.Text = "Zoom out";
            this.menuItemZO.Click += new System.EventHandler(this.menuItemZO_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // menuItemFI
            // 
            this.menuItemFI.Index = 3;
            this.menuItemFI.Text = "Fit Image";
            this.menuItemFI.Click += new System.EventHandler(this.menuItemFI_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 237);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(544, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 240);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 288);
            this.panel1.TabIndex = 29;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panelResultHistory);
            this.panel3.Controls.Add(this.panelClearHistory);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 104);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(544, 184);
            this.panel3.TabIndex = 7;
            // 
            // panelResultHistory
            // 
            this.panelResultHistory.Controls.Add(this.groupBoxResultHistory);
            this.panelResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResultHistory.Location = new System.Drawing.Point(0, 0);
            this.panelResultHistory.Name = "panelResultHistory";
            this.panelResultHistory.Size = new System.Drawing.Size(544, 152);
            this.panelResultHistory.TabIndex = 2;
            // 
            // groupBoxResultHistory
            // 
            this.groupBoxResultHistory.Controls.Add(this.panelHistoryGroupBack);
            this.groupBoxResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResultHistory.Location = new System.Drawing.Point(0, 0);
            this.groupBoxResultHistory.Name = "groupBoxResultHistory";
            this.groupBoxResultHistory.Size = new System.Drawing.Size(544, 152);
            this.groupBoxResultHistory.TabIndex = 0;
            this.groupBoxResultHistory.TabStop = false;
            this.groupBoxResultHistory.Text = "Read Result History";
            // 
            // panelHistoryGroupBack
            // 
            this.panelHistoryGroupBack.Controls.Add(this.dataGridResultHistory);
            this.panelHistoryGroupBack.Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.ScrollableControl)(this.panelHistoryGroupBack)).DockPadding.All = 2;
            this.panelHistoryGroupBack.Location = new System.Drawing.Point(3, 16);
            this.panelHistoryGroupBack.Name = "panelHistoryGroupBack";
            this.panelHistoryGroupBack.Size = new System.Drawing.Size(538, 133);
            this.panelHistoryGroupBack.TabIndex = 0;
            // 
            // dataGridResultHistory
            // 
            this.dataGridResultHistory.AllowNavigation = false;
            this.dataGridResultHistory.AllowSorting = false;
            this.dataGridResultHistory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridResultHistory.CaptionVisible = false;
            this.dataGridResultHistory.ContextMenu = this.contextMenuCopy;
            this.dataGridResultHistory.DataMember = "";
            this.dataGridResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridResultHistory.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridResultHistory.Location = new System.Drawing.Point(2, 2);
            this.dataGridResultHistory.Name = "dataGridResultHistory";
            this.dataGridResultHistory.ParentRowsVisible = false;
            this.dataGridResultHistory.ReadOnly = true;
            this.dataGridResultHistory.RowHeadersVisible = false;
            this.dataGridResultHistory.Size = new System.Drawing.Size(534, 129);
            this.dataGridResultHistory.TabIndex = 1;
            this.dataGridResultHistory.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle});
            this.dataGridResultHistory.Click += new System.EventHandler(this.dataGridResultHistory_Click);
            this.dataGridResultHistory.SizeChanged += new System.EventHandler(this.dataGridResultHistory_SizeChanged);
            this.dataGridResultHistory.Layout += new System.Windows.Forms.LayoutEventHandler(this.dataGridResultHistory_Layout);
            // 
            // contextMenuCopy
            // 
            this.contextMenuCopy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCopy});
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Index = 0;
            this.menuItemCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuItemCopy.Text = "Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.AllowSorting = false;
            this.dataGridTableStyle.DataGrid = this.dataGridResultHistory;
            this.dataGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle.MappingName = "ArrayList";
            this.dataGridTableStyle.ReadOnly = true;
            this.dataGridTableStyle.RowHeadersVisible = false;
            // 
            // panelClearHistory
            // 
            this.panelClearHistory.Controls.Add(this.buttonClearHistory);
            this.panelClearHistory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelClearHistory.Location = new System.Drawing.Point(0, 152);
            this.panelClearHistory.Name = "panelClearHistory";
            this.panelClearHistory.Size = new System.Drawing.Size(544, 32);
            this.panelClearHistory.TabIndex = 1;
            // 
            // buttonClearHistory
            // 
            this.buttonClearHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClearHistory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClearHistory.Location = new System.Drawing.Point(0, 0);
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.Size = new System.Drawing.Size(544, 32);
            this.buttonClearHistory.TabIndex = 0;
            this.buttonClearHistory.Text = "Clear History";
            this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelTransferImage);
            this.panel2.Controls.Add(this.panelLastRead);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 104);
            this.panel2.TabIndex = 6;
            // 
            // panelTransferImage
            // 
            this.panelTransferImage.Controls.Add(this.checkBoxTransferImage);
            this.panelTransferImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTransferImage.Location = new System.Drawing.Point(0, 0);
            this.panelTransferImage.Name = "panelTransferImage";
            this.panelTransferImage.Size = new System.Drawing.Size(544, 32);
            this.panelTransferImage.TabIndex = 5;
            // 
            // checkBoxTransferImage
            // 
            this.checkBoxTransferImage.Checked = true;
            this.checkBoxTransferImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTransferImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTransferImage.Location = new System.Drawing.Point(200, 8);
            this.checkBoxTransferImage.Name = "checkBoxTransferImage";
            this.checkBoxTransferImage.Size = new System.Drawing.Size(184, 16);
            this.checkBoxTransferImage.TabIndex = 0;
            this.checkBoxTransferImage.Text = "Transfer and display image";
            this.checkBoxTransferImage.CheckedChanged += new System.EventHandler(this.checkBoxTransferImage_CheckedChanged);
            // 
            // panelLastRead
            // 
            this.panelLastRead.Controls.Add(this.groupBoxLastRead);
            this.panelLastRead.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLastRead.Location = new System.Drawing.Point(0, 32);
            this.panelLastRead.Name = "panelLastRead";
            this.panelLastRead.Size = new System.Drawing.Size(544, 72);
            this.panelLastRead.TabIndex = 4;
            // 
            // groupBoxLastRead
            // 
            this.groupBoxLastRead.Controls.Add(this.labelArrivalTime);
            this.groupBoxLastRead.Controls.Add(this.labelArrivalTimeTitle);
            this.groupBoxLastRead.Controls.Add(this.labelCode);
            this.groupBoxLastRead.Controls.Add(this.labelDataTitle);
            this.groupBoxLastRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLastRead.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLastRead.Name = "groupBoxLastRead";
            this.groupBoxLastRead.Size = new System.Drawing.Size(544, 72);
            this.groupBoxLastRead.TabIndex = 0;
            this.groupBoxLastRead.TabStop = false;
            this.groupBoxLastRead.Text = "Selected Read Result";
            // 
            // labelArrivalTime
            // 
            this.labelArrivalTime.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.labelArrivalTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelArrivalTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelArrivalTime.Location = new System.Drawing.Point(120, 48);
            this.labelArrivalTime.Name = "labelArrivalTime";
            this.labelArrivalTime.Size = new System.Drawing.Size(392, 16);
            this.labelArrivalTime.TabIndex = 20;
            // 
            // labelArrivalTimeTitle
            // 
            this.labelArrivalTimeTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelArrivalTimeTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelArrivalTimeTitle.Location = new System.Drawing.Point(31, 48);
            this.labelArrivalTimeTitle.Name = "labelArrivalTimeTitle";
            this.labelArrivalTimeTitle.Size = new System.Drawing.Size(100, 16);
            this.labelArrivalTimeTitle.TabIndex = 19;
            this.labelArrivalTimeTitle.Text = "Time Stamp:";
            // 
            // labelCode
            // 
            this.labelCode.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.labelCode.ContextMenu = this.contextMenuCopy;
            this.labelCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCode.Location = new System.Drawing.Point(120, 24);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(392, 16);
            this.labelCode.TabIndex = 14;
            // 
            // labelDataTitle
            // 
            this.labelDataTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDataTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataTitle.Location = new System.Drawing.Point(31, 24);
            this.labelDataTitle.Name = "labelDataTitle";
            this.labelDataTitle.Size = new System.Drawing.Size(100, 16);
            this.labelDataTitle.TabIndex = 13;
            this.labelDataTitle.Text = "Data:";
            // 
            // toolTipCode
            // 
            this.toolTipCode.AutoPopDelay = 2100000000;
            this.toolTipCode.InitialDelay = 500;
            this.toolTipCode.ReshowDelay = 100;
            this.toolTipCode.ShowAlways = true;
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListEnabled.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolTipButtons
            // 
            this.toolTipButtons.ShowAlways = true;
            // 
            // ResultsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "ResultsPane";
            this.Size = new System.Drawing.Size(544, 560);
            this.VisibleChanged += new System.EventHandler(this.ResultsPane_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ResultsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelSetups.ResumeLayout(false);
            this.panelPicBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelResultHistory.ResumeLayout(false);
            this.groupBoxResultHistory.ResumeLayout(false);
            this.panelHistoryGroupBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridResultHistory)).EndInit();
            this.panelClearHistory.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelTransferImage.ResumeLayout(false);
            this.panelLastRead.ResumeLayout(false);
            this.groupBoxLastRead.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Reads the device parameters this pane uses from the manager's setups, sets the starting
		/// state of the transfer checkbox and setup buttons, hooks their change events and picks
		/// the button-row layout. The Manager setter calls it each time a manager with a
		/// SetupContainer is assigned.
		/// </summary>
		private void Init()
		{
            // The pane's Name comes from the device id: a separate resource key when the id string
            // is "14", the English name otherwise, including when the id object is missing.
            if (mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
            {
                base.Name = UIResources.GetString("ResultsPaneNameEnglish");  
            }
            else if (((DisplayParameter)(mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"])).ValueString.Equals("14"))
            {
                base.Name = UIResources.GetString("ResultsPaneNameEnglishForDM100");
            }
            else
            {
                base.Name = UIResources.GetString("ResultsPaneNameEnglish");
            }

			triggerModeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[triggerModePathId];
			presentationModeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[presentationModePathId];

			transferImageParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[transferImagePathId];
			enableImageTransferParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enableImageTransferPathId];
			// Without trigger or presentation mode the checkbox is enabled and checked, and
			// nothing updates it later. Otherwise it is enabled only for a nonzero trigger mode
			// with presentation mode off.
			if((triggerModeParameter == null) || (presentationModeParameter == null))
			{
				checkBoxTransferImage.Enabled = checkBoxTransferImage.Checked = true;
				Debug.print(this, 3, "triggerModeParameter not present for setup");
			}
			else
			{
				checkBoxTransferImage.Enabled = (triggerModeParameter.Value != 0) && !presentationModeParameter.Value;
				if(enableImageTransferParameter != null)
				{
					// While disabled, the box mirrors the device's image transfer setting; while
					// enabled it starts checked, since Checked is set from Enabled, which is true
					// here.
					if(!checkBoxTransferImage.Enabled)
					{
						checkBoxTransferImage.Checked = enableImageTransferParameter.Value;
					}
					else
					{
						checkBoxTransferImage.Checked = checkBoxTransferImage.Enabled;
					}
				}
				else
				{
					checkBoxTransferImage.Checked = checkBoxTransferImage.Enabled;
				}
				// Trigger mode and presentation mode share one handler, which recomputes the
				// enabled state from both.
				triggerModeParameter.ValueChanged += new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
				presentationModeParameter.ValueChanged += new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
			}
			if(transferImageParameter != null)
			{
				// Pushes the starting checkbox state to the device; later changes go through
				// checkBoxTransferImage_CheckedChanged.
				transferImageParameter.Value = checkBoxTransferImage.Checked;
			}
			if(enableImageTransferParameter != null)
			{
				enableImageTransferParameter.ValueChanged += new ParameterValueChangedHandler(enableImageTransferParameter_ValueChanged);
			}


			mNumSetupsPresent = 0;

			if(mManager.SetupContainer.MainSetup != null)
			{
			setup1EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[setup1EnabledPathId];
			}
			else
			{
				setup1EnabledParameter = null;  
            }
			if(setup1EnabledParameter == null)
			{
				buttonXP1.Visible = false;
				Debug.print(this, 3, "setup1Enabled parameter not present for setup");
			}
			else
			{
				mNumSetupsPresent++;
				buttonXP1.Visible = true;
				// Image 1 of imageListEnabled marks a disabled setup and image 0 an enabled one;
				// the setup ValueChanged handlers keep the same rule.
				buttonXP1.Image = imageListEnabled.Images[1];
				if(setup1EnabledParameter.Value)
				{
					buttonXP1.Image = imageListEnabled.Images[0];
				}
				setup1EnabledParameter.ValueChanged += new ParameterValueChangedHandler(setup1EnabledParameter_ValueChanged);

                // A name change of any setup reruns the tooltip and caption update for all four
                // buttons.
                mManager.SetupContainer.MainSetup.NameTranslatedChanged +=new EventHandler(MainSetup_NameTranslatedChanged); 

			}
			try
			{
			// Button 2 reads AdditionalSetups[1], button 3 reads [2] and button 4 reads [3]. An
			// exception from the lookup, such as a missing entry, only hides that button.
			setup2EnabledParameter = (BooleanParameter)mManager.SetupContainer.AdditionalSetups[1].ContentDataObjects[setup2EnabledPathId];

			if(setup2EnabledParameter == null)
				{
					buttonXP2.Visible = false;
					Debug.print(this, 3, "setup2Enabled parameter not present for setup");
				}
				else
				{
					mNumSetupsPresent++;
					buttonXP2.Visible = true;
					buttonXP2.Image = imageListEnabled.Images[1];
					if(setup2EnabledParameter.Value)
					{
						buttonXP2.Image = imageListEnabled.Images[0];
					}
					setup2EnabledParameter.ValueChanged += new ParameterValueChangedHandler(setup2EnabledParameter_ValueChanged);
					mManager.SetupContainer.AdditionalSetups[1].NameTranslatedChanged +=new EventHandler(MainSetup_NameTranslatedChanged); 

				}
			
			}catch(Exception)
			{
				buttonXP2.Visible = false;
			}
			try
			{
				setup3EnabledParameter = (BooleanParameter)mManager.SetupContainer.AdditionalSetups[2].ContentDataObjects[setup3EnabledPathId];
				if(setup3EnabledParameter == null)
				{
					buttonXP3.Visible = false;
					Debug.print(this, 3, "setup3Enabled parameter not present for setup");
				}
				else
				{
					mNumSetupsPresent++;
					buttonXP3.Visible = true;
					buttonXP3.Image = imageListEnabled.Images[1];
					if(setup3EnabledParameter.Value)
					{
						buttonXP3.Image = imageListEnabled.Images[0];
					}
					setup3EnabledParameter.ValueChanged += new ParameterValueChangedHandler(setup3EnabledParameter_ValueChanged);
					mManager.SetupContainer.AdditionalSetups[2].NameTranslatedChanged +=new EventHandler(MainSetup_NameTranslatedChanged); 

				}

			}catch(Exception)
			{
				buttonXP3.Visible = false;
			}
			try
			{
				setup4EnabledParameter = (BooleanParameter)mManager.SetupContainer.AdditionalSetups[3].ContentDataObjects[setup4EnabledPathId];
				if(setup4EnabledParameter == null)
				{
					buttonXP4.Visible = false;
					Debug.print(this, 3, "setup4Enabled parameter not present for setup");
				}
				else
				{
					mNumSetupsPresent++;
					buttonXP4.Visible = true;
					buttonXP4.Image = imageListEnabled.Images[1];
					if(setup4EnabledParameter.Value)
					{
						buttonXP4.Image = imageListEnabled.Images[0];
					}
					setup4EnabledParameter.ValueChanged += new ParameterValueChangedHandler(setup4EnabledParameter_ValueChanged);
					mManager.SetupContainer.AdditionalSetups[3].NameTranslatedChanged +=new EventHandler(MainSetup_NameTranslatedChanged); 

				}
			}catch(Exception)
			{
				buttonXP4.Visible = false;
			}

			// The learned info and symbology feed the learn button's tooltip through
			// SetLearnCodeToolTip.
			learnedInfoParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[learnedInfoPathId];
			learnedSymbologyParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[learnedSymbologyPathId];
			if(learnedSymbologyParameter != null)
			{
				learnedSymbologyParameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}

			// With more than one setup the learn and brightness buttons are hidden here.
			// SubscribeDependentParams, run at the end of Init, then sets their Visible from each
			// parameter's Show expression when that parameter exists.
			if(mNumSetupsPresent == 1)
			{
				buttonXP1.Visible = false;
				buttonXPOptBrightness.Top = 4;
				buttonXPLearnCode.Top = 4;
				SetLearnCodeToolTip();
				panelSetups.Height = 32;
				panelPicBox.DockPadding.Top = 32;
			}
			else
			{
				panelSetups.Height = 32;
				panelPicBox.DockPadding.Top = 32;
				buttonXPLearnCode.Visible = false;
				buttonXPOptBrightness.Visible = false;
			}

			dmParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[dmPathId];
			if(dmParameter != null)
			{
				// Every symbology enable flag shares the learned symbology handler, so changing
				// any of them refreshes the learn button tooltip.
				dmParameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			qrParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[qrPathId];
			if(qrParameter != null)
			{
				qrParameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			upcParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[upcPathId];
			if(upcParameter != null)
			{
				upcParameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			code39Parameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[code39PathId];
			if(code39Parameter != null)
			{
				code39Parameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			code93Parameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[code93PathId];
			if(code93Parameter != null)
			{
				code93Parameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			code128Parameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[code128PathId];
			if(code128Parameter != null)
			{
				code128Parameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			interleaved2of5Parameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[interleaved2of5PathId];
			if(interleaved2of5Parameter != null)
			{
				interleaved2of5Parameter.ValueChanged += new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			exposureParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[exposurePathId];
			if(exposureParameter != null)
			{
				// The brightness button's tooltip shows the current exposure;
				// exposureParameter_ValueChanged keeps it current.
				toolTipButtons.SetToolTip(buttonXPOptBrightness, UIResources.GetString("lblExposure") + ": " + exposureParameter.ValueDescription);
				exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
			}
			orientation1DParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[orientation1DPathId];
			optimizeDecoderParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[optimizeDecoderPathId];
			// Null values may be added here; SubscribeDependentParams and
			// UnSubscribeDependentParams skip them.
			mContentParameters.Add(optimizeDecoderParameter);
			if(optimizeDecoderParameter == null)
			{
				buttonXPLearnCode.Visible = false;
				Debug.print(this, 3, "optimizeDecoder parameter not present for setup");
			}
			else
			{
				if(optimizeDecoderParameter.Value == 0)
				{
					buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
				}
				else
				{
					buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
				}
				optimizeDecoderParameter.ValueChanged += new ParameterValueChangedHandler(optimizeDecoderParameter_ValueChanged);
			}
			optimizeBrightnessParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[optimizeBrightnessPathId];
			mContentParameters.Add(optimizeBrightnessParameter);
			if(optimizeBrightnessParameter == null)
			{
				buttonXPOptBrightness.Visible = false;
				Debug.print(this, 3, "optimizeBrightnessParameter not present for setup");
			}
			else
			{
				optimizeBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(optimizeBrightnessParameter_ValueChanged);
			}

			// Final row layout. One setup with an optimize parameter puts the optimize buttons on
			// the only row (top 4, height 32) and hides setup button 1. One setup without them
			// hides the row (height 0). Several setups without them show only the setup buttons
			// (height 32). Several setups with them put the optimize buttons on a second row (top
			// 32, height 64). The image panel's top padding follows the row height, so the viewer
			// starts below the row.
			if((mNumSetupsPresent == 1) && ((optimizeDecoderParameter != null) || (optimizeBrightnessParameter != null)))
			{
				buttonXP1.Visible = false;
				buttonXPOptBrightness.Top = 4;
				buttonXPLearnCode.Top = 4;
				SetLearnCodeToolTip();
				panelSetups.Height = 32;
				panelPicBox.DockPadding.Top = 32;
			}
			else
				if(mNumSetupsPresent == 1)
				{
					buttonXP1.Visible = false;
					panelSetups.Height = 0;
					panelPicBox.DockPadding.Top = 0;
				}
				else
				{
					if(optimizeDecoderParameter == null && optimizeBrightnessParameter == null)
					{
						panelSetups.Height = 32;
						panelPicBox.DockPadding.Top = 32;
					}
					else
					{
						buttonXPOptBrightness.Top = 32;
						buttonXPLearnCode.Top = 32;
						SetLearnCodeToolTip();
						panelSetups.Height = 64;
						panelPicBox.DockPadding.Top = 64;
					}

				}
			// Fills the setup tooltips and captions now that the buttons have their final
			// visibility.
			MainSetup_NameTranslatedChanged(this, new EventArgs());
			// Runs last because it evaluates the Show and State expressions once, replacing the
			// visibility set above for the optimize buttons with what the expressions give.
			SubscribeDependentParams();
		}
		
        /// <summary>
        /// Subscribe params dependant in show and state expressions, for mimicking (partially)
        /// TDK functionality
        /// </summary>
        private void SubscribeDependentParams()
        {
            //show expr
            foreach (ContentParameter contParam in mContentParameters)
            {
                if (contParam != null)
                {
                    ContentParameterCollection paramsToSubscribe = new ContentParameterCollection();
                    // ExpressionDependsOn adds to paramsToSubscribe the parameters the expression
                    // refers to; Show and State share one collection.
                    mManager.ExpressionDependsOn(contParam.Show, contParam, paramsToSubscribe);
                    mManager.ExpressionDependsOn(contParam.State, contParam, paramsToSubscribe);

                    foreach (ContentParameter paramToSubscribe in paramsToSubscribe.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            // Any change to such a parameter re-evaluates the visibility and
                            // enabled state of both optimize buttons.
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            
            //simulate invoke event on load
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));            
        }
		/// <summary>
		/// Removes the handlers Init added to trigger and presentation mode, the symbology flags,
		/// exposure and the two optimize parameters, then the expression dependency handlers.
		/// </summary>
		private void UnInit()
		{
			if((triggerModeParameter != null) && (presentationModeParameter != null))
			{
				triggerModeParameter.ValueChanged -= new ParameterValueChangedHandler(presentationModeParameter_ValueChanged) ;
				presentationModeParameter.ValueChanged -=new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
			}
			if(learnedSymbologyParameter != null)
			{
				learnedSymbologyParameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(dmParameter != null)
			{
				dmParameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(qrParameter != null)
			{
				qrParameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(upcParameter != null)
			{
				upcParameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(code39Parameter != null)
			{
				code39Parameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(code93Parameter != null)
			{
				code93Parameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(code128Parameter != null)
			{
				code128Parameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(interleaved2of5Parameter != null)
			{
				interleaved2of5Parameter.ValueChanged -= new ParameterValueChangedHandler(learnedSymbologyParameter_ValueChanged);
			}
			if(exposureParameter != null)
			{
				exposureParameter.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_ValueChanged);
			}
			if(optimizeDecoderParameter != null)
			{
				optimizeDecoderParameter.ValueChanged -= new ParameterValueChangedHandler(optimizeDecoderParameter_ValueChanged);
			}
			if(optimizeBrightnessParameter != null)
			{
				optimizeBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(optimizeBrightnessParameter_ValueChanged);
			}

            //unsubscribe
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Rebuilds the dependency list with the same calls as SubscribeDependentParams, so it
        /// unhooks the same parameters as long as the Show and State expressions have not changed
        /// in between.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter contParam in mContentParameters)
            {
                if (contParam != null)
                {
                    ContentParameterCollection paramsToSubscribe = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(contParam.Show, contParam, paramsToSubscribe);
                    mManager.ExpressionDependsOn(contParam.State, contParam, paramsToSubscribe);

                    foreach (ContentParameter paramToSubscribe in paramsToSubscribe.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

		#endregion


		#region custom event declarations

		// events

		public event SetupToolBusinessLayer.CodeHandler ImageHistoryChanged
		{
			// Synchronized makes add and remove lock on this instance, so two threads subscribing
			// at once do not overwrite each other's change to the delegate field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mImageHistoryChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mImageHistoryChanged -= value;
			}
		}
		private void OnImageHistoryChanged(SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			if(mImageHistoryChanged != null)
			{
				mImageHistoryChanged(this, e);
			}			
		}

		public event EventHandler ImageHistoryCleared
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mImageHistoryCleared += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mImageHistoryCleared -= value;
			}
		}
		private void OnImageHistoryCleared(EventArgs e)
		{
			if(mImageHistoryCleared != null)
			{
				mImageHistoryCleared(this, e);
			}			
		}

		#endregion

		#region custom event handlers


		/// <summary>
		/// Handles each decoded read: adds it to the four lists, rebinds the grid, selects and
		/// shows it as row 0, and requests its image when the pane has to fetch it. A disposed pane
		/// ignores the event.
		/// </summary>
		private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			if(IsDisposed)
			{
				return;	
			}
			// A deferred clear runs before the new read is added, so the read starts a fresh
			// history.
			if(clearHistoryPending)
			{
				ClearHistory(true);
			}
			mUpdateCurrentReadResult = false;

			// Add the code to the history
			ShortReadResult shortReadResult = new ShortReadResult(e.Result.CodeString, e.Result.TimeStampShort);

			readHistory.Add(shortReadResult);

			readHistoryOrig.Add(e.Result);
			//short
			readHistoryL.Add(e.Result);

			Snapshot snapshot = null;
			imageHistory.Add(snapshot);

			// To conserve memory, throw out the 101th item!
            if (readHistory.Count > 100)
			{
				// Index 0 is the oldest read in every list, so the 101st arrival drops the oldest
				// entry from all four and the count returns to 100.
				readHistory.RemoveAt(0);
				readHistoryOrig.RemoveAt(0);
				readHistoryL.RemoveAt(0);
				imageHistory.RemoveAt(0);
			}

			UpdateDataGridContents();

			// Clear the old display and pseudo- "Zombie Columns"
			// for code render
			ClearCurrentCodeRead();
			// The previous image is removed so the new read never shows the image of the one
			// before it.
			viewer.PictureBox.Image = null;
			// The overlay is kept only when a presentation SVG arrived just before this read;
			// resetting the flag limits that to this one read.
			if(!mPresentationSvgPresent)
				((SvgOverlayPicutreBox)(viewer.PictureBox)).SvgOverlay = null;
			mPresentationSvgPresent = false;

			// Row 0 of the reversed grid is the read just added; the grid and both columns are
			// given that row.
			dataGridResultHistory.Select(0);
			dataGridTextBoxColumnArrival.SelectedRow = 0;
			dataGridTextBoxColumnData.SelectedRow = 0;
			lastSelectedRow = 0;
			// Count - 1 is the newest entry in the chronological lists, matching grid row 0.
			DisplayCurrentCodeRead(
				(DataManReadResult)readHistoryOrig[readHistoryOrig.Count - 1],
				(DataManReadResult)readHistoryL[readHistoryL.Count - 1]);
			viewer.BackColor = Color.Black;

			if(mManager != null && mManager.SetupContainer != null &&
				mManager.SetupContainer.MainSetup != null &&
				mManager.SetupContainer.MainSetup.ContentDataObjects != null)
			{

				// The pane requests the image itself only when the device's active image transfer
				// object is missing or false, and the transfer checkbox is checked.
				if(mManager.SetupContainer.MainSetup.ContentDataObjects["/Communication/Active image transfer"] == null ||
					!((BooleanParameter)(mManager.SetupContainer.MainSetup.ContentDataObjects["/Communication/Active image transfer"])).Value)
				{
					if(checkBoxTransferImage.Checked)
					{
						// Only the latest worker reports progress: the previous worker's handler
						// is detached before the new worker starts.
						if(lastSnapshotWorker != null)
						{
							lastSnapshotWorker.ProgressChanged -= new ProgressReportHandler(snapshotWorker_ProgressChanged);
						}
						ManagerBase.SnapshotWorker snapshotWorker = mManager.GetSnapshotWorker();
						lastSnapshotWorker = snapshotWorker;
						snapshotWorker.ProgressChanged += new ProgressReportHandler(snapshotWorker_ProgressChanged);
						snapshotWorker.StartWorker();
					}
				}
			}

			// A blue background marks that no image will be shown for this read.
			if(!checkBoxTransferImage.Checked)
			{
				viewer.BackColor = Color.Blue;
				((SvgOverlayPicutreBox)(viewer.PictureBox)).SvgOverlay = null;
			}
			mUpdateCurrentReadResult = true;
		}

		/// <summary>
		/// The image now in the viewer's picture box, or null after a clear or for a read without
		/// image.
		/// </summary>
		public System.Drawing.Image GetPictureBoxImage
		{
			get
			{
				return viewer.PictureBox.Image;
			}
		}

		private void mManager_SnapshotArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
		{
			if(IsDisposed)
			{
				return;	
			}
			// The snapshot is shown only while the newest row is selected; either way it is stored
			// in the newest slot of imageHistory below. The two edit boxes get white text when a
			// snapshot came and black text when it is null.
			if(dataGridResultHistory.CurrentRowIndex == 0)
			{
				if(e.Snapshot != null)
				{
					DisplaySnapshot(e.Snapshot);
					((Control)cells[0]).BackColor = Color.Blue;
					((Control)cells[0]).ForeColor = Color.White;
					((Control)cells[1]).BackColor = Color.Blue;
					((Control)cells[1]).ForeColor = Color.White;
				}
				else
				{
					((Control)cells[0]).BackColor = Color.Blue;
					((Control)cells[0]).ForeColor = Color.Black;
					((Control)cells[1]).BackColor = Color.Blue;
					((Control)cells[1]).ForeColor = Color.Black;
				}
			}
			// Update history with the right snapshot image
			if(imageHistory.Count > 0)
			{
				// The last slot is the null placeholder that mManager_CodeReadArrived added for
				// the newest read.
				imageHistory[imageHistory.Count - 1] = e.Snapshot;
			}
			dataGridResultHistory.Refresh();
			// Resets the progress display to 0 with the connected message.
			OnProgressChanged(new TaskProgressArgs(0, 0, 0, UIResources.GetString("FormMainConnected")));
		}

		/// <summary>
		/// Empties both labels; their tooltips keep the last text set.
		/// </summary>
		private void ClearCurrentCodeRead()
		{
			labelCode.Text = "";
			labelArrivalTime.Text = "";
		}

		/// <summary>
		/// Throws on a null read. codeReadShort is used only when the code string is not null.
		/// </summary>
		private void DisplayCurrentCodeRead(DataManReadResult codeRead, DataManReadResult codeReadShort)
		{
			if(codeRead == null)
			{
				throw new ArgumentNullException("codeRead");
			}

			string scanResult = codeRead.CodeString;
			if(scanResult == null)
			{
				labelCode.Text = emptyFieldText;
			}
			else
			{
				// The label reaches the group box's right edge less 5 pixels; it shows the
				// possibly shortened code, and the tooltip shows the full one.
				labelCode.Width = groupBoxLastRead.Width - labelCode.Location.X - 5;
				labelCode.Text = codeReadShort.CodeString;
				toolTipCode.SetToolTip(labelCode, codeRead.CodeString);
			}

			DateTime arrivalTime = codeRead.TimeStamp;
			// The label shows the long time format of the full TimeStamp, not the TimeStampShort
			// string the grid uses.
			string currentArrivalTimeLocal = arrivalTime.ToLongTimeString();
			if(currentArrivalTimeLocal == null)
			{
				labelArrivalTime.Text = emptyFieldText;
			}
			else
			{
				labelArrivalTime.Text = currentArrivalTimeLocal;
			}
			toolTipCode.SetToolTip( labelArrivalTime, labelArrivalTime.Text);
		}

		private void UpdateDataGridContents()
		{
			// Binds a reversed shallow copy, so the newest read is row 0 while readHistory stays
			// oldest first. The table style is mapped to "ArrayList", the type name of this
			// source, so the column styles apply to it.
			ArrayList reverse = (ArrayList)readHistory.Clone();
			reverse.Reverse();
			dataGridResultHistory.DataSource = reverse;
		}

		private void DisplaySnapshot(Snapshot snapshot)
		{
			if(snapshot == null)
			{
				throw new ArgumentNullException("snapshot");
			}
			// Background rule: blue only when there is neither an image nor SVG data, black
			// otherwise.
			viewer.Image = snapshot.SnapshotImage;
			if(viewer.Image == null)
				viewer.BackColor = Color.Blue;
			else
				viewer.BackColor = Color.Black;
			if(viewer.Image == null && snapshot.SvgData != null)
				viewer.BackColor = Color.Black;

			((SvgOverlayPicutreBox)(viewer.PictureBox)).SvgOverlay = snapshot.SvgData;
		}

		private void snapshotWorker_ProgressChanged(object sender, TaskProgressArgs e)
		{
			if(IsDisposed)
			{
				return;	
			}
			// Keeps the worker's range and value but replaces its message with the transfer text.
			TaskProgressArgs args = new TaskProgressArgs(e.Minimum, e.Maximum, e.Value, UIResources.GetString("StatusBarStatusTransferringImage"));
			OnProgressChanged(args);
		}

		/// <summary>
		/// A canceled transfer resets the progress display to 0 with the connected text.
		/// </summary>
		private void mManager_SnapshotCanceled(object sender, EventArgs e)
		{
			if(IsDisposed)
			{
				return;	
			}
			TaskProgressArgs args = new TaskProgressArgs(0, 0, 0, UIResources.GetString("connectedString"));
			OnProgressChanged(args);
		}

		private void dataGridResultHistory_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Each layout pass of the grid re-truncates the history strings to the current column
			// widths.
			MakeTimeStampFixedWidth2();
		}

		// make datagrid columns equal width 
		private void MakeColumnsEqual()
		{
			GridColumnStylesCollection cs = dataGridResultHistory.TableStyles[0].GridColumnStyles;
			// Splits the grid width less 5 pixels evenly; a grid 534 wide with two columns gives
			// 264 each.
			int width = (dataGridResultHistory.Width - 5) / cs.Count;
			foreach(DataGridColumnStyle dgcs in cs)
			{
				dgcs.Width = width;
			}
		}

		private void MakeColumnsEffectDirectNeighbour()
		{
		
		}

		private void MakeColumnsProportionate()
		{
			// Scales each column by its share of the old total; widths 409 and 100 (total 509) in
			// a grid 634 wide give 505 and 123 out of the 629 available.
			int remainingWidth = dataGridResultHistory.Width - 5;
			GridColumnStylesCollection cs = dataGridResultHistory.TableStyles[0].GridColumnStyles;
			float oldTotalWidth = 0;
			foreach(DataGridColumnStyle dgcs in cs)
			{
				oldTotalWidth += dgcs.Width;
			}
			for(int i = 0; i<cs.Count; i++)
			{
				DataGridColumnStyle dgcs = cs[i];
				if(oldTotalWidth > 0 && remainingWidth > 0)
				{
					float proportion = (float)dgcs.Width / oldTotalWidth;
					dgcs.Width = (int)(remainingWidth * proportion);
				}
			}
		}

		private void MakeTimeStampFixedWidth2()
		{
			try
			{
				// !!! Hard coded for two columns

				GridColumnStylesCollection cs = dataGridResultHistory.TableStyles[0].GridColumnStyles;
				// Width of the whole pane less 120, the limit for the code in the Selected Read
				// Result label.
				int bigWidth = Width - 120; // enough space to fit majority of codes
				int colOneWidth = cs[0].Width;
				int colTwoWidth = cs[1].Width;
				Graphics graphics =dataGridResultHistory.CreateGraphics();
				Font font = dataGridResultHistory.Font;
				int i;
				bool scanResultChanged = false;

				// Determine how much of each result can fit in the column
				// if this number doesnt match the number displayed, the string
				// needs to be truncated
				int commonAmountOne = 0;
				bool firstScanResult = true;
				int commonAmountTwo = 0;
				bool firstTimeStamp = true;
				// Walks the lists oldest first; index i is the same read in readHistory,
				// readHistoryOrig and readHistoryL.
				for(i=0; i<readHistory.Count; i++)
				{	

					// The leading "W" and trailing "..." add margin to the measurement, so a code
					// counts as too wide once it plus that margin reaches the column width.
					SizeF sf1 = graphics.MeasureString("W" + ((DataManReadResult)readHistoryOrig[i]).CodeString + "...", font);
					SizeF sf2 = graphics.MeasureString(((DataManReadResult)readHistoryOrig[i]).TimeStampShort + "...", font);
					string scanResult = ((DataManReadResult)readHistoryOrig[i]).CodeString;
					string arrivalTime = ((DataManReadResult)readHistoryOrig[i]).TimeStampShort;
			
					// Check to see whether or not the width needs to adjust
		
					// 1st column
					if(sf1.Width >= colOneWidth)
					{
						// Only the first too-wide read is trimmed by measuring, one character at a
						// time. Its resulting length is kept in commonAmountOne, and every later
						// too-wide read is cut to that same length: if the first trims to 20
						// characters, so do the rest.
						if(firstScanResult)
						{
							firstScanResult = false;
							while(graphics.MeasureString("W" + scanResult + "...", font).Width >= colOneWidth)
							{
								if(scanResult.Length == 0) break;
								scanResult = scanResult.Substring(0, scanResult.Length - 1);
								commonAmountOne = scanResult.Length;
							}
						}
						else
						{
							scanResult = scanResult.Substring(0, commonAmountOne);
						}
						scanResult += "...";
					}
					// 2nd column
					else if(sf2.Width >= colTwoWidth)
					{
						// The time stamp is trimmed only when the code already fits its column.
						while(graphics.MeasureString(arrivalTime + "...", font).Width >= colTwoWidth)
						{
							if(arrivalTime.Length == 0) break;
							arrivalTime = arrivalTime.Substring(0, arrivalTime.Length - 1);
						}
						arrivalTime += "...";
					}
					else if(!((ShortReadResult)readHistory[i]).CodeString.Equals(((DataManReadResult)readHistoryOrig[i]).CodeString))
					{
						// Needs repaint
						readHistory[i] = new ShortReadResult(((DataManReadResult)readHistoryOrig[i]).CodeString, ((DataManReadResult)readHistoryOrig[i]).TimeStampShort);

						// A read that fits again after the column grew gets its full strings back.
						scanResultChanged = true;
					}

					// The row is replaced only when its strings differ, so the grid is rebound
					// only after a real change.
					if(!((ShortReadResult)readHistory[i]).CodeString.Equals(scanResult) || !((ShortReadResult)readHistory[i]).TimeStampShort.Equals(arrivalTime))
					{
						readHistory[i] = new ShortReadResult(scanResult, arrivalTime);
						scanResultChanged = true;
					}
	
					// Modify it for the current read display
					string newReadResult;
					// Same trimming for readHistoryL against bigWidth, with its own shared length
					// commonAmountTwo; a read that fits is set back to the original object.
					if(sf1.Width >= bigWidth)
					{
						newReadResult = ((DataManReadResult)readHistoryOrig[i]).CodeString;
						if(firstTimeStamp)
						{
							firstTimeStamp = false;
							while(graphics.MeasureString("W" + newReadResult + "...", font).Width >= bigWidth)
							{
								if(newReadResult.Length == 0) break;
								newReadResult = newReadResult.Substring(0, newReadResult.Length - 1);
							}
							commonAmountTwo = newReadResult.Length;
						}
						else
						{
							newReadResult = newReadResult.Substring(0, commonAmountTwo);
						}
						newReadResult += "...";
						if(!((DataManReadResult)readHistoryL[i]).CodeString.Equals(newReadResult))
						{
							// A new result with the cut code string and every other field copied
							// from the original.
							readHistoryL[i] = new DataManReadResult(
								((DataManReadResult)readHistoryOrig[i]).GeneralStatus, 
								((DataManReadResult)readHistoryOrig[i]).Code, 
								newReadResult, 
								((DataManReadResult)readHistoryOrig[i]).TriggerTime, 
								((DataManReadResult)readHistoryOrig[i]).DecodeTime, 
                                ((DataManReadResult)readHistoryOrig[i]).Symbology,
								((DataManReadResult)readHistoryOrig[i]).TimeStamp);
							scanResultChanged = true;
						}
					}
					else if(!((DataManReadResult)readHistoryL[i]).CodeString.Equals(((DataManReadResult)readHistoryOrig[i]).CodeString))
					{
						readHistoryL[i] = readHistoryOrig[i];
						scanResultChanged = true;
					}
				}

				// The grid is rebound once, after the loop. lastSelectedRow counts from the top,
				// so its read is at list index Count - 1 - i: row 2 of 10 reads is index 7.
				if(scanResultChanged)
				{
					UpdateDataGridContents();
				
					// Update the display of the current scan result also (in case it is the top read result)
					i = lastSelectedRow;
					if(i >= 0 && i < readHistory.Count)
					{
						// Skipped during mManager_CodeReadArrived, which shows the new read
						// itself.
						if(mUpdateCurrentReadResult)
						{
							DisplayCurrentCodeRead(
								(DataManReadResult)readHistoryOrig[readHistoryOrig.Count - 1 - i],
								(DataManReadResult)readHistoryL[readHistoryL.Count - 1 - i]);
							dataGridResultHistory.Select(i);
							dataGridTextBoxColumnArrival.SelectedRow = i;
							dataGridTextBoxColumnData.SelectedRow = i;
						}
					}
				}
				// Selection and focus are restored on every layout pass, whether or not anything
				// changed.
				dataGridResultHistory.Select(lastSelectedRow);
				dataGridTextBoxColumnArrival.SelectedRow = lastSelectedRow;
				dataGridTextBoxColumnData.SelectedRow = lastSelectedRow;
				dataGridResultHistory.Focus();
			}
			catch(Exception)
			{
				// This really doesn't have to work but it looks horrible if it doesn't work!
			}
		}


		#region zoom

		public event EventHandler ZoomFacChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mZoomFacChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mZoomFacChanged -= value;
			}
		}
		private void OnZoomFacChanged(EventArgs e)
		{
			if(mZoomFacChanged != null)
			{
				mZoomFacChanged(this, e);
			}			
		}

		/// <summary>
		/// Zooms around centerPos in viewer coordinates and does nothing without an image. The
		/// factor doubles only while below 5, so from 1 it goes 2, 4, 8 and stops there; once above
		/// 7, zoom in is disabled.
		/// </summary>
		public void ZoomIn(Point centerPos)
		{
			// Only have zoom if we have an image
			if(viewer.PictureBox.Image == null) return;

			if (zoomFac < 5.0f)
			{
				zoomFac *= 2.0f;
			}
			if (zoomFac > 7.0f)
			{
				menuItemZI.Enabled = false;
			}
			// Any zoom in makes zoom out possible again.
			if (!menuItemZO.Enabled)
			{
				menuItemZO.Enabled = true;
			}
			viewer.Zoom(centerPos, zoomFac);
			OnZoomFacChanged(new EventArgs());
		}

		/// <summary>
		/// From 1 the factor goes 0.5, 0.25, 0.125: it halves only above 0.2, and below 0.15 the
		/// zoom out item is disabled.
		/// </summary>
		public void ZoomOut(Point centerPos)
		{
			// Only have zoom if we have an image
			if(viewer.PictureBox.Image == null) return;

			if (zoomFac > 0.2f)
			{
				zoomFac /= 2.0f;
			}
			if (zoomFac < 0.15f)
			{
				menuItemZO.Enabled = false;
			}
			if (!menuItemZI.Enabled)
			{
				menuItemZI.Enabled = true;
			}
			viewer.Zoom(centerPos, zoomFac);
			OnZoomFacChanged(new EventArgs());
		}

		/// <summary>
		/// Resets the factor to 1 and re-enables both items; unlike the zoom steps, it also runs
		/// when there is no image.
		/// </summary>
		public void FitImage(Point centerPos)
		{
			zoomFac = 1.0f;
			if (!menuItemZI.Enabled)
			{
				menuItemZI.Enabled = true;
			}
			if (!menuItemZO.Enabled)
			{
				menuItemZO.Enabled = true;
			}
			viewer.Zoom(centerPos, zoomFac);
			OnZoomFacChanged(new EventArgs());
		}

		public SizeMode ImageSizeMode
		{
			get
			{
				return viewer.ImageSizeMode;
			}
			set
			{
				viewer.ImageSizeMode = value;
			}
		}

		/// <summary>
		/// The zoom menu items' enabled states, as ZoomIn, ZoomOut and FitImage leave them.
		/// </summary>
		public bool ZOEnabled
		{
			get
			{
				return menuItemZO.Enabled;
			}
		}

		public bool ZIEnabled
		{
			get
			{
				return menuItemZI.Enabled;
			}
		}

		private void menuItemZI_Click(object sender, System.EventArgs e)
		{
			// lastMousePos is in screen coordinates; subtracting the origin of the rectangle
			// RectangleToScreen returns gives the point in the viewer that the zoom centres on.
			Point centerPoint = new Point(lastMousePos.X - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X, lastMousePos.Y - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);
			ZoomIn(centerPoint);
		}

		private void menuItemZO_Click(object sender, System.EventArgs e)
		{
			Point centerPoint = new Point(lastMousePos.X - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X, lastMousePos.Y - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);
			ZoomOut(centerPoint);
		}

		private void menuItemFI_Click(object sender, System.EventArgs e)
		{
			Point centerPoint = new Point(lastMousePos.X - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X, lastMousePos.Y - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);
			FitImage(centerPoint); 
		}
		#endregion

		#endregion


		#region properties

		/// <summary>
		/// Localized pane name, set by the constructor and refreshed by SetLanguage.
		/// </summary>
		[
		System.ComponentModel.Category("Appearance"),
		System.ComponentModel.Description("This is the name of the pane as it shold appear in the applications menu"),
		System.ComponentModel.Browsable(true)
		]
		public override string MenuItemName
		{
			get
			{
				return mMenuItemName;
			}
		}


		/// <summary>
		/// Shows the clicked row and raises ImageHistoryChanged with its original read, or with
		/// null when the current cell is outside the history. Edit boxes getting the focus run this
		/// too.
		/// </summary>
		private void dataGridResultHistory_Click(object sender, System.EventArgs e)
		{
			DataManReadResult selectedScan = ExecuteHistoryChange();
			OnImageHistoryChanged(new SetupToolBusinessLayer.CodeReadEventArgs(selectedScan));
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
	
		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// unhook and clear existing
				if(mManager != null)
				{
					// Unhooks the previous manager first, so its events no longer reach this pane.
					mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
					mManager.SnapshotArrived -= new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
					mManager.SnapshotCanceled -= new EventHandler(mManager_SnapshotCanceled);
                    mManager.PresentationSvgArrived -= new SetupToolBusinessLayer.SnapShotHandler(mManager_PresentationSvgArrived);
					mManager.IncomingDataProgressChanged -= new ProgressReportHandler(mManager_IncomingDataProgressChanged);

				}
				if(value != null)
				{
					// reset and hook up
					mManager = value;
			
					mManager.CodeReadArrived +=new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
					mManager.SnapshotArrived +=new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
					mManager.SnapshotCanceled += new EventHandler(mManager_SnapshotCanceled);
                    mManager.PresentationSvgArrived +=new SetupToolBusinessLayer.SnapShotHandler(mManager_PresentationSvgArrived);
					mManager.IncomingDataProgressChanged += new ProgressReportHandler(mManager_IncomingDataProgressChanged);
					
					// Init runs only when the manager already has a SetupContainer; otherwise the
					// parameter fields keep their previous values.
					if(mManager.SetupContainer != null)
		    		{
						Init();
				    }
				}
				else
				{
					// Assigning null leaves mManager pointing to the old manager and only unhooks
					// its parameter handlers through UnInit.
					if(mManager != null)
					{
						UnInit();
					}
				}

			}
		}

		[
		System.ComponentModel.Browsable(true),
		System.ComponentModel.Category("Layout"),
		System.ComponentModel.Description("This is the dockstyle that the pane was designed to have")
		]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.Fill;
			}
		}

		
		#endregion



		private void dataGridResultHistory_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			// cells holds the edit box of each column, in column order. A grid that adds the
			// boxes again on each rebind must not stack them (or their handlers).
			if(!(e.Control is TextBox) || cells.Contains(e.Control))
				return;
			// Each edit box shows the read of its row when it gets the focus, and offers the Copy
			// menu.
			cells.Add(e.Control);
			((Control)cells[cells.Count - 1]).GotFocus += new EventHandler(dataGridResultHistory_Click);
			((Control)cells[cells.Count - 1]).ContextMenu = contextMenuCopy;
		}

		private DataManReadResult ExecuteHistoryChange()
		{
			int selectedRow = dataGridResultHistory.CurrentCell.RowNumber;
			// With an empty history, or a current cell beyond it, this returns null and changes
			// nothing.
			if(selectedRow < 0 || selectedRow >= readHistory.Count) 
			{
				return null;
			}
			lastSelectedRow = selectedRow;
			dataGridTextBoxColumnArrival.SelectedRow = selectedRow;
			dataGridTextBoxColumnData.SelectedRow = selectedRow;

			// The grid has one edit box per column, which it moves to the current cell.
			int cell = dataGridResultHistory.CurrentCell.ColumnNumber;

			dataGridResultHistory.Select(selectedRow);
			dataGridTextBoxColumnArrival.SelectedRow = selectedRow;
			dataGridTextBoxColumnData.SelectedRow = selectedRow;
			// Converts the grid row to the chronological index: row 0 of 5 reads is index 4. From
			// here selectedRow indexes imageHistory and the read lists.
			selectedRow = imageHistory.Count - 1 - selectedRow; // index in other arrays

			Snapshot snapshot = null;

            // The edit box of the current column gets white text when the read has an image and
            // black text otherwise, both on blue.
            if (imageHistory[selectedRow] != null && ((Snapshot)imageHistory[selectedRow]).SnapshotImage != null)
			{
				((Control)cells[cell]).BackColor = Color.Blue;
				((Control)cells[cell]).ForeColor = Color.White;
			}
			else
			{
				((Control)cells[cell]).BackColor = Color.Blue;
				((Control)cells[cell]).ForeColor = Color.Black;

			}
			// With no snapshot stored, the viewer is emptied and shown blue.
			if(imageHistory[selectedRow] == null)
			{
				viewer.Image = null;
				((SvgOverlayPicutreBox)(viewer.PictureBox)).SvgOverlay = null;
				viewer.BackColor = Color.Blue;
			}
			else
			{
				viewer.BackColor = Color.Black;
				snapshot = (Snapshot)imageHistory[selectedRow];
				DisplaySnapshot(snapshot);
			}
			DisplayCurrentCodeRead(
				(DataManReadResult)readHistoryOrig[selectedRow], 
				(DataManReadResult)readHistoryL[selectedRow]);
			// Returns the original read, not a shortened copy.
			return (DataManReadResult)readHistoryOrig[selectedRow];
		}

		/// <summary>
		/// When connected, applies the selected row to the viewer and labels again, and runs a
		/// clear that was deferred while the pane was hidden.
		/// </summary>
		private void ResultsPane_VisibleChanged(object sender, System.EventArgs e)
		{
			if(mManager != null && mManager.Connected)
			{
				ExecuteHistoryChange();
			}
			// Before the grid has created its edit boxes, a refresh is forced.
			if(cells.Count == 0)
			{
				dataGridResultHistory.Refresh();
			}
			dataGridResultHistory.Focus();
			if(Visible && clearHistoryPending)
			{
				ClearHistory(true);
			}
		}

		/// <summary>
		/// The pane is visible when its button is clicked, so ClearHistory(false) clears at once;
		/// listeners then get ImageHistoryChanged with a null read.
		/// </summary>
		private void buttonClearHistory_Click(object sender, System.EventArgs e)
		{
			ClearHistory(false);
			viewer.BackColor = Color.Black;
			viewer.PictureBox.Image = null;
			OnImageHistoryChanged(new SetupToolBusinessLayer.CodeReadEventArgs(null));
		}

		/// <summary>
		/// force clears even while hidden; mManager_CodeReadArrived and ResultsPane_VisibleChanged
		/// pass true to run a deferred clear. The grid is bound to the emptied readHistory itself
		/// rather than to a reversed copy.
		/// </summary>
		public void ClearHistory(bool force)
		{
			if(Visible || force)
			{
				clearHistoryPending = false;
				lastSelectedRow = -1; // update pane
				imageHistory.Clear();
				readHistory.Clear();
				readHistoryOrig.Clear();
				readHistoryL.Clear();
				ClearCurrentCodeRead();
				dataGridResultHistory.DataSource = readHistory;
				viewer.BackColor = Color.Black;
				viewer.PictureBox.Image = null;
				((SvgOverlayPicutreBox)(viewer.PictureBox)).SvgOverlay = null;
				OnImageHistoryCleared(EventArgs.Empty);
			}
			else
			{
				clearHistoryPending = true;
			}
		}

		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Copy()
		{
			// Does nothing while hidden or with no reads. Otherwise it copies the full code of the
			// grid's current row, mapped to its list index as elsewhere, by putting it in a hidden
			// TextBox and calling its Copy.
			if(!Visible || readHistoryOrig.Count == 0)
			{
				return;
			}
			TextBox cpy = new TextBox(); // for now
			cpy.Visible = false;
			cpy.Text = ((DataManReadResult)readHistoryOrig[readHistoryOrig.Count - 1 - dataGridResultHistory.CurrentCell.RowNumber]).CodeString;
			cpy.Select(0, cpy.Text.Length);
			cpy.Copy();
		}

		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Cut()
		{
			// Same as Copy: the code goes to the clipboard and the history keeps the read.
			if(!Visible || readHistoryOrig.Count == 0)
			{
				return;
			}
			TextBox cpy = new TextBox(); // for now
			cpy.Visible = false;
			cpy.Text = ((DataManReadResult)readHistoryOrig[readHistoryOrig.Count - 1 - dataGridResultHistory.CurrentCell.RowNumber]).CodeString;
			cpy.Select(0, cpy.Text.Length);
			cpy.Copy();

		}

		/// <summary>
		/// Keeps each setup's number and translated name as its button's tooltip, then refits the
		/// button texts. Hooked to the name changes of all four setups.
		/// </summary>
		private void MainSetup_NameTranslatedChanged(object sender, EventArgs e)
		{
			if(IsDisposed || mManager == null || mManager.SetupContainer == null)
			{
				return;
			}
			ButtonXP[] buttons = new ButtonXP[] {buttonXP1, buttonXP2, buttonXP3, buttonXP4};
			for(int i = 0; i < buttons.Length; i++)
			{
				SetupTree setup = null;
				// A failing lookup, such as a missing additional setup, leaves setup null and
				// skips that button.
				try
				{
					// As in Init: button 1 is the main setup, buttons 2 to 4 AdditionalSetups[1..3].
					setup = (i == 0) ? mManager.SetupContainer.MainSetup : mManager.SetupContainer.AdditionalSetups[i];
				}
				catch(Exception)
				{
				}
				if(setup == null)
				{
					continue;
				}
				string name = setup.NameTranslated;
				if(name == null)
				{
					// Fallback when no translated name exists: the main setup name, or the default
					// setup name followed by the setup Id.
					name = setup.IsMainSetup ? UIResources.GetString("MainSetupName") : UIResources.GetString("DefaultSetupName") + " " + setup.Id;
				}
				// The tooltip is the 1-based setup number and the name, so Id 0 gives "1: " plus
				// the name; UpdateSetupSelectionButtons shows that same text on the button.
				toolTipButtons.SetToolTip(buttons[i], (setup.Id + 1).ToString() + ": " + name);
			}
			UpdateSetupSelectionButtons();
		}

		/// <summary>
		/// Shows on each setup button the name kept in its tooltip, cut with "..." to fit beside
		/// the button's icon. Runs after the layout has sized the buttons.
		/// </summary>
		private void UpdateSetupSelectionButtons()
		{
			foreach(ButtonXP button in new ButtonXP[] {buttonXP1, buttonXP2, buttonXP3, buttonXP4})
			{
				// A button without a tooltip gets empty text.
				string name = toolTipButtons.GetToolTip(button) ?? "";
				string text = name;
				// Room left beside the 16-pixel icon and the margins.
				int room = button.Width - 28;
				// The full name is measured as it is, and each shortened candidate with "..."
				// appended. A 116-pixel button leaves 88 pixels, and characters are dropped from
				// the end until the text plus "..." fits or nothing is left.
				while(text.Length > 0 && TextRenderer.MeasureText(text == name ? text : text + "...", button.Font).Width > room)
				{
					text = text.Substring(0, text.Length - 1);
				}
				button.Text = (text == name) ? text : text + "...";
			}
		}

		private void ResultsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Centres the transfer checkbox: a 544-wide pane and 184-wide box put it at x 180.
			checkBoxTransferImage.Location = new Point((int)((base.Width - checkBoxTransferImage.Width) / 2f), 8);  
			// Each setup button gets a quarter of the pane, at least 30 pixels, less 20 for gaps.
			// A 544-wide pane gives 136-pixel slots, with buttons 116 wide at x 10, 146, 282 and
			// 418.
			int setupButtonWidth = base.Width / 4; 
			if (setupButtonWidth < 30) setupButtonWidth = 30;

			buttonXP1.Location = new System.Drawing.Point(10, 4); 
			buttonXP1.Size = new Size(setupButtonWidth - 20, 24);
			buttonXP2.Location = new System.Drawing.Point(setupButtonWidth + 10, 4); 
			buttonXP2.Size = new Size(setupButtonWidth - 20, 24);
			buttonXP3.Location = new System.Drawing.Point(2*setupButtonWidth + 10, 4); 
			buttonXP3.Size = new Size(setupButtonWidth - 20, 24);
			buttonXP4.Location = new System.Drawing.Point(3*setupButtonWidth + 10, 4);
			buttonXP4.Size = new Size(setupButtonWidth - 20, 24);
			// The two optimize buttons split the remaining width into three equal gaps of at least
			// 10. A 544-wide pane with two 152-pixel buttons gives 80, placing them at x 80 and
			// 312; their Top stays as Init set it.
			int dist = (base.Width - buttonXPLearnCode.Width - buttonXPOptBrightness.Width) / 3;
			if(dist<10) dist = 10; 
			buttonXPLearnCode.Location = new System.Drawing.Point(dist, buttonXPLearnCode.Top);
			buttonXPOptBrightness.Location = new System.Drawing.Point(2*dist + buttonXPLearnCode.Width, buttonXPOptBrightness.Top);
			// Captions are refitted after the button widths change.
			UpdateSetupSelectionButtons();
		}

		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		private void contextMenuPB_Popup(object sender, System.EventArgs e)
		{
			// Records the cursor's screen position at popup; the zoom items use it as the zoom
			// centre.
			lastMousePos.X = Cursor.Position.X;
			lastMousePos.Y = Cursor.Position.Y;
		}
		private void presentationModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(checkBoxTransferImage.Enabled)
			{
				// While the box is still enabled, before this change takes effect, the user's
				// choice is saved so it can be restored.
				transferImageChecked = checkBoxTransferImage.Checked;
			}
			// Enabled again only for a nonzero trigger mode with presentation mode off. When
			// enabled, the saved choice returns; when disabled, the device's image transfer
			// setting applies if it exists.
			bool enabled = checkBoxTransferImage.Enabled = (triggerModeParameter.Value != 0) && !presentationModeParameter.Value;
			if(checkBoxTransferImage.Enabled)
			{
				enabled = transferImageChecked;
			}
			else if(enableImageTransferParameter != null)
			{
				enabled = enableImageTransferParameter.Value;
			}
			// Setting Checked raises checkBoxTransferImage_CheckedChanged, which writes the value
			// to the transfer image parameter.
			checkBoxTransferImage.Checked = enabled;
		}

		private void checkBoxTransferImage_CheckedChanged(object sender, System.EventArgs e)
		{
			if(transferImageParameter != null)
			{
				// Keeps the device's transfer image parameter equal to the checkbox.
				transferImageParameter.Value = checkBoxTransferImage.Checked;
			}
		}

		private void mManager_IncomingDataProgressChanged(object sender, TaskProgressArgs e)
		{
			if(IsDisposed)
			{
				return;	
			}
			// Only reports whose message is "/svg_image.img" are shown; a value of 0 shows the
			// connected message instead of the transfer text.
			if(e.Message != "/svg_image.img")
			{
				return;
			}
			TaskProgressArgs args = new TaskProgressArgs(e.Minimum, e.Maximum, e.Value, UIResources.GetString("StatusBarStatusTransferringImage"));
			if(e.Value == 0)
			{
				args.Message = UIResources.GetString("FormMainConnected");
			}
			OnProgressChanged(args);
		}

		/// <summary>
		/// Keeps button 1's icon in step with its setup's enabled flag, image 0 for enabled and
		/// image 1 for disabled; the three handlers below do the same for buttons 2 to 4.
		/// </summary>
		private void setup1EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(setup1EnabledParameter.Value)
			{
				buttonXP1.Image = imageListEnabled.Images[0];
			}
			else
			{
				buttonXP1.Image = imageListEnabled.Images[1];
			}
		}

		private void setup2EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(setup2EnabledParameter.Value)
			{
				buttonXP2.Image = imageListEnabled.Images[0];
			}
			else
			{
				buttonXP2.Image = imageListEnabled.Images[1];
			}
		}

		private void setup3EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(setup3EnabledParameter.Value)
			{
				buttonXP3.Image = imageListEnabled.Images[0];
			}
			else
			{
				buttonXP3.Image = imageListEnabled.Images[1];
			}
		}

		private void setup4EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(setup4EnabledParameter.Value)
			{
				buttonXP4.Image = imageListEnabled.Images[0];
			}
			else
			{
				buttonXP4.Image = imageListEnabled.Images[1];
			}
		}

		private void buttonXP1_Click(object sender, System.EventArgs e)
		{
			// The button is visible only when Init found setup1EnabledParameter, so it is not null
			// here. Ctrl+click toggles only this setup. A plain click enables this setup before
			// disabling the others, so from its first step on this setup stays enabled. The loop
			// lets window messages run for about 200 ms (10 × 20 ms) between the two steps.
			if (GetAsyncKeyState(VK_CONTROL) < 0)
				setup1EnabledParameter.Value = !setup1EnabledParameter.Value;
            else
            {
                setup1EnabledParameter.Value = true;
				for(int i=0; i<10; i++)
					{
						System.Threading.Thread.Sleep(20);
						Application.DoEvents();
					}

                if (setup2EnabledParameter != null) 
                    setup2EnabledParameter.Value = false;
				if(setup3EnabledParameter != null) 
                    setup3EnabledParameter.Value = false;
				if (setup4EnabledParameter != null) 
                    setup4EnabledParameter.Value = false;
            }
		}

		private void buttonXP2_Click(object sender, System.EventArgs e)
		{
			// Same as buttonXP1_Click, with setup 2 as the one kept enabled.
			if (GetAsyncKeyState(VK_CONTROL) < 0)
				setup2EnabledParameter.Value = !setup2EnabledParameter.Value;
			else
            {
				setup2EnabledParameter.Value = true;
				for(int i=0; i<10; i++)
					{
						System.Threading.Thread.Sleep(20);
						Application.DoEvents();
					}

                if(setup1EnabledParameter != null) 
                   setup1EnabledParameter.Value = false;
				if(setup3EnabledParameter != null) 
                    setup3EnabledParameter.Value = false;
				if (setup4EnabledParameter != null) 
                   setup4EnabledParameter.Value = false;
            }
		}

		private void buttonXP3_Click(object sender, System.EventArgs e)
		{
			// Same as buttonXP1_Click, with setup 3 as the one kept enabled.
			if (GetAsyncKeyState(VK_CONTROL) < 0)
				setup3EnabledParameter.Value = !setup3EnabledParameter.Value;
            else
            {
				setup3EnabledParameter.Value = true;
				for(int i=0; i<10; i++)
					{
						System.Threading.Thread.Sleep(20);
						Application.DoEvents();
					}

                if (setup1EnabledParameter != null) 
                   setup1EnabledParameter.Value = false;
				if(setup2EnabledParameter != null) 
                   setup2EnabledParameter.Value = false;
				if (setup4EnabledParameter != null) 
                   setup4EnabledParameter.Value = false;
            }
		}

		private void buttonXP4_Click(object sender, System.EventArgs e)
		{
			// Same as buttonXP1_Click, with setup 4 as the one kept enabled.
			if (GetAsyncKeyState(VK_CONTROL) < 0)
				setup4EnabledParameter.Value = !setup4EnabledParameter.Value;
            else
            {
				setup4EnabledParameter.Value = true;
				for(int i=0; i<10; i++)
					{
						System.Threading.Thread.Sleep(20);
						Application.DoEvents();
					}

                if(setup1EnabledParameter != null) 
                    setup1EnabledParameter.Value = false;
				if(setup2EnabledParameter != null) 
                    setup2EnabledParameter.Value = false;
				if(setup3EnabledParameter != null) 
                    setup3EnabledParameter.Value = false;
            }
		}




        /// <summary>
        /// Shows the SVG snapshot whichever row is selected and resets the zoom to 1 with both zoom
        /// items enabled. It also sets mPresentationSvgPresent so the next code read keeps the
        /// overlay.
        /// </summary>
        private void mManager_PresentationSvgArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
		{
			if(IsDisposed)
			{
				return;	
			}
			if(dataGridResultHistory.CurrentRowIndex == 0)
			{
				DisplaySnapshot(e.Snapshot);
			} 
			else
			{
				DisplaySnapshot(e.Snapshot);
			}
			zoomFac = 1.0f;
			menuItemZI.Enabled = true;
			menuItemZO.Enabled = true; 
            viewer.Zoom2(new Point(-1, -1), zoomFac); 
			OnZoomFacChanged(new EventArgs());
			mPresentationSvgPresent = true;
			dataGridResultHistory.Refresh();
		}

        private void enableImageTransferParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The device setting drives the checkbox only while the user cannot change it.
            if(!checkBoxTransferImage.Enabled)
            {
                checkBoxTransferImage.Checked = enableImageTransferParameter.Value;
            }
        }

		/// <summary>
		/// Runs whenever the data column width changes, both on a drag by the user and on the
		/// writes made by dataGridResultHistory_SizeChanged.
		/// </summary>
		private void dataGridTextBoxColumnData_WidthChanged(object sender, System.EventArgs e)
        {
            GridColumnStylesCollection cs = dataGridResultHistory.TableStyles[0].GridColumnStyles;
            int tableWidth = dataGridResultHistory.Width - 125;
            // The data column stays at least 25 pixels narrower than the grid.
            if (cs[0].Width > dataGridResultHistory.Width - 25)
            {
                cs[0].Width = dataGridResultHistory.Width - 25;
            }
            int widthColumn0 = cs[0].Width;
            // The time stamp column takes the rest, so the two add up to grid width minus 25. A
            // 534-wide grid with the data column dragged to 300 gives tableWidth 409, a time stamp
            // width of 209 and dgRatio of about 0.73.
            cs[1].Width = tableWidth - widthColumn0 + 100;
            dgRatio = ((double)widthColumn0) / tableWidth;
        }

        private void dataGridResultHistory_SizeChanged(object sender, System.EventArgs e)
        {
            GridColumnStylesCollection cs = dataGridResultHistory.TableStyles[0].GridColumnStyles;
            // Rescales with the stored ratio. A grid widened to 634 with ratio 0.73 gives a data
            // width of (634 - 125) × 0.73 ≈ 373 and a time stamp width of 634 - 25 - 373 = 236;
            // with the starting ratio 1.0 the time stamp column gets 100. The first write raises
            // dataGridTextBoxColumnData_WidthChanged, which recomputes dgRatio from the truncated
            // width.
            cs[0].Width = (int)((dataGridResultHistory.Width - 125) * dgRatio);
            cs[1].Width = dataGridResultHistory.Width - 25 - cs[0].Width;
        }

		private void buttonXPOptBrightness_Click(object sender, System.EventArgs e)
		{
			// Toggles between 0 and 1, with any nonzero value set to 0. The parameter is not null
			// here, because Init hides the button when it finds none and nothing shows it again.
			if(optimizeBrightnessParameter.Value == 0)
			{
				optimizeBrightnessParameter.Value = 1;
			}
			else
			{
				optimizeBrightnessParameter.Value = 0;
			}
		}

		private void buttonXPLearnCode_Click(object sender, System.EventArgs e)
		{
			// Same toggle for the learn button; its caption then follows through
			// optimizeDecoderParameter_ValueChanged.
			if(optimizeDecoderParameter.Value == 0)
			{
				optimizeDecoderParameter.Value = 1;
			}
			else
			{
				optimizeDecoderParameter.Value = 0;
			}
		}

		private void SetLearnCodeToolTip()
		{
			// The tooltip is empty when the parameter is missing or no symbology is learned (value
			// 0); otherwise it is the symbology description, followed by the learned info text
			// when that exists.
			if(learnedSymbologyParameter == null)
			{
				toolTipButtons.SetToolTip(buttonXPLearnCode, "");
			}
			else if(learnedSymbologyParameter.Value != 0)
			{
				string toolTip = learnedSymbologyParameter.ValueDescription;
				if(learnedInfoParameter != null)
				{
					toolTip = toolTip + " " + learnedInfoParameter.Value;
				}
				toolTipButtons.SetToolTip(buttonXPLearnCode, toolTip);
			}
			else
			{
				toolTipButtons.SetToolTip(buttonXPLearnCode, "");
			}
		}
	
		/// <summary>
		/// Also hooked to each symbology enable flag by Init.
		/// </summary>
		private void learnedSymbologyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			SetLearnCodeToolTip();
		}

		private void optimizeDecoderParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Value 0 shows the learn caption, any other value the learned caption.
			if(optimizeDecoderParameter.Value == 0)
			{
				buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
			}
			else
			{
				buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
			}
		}

		private void optimizeBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
		}

		private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Keeps the brightness button's tooltip showing the current exposure description.
			toolTipButtons.SetToolTip(buttonXPOptBrightness, UIResources.GetString("lblExposure") + ": " + exposureParameter.ValueDescription);
		}

        /// <summary>
        /// Visible follows the Show expression and Enabled the State expression of each optimize
        /// parameter; a missing parameter leaves its button as Init set it.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (optimizeDecoderParameter != null)
            {
                buttonXPLearnCode.Visible = mManager.EvaluateExpression(optimizeDecoderParameter.Show, optimizeDecoderParameter);
                buttonXPLearnCode.Enabled = mManager.EvaluateExpression(optimizeDecoderParameter.State, optimizeDecoderParameter);
            }
           
            if (optimizeBrightnessParameter != null)
            {
                buttonXPOptBrightness.Visible = mManager.EvaluateExpression(optimizeBrightnessParameter.Show, optimizeBrightnessParameter);
                buttonXPOptBrightness.Enabled = mManager.EvaluateExpression(optimizeBrightnessParameter.State, optimizeBrightnessParameter);
            }
        }
        /// <summary>
        /// Turning the monitor on removes one subscription to CodeReadArrived, so reads stop
        /// reaching the history; turning it off adds one. Each call with false adds another
        /// subscription, and every read is then handled once per subscription.
        /// </summary>
        public void SetProcessMonitorState(bool on)
        {
            // ignore result messages if process monitor is active
            if (!on && mManager != null)
            {
                mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
            }
            else if (on && mManager != null)
            {
                mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
            }
        }

		/// <summary>
		/// Fixed pair of display strings for one grid row. The grid columns bind to CodeString and
		/// TimeStampShort by name, so renaming them empties the columns.
		/// </summary>
		internal class ShortReadResult
		{
			private string mCodeString;
			private string mTimeStampShort;

			public ShortReadResult(string codeString, string timeStampShort)
			{
				mCodeString = codeString;
				mTimeStampShort = timeStampShort;
			}

			public string CodeString
			{
				get
				{
					return mCodeString;
				}
			}

			public string TimeStampShort
			{
				get
				{
					return mTimeStampShort;
				}
			}
		}
	}
}
