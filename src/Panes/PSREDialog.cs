/*
 * Hosts four PSREContainer panels in one stacked area and uses a symbology combo box to show one
 * at a time. Setting Manager to a value that has a SetupContainer runs Init. Init asks each
 * container to bind to its path under the main setup tree, lists the ones that succeed, records
 * which combo index belongs to which container, and gathers their parameters; setting Manager to
 * null runs UnInit. The Decoder entry is listed only while developer mode is on, which AddSecret
 * and RemoveSecret switch. Clipboard commands and the hide event go to all four containers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for PSRE_Dialog.
	/// </summary>
	public class PSREDialog : Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase
	{
		private System.Windows.Forms.Panel panelSetups;
		private System.Windows.Forms.Label labelSetups;
		private System.Windows.Forms.ComboBox comboBoxCodeType;
		private Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer psreContainerDM;
		private Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer psreContainer1D;
		private Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer psreContainerQR;
		private Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer psreContainerDecoder;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panelBack;
		/// <summary>
		/// Backing store for Manager, read by Init and UnInit; it is null until a non-null manager
		/// is assigned.
		/// </summary>
		ManagerBase mManager = null;
		/// <summary>
		/// Raised after a new symbology is selected and its container has been made visible.
		/// </summary>
		public event EventHandler comboBoxPSREChanged;

		protected void OnComboBoxChanged(EventArgs e)
		{
			if (comboBoxPSREChanged != null)
				comboBoxPSREChanged(this,e);
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Maps a combo box index (int) to the PSREContainer shown for it; Init fills it only for
		/// containers whose Init succeeded, keyed by the index each entry got when added.
		/// </summary>
		Hashtable indexToControl = new Hashtable();
		/// <summary>
		/// When true, the Decoder entry is listed in the combo box; changed only by AddSecret and
		/// RemoveSecret, and read by SetLanguage and Init.
		/// </summary>
		private bool developerMode = false;


		public PSREDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			
			// Initialize the UIResources for the Localization, as soon as possible.
			this.Text = TitleText = UIResources.GetString("PSREDialogName");
			this.Name = UIResources.GetString("PSREDialogNameEnglish");

		}

		/// <summary>
		/// Should be called if the language changes. sets the new language for all controls in this dialog.
		/// The Dialog Manager is handling with languages accross all dialogs.
		/// </summary>
		public override void SetLanguage()
		{
			// Dialog title
			this.Text = this.TitleText = UIResources.GetString("PSREDialogName");
			this.Name = UIResources.GetString("PSREDialogNameEnglish");

			labelSetups.Text = UIResources.GetString("lblSymbology");


			psreContainer1D.SetLanguage();
			psreContainerDM.SetLanguage();
			psreContainerQR.SetLanguage();
			psreContainerDecoder.SetLanguage();

			// Remember the selection so it can be restored after the items are rebuilt with the
			// new language texts.
			int backup = comboBoxCodeType.SelectedIndex;
			comboBoxCodeType.BeginUpdate();
			comboBoxCodeType.Items.Clear();
			
			string [] items;
		
			// Developer mode lists the fourth, Decoder entry; otherwise only the first three are
			// listed.
			if(developerMode)
				items = new string []{
										 UIResources.GetString("gbDataMatrix"),
										 UIResources.GetString("gbQR"),
										 UIResources.GetString("gb1DBarcode"),
										 UIResources.GetString("gbDecoder"),
									 
									 };
			else
				items = new string []{
										 UIResources.GetString("gbDataMatrix"),
										 UIResources.GetString("gbQR"),
										 UIResources.GetString("gb1DBarcode"),
										
									 
									 };

			for(int i = 0; i < items.Length;i++)
			{
				comboBoxCodeType.Items.Add(items[i]);
			}
			comboBoxCodeType.EndUpdate();
			// If the old index no longer fits, for example 3 (Decoder) after the list shrinks to
			// three items, fall back to the first entry.
			if(backup < comboBoxCodeType.Items.Count)
				comboBoxCodeType.SelectedIndex = backup;
			else
				comboBoxCodeType.SelectedIndex = 0;
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PSREDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.psreContainerQR = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.psreContainer1D = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.psreContainerDM = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.psreContainerDecoder = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.panelSetups = new System.Windows.Forms.Panel();
			this.labelSetups = new System.Windows.Forms.Label();
			this.comboBoxCodeType = new System.Windows.Forms.ComboBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelSetups.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.psreContainerQR);
			this.panelBack.Controls.Add(this.psreContainer1D);
			this.panelBack.Controls.Add(this.psreContainerDM);
			this.panelBack.Controls.Add(this.psreContainerDecoder);
			this.panelBack.Controls.Add(this.panelSetups);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(496, 317);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// psreContainerQR
			// 
			this.helpProvider1.SetHelpString(this.psreContainerQR, "This is just a dummy text");
			this.psreContainerQR.Location = new System.Drawing.Point(72, 64);
			this.psreContainerQR.Name = "psreContainerQR";
			this.helpProvider1.SetShowHelp(this.psreContainerQR, true);
			this.psreContainerQR.Size = new System.Drawing.Size(352, 208);
			this.psreContainerQR.TabIndex = 8;
			// 
			// psreContainer1D
			// 
			this.psreContainer1D.Location = new System.Drawing.Point(72, 64);
			this.psreContainer1D.Name = "psreContainer1D";
			this.psreContainer1D.Size = new System.Drawing.Size(352, 208);
			this.psreContainer1D.TabIndex = 7;
			// 
			// psreContainerDM
			// 
			this.psreContainerDM.Location = new System.Drawing.Point(72, 64);
			this.psreContainerDM.Name = "psreContainerDM";
			this.psreContainerDM.Size = new System.Drawing.Size(352, 208);
			this.psreContainerDM.TabIndex = 6;
			// 
			// psreContainerDecoder
			// 
			this.psreContainerDecoder.Location = new System.Drawing.Point(72, 64);
			this.psreContainerDecoder.Name = "psreContainerDecoder";
			this.psreContainerDecoder.Size = new System.Drawing.Size(352, 208);
			this.psreContainerDecoder.TabIndex = 9;
			// 
			// panelSetups
			// 
			this.panelSetups.Controls.Add(this.labelSetups);
			this.panelSetups.Controls.Add(this.comboBoxCodeType);
			this.panelSetups.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSetups.Location = new System.Drawing.Point(0, 0);
			this.panelSetups.Name = "panelSetups";
			this.panelSetups.Size = new System.Drawing.Size(496, 48);
			this.panelSetups.TabIndex = 5;
			// 
			// labelSetups
			// 
			this.labelSetups.Location = new System.Drawing.Point(24, 18);
			this.labelSetups.Name = "labelSetups";
			this.labelSetups.Size = new System.Drawing.Size(100, 16);
			this.labelSetups.TabIndex = 1;
			this.labelSetups.Text = "Symbology";
			// 
			// comboBoxCodeType
			// 
			this.comboBoxCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider1.SetHelpString(this.comboBoxCodeType, "This is just a dummy text");
			this.comboBoxCodeType.Location = new System.Drawing.Point(144, 16);
			this.comboBoxCodeType.Name = "comboBoxCodeType";
			this.helpProvider1.SetShowHelp(this.comboBoxCodeType, true);
			this.comboBoxCodeType.Size = new System.Drawing.Size(192, 21);
			this.comboBoxCodeType.TabIndex = 0;
			this.comboBoxCodeType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCodeType_SelectedIndexChanged);
			// 
			// PSREDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "PSREDialog";
			this.Size = new System.Drawing.Size(496, 349);
			this.VisibleChanged += new System.EventHandler(this.PSREDialog_VisibleChanged);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelSetups.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region InitUnInit

		/// <summary>
		/// Rebuilds the combo box, indexToControl and mContentParameters from the manager's main
		/// setup; containers, paths and texts are parallel arrays, so entry i of each belongs
		/// together.
		/// </summary>
		private void Init()
		{
			indexToControl.Clear();
			SetupTree st = this.mManager.SetupContainer.MainSetup;
			PSREContainer c;

			PSREContainer [] containers = new PSREContainer[]{
																 psreContainerDM,
																 psreContainerQR,
																 psreContainer1D,
																 psreContainerDecoder,
															 };
			string [] paths = new string[]{
											   "/Data Matrix",
											   "/QR",
											   "/1D Barcode",
											   "/Decoder"
										   };
			string [] texts = new string[]{
											  UIResources.GetString("gbDataMatrix"),
											  UIResources.GetString("gbQR"),
											  UIResources.GetString("gb1DBarcode"),
											  UIResources.GetString("gbDecoder"),
										  };

			
			mContentParameters.Clear();
			comboBoxCodeType.BeginUpdate();
			comboBoxCodeType.Items.Clear();
			for(int i = 0; i < containers.Length; i++)
			{
				c = containers[i];
				// A missing setup tree or container ends Init at that point, before any entry is
				// selected.
				if(st == null || c == null)
					return;
				if(c.Init(st,paths[i],mManager))
				{
					int id = 0;
					// Items.Add returns the new entry's index, which becomes the key for finding
					// this container when that entry is selected; if QR failed to bind, 1D would
					// get index 1.
					id = comboBoxCodeType.Items.Add(texts[i]);
					this.indexToControl.Add(id,c);
					// Gathers the parameters of every container that binds, so the Decoder's are
					// included even when its entry is later removed.
					this.mContentParameters.AddRange(c.GetParameter().ToArray());
				}
			}

			// Only the combo entry is removed here, not the map key; since the Decoder is added
			// last, removing it leaves the indices of earlier entries unchanged.
			if(!developerMode && comboBoxCodeType.Items.Contains(UIResources.GetString("gbDecoder")))
				comboBoxCodeType.Items.Remove(UIResources.GetString("gbDecoder"));


			comboBoxCodeType.EndUpdate();
			// Changing the index from -1 to 0 raises SelectedIndexChanged, which shows the first
			// listed container.
			if(comboBoxCodeType.Items.Count >0)
				comboBoxCodeType.SelectedIndex = 0;
		}

		/// <summary>
		/// Unlike Init, this passes null for the setup tree and handles all four containers whether
		/// or not they bound or are listed.
		/// </summary>
		private void UnInit()
		{
			PSREContainer [] containers = new PSREContainer[]{
																 psreContainerDM,
																 psreContainerQR,
																 psreContainer1D,
																 psreContainerDecoder
															 };
			string [] paths = new string[]{
											   "/Data Matrix",
											   "/QR",
											   "/1D Barcode",
											   "/Decoder"
										   };
			
			for(int i = 0; i < containers.Length; i++)
			{
				PSREContainer c = containers[i];
				c.UnInit(null,paths[i],mManager);
			}
		}
		#endregion

		/// <summary>
		/// The setter accepts only 0 to 2, so the Decoder page cannot be chosen this way. Values
		/// outside that range, and any past the end of the list, are ignored.
		/// </summary>
		public int TabPage
		{
			get
			{
				return comboBoxCodeType.SelectedIndex;
			}
			set
			{
				if(value > -1 && value < 3 && value < comboBoxCodeType.Items.Count)
					comboBoxCodeType.SelectedIndex = value;
			}
		}

		#region Event Handling
				
		#endregion
		private void comboBoxCodeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			// Find the container for the new index, hide every container in the map, then show
			// only that one.
			PSREContainer c = (PSREContainer) this.indexToControl[comboBoxCodeType.SelectedIndex];
			foreach(PSREContainer psrec in indexToControl.Values)
			{
				psrec.Visible = false;
			}
			c.Visible = true;
			OnComboBoxChanged(e);			
		}

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}


		/// <summary>
		/// This is the property which sets the Manager.
		/// </summary>
		public override ManagerBase Manager
		{
			// A non-null value is stored and runs Init only when it has a SetupContainer; null
			// runs UnInit using the manager stored earlier.
			set
			{
				if(value != null)
				{
					mManager = value;
					if(this.Manager.SetupContainer != null)
						this.Init();
				}
				else if(mManager != null)
				{
					// when SetManager(null) is called, UnInit
					this.UnInit();
				}
			}

			get{return mManager;}
		}

		#region IClipBoard implementation
		[ReadOnly(true),
			Browsable(false),
			Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern.")
		]
		public override void Cut()
		{
			// Clipboard actions apply only while the dialog is visible, and go to all four
			// containers, not just the one shown.
			if(!this.Visible)
				return;
			this.psreContainer1D.Cut();
			this.psreContainerDM.Cut();
			this.psreContainerQR.Cut();
			this.psreContainerDecoder.Cut();
		}

		[ReadOnly(true),
			Browsable(false),
			Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern.")
		]
		public override void Copy()
		{
			if(!this.Visible)
				return;
			this.psreContainer1D.Copy();
			this.psreContainerDM.Copy();
			this.psreContainerQR.Copy();
			this.psreContainerDecoder.Copy();
		}

		[ReadOnly(true),
			Browsable(false),
			Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			"It is analgous to the Model from the MVC pattern.")
		]
		public override void Paste()
		{
			if(!this.Visible)
				return;
			this.psreContainer1D.Paste();
			this.psreContainerDM.Paste();
			this.psreContainerQR.Paste();
			this.psreContainerDecoder.Paste();
		}
		
		#endregion

		private void PSREDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			// On hiding, EnsureTransmitParams runs on all four containers, including ones not
			// currently shown or listed.
			if(!this.Visible)
			{
				this.psreContainerDM.EnsureTransmitParams();
				this.psreContainerQR.EnsureTransmitParams();
				this.psreContainer1D.EnsureTransmitParams();
				this.psreContainerDecoder.EnsureTransmitParams();

			}
		}

		/// <summary>
		/// Turns developer mode on and relists all four entries in fixed order, keeping the current
		/// selection.
		/// </summary>
		public void AddSecret()
		{
			developerMode = true;
			int backup = comboBoxCodeType.SelectedIndex;
			comboBoxCodeType.BeginUpdate();
			comboBoxCodeType.Items.Clear();
			
			string [] items;
			items = new string []{
									 UIResources.GetString("gbDataMatrix"),
									 UIResources.GetString("gbQR"),
									 UIResources.GetString("gb1DBarcode"),
									 UIResources.GetString("gbDecoder"),
									 
								 };
			
			for(int i = 0; i < items.Length;i++)
			{
				comboBoxCodeType.Items.Add(items[i]);
			}
			comboBoxCodeType.EndUpdate();
			if(backup < comboBoxCodeType.Items.Count)
				comboBoxCodeType.SelectedIndex = backup;
			else
				comboBoxCodeType.SelectedIndex = 0;
		}
		/// <summary>
		/// Turns developer mode off and relists the first three entries; a selected Decoder (index
		/// 3) falls back to index 0.
		/// </summary>
		public void RemoveSecret()
		{
			developerMode = false;
			int backup = comboBoxCodeType.SelectedIndex;
			comboBoxCodeType.BeginUpdate();
			comboBoxCodeType.Items.Clear();
			
			string [] items;
			items = new string []{
									 UIResources.GetString("gbDataMatrix"),
									 UIResources.GetString("gbQR"),
									 UIResources.GetString("gb1DBarcode"),
									 
									 
								 };
			
			for(int i = 0; i < items.Length;i++)
			{
				comboBoxCodeType.Items.Add(items[i]);
			}
			comboBoxCodeType.EndUpdate();
			if(backup < comboBoxCodeType.Items.Count)
				comboBoxCodeType.SelectedIndex = backup;
			else
				comboBoxCodeType.SelectedIndex = 0;
		}
	}
}
