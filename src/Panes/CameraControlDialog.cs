/*
 * Shows up to four tabs, each hosting a CameraControlContainer bound to one setup: the main setup
 * first, then the additional ones in their list order. Setting Manager to an object with a
 * SetupContainer calls Init, which puts the needed pre-built tab pages back, maps each setup to
 * its page in setupToTabPage, and collects every container's parameters into mContentParameters.
 * Init also subscribes to each setup's NameTranslatedChanged so Setup_NameChanged can relabel the
 * matching tab. Setting Manager to null calls UnInit instead, and the layout handler sizes the tab
 * control, back panel and dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Threading;

using System.Windows.Forms;


using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  public class CameraControlDialog : Panes.PaneDialogBase
  {
    private System.Windows.Forms.TabControl tabControlCameraControl;
    private System.Windows.Forms.TabPage tabPageMainSetup;
    private System.Windows.Forms.TabPage tabPageSetup1;
    /// <summary>
    /// Fixed slot per setup position: 0 is the main setup and 1 to 3 are additional setups, used by
    /// Init and SetEnabled even when a page is not currently shown.
    /// </summary>
    private System.Windows.Forms.TabPage[] tabpagesList = new TabPage[4];
    private System.Windows.Forms.TabPage tabPageSetup2;
    private System.Windows.Forms.TabPage tabPageSetup3;
    private CameraControlContainer cameraControlContainerMainSetup;
    private CameraControlContainer cameraControlContainerSetup1;
    private CameraControlContainer cameraControlContainerSetup2;
    private CameraControlContainer cameraControlContainerSetup3;
    private System.Windows.Forms.Panel panelBack;
    private System.Windows.Forms.ImageList imageListEnabled;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.ComponentModel.IContainer components;

    //Hashtable links Strategy.Setups to pre-founded TabPages
    private Hashtable setupToTabPage = new Hashtable();

    public CameraControlDialog()
    {
      InitializeComponent();

      // Filled after InitializeComponent because the page fields are null until it runs.
      tabpagesList[0] = tabPageMainSetup;
      tabpagesList[1] = tabPageSetup1;
      tabpagesList[2] = tabPageSetup2;
      tabpagesList[3] = tabPageSetup3;

      this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CameraControlDialogName");
      this.TitleText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CameraControlDialogName");
      this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CameraControlDialogNameEnglish");
      // Selection changes are forwarded as the public tabControlCameraControlChanged event.
      this.tabControlCameraControl.SelectedIndexChanged += new System.EventHandler(this.tabControlCameraControl_SelectedIndexChanged);
      // Fixed tab width is the reason labels are cut to five characters plus "..." in Init and
      // Setup_NameChanged; ShowToolTips lets the full name stored in ToolTipText appear on hover.
      this.tabControlCameraControl.SizeMode = TabSizeMode.Fixed;
      this.tabControlCameraControl.ShowToolTips = true;
    }

    /// <summary>
    /// Re-reads the title strings and passes the language change to all four containers. It then
    /// replays Setup_NameChanged for the main setup and additional setups 1 to 3, so tabs showing a
    /// resource fallback name pick up the new language. Null manager, container or setups are
    /// skipped.
    /// </summary>
    public override void SetLanguage()
    {
      this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CameraControlDialogName");
      this.TitleText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CameraControlDialogName");
      this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("CameraControlDialogNameEnglish");
      cameraControlContainerMainSetup.SetLanguage();
      cameraControlContainerSetup1.SetLanguage();
      cameraControlContainerSetup2.SetLanguage();
      cameraControlContainerSetup3.SetLanguage();
      if (mManager != null && mManager.SetupContainer != null)
      {
        if (mManager.SetupContainer.MainSetup != null)
        {
          Setup_NameChanged(mManager.SetupContainer.MainSetup, EventArgs.Empty);
        }
        if (mManager.SetupContainer.AdditionalSetups != null)
        {
          if (mManager.SetupContainer.AdditionalSetups[1] != null)
          {
            Setup_NameChanged(mManager.SetupContainer.AdditionalSetups[1], EventArgs.Empty);
          }
          if (mManager.SetupContainer.AdditionalSetups[2] != null)
          {
            Setup_NameChanged(mManager.SetupContainer.AdditionalSetups[2], EventArgs.Empty);
          }
          if (mManager.SetupContainer.AdditionalSetups[3] != null)
          {
            Setup_NameChanged(mManager.SetupContainer.AdditionalSetups[3], EventArgs.Empty);
          }
        }
      }
    }
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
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
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Panes.CameraControlDialog));
      this.tabControlCameraControl = new System.Windows.Forms.TabControl();
      this.tabPageMainSetup = new System.Windows.Forms.TabPage();
      this.cameraControlContainerMainSetup = new Cognex.GalnoRia.DataMan.UI.Panes.CameraControlContainer();
      this.tabPageSetup1 = new System.Windows.Forms.TabPage();
      this.cameraControlContainerSetup1 = new Cognex.GalnoRia.DataMan.UI.Panes.CameraControlContainer();
      this.tabPageSetup2 = new System.Windows.Forms.TabPage();
      this.cameraControlContainerSetup2 = new Cognex.GalnoRia.DataMan.UI.Panes.CameraControlContainer();
      this.tabPageSetup3 = new System.Windows.Forms.TabPage();
      this.cameraControlContainerSetup3 = new Cognex.GalnoRia.DataMan.UI.Panes.CameraControlContainer();
      this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
      this.panelBack = new System.Windows.Forms.Panel();
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabControlCameraControl.SuspendLayout();
      this.tabPageMainSetup.SuspendLayout();
      this.tabPageSetup1.SuspendLayout();
      this.tabPageSetup2.SuspendLayout();
      this.tabPageSetup3.SuspendLayout();
      this.panelBack.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControlCameraControl
      // 
      this.tabControlCameraControl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPageMainSetup,
            this.tabPageSetup1,
            this.tabPageSetup2,
            this.tabPageSetup3});
      this.tabControlCameraControl.ImageList = this.imageListEnabled;
      this.tabControlCameraControl.ItemSize = new System.Drawing.Size(85, 19);
      this.tabControlCameraControl.Location = new System.Drawing.Point(16, 16);
      this.tabControlCameraControl.Name = "tabControlCameraControl";
      this.tabControlCameraControl.SelectedIndex = 0;
      this.tabControlCameraControl.Size = new System.Drawing.Size(344, 285);
      this.tabControlCameraControl.TabIndex = 0;
      // 
      // tabPageMainSetup
      // 
      this.tabPageMainSetup.Controls.Add(this.cameraControlContainerMainSetup);
      this.tabPageMainSetup.Location = new System.Drawing.Point(4, 23);
      this.tabPageMainSetup.Name = "tabPageMainSetup";
      this.tabPageMainSetup.Size = new System.Drawing.Size(336, 258);
      this.tabPageMainSetup.TabIndex = 0;
      // 
      // cameraControlContainerMainSetup
      // 
      this.cameraControlContainerMainSetup.Location = new System.Drawing.Point(-8, 0);
      this.cameraControlContainerMainSetup.Name = "cameraControlContainerMainSetup";
      this.cameraControlContainerMainSetup.Size = new System.Drawing.Size(344, 288);
      this.cameraControlContainerMainSetup.TabIndex = 0;
      // 
      // tabPageSetup1
      // 
      this.tabPageSetup1.Controls.Add(this.cameraControlContainerSetup1);
      this.tabPageSetup1.Location = new System.Drawing.Point(4, 23);
      this.tabPageSetup1.Name = "tabPageSetup1";
      this.tabPageSetup1.Size = new System.Drawing.Size(336, 258);
      this.tabPageSetup1.TabIndex = 1;
      // 
      // cameraControlContainerSetup1
      // 
      this.cameraControlContainerSetup1.Location = new System.Drawing.Point(-8, 0);
      this.cameraControlContainerSetup1.Name = "cameraControlContainerSetup1";
      this.cameraControlContainerSetup1.Size = new System.Drawing.Size(352, 288);
      this.cameraControlContainerSetup1.TabIndex = 0;
      // 
      // tabPageSetup2
      // 
      this.tabPageSetup2.Controls.Add(this.cameraControlContainerSetup2);
      this.tabPageSetup2.Location = new System.Drawing.Point(4, 23);
      this.tabPageSetup2.Name = "tabPageSetup2";
      this.tabPageSetup2.Size = new System.Drawing.Size(336, 258);
      this.tabPageSetup2.TabIndex = 2;
      // 
      // cameraControlContainerSetup2
      // 
      this.cameraControlContainerSetup2.Location = new System.Drawing.Point(-8, 0);
      this.cameraControlContainerSetup2.Name = "cameraControlContainerSetup2";
      this.cameraControlContainerSetup2.Size = new System.Drawing.Size(352, 288);
      this.cameraControlContainerSetup2.TabIndex = 0;
      // 
      // tabPageSetup3
      // 
      this.tabPageSetup3.Controls.Add(this.cameraControlContainerSetup3);
      this.tabPageSetup3.Location = new System.Drawing.Point(4, 23);
      this.tabPageSetup3.Name = "tabPageSetup3";
      this.tabPageSetup3.Size = new System.Drawing.Size(336, 258);
      this.tabPageSetup3.TabIndex = 3;
      // 
      // cameraControlContainerSetup3
      // 
      this.cameraControlContainerSetup3.Location = new System.Drawing.Point(-8, 0);
      this.cameraControlContainerSetup3.Name = "cameraControlContainerSetup3";
      this.cameraControlContainerSetup3.Size = new System.Drawing.Size(352, 288);
      this.cameraControlContainerSetup3.TabIndex = 0;
      // 
      // imageListEnabled
      // 
      this.imageListEnabled.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imageListEnabled.ImageSize = new System.Drawing.Size(16, 16);
      this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
      this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // panelBack
      // 
      this.panelBack.Controls.Add(this.tabControlCameraControl);
      this.helpProvider1.SetHelpString(this.panelBack, "This is just a dummy text");
      this.panelBack.Location = new System.Drawing.Point(8, 16);
      this.panelBack.Name = "panelBack";
      this.helpProvider1.SetShowHelp(this.panelBack, true);
      this.panelBack.Size = new System.Drawing.Size(368, 336);
      this.panelBack.TabIndex = 1;
      // 
      // CameraControlDialog
      // 
      this.Controls.Add(this.panelBack);
      this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
      this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
      this.Name = "CameraControlDialog";
      this.Size = new System.Drawing.Size(416, 381);
      this.TitleText = "";
      this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CameraControlDialog_Layout);
      this.Controls.SetChildIndex(this.panelBack, 0);
      this.tabControlCameraControl.ResumeLayout(false);
      this.tabPageMainSetup.ResumeLayout(false);
      this.tabPageSetup1.ResumeLayout(false);
      this.tabPageSetup2.ResumeLayout(false);
      this.tabPageSetup3.ResumeLayout(false);
      this.panelBack.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Needs mManager and its SetupContainer to be non-null; the Manager setter checks this before
    /// calling. Handlers from the previous Init are detached before the map is cleared, since
    /// clearing first would lose the setups to unsubscribe from.
    /// </summary>
    public void Init()
    {
      foreach (SetupTree oldSetup in setupToTabPage.Keys)
      {
        oldSetup.NameTranslatedChanged -= new EventHandler(Setup_NameChanged);
      }
      setupToTabPage.Clear();

      //Relocate panels to new tabpages
      CameraControlContainer[] controlPanels = new CameraControlContainer[4] { this.cameraControlContainerMainSetup,
                                                                               this.cameraControlContainerSetup1,
                                                                               this.cameraControlContainerSetup2,
                                                                               this.cameraControlContainerSetup3 };

      // Main setup first, then additional ones; this order decides which tab and container each
      // setup gets.
      ArrayList setups = new ArrayList();
      setups.Add(mManager.SetupContainer.MainSetup);
      setups.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

      // All pages are removed, then only one page per present setup is added back, capped at four.
      // With two setups, for example, only the main page and tabPageSetup1 are shown.
      mContentParameters.Clear();
      this.tabControlCameraControl.Controls.Clear();
      for (int i = 0; i < setups.Count && i < 4; ++i)
      {
        TabPage tabPage = tabpagesList[i];
        this.tabControlCameraControl.Controls.Add(tabPage);

        CameraControlContainer controlPanel = controlPanels[i];

        SetupTree setup = null;
        if(i < setups.Count)
        {
          setup = (SetupTree)setups[i];
        }
        // Hashtable.Add throws on a null key or on a setup already in the map, which the earlier
        // Clear allows only within this one pass.
        setupToTabPage.Add(setup, tabPage);

        // Parameters are appended in tab order, so mContentParameters lists the main setup's
        // parameters first.
        controlPanel.Init(setup, mManager);
        mContentParameters.AddRange(controlPanel.GetParameters().ToArray());

        // Subscriptions from an earlier Init are removed at its start, so each mapped setup is
        // subscribed once.
        setup.NameTranslatedChanged += new EventHandler(Setup_NameChanged);
        // Label format is "(Id+1): name", cut to five characters when longer. For example, Id 0
        // with name "Conveyor" gives "1: Conve..." with tooltip "Conveyor", while "Test" gives "1:
        // Test".
        if (setup.NameTranslated != null)
        {
          tabPage.ToolTipText = setup.NameTranslated;
          if (setup.NameTranslated.Length > 5)
          {
            tabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated.Substring(0, 5) + "...";
          }
          else
          {
            tabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated;
          }
        }
        else if(setup.IsMainSetup)
        {
          string name = UIResources.GetString("MainSetupName");
          tabPage.ToolTipText = name;
          if (name.Length > 5)
          {
            tabPage.Text = (setup.Id + 1).ToString() + ": " + name.Substring(0, 5) + "...";
          }
          else
          {
            tabPage.Text = (setup.Id + 1).ToString() + ": " + name;
          }
        }
        else
        {
          // The fallback name appends the loop index, e.g. i = 2 gives "<DefaultSetupName> 2",
          // while the label number still comes from setup.Id + 1.
          string name = UIResources.GetString("DefaultSetupName") + " " + i;
          tabPage.ToolTipText = name;
          if (name.Length > 5)
          {
            tabPage.Text = (setup.Id + 1).ToString() + ": " + name.Substring(0, 5) + "...";
          }
          else
          {
            tabPage.Text = (setup.Id + 1).ToString() + ": " + name;
          }
        }
      }      
      tabControlCameraControl.SelectedIndex = 0;     
    }

    /// <summary>
    /// Calls UnInit on all four containers, whatever number of tabs Init showed. Handler removal
    /// only happens when the full manager, container and setup chain is present; otherwise it
    /// returns after the containers.
    /// </summary>
    public void UnInit()
    {
      CameraControlContainer[] controlPanels = new CameraControlContainer[4] { this.cameraControlContainerMainSetup,
                                                                               this.cameraControlContainerSetup1,
                                                                               this.cameraControlContainerSetup2,
                                                                               this.cameraControlContainerSetup3 };
      for (int i = 0; i < tabpagesList.Length; ++i)
      {
        CameraControlContainer controlPanel = controlPanels[i];
        controlPanel.UnInit(null, mManager);
      }

      ArrayList setups = new ArrayList();
      if (mManager == null || mManager.SetupContainer == null || mManager.SetupContainer.MainSetup == null || mManager.SetupContainer.AdditionalSetups == null)
      {
        return;
      }
      setups.Add(mManager.SetupContainer.MainSetup);
      setups.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

      for (int i = 0; i < setups.Count; ++i)
      {
        SetupTree setup = null;
        if (i < setups.Count)
        {
          setup = (SetupTree)setups[i];
        }
        // Detaches from every setup currently in the container, main and additional, in the same
        // order Init used.
        setup.NameTranslatedChanged -= new EventHandler(Setup_NameChanged);
      }
    }

    #region Properties

    /// <summary>
    /// A non-null value is stored and triggers Init only when it already has a SetupContainer. A
    /// null value triggers UnInit against the manager still held in mManager.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(true)]
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from teh MVC pattern.")]
    public override ManagerBase Manager
    {
      set
      {
        if (value != null)
        {
          mManager = value;
          if (mManager.SetupContainer != null)
          {
            Init(); 
          }
        }
        else
        {
          if (mManager != null)
          {
            UnInit();
          }
        }
      }
      get
      {
        return mManager;
      }
    }
    #endregion

    private ManagerBase mManager = null;
    #region event handlers

    private void Setup_NameChanged(Object sender, EventArgs e)
    {
      // Name-change events can still arrive from setups after the dialog is disposed; such calls
      // do nothing.
      if (!base.IsDisposed)
      {
        SetupTree setup = sender as SetupTree;
        if (setup != null)
        {
          // Lookup is keyed by the same SetupTree instance added in Init; a sender not
          // registered there gives null and is ignored.
          TabPage tp = (TabPage)setupToTabPage[setup];
          if (tp == null)
          {
            return;
          }
          // Same labeling rules as Init, except the non-main fallback name has no index appended.
          if (setup.NameTranslated != null)
          {
            tp.ToolTipText = setup.NameTranslated;
            if (setup.NameTranslated.Length > 5)
            {
              tp.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated.Substring(0, 5) + "...";
            }
            else
            {
              tp.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated;
            }
          }
          else
          {
            string name;
            if (setup.IsMainSetup)
            {
              name = UIResources.GetString("MainSetupName");
              tp.ToolTipText = name;
              if (name.Length > 5)
              {
                tp.Text = (setup.Id + 1).ToString() + ": " + name.Substring(0, 5) + "...";
              }
              else
              {
                tp.Text = (setup.Id + 1).ToString() + ": " + name;
              }
            }
            else
            {
              name = UIResources.GetString("DefaultSetupName");
              tp.ToolTipText = name;
              if (name.Length > 5)
              {
                tp.Text = (setup.Id + 1).ToString() + ": " + name.Substring(0, 5) + "...";
              }
              else
              {
                tp.Text = (setup.Id + 1).ToString() + ": " + name;
              }
            }
          }
        }
      }
    }
    #endregion

    private void CameraControlDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
    {
      #region get width and height of tabpages
      int height = 0, width = 0;

      foreach (TabPage page in tabControlCameraControl.TabPages)
      {
        foreach (Control control in page.Controls)
        {
          if (control.Bottom > height)
          {
            height = control.Bottom;
          }

          if (control.Right > width)
          {
            width = control.Right;
          }
        }
      }
      #endregion

      // Fixed extents replace the page scan above: the tab control becomes 344 by 327 at (20, 24).
      int margin = 2;
      int leftPadding = 20;
      
      #region set size of tabcontrol
      
      width = 342;
      height = 327;
      this.tabControlCameraControl.Size = new System.Drawing.Size(width + margin, height);
      this.tabControlCameraControl.Location = new System.Drawing.Point(leftPadding, 24);
      
      #endregion

      #region set size of panelBack

      // The back panel is sized from the largest bottom and right values of its children plus
      // padding. For example, results of 364 and 351 give a 394 by 411 panel.
      height = GetLargestBottomValue(this.panelBack);
      width = GetLargestRightValue(this.panelBack);

      this.panelBack.Size = new System.Drawing.Size(width + margin + 28, height + leftPadding + 40);

      #endregion

      #region set size of this
      // The panel is moved below the title area, then the dialog takes its size from its own
      // children plus 2 wide and 20 high.
      int heightTitle = GetTitleBottom();
      this.panelBack.Location = new System.Drawing.Point(0, heightTitle);

      height = GetLargestBottomValue(this);
      width = GetLargestRightValue(this);

      this.Size = new System.Drawing.Size(width + margin, height + 20); 
      #endregion
      
      //If chines cut of right end. So maual set all controls here.
      if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.Equals("zh"))
      {
        // all camera controls are cut off due to font size change in Chinese
        this.panelBack.Size = new System.Drawing.Size(494, 447);
        // When the UI culture's two-letter code is "zh", every size computed above is overwritten
        // with these constants, and the dialog size is set last.
        this.tabControlCameraControl.Size = new System.Drawing.Size(444, 377);
        this.cameraControlContainerMainSetup.Size = new System.Drawing.Size(442, 377);
        this.cameraControlContainerSetup1.Size = new System.Drawing.Size(442, 377);
        this.cameraControlContainerSetup2.Size = new System.Drawing.Size(442, 377);
        this.cameraControlContainerSetup3.Size = new System.Drawing.Size(442, 377);
        this.tabPageMainSetup.Size = new System.Drawing.Size(442, 377);
        this.tabPageSetup1.Size = new System.Drawing.Size(442, 377);
        this.tabPageSetup2.Size = new System.Drawing.Size(442, 377);
        this.tabPageSetup3.Size = new System.Drawing.Size(442, 377);
        this.Size = new System.Drawing.Size(496, 499);
      }
    }

    /// <summary>
    /// Raised once per SelectedIndexChanged of the tab control, passing the original EventArgs with
    /// this dialog as sender.
    /// </summary>
    public event EventHandler tabControlCameraControlChanged;
    protected void OnTabPageChanged(EventArgs e)
    {
      if (tabControlCameraControlChanged != null)
      {
        tabControlCameraControlChanged(this, e);
      }
    }

    private void tabControlCameraControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      OnTabPageChanged(e);
    }

    public int TabPage
    {
      set
      {
        // Values outside 0 to 3 are ignored without error; the getter returns the tab control's
        // own SelectedIndex.
        if (0 <= value && value < 4)
        {
          this.tabControlCameraControl.SelectedIndex = value;
        }
      }
      get
      {
        return this.tabControlCameraControl.SelectedIndex; 
      }
    }

    /// <summary>
    /// tabPage indexes tabpagesList directly, so values outside 0 to 3 throw
    /// IndexOutOfRangeException. enabled is used as an image index into imageListEnabled, the tab
    /// control's ImageList.
    /// </summary>
    public void SetEnabled(int tabPage, int enabled)
    {
      tabpagesList[tabPage].ImageIndex = enabled;
    }
  }
}
