/*
 * Hosts a live camera image above up to four setup tabs, each holding a setup control container,
 * plus a camera control dialog and an ROI dialog that follow the selected tab. Setting Manager
 * hooks the manager's frame event and calls Init, which adds one tab per setup, maps setups and
 * containers to their tab pages, and hooks name and enabled events; UnInit removes those hooks.
 * Live frames run as a loop: DoLiveStreamFrame starts a worker and a one-second timer, the frame
 * handler shows the image, pumps messages briefly and asks for the next frame, and the timer asks
 * again if no frame arrives. SetupSettingsPane_Layout sizes the tab control, the panels and the
 * pane from the largest control on the tabs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane showing the live image and the settings of the setups.
	/// </summary>
	public partial class SetupSettingsPane : PaneBase
	{
        private System.Windows.Forms.Panel panelViewer;

        /// <summary>
        /// Localized pane name returned by MenuItemName; set in the constructor and again in
        /// SetLanguage.
        /// </summary>
        private string mMenuItemName;
        /// <summary>
        /// Detail level that the Advanced setter pushes to all four containers; it starts as
        /// Standard.
        /// </summary>
        private ViewState state = ViewState.Standard;
        /// <summary>
        /// Null until Manager is set; Init, UnInit, SetLanguage and the frame loop all read it.
        /// </summary>
        private ManagerBase mManager;
    	/// <summary>
    	/// Fallback for the frame loop: its interval is 1000 ms, the frame handler stops it, and
    	/// each tick requests a frame again.
    	/// </summary>
    	private System.Windows.Forms.Timer timerLiveStream;
        /// <summary>
        /// Created on the first frame request made while a manager is set, then reused for every
        /// later request.
        /// </summary>
        private ManagerBase.LiveStreamFrameWorker mLiveStreamWorker;
        /// <summary>
        /// Static, so it is shared by every instance of this pane; it counts frame handlers that
        /// are inside their DoEvents loop at the same moment.
        /// </summary>
        private static int mPumpingFrames = 0;
        private TabPage tabPageMainSetup;
        private TabPage tabPageSetup1;
        private TabPage tabPageSetup2;
        private TabPage tabPageSetup3;
        private TabControl tabControlSetups;
        private System.ComponentModel.IContainer components;
        private Panel panelBack;
        private Panel panelTop;
        private Panel panelMid;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// Tab icons: currentSetupControl_EnabledChanged uses index 0 for an enabled setup and
        /// index 1 for a disabled one.
        /// </summary>
        private ImageList imageListEnabled;
        /// <summary>
        /// The four containers sit one per tab page, in the same order as tabpagesList, so tab
        /// index i and container i belong to the same setup.
        /// </summary>
        private SetupControlContainer setupContainerControlMain;
        private SetupControlContainer setupContainerControl3;
        private SetupControlContainer setupContainerControl2;
        private SetupControlContainer setupContainerControl1;
        private Viewer viewer;
        private ToolTip toolTip1;

        // For filling tabs
        private TabPage[] tabpagesList = new TabPage[4];
        // For mapping between setup and the tabpage it is mapped to
        private Hashtable setupToTabPage = new Hashtable();
        // For mapping between setup contoller and the tabpage it is mapped to
        private Hashtable containerToTabPage = new Hashtable();
        // For clever "what tab are you on so we already know" stuff
        private int lastVisibleControl = 0;

        public SetupSettingsPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();            

            // Cache list for filling tabs
            tabpagesList[0] = tabPageMainSetup;
            // This order is the order Init adds the pages: main setup first, then the additional
            // setups.
            tabpagesList[1] = tabPageSetup1;
            tabpagesList[2] = tabPageSetup2;
            tabpagesList[3] = tabPageSetup3;

			// Text takes the localized name and Name takes a separate resource string.
			string name = UI.Resources.UIResources.GetString("SetupPaneName");
           
			mMenuItemName = name;
			this.Text = name;
			this.Name = UI.Resources.UIResources.GetString("SetupPaneNameEnglish");

            // Dialogs is keyed by each dialog's Text; DialogNamesOrdered keeps the order of
            // adding, which a Hashtable does not keep.
            this.Dialogs = new Hashtable();
			this.DialogNamesOrdered = new ArrayList();

            // Pane 1
            CameraControlDialog cameraControlDialog = new CameraControlDialog();
            // Lets the camera control dialog choose the selected setup tab.
            cameraControlDialog.tabControlCameraControlChanged += new EventHandler(cameraControlDialog_TabControlCameraControlChanged);
			// Hashtable.Add throws on a key that is already present, so the two dialogs need
			// different Text values.
			Dialogs.Add(cameraControlDialog.Text, cameraControlDialog);
			DialogNamesOrdered.Add(cameraControlDialog.Text);

            // Pane 2
            ROIDialog roiDialog = new ROIDialog();
            roiDialog.tabControlROIChanged += new EventHandler(roiDialog_TabControlROIChanged);
			Dialogs.Add(roiDialog.Text, roiDialog);
			DialogNamesOrdered.Add(roiDialog.Text);

            // events
            tabControlSetups.SelectedIndexChanged += new EventHandler(this.tabControlSetups_SelectedIndexChanged);
            // setup tabs
            this.tabControlSetups.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // Shows each tab's ToolTipText, which Setup_NameChanged and Init set to the full setup
            // name.
            this.tabControlSetups.ShowToolTips = true;
		}

		/// <summary>
		/// Sets the language of the specified dialog
		/// </summary>
		public override void SetLanguage()                                                                                                
		{
			//this is a clean way of getting all the controls to read in their new language
            string name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("SetupPaneName");
			// Both the menu name and the pane Text are read again from the resources of the
			// current language.
			mMenuItemName = name;
			this.Text = name;
			this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("SetupPaneNameEnglish");


            // set the language of the two child panes
            CameraControlDialog controlDialog = null;
            ROIDialog roiDialog = null;
            // Finds the two dialogs by type and relocalizes them; this may change their Text,
            // which is their key in Dialogs.
            foreach(PaneDialogBase pane in this.Dialogs.Values)
			{
                if(pane is CameraControlDialog)
                {
                    controlDialog = pane as CameraControlDialog; controlDialog.SetLanguage();
                }

                else if(pane is ROIDialog)
                {
                    roiDialog = pane as ROIDialog; roiDialog.SetLanguage();
                }
			}

            // Dialogs is rebuilt because its keys are the dialog Text values, and the lookups
            // elsewhere use the localized dialog name resources. Without the rebuild, those
            // lookups would miss under the new language.
            Dialogs.Clear();
            DialogNamesOrdered.Clear();

            // Both dialogs are added in the constructor, so both are found above; if either were
            // missing, its variable would be null here and this line would throw. The camera
            // dialog goes first and the ROI dialog second, as in the constructor.
            Dialogs.Add(controlDialog.Text, controlDialog);
            DialogNamesOrdered.Add(controlDialog.Text);

            Dialogs.Add(roiDialog.Text, roiDialog);
            DialogNamesOrdered.Add(roiDialog.Text);

            // Only groupBox1 is relocalized here; groupBox2 keeps the text it was given in
            // InitializeComponent.
            this.groupBox1.Text = UI.Resources.UIResources.GetString("gbImageDisplay");

            // Setup groups
            if (mManager != null &&
                  mManager.SetupContainer != null)
            {
                // Calling the name handler again rebuilds each mapped tab's text and tooltip, so
                // names that fall back to resource strings also switch language.
                if (mManager.SetupContainer.MainSetup != null)
                {
                    this.Setup_NameChanged(mManager.SetupContainer.MainSetup, EventArgs.Empty);
                }
                if (mManager.SetupContainer.AdditionalSetups != null)
                {
                    if (mManager.SetupContainer.AdditionalSetups[1] != null)
                    {
                        this.Setup_NameChanged(mManager.SetupContainer.AdditionalSetups[1], EventArgs.Empty);
                    }
                    if (mManager.SetupContainer.AdditionalSetups[2] != null)
                    {
                        this.Setup_NameChanged(mManager.SetupContainer.AdditionalSetups[2], EventArgs.Empty);
                    }
                    if (mManager.SetupContainer.AdditionalSetups[3] != null)
                    {
                        this.Setup_NameChanged(mManager.SetupContainer.AdditionalSetups[3], EventArgs.Empty);
                    }
                }               
            }
            
            // Each container relocalizes its own controls, whether or not Init gave it a tab.
            this.setupContainerControlMain.SetLanguage();
            this.setupContainerControl1.SetLanguage();
            this.setupContainerControl2.SetLanguage();
            this.setupContainerControl3.SetLanguage();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The finally block makes sure base.Dispose runs even if the cleanup above throws.
            try
            {
			    if (disposing)
			    {
				    if (components != null) 
				    {
					    components.Dispose();
				    }
			    }
                if (mManager != null)
                {
                    // Unhooks the frame event so the manager stops calling into a disposed pane. A
                    // new delegate instance removes the old one because delegates compare equal on
                    // target and method.
                    mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                }
            }
            finally
            {
                base.Dispose( disposing );
            }
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetupSettingsPane));
            this.panelViewer = new System.Windows.Forms.Panel();
            this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.tabControlSetups = new System.Windows.Forms.TabControl();
            this.tabPageMainSetup = new System.Windows.Forms.TabPage();
            this.setupContainerControlMain = new SetupControlContainer();
            this.tabPageSetup1 = new System.Windows.Forms.TabPage();
            this.setupContainerControl1 = new SetupControlContainer();
            this.tabPageSetup2 = new System.Windows.Forms.TabPage();
            this.setupContainerControl2 = new SetupControlContainer();
            this.tabPageSetup3 = new System.Windows.Forms.TabPage();
            this.setupContainerControl3 = new SetupControlContainer();
            this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
            this.timerLiveStream = new System.Windows.Forms.Timer(this.components);
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelMid = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelViewer.SuspendLayout();
            this.tabControlSetups.SuspendLayout();
            this.tabPageMainSetup.SuspendLayout();
            this.tabPageSetup1.SuspendLayout();
            this.tabPageSetup2.SuspendLayout();
            this.tabPageSetup3.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.panelMid.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelViewer
            // 
            this.panelViewer.Controls.Add(this.viewer);
            this.panelViewer.Location = new System.Drawing.Point(96, 16);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(168, 120);
            this.panelViewer.TabIndex = 1;
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.Image = null;
            this.viewer.ImageSizeMode = ((Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode)(1));
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(168, 120);
            this.viewer.TabIndex = 0;
            // 
            // tabControlSetups
            // 
            this.tabControlSetups.Controls.Add(this.tabPageMainSetup);
            this.tabControlSetups.Controls.Add(this.tabPageSetup1);
            this.tabControlSetups.Controls.Add(this.tabPageSetup2);
            this.tabControlSetups.Controls.Add(this.tabPageSetup3);
            this.tabControlSetups.ImageList = this.imageListEnabled;
            this.tabControlSetups.ItemSize = new System.Drawing.Size(85, 19);
            this.tabControlSetups.Location = new System.Drawing.Point(8, 8);
            this.tabControlSetups.Name = "tabControlSetups";
            this.tabControlSetups.SelectedIndex = 0;
            this.tabControlSetups.Size = new System.Drawing.Size(344, 352);
            this.tabControlSetups.TabIndex = 4;
            this.tabControlSetups.TabIndexChanged += new System.EventHandler(this.SetupSettingsPane_Resize);
            this.tabControlSetups.Layout += new System.Windows.Forms.LayoutEventHandler(this.tabControlSetups_Layout);
            this.tabControlSetups.SelectedIndexChanged += new System.EventHandler(this.SetupSettingsPane_Resize);
            // 
            // tabPageMainSetup
            // 
            this.tabPageMainSetup.Controls.Add(this.setupContainerControlMain);
            this.tabPageMainSetup.Location = new System.Drawing.Point(4, 23);
            this.tabPageMainSetup.Name = "tabPageMainSetup";
            this.tabPageMainSetup.Size = new System.Drawing.Size(336, 325);
            this.tabPageMainSetup.TabIndex = 0;
            // 
            // setupContainerControlMain
            // 
            this.setupContainerControlMain.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControlMain.Name = "setupContainerControlMain";
            this.setupContainerControlMain.SetupDefaultName = "Unused Setup";
            this.setupContainerControlMain.Size = new System.Drawing.Size(336, 325);
            this.setupContainerControlMain.TabIndex = 0;
            this.setupContainerControlMain.ViewState = Cognex.GalnoRia.DataMan.UI.Panes.ViewState.Standard;
            // 
            // tabPageSetup1
            // 
            this.tabPageSetup1.Controls.Add(this.setupContainerControl1);
            this.tabPageSetup1.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup1.Name = "tabPageSetup1";
            this.tabPageSetup1.Size = new System.Drawing.Size(336, 325);
            this.tabPageSetup1.TabIndex = 1;
            // 
            // setupContainerControl1
            // 
            this.setupContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControl1.Name = "setupContainerControl1";
            this.setupContainerControl1.SetupDefaultName = "Unused Setup";
            this.setupContainerControl1.Size = new System.Drawing.Size(336, 325);
            this.setupContainerControl1.TabIndex = 0;
            this.setupContainerControl1.ViewState = Cognex.GalnoRia.DataMan.UI.Panes.ViewState.Standard;
            this.setupContainerControl1.Load += new System.EventHandler(this.setupContainerControl1_Load);
            // 
            // tabPageSetup2
            // 
            this.tabPageSetup2.Controls.Add(this.setupContainerControl2);
            this.tabPageSetup2.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup2.Name = "tabPageSetup2";
            this.tabPageSetup2.Size = new System.Drawing.Size(336, 325);
            this.tabPageSetup2.TabIndex = 2;
            // 
            // setupContainerControl2
            // 
            this.setupContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControl2.Name = "setupContainerControl2";
            this.setupContainerControl2.SetupDefaultName = "Unused Setup";
            this.setupContainerControl2.Size = new System.Drawing.Size(336, 325);
            this.setupContainerControl2.TabIndex = 0;
            this.setupContainerControl2.ViewState = Cognex.GalnoRia.DataMan.UI.Panes.ViewState.Standard;
            // 
            // tabPageSetup3
            // 
            this.tabPageSetup3.Controls.Add(this.setupContainerControl3);
            this.tabPageSetup3.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup3.Name = "tabPageSetup3";
            this.tabPageSetup3.Size = new System.Drawing.Size(336, 325);
            this.tabPageSetup3.TabIndex = 3;
            // 
            // setupContainerControl3
            // 
            this.setupContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControl3.Name = "setupContainerControl3";
            this.setupContainerControl3.SetupDefaultName = "Unused Setup";
            this.setupContainerControl3.Size = new System.Drawing.Size(336, 325);
            this.setupContainerControl3.TabIndex = 0;
            this.setupContainerControl3.ViewState = Cognex.GalnoRia.DataMan.UI.Panes.ViewState.Standard;
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListEnabled.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerLiveStream
            // 
            this.timerLiveStream.Interval = 1000;
            this.timerLiveStream.Tick += new System.EventHandler(this.timerLiveStream_Tick);
            // 
            // panelBack
            // 
            this.panelBack.AutoScroll = true;
            this.panelBack.Controls.Add(this.panelMid);
            this.panelBack.Controls.Add(this.panelTop);
            this.panelBack.Location = new System.Drawing.Point(0, 40);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(360, 576);
            this.panelBack.TabIndex = 5;
            this.panelBack.VisibleChanged += new System.EventHandler(this.panelBack_VisibleChanged);
            // 
            // panelMid
            // 
            this.panelMid.Controls.Add(this.tabControlSetups);
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMid.Location = new System.Drawing.Point(0, 168);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(360, 368);
            this.panelMid.TabIndex = 6;
            this.panelMid.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelMid_Layout);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupBox1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(360, 168);
            this.panelTop.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelViewer);
            this.groupBox1.Location = new System.Drawing.Point(0, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 144);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image Display";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(200, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Enabled Setups";
            // 
            // SetupSettingsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "SetupSettingsPane";
            this.Size = new System.Drawing.Size(376, 592);
            this.Resize += new System.EventHandler(this.SetupSettingsPane_Resize);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupSettingsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelViewer.ResumeLayout(false);
            this.tabControlSetups.ResumeLayout(false);
            this.tabPageMainSetup.ResumeLayout(false);
            this.tabPageSetup1.ResumeLayout(false);
            this.tabPageSetup2.ResumeLayout(false);
            this.tabPageSetup3.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.panelMid.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Called when panelBack's visibility changes, at the end of each frame handler, and on
        /// each timer tick.
        /// </summary>
        private void DoLiveStreamFrame()
        {
            // Frames are only requested while the pane is visible and a manager is set. Each call
            // starts the pane's one worker, which does nothing while its request still waits, so a
            // late frame gets no second request chain; it also restarts the one-second fallback timer.
            if(this.Visible && mManager != null)
            {
                if (mLiveStreamWorker == null)
                {
                    // The worker comes from whichever manager is set at the first request.
                    mLiveStreamWorker = mManager.GetLiveStreamFrameWorker(false);
                }
                mLiveStreamWorker.StartWorker();
                timerLiveStream.Start();
             }           
        }

        /// <summary>
        /// Fires whenever panelBack is shown or hidden; when it is hidden, DoLiveStreamFrame does
        /// nothing because of its Visible check.
        /// </summary>
        private void panelBack_VisibleChanged(object sender, System.EventArgs e)
        {
            DoLiveStreamFrame();
        }

        /// <summary>
        /// True while a live image frame handler pumps messages with DoEvents (one can run inside another's).
        /// </summary>
        public static bool PumpingMessages
        {
            // Reads the static counter, so it covers every instance of the pane, not only this
            // one.
            get { return mPumpingFrames > 0; }
        }

        /// <summary>
        /// Each arriving frame replaces the viewer image and then starts the request for the next
        /// frame, which forms the loop. A disposed pane ignores the frame and requests nothing
        /// more.
        /// </summary>
        private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
        {
            if(!IsDisposed)
            {
                // A frame has arrived, so the fallback timer must not fire a second request.
                this.timerLiveStream.Stop();
                this.viewer.Image = e.LiveStreamFrame;
                // sleep so doesn't go faster and faster and eat up more cpu time
                const int nDoEventsCount = 5;
                // DoEvents can deliver another frame and run this handler again before the loop
                // ends, so the counter can go above one. It returns to its earlier value only
                // after the matching decrement.
                mPumpingFrames++;
                // Five passes of 10 ms give at least 50 ms per frame, which holds the loop to
                // about 20 frames per second at most. The UI still processes its messages in
                // between.
                for (int i = 0; i < nDoEventsCount; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                }
                mPumpingFrames--;
                // Requests the next frame only after the pause, which keeps requests from piling
                // up.
                DoLiveStreamFrame();
            }
        } 

        /// <summary>
        /// Blanks the viewer only; the worker and the timer keep running, so the next frame shows
        /// again.
        /// </summary>
        public void ClearLiveStream()
        {
            this.viewer.Image = null;
        }

        /// <summary>
        /// Starts a new request when no frame has arrived for a second, for example after the pane
        /// becomes visible again.
        /// </summary>
        private void timerLiveStream_Tick(object sender, System.EventArgs e)
        {
            DoLiveStreamFrame();
        }
    
        /// <summary>
        /// Needs mManager and its SetupContainer to be set; the Manager setter calls this only when
        /// SetupContainer is not null.
        /// </summary>
        private void Init()
        {
            // Both maps are cleared first because Hashtable.Add throws on a key that is already
            // present, and a second Init would add the same containers again.
            this.setupToTabPage.Clear();
            this.containerToTabPage.Clear();   
            SetupControlContainer[] setupControls = new SetupControlContainer[] {
                    this.setupContainerControlMain,
                    this.setupContainerControl1,
                    this.setupContainerControl2,
                    this.setupContainerControl3};
            ArrayList setupList = new ArrayList();
            setupList.Add(mManager.SetupContainer.MainSetup);
            // The setup order is the main setup first, then the additional setups in their list
            // order, which matches tabpagesList and setupControls.
            setupList.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

            // Show only the tabs that have a setup
            this.tabControlSetups.Controls.Clear();
            // At most four setups get a tab; any further setups have no page and no container.
            for(int i = 0; i < setupList.Count && i < 4; i++)
            {
                TabPage tabPage = this.tabpagesList[i];
                this.tabControlSetups.Controls.Add(tabPage);
            
                SetupControlContainer setupContainer = setupControls[i];
                this.containerToTabPage.Add(setupContainer, tabPage);
                setupContainer.SetupEnabledChanged += new Cognex.GalnoRia.DataMan.UI.Panes.SetupControlContainer.EnabledChangedEventHandler(currentSetupControl_EnabledChanged);

                SetupTree setup = null;
                if(i < setupList.Count)
                {
                    setup = (SetupTree)setupList[i];
                }
                this.setupToTabPage.Add(setup, tabPage);
                // The tooltip starts as the raw translated name; Setup_NameChanged later replaces
                // it with a fallback name when the name is null.
                tabPage.ToolTipText = setup.NameTranslated;

                setupContainer.Init(setup, mManager);
                
                // The setups hooked here are the ones UnInit unhooks, along with any further
                // additional setups it also walks.
                setup.NameTranslatedChanged += new EventHandler(Setup_NameChanged);

                // Layout runs again after each tab is added, so the tab control grows to fit the
                // largest container added so far.
                this.SetupSettingsPane_Layout(this, new System.Windows.Forms.LayoutEventArgs(this.tabControlSetups, "Yeah"));
            }
            // Selecting the first tab fires SelectedIndexChanged if the index changes, which
            // passes the index to both dialogs.
            this.tabControlSetups.SelectedIndex = 0;
        }

        public void ResetTabControlIndex()
        {
            // Returns to the main setup tab; a change of index syncs both dialogs through
            // tabControlSetups_SelectedIndexChanged.
            this.tabControlSetups.SelectedIndex = 0;
        }

        private void UnInit()
        {
            SetupControlContainer[] setupControls = new SetupControlContainer[] {this.setupContainerControlMain,
                                                                                    this.setupContainerControl1,
                                                                                    this.setupContainerControl2,
                                                                                    this.setupContainerControl3};
            // All four containers are unhooked and uninitialized, however many tabs Init built.
            for (int i=0; i < this.tabpagesList.Length;i++)
            {
                TabPage tabPage = this.tabpagesList[i];
                SetupControlContainer setupContainer = setupControls[i];
                setupContainer.SetupEnabledChanged -= new Cognex.GalnoRia.DataMan.UI.Panes.SetupControlContainer.EnabledChangedEventHandler(currentSetupControl_EnabledChanged);
                setupContainer.UnInit(null, mManager);    
            }

            // don't need to unhook tabpages, they are unhooked with the directly containing setup control

            if (mManager != null &&
                mManager.SetupContainer != null &&
                mManager.SetupContainer.AdditionalSetups != null)
            {
                ArrayList setupList = new ArrayList();
                setupList.Add(mManager.SetupContainer.MainSetup);
                setupList.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());
                for (int i = 0; i < setupList.Count; i++)
                {
                    SetupTree setup = null;
                    if (i < setupList.Count)
                    {
                        setup = (setupList[i] as SetupTree);
                    }
                    setup.NameTranslatedChanged -= new EventHandler(Setup_NameChanged);
                }
             } 
        }

        /// <summary>
        /// Intentionally empty; the tab control's size is set in SetupSettingsPane_Layout.
        /// </summary>
        private void tabControlSetups_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Intentionally empty; panelMid's height is set in SetupSettingsPane_Layout.
        /// </summary>
        private void panelMid_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Fits the setup tabs to the largest setup control, then the panels, then the pane. The
        /// width follows the pane's own width, which the main window sets, but never cuts the tabs.
        /// </summary>
        private void SetupSettingsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (Disposing || IsDisposed)
                return;
            // Finds the furthest right and bottom edges of any control on any page in the tab
            // control.
            int maxBottom = 0;
            int maxRight = 0;
            foreach (TabPage tabPage in tabControlSetups.TabPages)
            {
                foreach (Control control in tabPage.Controls)
                {
                    maxBottom = Math.Max(maxBottom, control.Bottom);
                    maxRight = Math.Max(maxRight, control.Right);
                }
            }
            // A page sits 4 px inside the borders and below the 19 px tab row (designer: 336 x 325
            // pages in a 344 x 352 tab control).
            if (maxBottom > 0)
            {
                tabControlSetups.Size = new Size(maxRight + 8, maxBottom + 27);
            }
            // Keeps 8 px below the tab control. With the sizes from InitializeComponent, the tab
            // control starts at y 8 and is 352 px tall, so 8 + 352 + 8 gives 368, panelMid's
            // height there.
            panelMid.Height = tabControlSetups.Bottom + 8;
            panelBack.Location = new Point(0, GetTitleBottom() + 8);
            // The width is at least the tab control's right edge plus 16: with the tab control at
            // x 8 and 344 px wide, 8 + 344 + 16 = 368. The height is 168 + 368 = 536 from the top
            // and middle panels.
            panelBack.Size = new Size(Math.Max(ClientSize.Width, tabControlSetups.Right + 16), panelTop.Height + panelMid.Height);
            // The pane can grow wider but never gets narrower here; its height always matches
            // panelBack's bottom edge.
            this.Size = new Size(Math.Max(Width, panelBack.Right), panelBack.Bottom);
        }

        /// <summary>
        /// Shows a setup's translated name on its tab: the setup number and the first five
        /// characters, the whole name as tooltip. An unnamed setup gets the main or default name.
        /// </summary>
        private void Setup_NameChanged(object sender, EventArgs e)
        {
            // SetLanguage also calls this directly, passing a setup as sender.
            SetupTree setup = sender as SetupTree;
            if (IsDisposed || setup == null)
                return;
            // Only the setups Init mapped to a tab have one.
            TabPage tabPage = (TabPage)this.setupToTabPage[setup];
            if (tabPage == null)
                return;
            string name = setup.NameTranslated;
            if (name == null)
            {
                name = setup.IsMainSetup ? Resources.UIResources.GetString("MainSetupName")
                    : Resources.UIResources.GetString("DefaultSetupName") + " " + setup.Id;
            }
            tabPage.ToolTipText = name;
            // Id counts from 0 but the tab shows it from 1. For example, Id 1 with the name
            // "Barcode Read" gives the tab text "2: Barco...", and Id 0 with "Main" gives "1:
            // Main".
            tabPage.Text = (setup.Id + 1).ToString() + ": " + (name.Length > 5 ? name.Substring(0, 5) + "..." : name);
        }

        /// <summary>
		/// Sets standard or advanced level of detail
		/// </summary>
		public override bool Advanced
		{
			set
			{
				if (value==true)
					state = ViewState.Advanced;
				else
					state = ViewState.Standard;
                // Every container gets the new state, even those that have no tab.
                setupContainerControlMain.ViewState = state;
                setupContainerControl1.ViewState = state;
                setupContainerControl2.ViewState = state;
                setupContainerControl3.ViewState = state;
                // Containers may change size with the detail level, so layout runs again to resize
                // the tab control and the pane.
                this.PerformLayout();
			}
			get
			{
                switch (state)
                {
                    case ViewState.Standard:
                        return false;
                    case ViewState.Advanced:
                        return true;
                }
                // Reached only if state holds a value other than these two, which this class never
                // assigns.
                throw new NullReferenceException();
			}
		}

		/// <summary>
		/// Gets the name of the pane as it should appear in the menu
		/// </summary>
		[Category("Appearance"), Browsable(true), Description("This is the name of the pane as it shold appear in the applications menu")]
		public override string MenuItemName
		{
			get
			{
				// Holds the name set in the constructor or by the latest SetLanguage call.
				return mMenuItemName;
			}
		}

		[
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from teh MVC pattern.")
		]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// A non-null manager is hooked to the frame event and, if it has setups, builds
				// the tabs. Setting a second manager first unhooks the previous one and calls UnInit.
				// Setting null calls UnInit, unhooks the frame event and clears the reference.
				if (value!=null)
                {
                    if (mManager != null)
                    {
                        mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                        // UnInit runs before the field is replaced, because it reads the old
                        // manager's setups to unhook their handlers. Setting the same manager
                        // again unhooks everything and builds it again.
                        this.UnInit();
                    }
                    mManager = value;
                    mManager.LiveStreamFrameArrived +=new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                    if(mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else if(mManager!=null)
                {
                    // UnInit must run while mManager still holds the old manager, for the same
                    // reason.
                    this.UnInit();
                    mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                    mManager = null;
                }
			}
		}

		[
		Category("Layout"), 
		Browsable(true),
		Description("This is the dockstyle that the pane was designed to have")
		]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}


		/// <summary>
		/// Run when one control says they don't want to be restricted to same tab
		/// </summary>
		/// <param name="sender">should be the camera control dialog</param>
		/// <param name="e"></param>
		private void cameraControlDialog_TabControlCameraControlChanged(object sender, EventArgs e)
		{
			// Selecting a tab raises SelectedIndexChanged, which writes the index back to both
			// dialogs and keeps the ROI dialog in step.
			this.tabControlSetups.SelectedIndex = ((CameraControlDialog)this.Dialogs[Resources.UIResources.GetString("CameraControlDialogName")]).TabPage;
		}

        /// <summary>
        /// lastVisibleControl holds the tab being left, so that tab's container is called first.
        /// Then both dialogs get the new index. For example, moving from tab 2 to tab 0 calls
        /// container 2, gives both dialogs 0, and stores 0.
        /// </summary>
        private void tabControlSetups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(this.lastVisibleControl == 0)
            {
                this.setupContainerControlMain.EnsureTransmittingSetupName();
            }
            if(this.lastVisibleControl == 1)
            {
                this.setupContainerControl1.EnsureTransmittingSetupName();
            }
            if(this.lastVisibleControl == 2)
            {
                this.setupContainerControl2.EnsureTransmittingSetupName();
            }
            if(this.lastVisibleControl == 3)
            {
                this.setupContainerControl3.EnsureTransmittingSetupName();
            }
            
            ((CameraControlDialog)this.Dialogs[Resources.UIResources.GetString("CameraControlDialogName")]).TabPage = this.tabControlSetups.SelectedIndex;
            ((ROIDialog)this.Dialogs[Resources.UIResources.GetString("ROIDialogName")]).TabPage = this.tabControlSetups.SelectedIndex;

            // Tab index equals container index because Init adds pages in order from the main
            // setup.
            this.lastVisibleControl = this.tabControlSetups.SelectedIndex;
        }

		/// <summary>
		/// Run when one control says they don't want to be restricted to same tab
		/// </summary>
		/// <param name="sender">should be the roi dialog</param>
		/// <param name="e"></param>
		private void roiDialog_TabControlROIChanged(object sender, EventArgs e)
		{
			this.tabControlSetups.SelectedIndex = ((ROIDialog)this.Dialogs[Resources.UIResources.GetString("ROIDialogName")]).TabPage;
		}

        /// <summary>
        /// Each container's tab is found through containerToTabPage, so only containers hooked by
        /// Init can reach this handler.
        /// </summary>
        private void currentSetupControl_EnabledChanged(object sender, SetupControlContainer.EnabledChangedEventArgs e)
        {
            SetupControlContainer container = sender as SetupControlContainer;
            if(e.Enabled == true)
            {
                // enabled
                ((TabPage)this.containerToTabPage[container]).ImageIndex = 0;

                int setupNumber = container.Id;
                // A negative Id changes only the tab icon; neither dialog is told.
                if(setupNumber >= 0)
                {
                    ((CameraControlDialog)this.Dialogs[Resources.UIResources.GetString("CameraControlDialogName")]).SetEnabled(setupNumber, 0);
                    ((ROIDialog)this.Dialogs[Resources.UIResources.GetString("ROIDialogName")]).SetEnabled(setupNumber, 0);
                }
            }
            else
            {
                // disabled
                ((TabPage)this.containerToTabPage[container]).ImageIndex = 1;

                // The same as the enabled case, with 1 in place of 0 for both the icon and the
                // dialogs.
                int setupNumber = container.Id;
                if(setupNumber >= 0)
                {
                    ((CameraControlDialog)this.Dialogs[Resources.UIResources.GetString("CameraControlDialogName")]).SetEnabled(setupNumber, 1);
                    ((ROIDialog)this.Dialogs[Resources.UIResources.GetString("ROIDialogName")]).SetEnabled(setupNumber, 1);
                }
            }

        }


		/// <summary>
		/// Used to "cut" specific fields
		/// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
		public override void Cut()
		{
			// Does nothing while the pane is hidden; otherwise it asks all four containers,
			// whether or not they have a tab.
			if (Visible==false)
				return;
            this.setupContainerControlMain.Cut();
            this.setupContainerControl1.Cut();
            this.setupContainerControl2.Cut();
            this.setupContainerControl3.Cut();
		}

		/// <summary>
		/// Copys the specific field
		/// </summary>
        [
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Copy()
		{
			// Same rule as Cut: nothing happens while the pane is hidden, and all four containers
			// are called.
			if (Visible==false)
				return;
            this.setupContainerControlMain.Copy();
            this.setupContainerControl1.Copy();
            this.setupContainerControl2.Copy();
            this.setupContainerControl3.Copy();
		}

        
		/// <summary>
		/// Pastes the specified field
		/// </summary>
        [
		Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Paste()
		{
			// Same rule as Cut and Copy: nothing happens while the pane is hidden, and all four
			// containers are called.
			if (Visible==false)
				return;
            this.setupContainerControlMain.Paste();
            this.setupContainerControl1.Paste();
            this.setupContainerControl2.Paste();
            this.setupContainerControl3.Paste();
		}

        private void SetupSettingsPane_VisibleChanged(object sender, EventArgs e)
        {
            // SetupSettingsPane_Layout ignores its arguments, so the text passed in the event
            // arguments has no effect.
            SetupSettingsPane_Layout(this, new LayoutEventArgs(this.tabControlSetups, "Yeah"));
        }

        private void SetupSettingsPane_Resize(object sender, EventArgs e)
        {
            // Runs for the pane's Resize event and for the tab control's TabIndexChanged and
            // SelectedIndexChanged events, so changing tabs also lays the pane out again.
            SetupSettingsPane_Layout(this, new LayoutEventArgs(this.tabControlSetups, "Yeah"));
        }

        /// <summary>
        /// Intentionally empty.
        /// </summary>
        private void setupContainerControl1_Load(object sender, EventArgs e)
        {
        }
                        
    }
}
