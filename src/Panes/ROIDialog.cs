/*
 * A Windows Forms pane that shows one ROIContainer per setup, for up to four setups: the main
 * setup plus the additional ones. Assigning a non-null Manager whose SetupContainer is set calls
 * Init. Init unhooks the previously mapped setups, then shows a single setup directly in
 * panelBack, or several setups as pages of tabControlROI. Each mapped setup is stored in
 * setupToTabPage and its NameTranslatedChanged is wired to Setup_NameChanged, which relabels that
 * setup's tab. Cut, Copy, Paste and the hide-time EnsureTransmitParams calls go to all four
 * containers, and the Layout handler sizes the tab control, panel and dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Text;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane that shows the region of interest settings of each setup.
	/// </summary>
	public class ROIDialog : PaneDialogBase
	{
  #region members 
  #region private members
		/// <summary>
		/// Maps each SetupTree shown by Init to its TabPage; its keys are exactly the setups
		/// currently subscribed to NameTranslatedChanged, and a lookup for an unmapped setup
		/// returns null.
		/// </summary>
		private Hashtable	setupToTabPage	= new Hashtable();

    /// <summary>
    /// The four pages in fixed index order (0 is the main setup), filled in the constructor; Init,
    /// SetEnabled and the TabPage property all index into it.
    /// </summary>
    private TabPage[]	tabpagesList	= new TabPage[4];

    /// <summary>
    /// Assigned only through the Manager setter, which ignores null, so after UnInit this still
    /// refers to the previous manager.
    /// </summary>
    private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;

		private Panel panelBack;
		private TabControl tabControlROI;
		private TabPage tabPageMainSetup;
		private TabPage tabPageSetup1;
		private ROIContainer roiContainerMainSetup;
		private ROIContainer roiContainerSetup1;
		private ROIContainer roiContainerSetup2;
		private ROIContainer roiContainerSetup3;
		private System.Windows.Forms.TabPage tabPageSetup2;
		private TabPage tabPageSetup3;
		private HelpProvider helpProvider1;
		private ToolTip toolTip1;
		private ImageList imageListEnabled;
		private IContainer components;
  #endregion
  #endregion 

		public ROIDialog()
		{
			// Must run first; until it does, the page fields are null and the array below would
			// hold nulls.
			InitializeComponent();

			this.tabpagesList[0] = this.tabPageMainSetup;
			this.tabpagesList[1] = this.tabPageSetup1;
			this.tabpagesList[2] = this.tabPageSetup2;
			this.tabpagesList[3] = this.tabPageSetup3;

			//set name of window/dockingWindow (name only relevant for tab pages in TabbedDocument) 
			this.Text        = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ROIDialogName");
			this.TitleText   = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ROIDialogName");
      this.Name        = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ROIDialogNameEnglish");

      // With Fixed mode every tab gets the designer's ItemSize (85 by 19), whatever the length of
      // its text.
      this.tabControlROI.SizeMode = TabSizeMode.Fixed;
      // Tab switches are re-raised to outside listeners as tabControlROIChanged.
      this.tabControlROI.SelectedIndexChanged += new EventHandler(tabControlROI_SelectedIndexChanged);
      this.tabControlROI.ShowToolTips = true;
    }

		/// <summary>
		/// Reloads localized texts, then relabels the tabs by calling Setup_NameChanged for each
		/// known setup as if its name had changed; setups with no mapped page are ignored there.
		/// </summary>
		public override void SetLanguage()
		{
      //set name of window/dockingWindow (name only relevant for tab pages in TabbedDocument) 
			this.Text        = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ROIDialogName");
			this.TitleText   = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ROIDialogName");
      this.Name        = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ROIDialogNameEnglish");

      this.roiContainerMainSetup.SetLanguage();
      this.roiContainerSetup1.SetLanguage();
      this.roiContainerSetup2.SetLanguage();
      this.roiContainerSetup3.SetLanguage();

      // Before a manager with a setup container is assigned, only the texts are refreshed.
      if ( this.mManager != null && this.mManager.SetupContainer != null)
      {
        if ( this.mManager.SetupContainer.MainSetup != null )
        {
          this.Setup_NameChanged(this.mManager.SetupContainer.MainSetup, EventArgs.Empty);
        }

        if ( this.mManager.SetupContainer.AdditionalSetups != null )
        {
          // AdditionalSetups is read at indices 1, 2 and 3 here.
          if (this.mManager.SetupContainer.AdditionalSetups[1] != null)
          {
            this.Setup_NameChanged(this.mManager.SetupContainer.AdditionalSetups[1], EventArgs.Empty);
          }
          if (this.mManager.SetupContainer.AdditionalSetups[2] != null)
          {
            this.Setup_NameChanged(this.mManager.SetupContainer.AdditionalSetups[2], EventArgs.Empty);
          }
          if (this.mManager.SetupContainer.AdditionalSetups[3] != null)
          {
            this.Setup_NameChanged(this.mManager.SetupContainer.AdditionalSetups[3], EventArgs.Empty);
          }
        }
      }
    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on an explicit Dispose are the designer components (image list, tooltip)
			// released; finalizer calls skip them.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ROIDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.tabControlROI = new System.Windows.Forms.TabControl();
			this.tabPageMainSetup = new System.Windows.Forms.TabPage();
			this.roiContainerMainSetup = new Cognex.GalnoRia.DataMan.UI.Panes.ROIContainer();
			this.tabPageSetup1 = new System.Windows.Forms.TabPage();
			this.roiContainerSetup1 = new Cognex.GalnoRia.DataMan.UI.Panes.ROIContainer();
			this.tabPageSetup2 = new System.Windows.Forms.TabPage();
			this.roiContainerSetup2 = new Cognex.GalnoRia.DataMan.UI.Panes.ROIContainer();
			this.tabPageSetup3 = new System.Windows.Forms.TabPage();
			this.roiContainerSetup3 = new Cognex.GalnoRia.DataMan.UI.Panes.ROIContainer();
			this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelBack.SuspendLayout();
			this.tabControlROI.SuspendLayout();
			this.tabPageMainSetup.SuspendLayout();
			this.tabPageSetup1.SuspendLayout();
			this.tabPageSetup2.SuspendLayout();
			this.tabPageSetup3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.tabControlROI);
			this.helpProvider1.SetHelpString(this.panelBack, "This is just a dummy text");
			this.panelBack.Location = new System.Drawing.Point(16, 48);
			this.panelBack.Name = "panelBack";
			this.helpProvider1.SetShowHelp(this.panelBack, true);
			this.panelBack.Size = new System.Drawing.Size(376, 264);
			this.panelBack.TabIndex = 2;
			// 
			// tabControlROI
			// 
			this.tabControlROI.Controls.Add(this.tabPageMainSetup);
			this.tabControlROI.Controls.Add(this.tabPageSetup1);
			this.tabControlROI.Controls.Add(this.tabPageSetup2);
			this.tabControlROI.Controls.Add(this.tabPageSetup3);
			this.tabControlROI.ImageList = this.imageListEnabled;
			this.tabControlROI.ItemSize = new System.Drawing.Size(85, 19);
			this.tabControlROI.Location = new System.Drawing.Point(24, 24);
			this.tabControlROI.Name = "tabControlROI";
			this.tabControlROI.SelectedIndex = 0;
			this.tabControlROI.Size = new System.Drawing.Size(344, 72);
			this.tabControlROI.TabIndex = 0;
			// 
			// tabPageMainSetup
			// 
			this.tabPageMainSetup.Controls.Add(this.roiContainerMainSetup);
			this.tabPageMainSetup.Location = new System.Drawing.Point(4, 23);
			this.tabPageMainSetup.Name = "tabPageMainSetup";
			this.tabPageMainSetup.Size = new System.Drawing.Size(336, 45);
			this.tabPageMainSetup.TabIndex = 0;
			// 
			// roiContainerMainSetup
			// 
			this.roiContainerMainSetup.Location = new System.Drawing.Point(0, 0);
			this.roiContainerMainSetup.Name = "roiContainerMainSetup";
			this.roiContainerMainSetup.Size = new System.Drawing.Size(312, 360);
			this.roiContainerMainSetup.TabIndex = 0;
			// 
			// tabPageSetup1
			// 
			this.tabPageSetup1.Controls.Add(this.roiContainerSetup1);
			this.tabPageSetup1.Location = new System.Drawing.Point(4, 23);
			this.tabPageSetup1.Name = "tabPageSetup1";
			this.tabPageSetup1.Size = new System.Drawing.Size(336, 45);
			this.tabPageSetup1.TabIndex = 1;
			// 
			// roiContainerSetup1
			// 
			this.roiContainerSetup1.Location = new System.Drawing.Point(0, 0);
			this.roiContainerSetup1.Name = "roiContainerSetup1";
			this.roiContainerSetup1.Size = new System.Drawing.Size(312, 360);
			this.roiContainerSetup1.TabIndex = 0;
			// 
			// tabPageSetup2
			// 
			this.tabPageSetup2.Controls.Add(this.roiContainerSetup2);
			this.tabPageSetup2.Location = new System.Drawing.Point(4, 23);
			this.tabPageSetup2.Name = "tabPageSetup2";
			this.tabPageSetup2.Size = new System.Drawing.Size(336, 45);
			this.tabPageSetup2.TabIndex = 2;
			// 
			// roiContainerSetup2
			// 
			this.roiContainerSetup2.Location = new System.Drawing.Point(0, 0);
			this.roiContainerSetup2.Name = "roiContainerSetup2";
			this.roiContainerSetup2.Size = new System.Drawing.Size(312, 360);
			this.roiContainerSetup2.TabIndex = 0;
			// 
			// tabPageSetup3
			// 
			this.tabPageSetup3.Controls.Add(this.roiContainerSetup3);
			this.tabPageSetup3.Location = new System.Drawing.Point(4, 23);
			this.tabPageSetup3.Name = "tabPageSetup3";
			this.tabPageSetup3.Size = new System.Drawing.Size(336, 45);
			this.tabPageSetup3.TabIndex = 3;
			// 
			// roiContainerSetup3
			// 
			this.roiContainerSetup3.Location = new System.Drawing.Point(0, 0);
			this.roiContainerSetup3.Name = "roiContainerSetup3";
			this.roiContainerSetup3.Size = new System.Drawing.Size(312, 360);
			this.roiContainerSetup3.TabIndex = 0;
			// 
			// imageListEnabled
			// 
			this.imageListEnabled.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListEnabled.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
			this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ROIDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "ROIDialog";
			this.Size = new System.Drawing.Size(424, 341);
			this.VisibleChanged += new System.EventHandler(this.ROIDialog_VisibleChanged);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ROIDialog_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.tabControlROI.ResumeLayout(false);
			this.tabPageMainSetup.ResumeLayout(false);
			this.tabPageSetup1.ResumeLayout(false);
			this.tabPageSetup2.ResumeLayout(false);
			this.tabPageSetup3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    //===================================

    public void Init()
    {
      // Must run before Clear, because the map's keys are the only record of which setups hold a
      // subscription; clearing first would leave handlers attached to old setups.
      foreach (SetupTree oldSetup in this.setupToTabPage.Keys)
      {
        oldSetup.NameTranslatedChanged -= new EventHandler(this.Setup_NameChanged);
      }
      this.setupToTabPage.Clear();

      // Same order as tabpagesList, so index i pairs page i with container i.
      ROIContainer[] roiContainerAll = new ROIContainer[]
                                          {
                                            this.roiContainerMainSetup
                                          , this.roiContainerSetup1
                                          , this.roiContainerSetup2
                                          , this.roiContainerSetup3
                                          }
                                          ;

      // Main setup first, then the additional setups in their container order; this order decides
      // which page and container each setup gets.
      ArrayList currentSetup = new ArrayList();
      currentSetup.Add(this.mManager.SetupContainer.MainSetup);
      currentSetup.AddRange(this.mManager.SetupContainer.AdditionalSetups.ToArray());

      // Rebuilt from the containers below, so after Init it holds only the parameters of the
      // containers that were initialized.
      this.mContentParameters.Clear();

      // Removes every page; only pages for present setups are added back, so with three setups
      // just three tabs show.
      this.tabControlROI.Controls.Clear();

      //more than one active setup
      if (currentSetup.Count > 1)
      {
        //put TabControl with TabPage's into ROIDialog
        for (int i = 0; i < currentSetup.Count && i < 4; ++i)
        {
          // Checked on every pass but acts at most once, putting the tab control back after
          // single-setup mode removed it.
          if ( this.panelBack.Controls.Contains(this.tabControlROI) == false )
          {
            this.panelBack.Controls.Add(this.tabControlROI);
          }
          // In single-setup mode the main container sits directly in panelBack; it is moved back
          // into its page before that page is shown.
          if ( this.panelBack.Controls.Contains(this.roiContainerMainSetup) == true )
          {
            this.panelBack.Controls.Remove(this.roiContainerMainSetup);
            this.tabPageMainSetup.Controls.Add(this.roiContainerMainSetup);
          }

          // The loop stops at four, so setups beyond the fourth get no page, no container and no
          // subscription.
          TabPage newTabPage = this.tabpagesList[i];

          this.tabControlROI.Controls.Add(newTabPage);

          ROIContainer roiContainer = roiContainerAll[i];

          SetupTree setup = null;
          if ( i < currentSetup.Count )
          {
            setup = (SetupTree)currentSetup[i];
          }

          //setup object -> page container
          this.setupToTabPage.Add(setup, newTabPage);

          // The container is bound to its setup before the name subscription and the parameter
          // collection below.
          roiContainer.Init(setup, this.mManager);
          // Subscriptions from an earlier Init are removed at its start, so each mapped setup is
          // subscribed once.
          setup.NameTranslatedChanged += new EventHandler(this.Setup_NameChanged);
          // Parameters are appended in page order, main setup first.
          this.mContentParameters.AddRange(roiContainer.GetParameters().ToArray());

          // Label is the one-based Id plus at most five characters; for example Id 0 with name
          // "Barcode" gives "1: Barco..." and tooltip "Barcode", while "Main" gives "1: Main".
          if (setup.NameTranslated != null)
          {
            newTabPage.ToolTipText = setup.NameTranslated;
            if (setup.NameTranslated.Length > 5)
            {
              newTabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated.Substring(0, 5) + "...";
            }
            else
            {
              newTabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated;
            }
          }
          else if ( setup.IsMainSetup == true )
          {
            string actualName = Resources.UIResources.GetString("MainSetupName");

            newTabPage.ToolTipText = actualName;

            if (actualName.Length > 5)
            {
              newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName.Substring(0, 5) + "...";
            }
            else
            {
              newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName;
            }
          }
          else
          {
            // The fallback name uses the loop index, so the setup at position 2 is called the
            // default name followed by " 2".
            string actualName = Resources.UIResources.GetString("DefaultSetupName") + " " + i;

            newTabPage.ToolTipText = actualName;
            if (actualName.Length > 5)
            {
              newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName.Substring(0, 5) + "...";
            }
            else
            {
              newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName;
            }
          }
        }

        // Every rebuild starts on the first tab, which raises tabControlROIChanged if the
        // selection moves.
        this.tabControlROI.SelectedIndex = 0;
      }
      //only Main Setup active, don't add TabControl
      else
      {
        // Single-setup mode: the main container goes straight into panelBack and the tab control
        // is removed, so no tab strip appears.
        if ( this.panelBack.Controls.Contains(this.roiContainerMainSetup) == false )
        {
          this.panelBack.Controls.Add(this.roiContainerMainSetup);
        }
        if ( this.panelBack.Controls.Contains(this.tabControlROI) == true )
        {
          this.panelBack.Controls.Remove(this.tabControlROI);
        }

        TabPage newTabPage = this.tabpagesList[0];

        ROIContainer roiContainer = roiContainerAll[0];

        SetupTree setup = null;
        if ( 0 < currentSetup.Count )
        {
          setup = (SetupTree)currentSetup[0];
        }

        //setup object -> page container
        this.setupToTabPage.Add(setup, newTabPage);

        roiContainer.Init(setup, this.mManager);
        setup.NameTranslatedChanged += new EventHandler(this.Setup_NameChanged);
        this.mContentParameters.AddRange(roiContainer.GetParameters().ToArray());

        if (setup.NameTranslated != null)
        {
          newTabPage.ToolTipText = setup.NameTranslated;
          if (setup.NameTranslated.Length > 5)
          {
            newTabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated.Substring(0, 5) + "...";
          }
          else
          {
            newTabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated;
          }
        }
        else if ( setup.IsMainSetup == true )
        {
          string actualName = Resources.UIResources.GetString("MainSetupName");

          newTabPage.ToolTipText = actualName;

          if (actualName.Length > 5)
          {
            newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName.Substring(0, 5) + "...";
          }
          else
          {
            newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName;
          }
        }
        else
        {
          // Only position 0 is handled here, so the suffix is fixed at " 1".
          string actualName = Resources.UIResources.GetString("DefaultSetupName") + " 1";

          newTabPage.ToolTipText = actualName;
          if (actualName.Length > 5)
          {
            newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName.Substring(0, 5) + "...";
          }
          else
          {
            newTabPage.Text = (setup.Id + 1).ToString() + ": " + actualName;
          }
        }
      }
    }

    //undo subscriptions from Founation layer
    public void UnInit()
    {
      // Every container is released with a null setup, including ones Init did not use in
      // single-setup mode.
      ROIContainer[] roiContainerAll = new ROIContainer[]
                                          {
                                            this.roiContainerMainSetup
                                          , this.roiContainerSetup1
                                          , this.roiContainerSetup2
                                          , this.roiContainerSetup3
                                          }
                                          ;

      for (int i = 0; i < this.tabpagesList.Length; ++i)
      {
        TabPage tabPage = this.tabpagesList[i];
        ROIContainer roiContainer = roiContainerAll[i];

        SetupTree setup = null;
        roiContainer.UnInit(setup, this.mManager);
      }

      // The setups are read from the manager's current container, so unsubscription covers the
      // setups present now; setupToTabPage is left as it is.
      ArrayList currentSetup = new ArrayList();
      currentSetup.Add(this.mManager.SetupContainer.MainSetup);
      currentSetup.AddRange(this.mManager.SetupContainer.AdditionalSetups.ToArray());

      for (int i = 0; i < currentSetup.Count; ++i)
      {
        SetupTree setup = null;
        if ( i < currentSetup.Count )
        {
          setup = (SetupTree)currentSetup[i];
        }

        // Removing a new delegate for the same method and target detaches the earlier
        // subscription, because delegate equality compares target and method.
        setup.NameTranslatedChanged -= new EventHandler(this.Setup_NameChanged);
      }
    }

    [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
    "It is analgous to the Model from teh MVC pattern.")
    , ReadOnly(true)]

    public override ManagerBase Manager
    {
      get
      {
        return this.mManager;
      }
      set
      {
        // A non-null value replaces the manager, and Init runs only if it already has a
        // SetupContainer; null triggers UnInit against the old manager without clearing mManager.
        if ( value != null )
        {
          this.mManager = value;
          if ( this.mManager.SetupContainer != null)
          {
            this.Init();
          }
        }
        else
        {
          if (this.mManager != null)
          {
            this.UnInit();
          }
        }
      }
    }
    //-----------------------------------

    private void Setup_NameChanged(object sender, EventArgs e)
    {
      // Name events that arrive after the dialog is disposed do nothing.
      if ( IsDisposed == false )
      {
        SetupTree setup = sender as SetupTree;
        if (setup != null)
        {
          // The setup must have been mapped by Init; an unmapped setup yields a null page and is ignored.
          TabPage tabPage = (TabPage)this.setupToTabPage[setup];
          if (tabPage == null)
          {
            return;
          }

          // Same labelling rule as Init; for example Id 2 with name "Line" gives "3: Line" with
          // tooltip "Line".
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
          else if (setup.IsMainSetup == true)
          {
            string actualName = Resources.UIResources.GetString("MainSetupName");

            tabPage.ToolTipText = actualName;
            if (actualName.Length > 5)
            {
              tabPage.Text = (setup.Id + 1).ToString() + ": " + actualName.Substring(0, 5) + "...";
            }
            else
            {
              tabPage.Text = (setup.Id + 1).ToString() + ": " + actualName;
            }
          }
          else
          {
            // Unlike Init, the fallback name here takes its suffix from setup.Id, not from the tab
            // position.
            string actualName = Resources.UIResources.GetString("DefaultSetupName") + " "
             + setup.Id;

            tabPage.ToolTipText = actualName;
            if (actualName.Length > 5)
            {
              tabPage.Text = (setup.Id + 1).ToString() + ": " + actualName.Substring(0, 5) + "...";
            }
            else
            {
              tabPage.Text = (setup.Id + 1).ToString() + ": " + actualName;
            }
          }
        }
      }
    }

    /// <summary>
    /// Height comes from the lowest child bottom over all pages; with the designer containers
    /// (bottom 360) the tab control becomes 344 by 380.
    /// </summary>
    private void ROIDialog_Layout(object sender, LayoutEventArgs e)
    {
      int maxBottom = 0;
      int maxRight = 0;

      foreach (TabPage tabPage in tabControlROI.TabPages)
      {
        foreach (Control control in tabPage.Controls)
        {
          if (control.Bottom > maxBottom)
          {
            maxBottom = control.Bottom;
          }
          if (control.Right > maxRight)
          {
            maxRight = control.Right;
          }
        }
      }

      //calculate needed tabcontrol width
      int tabControlOffset = 2;
      int height = maxBottom;
      int width = maxRight;
      // The width used is fixed at 342, so the rightmost edge collected above does not change the
      // result.
      width = 342;

      {
        //adjust tabcontrol size
        tabControlROI.Size = new Size(width + tabControlOffset,
          height + 20);

        //adjust panel size
        height = GetLargestBottomValue(panelBack);
        width = GetLargestRightValue(panelBack);


        // The panel gets a 20-pixel margin right and below, plus the tab offset of 2.
        panelBack.Size = new Size(width + 20 + tabControlOffset, height + 20);

        tabControlROI.Location = new Point(20, 24);

        // The panel is placed right under the title area, and that height is added again to the
        // dialog height below.
        int titleBottom = this.GetTitleBottom();

        //move panel below title bar with close buttons
        panelBack.Location = new Point(0, titleBottom);

        //adjust dialog size
        height = GetLargestBottomValue(this);
        width = GetLargestRightValue(this);

        // Dialog height adds titleBottom plus 30 to the largest bottom of its children; width adds
        // the 2-pixel tab offset.
        base.Size = new Size(width + tabControlOffset,
          height + titleBottom + 20 + 10);
      }
    }

    [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
    "It is analgous to the Model from the MVC pattern.")
    , ReadOnly(true)]
    public override void Cut()
    {
      // Forwarded to all four containers, not only the one on the selected tab.
      this.roiContainerMainSetup.Cut();
      this.roiContainerSetup1.Cut();
      this.roiContainerSetup2.Cut();
      this.roiContainerSetup3.Cut();
    }

    [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
    "It is analgous to the Model from the MVC pattern.")
    , ReadOnly(true)]
    public override void Copy()
    {
      this.roiContainerMainSetup.Copy();
      this.roiContainerSetup1.Copy();
      this.roiContainerSetup2.Copy();
      this.roiContainerSetup3.Copy();
    }


    [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
    "It is analgous to the Model from the MVC pattern.")
    , ReadOnly(true)]
    public override void Paste()
    {
      this.roiContainerMainSetup.Paste();
      this.roiContainerSetup1.Paste();
      this.roiContainerSetup2.Paste();
      this.roiContainerSetup3.Paste();
    }

    public event EventHandler tabControlROIChanged;
    protected void OnTabPageChanged(EventArgs e)
    {
      // Raised only when someone has subscribed; a null event means no listeners.
      if (tabControlROIChanged != null) tabControlROIChanged(this, e);
    }

    private void tabControlROI_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.OnTabPageChanged(e);
    }

    /// <summary>
    /// Index of the selected tab; with no tab pages, as in single-setup mode, TabControl reports
    /// -1.
    /// </summary>
    public int TabPage
    {
      get
      {
        return this.tabControlROI.SelectedIndex;
      }
      set
      {
        // Values outside 0 to 3 are ignored without error.
        if (0 <= value && value < 4)
          this.tabControlROI.SelectedIndex = value;
      }
    }

    public void SetEnabled(int tabPage, int enabled)
    {
      // tabPage must be 0 to 3 or the array access throws; enabled is used as an image index into
      // imageListEnabled.
      TabPage page = this.tabpagesList[tabPage];
      page.ImageIndex = enabled; 
    }

    private void ROIDialog_VisibleChanged(object sender, EventArgs e)
    {
      // Hiding the pane asks every container to transmit its parameters.
      if (Visible == false)
      {
        //bugfix: faster sent send parameters of user if the SR/OCR reader changed window
        roiContainerMainSetup.EnsureTransmitParams();
        roiContainerSetup1.EnsureTransmitParams();
        roiContainerSetup2.EnsureTransmitParams();
        roiContainerSetup3.EnsureTransmitParams();
      }
    }
  }

}
