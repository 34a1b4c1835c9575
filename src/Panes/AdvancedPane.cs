using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for AdvancedPane.
	/// </summary>
	public class AdvancedPane : PaneBase
	{
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.TabControl tabControl;

		private DynamicGuiManager mManager;
		private string mMenuItemName;
		private Hashtable treeToTabPage = new Hashtable();
		private Hashtable tabPageToTree = new Hashtable();
		private ArrayList rightSideControls = new ArrayList();
		private bool mAdvanced = false;


		private System.ComponentModel.Container components = null;

		public AdvancedPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The same caption is set again in SetLanguage when the language changes.
			string menuItemName = "Developer Interface";
			mMenuItemName = menuItemName;
			Text = menuItemName;
		}


		#region Language

		/// <summary>
		/// This method is responsable for setting the language of the dynamic GUI
		/// </summary>
		public override void SetLanguage()
		{
			//  Label
			string menuItemName = "Developer Interface";
			mMenuItemName = menuItemName;
			Text = menuItemName;

			// Tab name for device info
			if (mManager != null && mManager.SetupContainer != null &&
				mManager.SetupContainer.DeviceInfo != null)
			{
				( (TabPage)treeToTabPage[mManager.SetupContainer.DeviceInfo] ).Text =
					UIResources.GetString("DeviceInfoTabName");
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedPane));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.panelBack.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.AutoScroll = true;
			this.panelBack.Controls.Add(this.panelRight);
			this.panelBack.Controls.Add(this.splitter);
			this.panelBack.Controls.Add(this.panelLeft);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(760, 496);
			this.panelBack.TabIndex = 0;
			// 
			// panelRight
			// 
			this.panelRight.AutoScroll = true;
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(355, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(405, 496);
			this.panelRight.TabIndex = 2;
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(352, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 496);
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			// 
			// panelLeft
			// 
			this.panelLeft.AutoScroll = true;
			this.panelLeft.Controls.Add(this.tabControl);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(352, 496);
			this.panelLeft.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(352, 496);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// AdvancedPane
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "AdvancedPane";
			this.Size = new System.Drawing.Size(760, 528);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.AdvancedPane_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion


		#region Non-Browsable Properties

		/// <summary>
		/// This is the readonly name of the pane as it shold appear in the applications menu
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("This is the name of the pane as it shold appear in the applications menu")]
		[CategoryAttribute("Appearance")]
		public override string MenuItemName
		{
			get
			{
				return mMenuItemName;
			}
		}

		private void AdvancedPane_Layout(object sender, LayoutEventArgs e)
		{
			// The tree side always takes half the pane's width, which overrides any drag of the
			// splitter on the next layout.
			panelLeft.Width = this.Width / 2;
		}

		#endregion

		#region Browsable Properties

		/// <summary>
		/// This object provides all the actual background funtionality of the Setup Tool.
		/// It is analgous to the Model from the MVC pattern.
		/// </summary>
		[DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[BrowsableAttribute(false)]
		[ReadOnlyAttribute(true)]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// A null manager only tears down the GUI. RemoveDynamicGui still reads the current
				// manager to find what to detach.
				if (value == null)
				{
					RemoveDynamicGui();
					return;
				}

				// Only a DynamicGuiManager can build the parameter trees, so any other manager
				// type is rejected with ArgumentException.
				if (!(value is DynamicGuiManager))
					throw new ArgumentException(UIResources.GetString("AdvancedPaneManagerException"), "value");

				mManager = value as DynamicGuiManager;

				CreateDynamicGui();
			}
		}

		/// <summary>
		/// This is the dockstyle that the pane was designed to have
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("This is the dockstyle that the pane was designed to have")]
		[CategoryAttribute("Layout")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.Fill;
			}
		}

		/// <summary>
		/// stores whether the pane is in its advanced view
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

		#endregion







		/// <summary>
		/// create the main setup tree view.  this is the dynamic gui
		/// </summary>
		/// <param name="parameterTree">main setup</param>
		private TabPage CreateParameterTreeTabPage(ParameterTree parameterTree)
		{
			if (parameterTree == null)
			{
				throw new ArgumentNullException("parameterTree");
			}

			// The graphics object comes from the tab control and is handed to the manager while it
			// builds the tree nodes.
			Graphics g = tabControl.CreateGraphics();

			TreeNode newRootDynamicGuiTreeNode = mManager.CreateDynamicGui(parameterTree, g);

			// Make sure the tree is not painted upon assembling it (speed increase).
			// The tree must be at least assigned to the form before the paints are resumed.
			TreeView treeView = new TreeView();
			treeView.SuspendLayout();
			treeView.Nodes.Clear();
			treeView.Nodes.Add(newRootDynamicGuiTreeNode);
			// Expanding and selecting the root makes its group the first one shown when the tab
			// opens.
			if (treeView.Nodes.Count > 0)
			{
				treeView.Nodes[0].Expand();
				treeView.SelectedNode = treeView.Nodes[0];
			}

			treeView.ResumeLayout();
			treeView.Dock = DockStyle.Fill;

			// Keeps the selected node highlighted while focus is on the controls in the right
			// panel.
			treeView.HideSelection = false;

			// Hook the parameter tree up to know when it is selected so that the 
			// apropriate controls can be shown.
			treeView.AfterSelect +=
				new TreeViewEventHandler(treeView_AfterSelect);

			// Detach the handlers of the shown controls before another node is selected.
			treeView.BeforeSelect +=
				new TreeViewCancelEventHandler(parameterTreeView_BeforeSelect);

			// Fire an event when the treeview is shown to fix the width of the treeview.
			treeView.VisibleChanged += new EventHandler(treeView_VisibleChanged);

			TabPage tabPage = null;

			string tabPageName = "";

			// Does is have a name (only applies to non-preset setups)?
			if (parameterTree is SetupTree)
			{
				SetupTree setupTree = (SetupTree) parameterTree;
				// Lets the tab caption follow later renames. RemoveDynamicGui detaches this again
				// for the main and additional setups.
				setupTree.NameChanged += new EventHandler(setupTree_NameChanged);
				// Caption priority: explicit name, then the main setup label, then the default
				// label plus the setup Id, for example "<DefaultSetupName> 3".
				if (setupTree.Name != null)
				{
					tabPageName = setupTree.Name;
				}
				else if (setupTree.IsMainSetup)
				{
					tabPageName = UIResources.GetString("MainSetupName");
				}
				else
					tabPageName = UIResources.GetString("DefaultSetupName") + " " + setupTree.Id;
			}
			else
				tabPageName = UIResources.GetString("DeviceInfoTabName");

			tabPage = new TabPage(tabPageName);
			tabPage.Controls.Add  (treeView);

			// Every tree gets an entry keyed by the tree itself. SetLanguage and
			// setupTree_NameChanged look the tab up here, and Hashtable.Add throws if the same
			// tree is added twice.
			treeToTabPage.Add(parameterTree, tabPage);
			// Only setup trees go into the reverse map, so the device info tab page has no entry
			// in tabPageToTree.
			if (parameterTree is SetupTree)
			{
				tabPageToTree.Add(tabPage, parameterTree);
			}

			return tabPage;
		}

		/// <summary>
		/// prepare the tabcontrol for dynamicgui
		/// </summary>
		private void CreateDynamicGui()
		{
			// The setup container must exist before any tab pages can be built.
			if (mManager.SetupContainer == null)
			{
				throw new InvalidOperationException(UIResources.GetString("ManagerNotInitialized"));
			}

			ArrayList newTabPages = new ArrayList();

			// Emptied so that the lookup only holds trees of the GUI being built now.
			treeToTabPage.Clear();

			TabPage mainSetupTabPage =
				CreateParameterTreeTabPage(mManager.SetupContainer.MainSetup);
			newTabPages.Add(mainSetupTabPage);

			int setupTreeMaxWidth = mainSetupTabPage.Width;

			// Create all dynamic GUIs for the additional setups.
			foreach(SetupTree addSetup in mManager.SetupContainer.AdditionalSetups.ToArray())
			{
				TabPage addSetupTabPage =
					CreateParameterTreeTabPage(addSetup);
				newTabPages.Add(addSetupTabPage);

				if (addSetupTabPage.Width > setupTreeMaxWidth)
				{
					setupTreeMaxWidth = addSetupTabPage.Width;
				}
			}

			// Create a treeview for the DeviceInfo ParameterTree from which only
			// a control for the name can be reached.
			if (mManager.SetupContainer.DeviceInfo != null)
			{
				TabPage devInfoTabPage =
					CreateParameterTreeTabPage(mManager.SetupContainer.DeviceInfo);
				newTabPages.Add(devInfoTabPage);
			}

			// Tabs are added in one call, in the order main setup, additional setups, then device
			// info.
			tabControl.TabPages.AddRange( (TabPage[]) newTabPages.ToArray(typeof(TabPage)) );
		}

		/// <summary>
		/// Removes objects and event handlers from the dynamic GUI
		/// </summary>
		private void RemoveDynamicGui()
		{
			// Without a manager, container or setup lists there is nothing attached, so nothing is
			// removed.
			if (mManager == null || mManager.SetupContainer == null || 
				mManager.SetupContainer.MainSetup == null || 
				mManager.SetupContainer.AdditionalSetups == null)
			{
				return;
			}


			//     **-----------------------**
			//     |  Remove event handlers: |
			//     **-----------------------**

			// SetupTrees
			SetupTree mainSetupTree = mManager.SetupContainer.MainSetup;
			mainSetupTree.NameChanged -= new EventHandler(setupTree_NameChanged);
			foreach (SetupTree addSetupTree in mManager.SetupContainer.AdditionalSetups.ToArray())
			{
				addSetupTree.NameChanged -= new EventHandler(setupTree_NameChanged);
			}

			// DeviceInfo
			if (mManager.SetupContainer.DeviceInfo != null)
			{
				ParameterTree paramTree = mManager.SetupContainer.DeviceInfo;
				if (paramTree is SetupTree)
				{
					SetupTree setupTree = (SetupTree) paramTree;
					setupTree.NameChanged -= new EventHandler(setupTree_NameChanged);
				}
			}


			// All trees:
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				// This empty placeholder makes the node loop run zero times when a tab page holds
				// no tree view.
				TreeView treeView = new TreeView();
				foreach (Control ctrl in tabPage.Controls)
				{
					if (ctrl is TreeView)
					{
						treeView = ctrl as TreeView;
					}
				}

				// Only the root nodes of each tree are visited. UnInitJanus2GroupBox then walks down through
				// nested group boxes.
				foreach (TreeNode treeNode in treeView.Nodes)
				{
					DynamicGuiTreeNode dynamicGuiTreeNode = 
						treeNode as DynamicGuiTreeNode;

					if (dynamicGuiTreeNode != null)
					{
						Janus2GroupBox treeNodesGroupBox = 
							mManager.GetNodesGroupBox(dynamicGuiTreeNode);

						UnInitJanus2GroupBox(treeNodesGroupBox);
					}
				}
			}

			//     **----------------**
			//     |  Remove objects: |
			//     **----------------**

			tabControl.Controls.Clear();
			panelRight.Controls.Clear();
		}

		/// <summary>
		/// Uninitializes all controls of the given Janus2GroupBox and of all Groupboxes
		/// on a lower level in hierarchie.
		/// </summary>
		private void UnInitJanus2GroupBox(Janus2GroupBox groupBox)
		{
			// A node may have no group box, so null is accepted and ignored.
			if (groupBox == null)
			{
				return;
			}

			foreach (Control childCtrl in groupBox.Controls)
			{
				if (childCtrl is Janus2GroupBox)
				{
					UnInitJanus2GroupBox(childCtrl as Janus2GroupBox);
				}
				else if (childCtrl is Janus2CheckBox)
				{
					( (Janus2CheckBox) childCtrl ).UnInit();
				}
				else if (childCtrl is Janus2ComboBox)
				{
					( (Janus2ComboBox) childCtrl ).UnInit();
				}
				else if (childCtrl is Janus2IntSelector)
				{
					( (Janus2IntSelector) childCtrl ).UnInit();
				}
				else if (childCtrl is Janus2ReadOnlyTextBox)
				{
					( (Janus2ReadOnlyTextBox) childCtrl ).UnInit();
				}
				else if (childCtrl is Janus2TextBox)
				{
					( (Janus2TextBox) childCtrl ).UnInit();
				}
			}
		}


		/// <summary>
		/// show the groupbox from the selected parameter tree.
		/// </summary>
		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ShowNodeControls(e.Node);
		}

		private void ShowNodeControls(TreeNode node)
		{
			DynamicGuiTreeNode dynamicGuiTreeNode = node as DynamicGuiTreeNode;
			
			if (dynamicGuiTreeNode != null)
			{
				Janus2GroupBox treeNodesGroupBox = mManager.GetNodesGroupBox(dynamicGuiTreeNode);

				// Remove event handlers:
				foreach(Control ctrl in panelRight.Controls)
				{
					if(ctrl is Janus2CheckBox)
					{
						( (Janus2CheckBox) ctrl ).JanusCheckedChanged -= new EventHandler(AdvancedPane_CheckedChanged);
					}
					else if(ctrl is Janus2ComboBox)
					{
						( (Janus2ComboBox) ctrl ).SelectedIndexChanged -= new EventHandler(AdvancedPane_SelectedIndexChanged);
					}
					else if(ctrl is Janus2IntSelector)
					{
						( (Janus2IntSelector) ctrl ).SelectedIndexChanged -= new EventHandler(AdvancedPane_SelectedIndexChanged);
					}
				}

				// Remove ctrls from GUI:
				panelRight.Controls.Clear();
				// A node without a group box leaves the right panel empty.
				if (treeNodesGroupBox != null)
				{
					treeNodesGroupBox.Location = new System.Drawing.Point(0, 0);
					panelRight.Controls.Clear();
					// The list is rebuilt for the newly shown group, so the change handlers only
					// evaluate controls that are on screen.
					rightSideControls.Clear();
					panelRight.Controls.Add(treeNodesGroupBox);

					// collect controls to allow show and state to work, event handlers:
					CollectGroupBoxControls(treeNodesGroupBox);
				}
			}
		}

		private void CollectGroupBoxControls(Janus2GroupBox treeNodesGroupBox)
		{
			foreach (Control ctrl in treeNodesGroupBox.Controls)
			{
				// Show and state are evaluated once while collecting, so the group appears with
				// its rules already applied. After that they are only re-evaluated when a watched
				// control changes.
				EvaluateShow(ctrl);
				EvaluateState(ctrl);
				// Recurse into nested group boxes, collect all other controls:
				if (ctrl is Janus2GroupBox)
				{
					CollectGroupBoxControls( (Janus2GroupBox) ctrl);
				}
				else
				{
					rightSideControls.Add(ctrl);
				}
				// add eventhandler:
				if (ctrl is Janus2CheckBox)
				{
					( (Janus2CheckBox) ctrl ).JanusCheckedChanged +=
						new EventHandler(AdvancedPane_CheckedChanged);
				}
				else if (ctrl is Janus2ComboBox)
				{
					( (Janus2ComboBox) ctrl ).SelectedIndexChanged +=
						new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
				else if (ctrl is Janus2IntSelector)
				{
					( (Janus2IntSelector) ctrl ).SelectedIndexChanged +=
						new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
			}
		}


		#region EvaluateState
		/// <summary>
		/// set state of controls
		/// </summary>
		private void EvaluateState(Control ctrl)
		{
			if(ctrl is Janus2CheckBox)
			{
				Janus2CheckBox cb = ctrl as Janus2CheckBox;
				// An empty State string means the control has no rule and its Enabled value is
				// left untouched. State must not be null, or Equals throws.
				if(((ElementParameter)cb.Parameter).State.Equals("")==false)
				{
					cb.Enabled = mManager.EvaluateExpression(
						((ElementParameter)cb.Parameter).State,
						cb.Parameter);
				}
				
			}
			else if(ctrl is Janus2ComboBox)
			{
				Janus2ComboBox cbox = ctrl as Janus2ComboBox;
				if(((ElementParameter)cbox.Parameter).State.Equals("")==false)
				{
					cbox.Enabled = mManager.EvaluateExpression(
						((ElementParameter)cbox.Parameter).State,
						cbox.Parameter);
				}
				
			}
			else if(ctrl is Janus2IntSelector)
			{
				Janus2IntSelector isel = ctrl as Janus2IntSelector;
				if(((ElementParameter)isel.Parameter).State.Equals("")==false)
				{
					isel.Enabled = mManager.EvaluateExpression(
						((ElementParameter)isel.Parameter).State,
						isel.Parameter);
				}
			}
			else if (ctrl is Janus2TextBox)
			{
				Janus2TextBox tb = ctrl as Janus2TextBox;
				if(((ElementParameter)tb.Parameter).State.Equals("")==false)
				{
					tb.Enabled = mManager.EvaluateExpression(
						((ElementParameter)tb.Parameter).State,
						tb.Parameter);
				}
			}
		}
		#endregion

		#region EvaluateShow
		/// <summary>
		/// set visible property of controls
		/// </summary>
		private void EvaluateShow(Control ctrl)
		{
			if(ctrl is Janus2CheckBox)
			{
				Janus2CheckBox cb = ctrl as Janus2CheckBox;
				// An empty Show string means no rule, so Visible is left as created. Show must not
				// be null.
				if(((ElementParameter)cb.Parameter).Show.Equals("")==false)
				{
					cb.Visible = mManager.EvaluateExpression(
						((ElementParameter)cb.Parameter).Show,
						cb.Parameter);
				}
				
			}
			else if(ctrl is Janus2ComboBox)
			{
				Janus2ComboBox cbox = ctrl as Janus2ComboBox;
				if(((ElementParameter)cbox.Parameter).Show.Equals("")==false)
				{
					cbox.Visible = mManager.EvaluateExpression(
						((ElementParameter)cbox.Parameter).Show,
						cbox.Parameter);
				}
				
			}
			else if(ctrl is Janus2IntSelector)
			{
				Janus2IntSelector isel = ctrl as Janus2IntSelector;
				if(((ElementParameter)isel.Parameter).Show.Equals("")==false)
				{
					isel.Visible = mManager.EvaluateExpression(
						((ElementParameter)isel.Parameter).Show,
						isel.Parameter);
				}
			}
			else if (ctrl is Janus2TextBox)
			{
				Janus2TextBox tb = ctrl as Janus2TextBox;
				if(((ElementParameter)tb.Parameter).Show.Equals("")==false)
				{
					tb.Visible = mManager.EvaluateExpression(
						((ElementParameter)tb.Parameter).Show,
						tb.Parameter);
				}
			}
		}
		#endregion

		/// <summary>
		/// visible changed event handler for tabpage. fixes problem of "empty" tab
		/// </summary>
		private void treeView_VisibleChanged(object sender, EventArgs e)
		{
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				foreach (Control control in tabPage.Controls)
				{
					if (control is TreeView)
					{
						// The tree is docked to fill its tab page, so zeroing its width only makes
						// the next layout pass size it from the tab page again. Every tab's tree
						// is reset, not just the sender's, because any tree becoming visible can
						// leave the others with a stale width.
						control.Width = 0;
					}
				}
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The right panel still shows the group of the previous tab, so the selected node of
			// the new tab is shown again here.
			if (tabControl.SelectedTab != null)
			{
				foreach (Control control in tabControl.SelectedTab.Controls)
				{
					TreeView treeView = control as TreeView;
					if (treeView != null)
					{
						TreeNode selectedNode = treeView.SelectedNode;
						if (selectedNode != null)
						{
							ShowNodeControls(selectedNode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Is called, when the name of a setup changes. the tab page is updated
		/// </summary>
		private void setupTree_NameChanged(object sender, EventArgs e)
		{
			SetupTree changedTree = sender as SetupTree;
			if (changedTree != null)
			{
				// The changed tree must have been given a tab page by CreateParameterTreeTabPage.
				// Otherwise the lookup yields null and setting Text throws.
				TabPage changedTabPage = (TabPage) treeToTabPage[changedTree];
				changedTabPage.Text = changedTree.Name;
			}
		}

		private void AdvancedPane_CheckedChanged(object sender, EventArgs e)
		{
			// Any change re-evaluates every collected control, because a rule on one control may
			// depend on the value of another control in the same group.
			foreach (Control ctrl in rightSideControls)
			{
				EvaluateShow(ctrl);
				EvaluateState(ctrl);
			}
		}

		private void AdvancedPane_SelectedIndexChanged(object sender,
			EventArgs e)
		{
			foreach (Control ctrl in rightSideControls)
			{
				EvaluateShow(ctrl);
				EvaluateState(ctrl);
			}
		}

		/// <summary>
		/// Removes the event handlers from all controls currently shown on the right side
		/// before another node is selected.
		/// </summary>
		private void parameterTreeView_BeforeSelect(Object sender,
			TreeViewCancelEventArgs e)
		{
			// The right panel directly holds only the group box, not the controls inside it. So
			// the handlers of nested check boxes, combo boxes and int selectors are detached here
			// through rightSideControls, before the next node replaces that list.
			foreach (Control ctrl in rightSideControls)
			{
				if(ctrl is Janus2CheckBox)
				{
					( (Janus2CheckBox) ctrl ).JanusCheckedChanged -= new EventHandler(AdvancedPane_CheckedChanged);
				}
				else if(ctrl is Janus2ComboBox)
				{
					( (Janus2ComboBox) ctrl ).SelectedIndexChanged -= new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
				else if(ctrl is Janus2IntSelector)
				{
					( (Janus2IntSelector) ctrl ).SelectedIndexChanged -= new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
			}
		}
	}
}
