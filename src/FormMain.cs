/*
 * Holds the main window of a reader setup tool: menus, toolbars, tree views, panes and an embedded
 * help browser, plus the state for connecting, view mode, language, uploads, snapshots and
 * suspend/resume. The constructor rejects a null manager and stores the manager and start-up
 * flags. It builds the controls, then makes the form the client site of the help browser, so that
 * the browser's host callbacks reach the OLE interfaces the class declares. It hides several
 * items, creates the connection pane and routes both connect requests to that pane's button
 * handler. Last, it records the laid-out size and position.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using TD.SandBar;
	using Hashtable = System.Collections.Hashtable;
	using ToolBar = TD.SandBar.ToolBar;
	using SBC = TD.SandBar.ToolBarDockArea;
	using System.Text;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Runtime.InteropServices.ComTypes;
    public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
    
	{
		/// <summary>
		/// Designer-created controls; InitializeComponent creates them, so none of them may be used
		/// before that call in the constructor.
		/// </summary>
		private SandBarManager sandBarManager1;
		private ToolBarContainer bottomSandBarDock;
		private ToolBarContainer topSandBarDock;
		private MenuBar menuBar1;
		private ContainerBar containerBar1;
		private StatusBarProgress statusBar;
		private ToolBarContainer rightSandBarDock;
		private ToolBarContainer leftSandBarDock;
		private ContainerBar containerBarHelp;
		private System.Windows.Forms.Panel panelMain;
		private MenuButtonItem menuButtonItemOpenConfig;
		private MenuButtonItem menuButtonItemSaveConfig;
		private MenuButtonItem menuButtonItemApply;
		private MenuButtonItem menuButtonItemDefaultAll;
		private MenuButtonItem menuButtonItemSaveImage;
		private MenuButtonItem menuButtonItemExit;
		private MenuButtonItem menuButtonItemCut;
		private MenuButtonItem menuButtonItemCopy;
		private MenuButtonItem menuButtonItemPaste;
		private MenuButtonItem menuButtonItemHelp;
		private System.Windows.Forms.ImageList imageListIcons;
		private ButtonItem buttonItemSave;
		private ToolBar toolBarFile;
		private MenuBarItem menuBarItemEdit;
		private MenuBarItem menuBarItemView;
		private MenuBarItem menuBarItemHelp;
		private MenuBarItem menuBarItemFile;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCode;
		private System.Windows.Forms.StatusBarPanel statusBarPanelStatus;
		private ToolBar toolBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanelArrival;
		private System.Windows.Forms.StatusBarPanel statusBarPanelProgress;
		private MenuButtonItem menuButtonItemAbout;
		private MenuButtonItem menuButtonItemFirmwareUpdate;
		private MenuButtonItem menuButtonItemGetAll;
		private MenuButtonItem menuButtonItemLoadImage;
		private MenuButtonItem menuButtonItemDisableGrabber;
		private MenuButtonItem menuButtonItemViewSecret;
		private ContainerBar containerBarBasicView;
		private System.Windows.Forms.TreeView treeViewBasic;
		private ContainerBarClientPanel containerBarClientPanel;
		private System.Windows.Forms.ImageList imageListTreeViewIcons;
		private MenuBarItem menuBarItemSystem;
		private MenuBarItem menuBarItemCognex;
		private MenuButtonItem menuButtonItemViewToggle;
		private ButtonItem buttonItemViewToggle;
		private ButtonItem buttonItemViewSecret;
		private ButtonItem buttonItemZoomIn;
		private ButtonItem buttonItemZoomOut;
		private ButtonItem buttonItemFitImage;
		private MenuButtonItem menuButtonItemSystemInfo;
		private ConnectionPane connectionPane;
		private System.Windows.Forms.StatusBarPanel statusBarPanelSetup;
		private MenuButtonItem menuButtonItemSaveDeviceInfo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ImageList imageListTreeViewIconsGr;
		private ButtonItem buttonItemBasic;
		private ButtonItem buttonItemAdvanced;
		private MenuButtonItem menuButtonItemGetAndSaveImage;
		private MenuBarItem menuBarItemLanguage;
		private MenuButtonItem menuButtonItemEnglish;
		private MenuButtonItem menuButtonItemGerman;
		private MenuButtonItem menuButtonItemFrench;
		private MenuButtonItem menuButtonItemSpanish;
		private MenuButtonItem menuButtonItemJapanese;
		private MenuButtonItem menuButtonItemChinese;
		private MenuButtonItem menuButtonItemAutosaveCodes;
		private MenuButtonItem menuButtonItemAutosaveCodesAll;
		private MenuButtonItem menuButtonItemAutosaveCodesGoodRead;
		private MenuButtonItem menuButtonItemAutosaveCodesBadRead;
		private MenuButtonItem menuButtonItemAutosaveCodesNone;
		private MenuButtonItem menuButtonItemPrintConfigurationCode;
		private MenuButtonItem menuButtonItemConfigureUltraLight;
		private ContainerBar containerBarResults;
		private MenuButtonItem menuButtonItemRAResults;
		private RAResultsPane raResultsPane;
		private MenuButtonItem menuButtonItemUploadLicenseFile;
		private MenuButtonItem menuButtonItemTriggerOn;
		private MenuButtonItem menuButtonItemTriggerOff;
		private ButtonItem buttonItemCodeQualityOn;
		private ButtonItem buttonItemCodeQualityOff;
		private ToolBar toolBarCodeQuality;
		private MenuButtonItem menuButtonItemImageArea;
		/// <summary>
		/// Set once in the constructor from a required argument, so it is never null after
		/// construction.
		/// </summary>
		private ManagerBase mManager;
		/// <summary>
		/// Stored exactly as passed; the constructor neither checks nor changes it.
		/// </summary>
		private string mDevModeKey;
		private ButtonItem buttonItemZoomNone;
		private MenuButtonItem menuButtonItemTasks;
		private ToolBar toolBarTasks;
		private MenuButtonItem menuButtonItemTransmitCommand;
		private System.Windows.Forms.TreeView treeViewAdvanced;
		private System.Windows.Forms.Panel panelBasic;
		private System.Windows.Forms.Panel panelAdvanced;
		private MenuButtonItem menuButtonItemViewTaskToolBar;
		private System.Windows.Forms.ImageList imageListTreeViewIconsGrForProcessMonitor;
		private ButtonItem buttonItemTrigger;
		private MenuBarItem menuBarItemTasks;
		private System.Windows.Forms.StatusBarPanel statusBarPanelTrain;
		private ButtonItem buttonItemCodeQuality;
		private System.Windows.Forms.Timer timerLearnTrigger;
		private MenuButtonItem menuButtonItemViewGeneralToolBar;
		private ContainerBarClientPanel containerBarClientPanelResults;
		private ContainerBarClientPanel containerBarClientPanelHelp;
		/// <summary>
		/// ActiveX browser in the help container bar; its underlying object gets this form as its
		/// OLE client site during construction.
		/// </summary>
		private AxSHDocVw.AxWebBrowser axWebBrowserHelp;
		private MenuButtonItem menuButtonItemLoadImages;
		/// <summary>
		/// Holds the connection pane's button handler, so raising it from the form acts like
		/// pressing that pane's connect/disconnect button.
		/// </summary>
		private EventHandler connectDisconnectClick;

        /// <summary>
        /// The four stored fields are assigned before InitializeComponent, so anything run while
        /// the controls are built sees the passed values rather than the false defaults from the
        /// field initializers.
        /// </summary>
        public FormMain(ManagerBase manager, string devModeKey, bool allPanes, bool showConnect)
		{
			// A null manager fails here, before any control exists, so a half-built form is never
			// shown.
			if (manager == null)
			{
				throw new ArgumentNullException("manager");
			}
			mManager = manager;
			mDevModeKey = devModeKey;
			mAllPanes = allPanes;
			mShowConnect = showConnect;
			//
			// Windows Form Designer support
			//
			InitializeComponent();
            // Must follow InitializeComponent, because axWebBrowserHelp is created there; GetOcx
            // exposes the browser object that receives this form as its site.
            object target = axWebBrowserHelp.GetOcx();
            IOleObject oleTarget = target as IOleObject;
            oleTarget.SetClientSite(this);
            // Set after InitializeComponent so they override whatever visibility the designer gave
            // these items at start-up.
            menuButtonItemViewSecret.Visible = false;
			buttonItemViewSecret.Visible = false;
            buttonItemZoomNone.Visible = false;
            menuBarItemCognex.Visible = false;
            // The pane is built in code rather than by the designer, and it must exist before its
            // handler is bound on the next line.
            connectionPane = new ConnectionPane();
            this.connectDisconnectClick += new EventHandler(connectionPane.buttonConnectDisconnect_Click);
            // The reconnect after a firmware or licence upload reboots the reader goes through the same button handler,
            // posted so that the pane has handled the lost connection before it connects again.
            this.ConnectionWanted += delegate { BeginInvoke(new EventHandler(connectionPane.buttonConnectDisconnect_Click), new object[] { this, EventArgs.Empty }); };

			// Subscribed after InitializeComponent, so visibility set while the controls are being
			// built does not raise this handler.
			toolBarCodeQuality.VisibleChanged += new EventHandler(toolBarCodeQuality_VisibleChanged);
			// Suspend saves the reader's configuration and disconnects; resume reconnects and restores it.
			Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

			// Forces layout before Width, Height and Location are read, so the saved values
			// reflect the laid-out form.
			PerformLayout();
            
            // Overwrites the 1024 by 738 at (0,0) fallback from the field initializers with the
            // form's actual bounds.
            this.formSizeX = this.Width;
            this.formSizeY = this.Height;
            this.formLocationX = this.Location.X;
            this.formLocationY = this.Location.Y;
            
		}


		/// <summary>
		/// Win32 call that reports a virtual key's state at the moment of the call; the high bit of
		/// the returned short is set while the key is down.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern Int16 GetAsyncKeyState(int vKey);

		/// <summary>
		/// Firmware, image and configuration file dialogs each keep their own last folder, and all
		/// three start in My Documents.
		/// </summary>
		private string mCurFirmwareFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		private string mCurImageFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        private string mCurConfigFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		private bool mAllPanes = false;
		private bool mShowConnect = false;
			
		/// <summary>
		/// Empty at construction; nothing in the constructor fills it.
		/// </summary>
		private System.Collections.Hashtable AvailableLanguages = new System.Collections.Hashtable();
		/// <summary>
		/// Both start as "en", so until something reassigns them, the current and previous language
		/// compare equal.
		/// </summary>
		private string curLanguage = "en";	//--English is default
		private string lastLanguage = "en";	//--English is default

		private bool panesInitialised = false;
		private bool dynamicPanesAdded = false;
		/// <summary>
		/// Hashtable enumerates in no defined order, so panesOrdered holds the panes' sequence
		/// separately from the keyed lookup in panes and viewModes.
		/// </summary>
		private Hashtable panes = new Hashtable();
		private Hashtable viewModes = new Hashtable();
		private ArrayList panesOrdered = new ArrayList();
		/// <summary>
		/// currentPane is typed as a PaneBase, while lastPane and actPane are plain Controls, so
		/// these two can hold any control.
		/// </summary>
		private Cognex.GalnoRia.DataMan.UI.Panes.PaneBase currentPane = null;
		private Control lastPane = null;
		private Control actPane = null;
		private bool mInitialized = false;
		private bool mToolbarTriggerOn = false;
        private AdvancedPane advancedPane = new AdvancedPane();
        private string filePath, filePathWoName;
		/// <summary>
		/// Each of these holds the most recently started worker of its kind, or null if none has
		/// been started.
		/// </summary>
		private ManagerBase.ApplyWorker lastApplyWorker = null;
		private DataManReadResult lastCodeReadResult = null;
		private DataManReadResult lastGoodBadCodeReadResult = null;
		/// <summary>
		/// Starts empty rather than null, so string operations on it do not need a null check.
		/// </summary>
		private string mCodeStringOrig = "";
		private bool helpCurrentlyOpen = false;
		private bool tasksCurrentlyOpen = false;
		private string waitingInfoTxt = null;
		private string lastInfoTxt = null;
		ManagerBase.ParameterValueUpdateWorker lastFreezeImageParamUpdateWorker = null;
		ManagerBase.ParameterValueUpdateWorker lastSingleStepParamUpdateWorker = null;
        
        bool viewMenuMode = true;
        bool needToAddBeta = false;

		/// <summary>
		/// Paired with freezeImageId and singleStepId below; both start null until assigned.
		/// </summary>
		private BooleanParameter freezeImageParameter;
		private BooleanParameter singleStepParameter;

		/// <summary>
		/// Four validation switches for each symbology family (Data Matrix, QR and 1D), matching
		/// the twelve path ids in ParameterPathIds one for one.
		/// </summary>
		private BooleanParameter dodUidDMParameter;
		private BooleanParameter isoDMParameter;
		private BooleanParameter paternMatchDMParameter;
		private BooleanParameter matchStringValidationDMParameter;
		private BooleanParameter dodUidQRParameter;
		private BooleanParameter isoQRParameter;
		private BooleanParameter paternMatchQRParameter;
		private BooleanParameter matchStringValidationQRParameter;
		private BooleanParameter dodUid1DParameter;
		private BooleanParameter iso1DParameter;
		private BooleanParameter paternMatch1DParameter;
		private BooleanParameter matchStringValidation1DParameter;

		/// <summary>
		/// The view now shown; it starts in the basic view.
		/// </summary>
		ViewMode currentViewMode = ViewMode.Basic;
		/// <summary>
		/// Values start at 1, so default(ViewMode), which is 0, names no member.
		/// </summary>
		private enum ViewMode { Basic = 1, Advanced = 2, Secret = 3 }
		private bool currentTriggerState = false;

		#region Progress

		/// <summary>
		/// One dialog instance is created with the form and reused, rather than a new one per
		/// operation.
		/// </summary>
		ProgressDialog progressDialog = new ProgressDialog();

		#endregion Progress


		#region firmwareUpdate

		ManagerBase.FirmwareUpdateWorker lastFirmwareUpdateWorker = null;
		/// <summary>
		/// Starts true; the name is used as it stands.
		/// </summary>
		bool openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder = true;
		private enum LastRebootReason
		{
			FirmwareUpload,
			FeatureKeyUpload
		}
		/// <summary>
		/// Defaults to FirmwareUpload; set to FeatureKeyUpload before a licence upload so the reboot that
		/// follows is reported for the right cause.
		/// </summary>
		LastRebootReason lastRebootReason = LastRebootReason.FirmwareUpload;	//--standard
		/// <summary>
		/// Both start false; one tracks the firmware path and the other the feature key path.
		/// </summary>
		bool firmwareUpdateCompleted = false;
		bool featurekeyUploadCompleted = false;
		#endregion firmwareUpdate


		#region Image Upload

		ProgressDialogImgUpload progressDialogImgUpload = new ProgressDialogImgUpload();
		ManagerBase.ImageUploadWorker lastImageUploadWorker = null;
		
		#endregion Image Upload

		#region About
		/// <summary>
		/// These strings are read from resources once, while the form is constructed, and change
		/// only if reassigned.
		/// </summary>
		private string aboutText = UIResources.GetString("About");
		/// <summary>
		/// Defaults to "Development" until something assigns a real version.
		/// </summary>
		private string versionString = "Development";
		string aboutCopyrightText =  UIResources.GetString("AboutCopyrightFirst") + " " + UIResources.GetString("AboutCopyrightSecond");
		string aboutLinkText = UIResources.GetString("AboutLink");
		string mApplicationDataFolder = UIResources.GetString("ApplicationDataFolder");
		bool mOnlyEnglish = false;
		#endregion About
     
        
		#region ParameterPathIds

        /// <summary>
        /// Parameter ids are slash-separated paths whose segments contain spaces, so they must
        /// match the reader's names exactly, including case and spacing.
        /// </summary>
        String freezeImageId = "/Communication/Interfaces/Input/Freeze image";
        String singleStepId = "/Communication/Interfaces/Input/Single step";

        String dodUidDMPathId = "/Data Matrix/Data Validation/DoD UID";
        String isoDMPathId = "/Data Matrix/Data Validation/ISO validation";
        String patternMatchDMPathId = "/Data Matrix/Data Validation/Pattern match";
        String matchStringValidationDMPathId = "/Data Matrix/Data Validation/Match String Validation/Enabled";

        String dodUidQRPathId = "/QR/Data Validation/DoD UID";
        String isoQRPathId = "/QR/Data Validation/ISO validation";
        String patternMatchQRPathId = "/QR/Data Validation/Pattern match";
        String matchStringValidationQRPathId = "/QR/Data Validation/Match String Validation/Enabled";

        String dodUid1DPathId = "/1D Barcode/Data Validation/DoD UID";
        String iso1DPathId = "/1D Barcode/Data Validation/ISO validation";
        String patternMatch1DPathId = "/1D Barcode/Data Validation/Pattern match";
        String matchStringValidation1DPathId = "/1D Barcode/Data Validation/Match String Validation/Enabled"; 

		#endregion ParameterPathIds

		#region Code Quality parameters

        /// <summary>
        /// Path of the code quality switch that codeQualityModeParameter stands for.
        /// </summary>
        String codeQualityModePathId = "/Code Quality Settings/Enabled";

		private BooleanParameter codeQualityModeParameter;

		/// <summary>
		/// Read-only display parameter listing licences, held in enabledLicensesParameter.
		/// </summary>
		string enabledLicensesPathId = "/Info/Software/Enabled licenses";
		private DisplayParameter enabledLicensesParameter;

		#endregion Code Quality parameters


		#region download drag and drop file

        /// <summary>
        /// One drop-target handler instance per form, created with the form.
        /// </summary>
        YourIdochostUIHandler myDropTarget = new YourIdochostUIHandler();
	
		#endregion download drag and drop file


		#region learned info

		/// <summary>
		/// Learned symbology is an enumeration and learned info is text; the id beside each
		/// parameter is its lookup path.
		/// </summary>
		string learnedSymbologyPathId = "/Decoder/Learned symbology";
		EnumerationParameter learnedSymbologyParameter;

		string learnedInfoPathId = "/Decoder/Learned info";
		TextParameter learnedInfoParameter;

		#endregion learned info


		#region Systeminfo

		private SystemInfo systemInfo = new SystemInfo();
        /// <summary>
        /// Relative path, so it resolves against the process's current directory rather than a
        /// fixed location.
        /// </summary>
        private string mKnowledgeBaseFile = "Documentation/dm7xkbase_eng.chm";
		#endregion Systeminfo


		#region GetSnapshot

		/// <summary>
		/// Starts false and records a cancel of the image upload dialog.
		/// </summary>
		bool progressDialogImagesUploadCanceled = false;
		ProgressDialogImgUpload getAndSaveSnapshotDialog = new ProgressDialogImgUpload();
		ManagerBase.GetAndSaveSnapshotWorker lastGetAndSaveSnapshotWorker = null;
		
		#endregion GetSnapshot

		#region LicenseBit

		/// <summary>
		/// Holds the latest licence bit upload worker; null until one is started.
		/// </summary>
		ManagerBase.LicenseBitUploadWorker lbuw;

		#endregion LicenseBit

		#region PrintConfigurationCode

		/// <summary>
		/// Starts false and records that an error arrived during a download.
		/// </summary>
		private bool mErrorArrivedDuringVsBmpDownload = false;
		private PrintConfigurationCodeDialog printConfigurationCodeDialog = new PrintConfigurationCodeDialog();

		#endregion PrintConfigurationCode

		#region SuspendResume

		// saving formsize, location and state
		int formSizeX = 1024;
		/// <summary>
		/// Fallback size and position; the constructor overwrites them with the real bounds after
		/// layout.
		/// </summary>
		int formSizeY = 738;
		int formLocationX = 0;
		int formLocationY = 0;

		/// <summary>
		/// mSuspend and mConnectedOnSuspend start false, and the two config workers start null.
		/// </summary>
		private bool mSuspend = false;
		private ManagerBase.SaveConfigWorker saveCfgWrkForSuspendResume = null;
		private ManagerBase.OpenConfigWorker openCfgWrkForSuspendResume = null;
		private bool mConnectedOnSuspend = false;

		#endregion SuspendResume

		#region GetSnapshot

		/// <summary>
		/// Created once with the form and reused.
		/// </summary>
		GetSnapshotDialog getSnapshotDialog = new GetSnapshotDialog();

		#endregion GetSnapshot

		#region ProcessMonitor
		/// <summary>
		/// Starts off.
		/// </summary>
		private bool mProcessMonitorOn = false;
		#endregion ProcessMonitor

		#region Load Images

        /// <summary>
        /// A third ProgressDialogImgUpload instance, kept apart from progressDialogImgUpload and
        /// getAndSaveSnapshotDialog so each operation has its own dialog.
        /// </summary>
        ProgressDialogImgUpload progressDialogImagesUpload = new ProgressDialogImgUpload();
        ManagerBase.ImageUploadWorker lastImagesUploadWorker = null;
        /// <summary>
        /// Both flags start false; one marks that a code arrived while images were loading, the
        /// other that loading is in progress.
        /// </summary>
        bool codeArrivedForContinuingLoadImages = false;
		bool loadImagesRunning = false;

		#endregion Load Images

	}
}
