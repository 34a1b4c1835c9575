/*
 * Shows light and camera settings in one of two stacked views, basic or advanced, and keeps both
 * fed with live camera frames. Assigning a manager subscribes the pane to that manager's frame
 * event and binds both views to its main setup. Frame polling forms a loop: a request starts a
 * one-second retry timer. Each arriving frame stops that timer, shows the frame in both viewers
 * and starts a 50 ms timer, whose tick asks for the next frame. The loop starts when the inner
 * back panel's visibility changes and stops once the pane is hidden.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.UI.Resources;

	using Cognex.GalnoRia.DataMan.Utils;

	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.DataObjects;


	public class LightSettingsPane : PaneBase
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Localized pane name returned by MenuItemName; the constructor and SetLanguage both
		/// refresh it from the resources.
		/// </summary>
		string mMenuItemName;
		private System.Windows.Forms.Timer timerLiveStream;
		/// <summary>
		/// Created from the manager on the first frame request and then reused for every later
		/// request.
		/// </summary>
		private ManagerBase.LiveStreamFrameWorker mLiveStreamWorker;
		private ManagerBase mManager;
		
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelMid;
		private System.Windows.Forms.GroupBox groupBox2;
		private LightSettingsBasic lightSettingsBasic;
		private LightSettingsAdvanced lightsettingsAdvanced;
		private System.Windows.Forms.ToolTip toolTip1;
		
		private System.Windows.Forms.Timer timer_two;
		/// <summary>
		/// Backing value for Advanced; it starts as Standard to match the constructor, which shows
		/// only the basic view.
		/// </summary>
		private ViewState state = ViewState.Standard;

		public LightSettingsPane() : base()
		{
			InitializeComponent();
			string name = UIResources.GetString("LightAndCameraSettingsPaneName");
			this.mMenuItemName = name;

			this.Text = name;
			// Text carries the localized name, while base.Name gets the English resource string.
			base.Name = UIResources.GetString("LightAndCameraSettingsPaneNameEnglish");
			this.Dialogs = new Hashtable();
			this.DialogNamesOrdered = new ArrayList();

			// The ROI dialog is the pane's only dialog and is registered under its current Text in
			// both the map and the ordered name list.
			ROIDialog roiDlg = new ROIDialog();
			this.Dialogs.Add(roiDlg.Text, roiDlg);
			this.DialogNamesOrdered.Add(roiDlg.Text);

			// Both views sit at the origin of the same panel, so they overlap; the Advanced setter
			// keeps exactly one of them visible.
			lightSettingsBasic = new LightSettingsBasic();
			this.panelMid.Controls.Add(lightSettingsBasic);
			lightSettingsBasic.Location = new System.Drawing.Point(0,0);
			lightSettingsBasic.Visible = true;

			lightsettingsAdvanced = new LightSettingsAdvanced();
			this.panelMid.Controls.Add(lightsettingsAdvanced);
			lightsettingsAdvanced.Location = new System.Drawing.Point(0,0);
			lightsettingsAdvanced.Visible = false;
		}

		public override void SetLanguage()
		{
			string name = UIResources.GetString("LightAndCameraSettingsPaneName");
			this.mMenuItemName = name;

			this.Text = name;
			base.Name = UIResources.GetString("LightAndCameraSettingsPaneNameEnglish");
			ROIDialog roiDlg = null;

			// Finds the ROI dialog among the registered dialogs so it can be relocalized.
			foreach(PaneDialogBase item in Dialogs.Values)
			{
				if(item is ROIDialog)
				{
					roiDlg = item as ROIDialog;
					roiDlg.SetLanguage();
				}
			}

			// Dialogs are keyed by their Text, which can change after relocalization, so the map
			// and the ordered list are rebuilt under the new key.
			this.Dialogs.Clear();
			this.DialogNamesOrdered.Clear();
			this.Dialogs.Add(roiDlg.Text, roiDlg);
			this.DialogNamesOrdered.Add(roiDlg.Text);

			lightsettingsAdvanced.SetLanguage();
			lightSettingsBasic.SetLanguage();
		}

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

				// Detaching here stops the manager from calling back into this pane after
				// disposal; the handler also checks IsDisposed.
				if (mManager != null)
				{
					this.mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Cognex.GalnoRia.DataMan.UI.Panes.LightSettingsPane));
			this.timerLiveStream = new System.Windows.Forms.Timer(this.components);
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelMid = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.timer_two = new System.Windows.Forms.Timer(this.components);
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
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
			this.panelBack.Location = new System.Drawing.Point(0, 40);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(432, 584);
			this.panelBack.TabIndex = 5;
			this.panelBack.VisibleChanged += new System.EventHandler(this.panelBack_VisibleChanged);
			// 
			// panelMid
			// 
			this.panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMid.Location = new System.Drawing.Point(0, 0);
			this.panelMid.Name = "panelMid";
			this.panelMid.Size = new System.Drawing.Size(432, 568);
			this.panelMid.TabIndex = 6;
			this.panelMid.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelMid_Layout);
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
			// timer_two
			// 
			this.timer_two.Interval = 50;
			this.timer_two.Tick += new System.EventHandler(this.timer_two_Tick);
			// 
			// LightSettingsPane
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "LightSettingsPane";
			this.Size = new System.Drawing.Size(440, 624);
			this.Resize += new System.EventHandler(this.LightSettingsPane_Resize);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.LightSettingsPane_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Asks the manager for one frame and arms the one-second timer as a retry, so polling
		/// resumes even if no frame arrives. The pane's one worker does nothing while its request
		/// still waits, so a late frame gets no second request chain. Only runs while visible and
		/// once a manager is set, so hidden panes stop polling.
		/// </summary>
		private void DoLiveStreamFrame()
		{
			if (this.Visible && this.mManager != null)
			{
				if (mLiveStreamWorker == null)
				{
					mLiveStreamWorker = mManager.GetLiveStreamFrameWorker(false);
				}
				mLiveStreamWorker.StartWorker();
				this.timerLiveStream.Start();
			}
		}

		private void panelBack_VisibleChanged(object sender, System.EventArgs e)
		{
			// Showing the panel starts the polling loop, and later ticks keep it going; hiding it
			// ends the loop because DoLiveStreamFrame checks Visible.
			DoLiveStreamFrame();
		}

		private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
		{
			if (!this.IsDisposed)
			{
				// A frame has arrived, so the one-second retry is stopped. For example, if this
				// frame arrives at t=0, the next request goes out at about t=50 ms. If that
				// request never answers, the retry fires at about t=1050 ms.
				timerLiveStream.Stop();
				// Both viewers get the same frame, so switching views shows the current image
				// without waiting for a new frame.
				lightSettingsBasic.LSViewer.Image = e.LiveStreamFrame;
				lightsettingsAdvanced.LSViewer.Image = e.LiveStreamFrame;
				timer_two.Start();
			}
		}

		/// <summary>
		/// Blanks both viewers but leaves the timers and the polling loop untouched.
		/// </summary>
		public void ClearLiveStream()
		{
			lightSettingsBasic.LSViewer.Image = null;
			lightsettingsAdvanced.LSViewer.Image = null;
		}

		private void timerLiveStream_Tick(object sender, System.EventArgs e)
		{
			DoLiveStreamFrame();
		}

		private void Init()
		{
			// Requires SetupContainer to be non-null; the Manager setter checks this before
			// calling.
			lightSettingsBasic.Init(this.mManager.SetupContainer.MainSetup, mManager);
			lightsettingsAdvanced.Init(this.mManager.SetupContainer.MainSetup, mManager);
		}

		private void UnInit()
		{
			// Mirrors Init, detaching both views from the same main setup and manager.
			lightSettingsBasic.UnInit(this.mManager.SetupContainer.MainSetup, mManager);
			lightsettingsAdvanced.UnInit(this.mManager.SetupContainer.MainSetup, mManager);
		}

		#region Layout

		private void LightSettingsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (Disposing)
			{
				return;
			}

			
		}

		private void panelMid_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			
		}

		#endregion

		public override bool Advanced
		{
			get
			{
				// Maps the stored state to a boolean; any state other than the two shown throws
				// NullReferenceException.
				switch(this.state)
				{
					case ViewState.Standard:
						return false;
						
					case ViewState.Advanced:
						return true;

					default:
						throw new NullReferenceException();
				}
			}
			set
			{
				// Hides one view before showing the other, then forces a layout so the pane
				// reflects the swap.
				if(value == true)
				{
					this.state = ViewState.Advanced;
					this.lightSettingsBasic.Visible = false;
					this.lightsettingsAdvanced.Visible = true;
				}
				else
				{
					this.state = ViewState.Standard;
					this.lightsettingsAdvanced.Visible = false;
					this.lightSettingsBasic.Visible = true;
				}				
				this.PerformLayout();
			}
		}

		[Browsable(true)]
		[CategoryAttribute("Appearance")]
		[DescriptionAttribute("This is the name of the pane as it shold appear in the applications menu")]
		public override string MenuItemName
		{
			get
			{
				return this.mMenuItemName;
			}
		}

		[BrowsableAttribute(false)]
		[DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from teh MVC pattern.")]
		[ReadOnlyAttribute(true)]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// Assigning a new manager releases the previous one, subscribes to frames and
				// initialises both views; null only uninitialises the current manager, which stays
				// stored and subscribed. Assigning the same manager twice subscribes twice.
				if (value != null)
				{
					// The old manager is released only when a different manager replaces it.
					if (mManager != null && mManager != value)
					{
						mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
						if (mManager.SetupContainer != null)
						{
							UnInit();
						}
					}
					mManager = value;
					mManager.LiveStreamFrameArrived+=new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
					if(this.mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null && mManager.SetupContainer != null)
				{
					UnInit();
				}
			}
		}

		[Browsable(true)]
		[CategoryAttribute("Layout")]
		[DescriptionAttribute("This is the dockstyle that the pane was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				// The pane asks its host not to dock it.
				return DockStyle.None;
			}
		}

		[BrowsableAttribute(false)]
		[ReadOnlyAttribute(true)]
		[DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			if(this.Visible)
			{
			}
		}

		[BrowsableAttribute(false)]
		[DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnlyAttribute(true)]
		public override void Copy()
		{
			if(this.Visible)
			{
			}
		}

		[BrowsableAttribute(false)]
		[DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnlyAttribute(true)]
		public override void Paste()
		{
			if(this.Visible)
			{
			}
		}

		private void LightSettingsPane_VisibleChanged(object sender, System.EventArgs e)
		{
			
		}

		private void LightSettingsPane_Resize(object sender, System.EventArgs e)
		{
		}

		private void setupContainerControl1_Load(object sender, System.EventArgs e)
		{
			
		}

		private void timer_two_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes this timer one-shot, so each arriving frame leads to exactly
			// one follow-up request.
			timer_two.Stop();
			DoLiveStreamFrame();
		}
	}
}
