/*
 * Builds a settings pane that lets the user pick one of four symbology settings controls (Data
 * Matrix, QR, 1D barcode, Decoder) from a combo box and shows only the chosen one. Setting Manager
 * calls Init, which binds each control to its path under the manager's main setup and fills the
 * combo box and the indexToControl map together; clearing Manager calls UnInit. The combo
 * selection is kept in step with the PSRE dialog's TabPage both ways. SetLanguage, AddSecret and
 * RemoveSecret rebuild the combo list, and developerMode decides whether the Decoder entry is
 * offered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane that shows the data formatting settings of the selected symbology.
	/// </summary>
	public class DataFormattingPane : PaneBase
	{
		private System.Windows.Forms.Panel panelDataFormattingSettings;
		private DataFormattingSettings dataFormattingSettingsQRCode;
		private DataFormattingSettings dataFormattingSettingsDataMatrix;
		private DataFormattingSettings dataFormattingSettingsDecoder;
		private ManagerBase mManager;

		/// <summary>
		/// Maps a combo box index (boxed int) to the DataFormattingSettings control shown for it;
		/// filled only by Init, and read by the selection handler and MappedNames.
		/// </summary>
		private Hashtable indexToControl = new Hashtable();
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelSetups;
		private System.Windows.Forms.Label labelSetups;
		private System.Windows.Forms.ComboBox comboBoxCodeType;
		private DataFormattingSettings dataFormattingSettings1DBarcode;
		private System.Windows.Forms.PictureBox pictureBoxDM;
		private System.Windows.Forms.PictureBox pictureBoxQR;
		private System.Windows.Forms.PictureBox pictureBox1D;

		private System.Windows.Forms.PictureBox pictureBoxDecoder;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Symbology icon picture boxes; the selection handler hides every entry.
		/// </summary>
		private ArrayList icons = new ArrayList();
		private string mMenuItemName;
		/// <summary>
		/// When true, the Decoder entry is offered in the combo box; set by AddSecret and cleared
		/// by RemoveSecret.
		/// </summary>
		private bool developerMode = false;

		public DataFormattingPane()
		{
			InitializeComponent();

			string name = UIResources.GetString("DataFormattingPaneName");
			this.mMenuItemName = name;
			this.Text = name;
			this.Name = UIResources.GetString("DataFormattingPaneNameEnglish");

			// Dialogs are keyed by the dialog's Text, while other methods look the dialog up by
			// the PSREDialogName resource string, so those lookups succeed only when the two
			// strings match; otherwise those steps are skipped.
			this.Dialogs = new Hashtable();
			PSREDialog dialog = new PSREDialog();
			dialog.comboBoxPSREChanged+=new EventHandler(dialog_comboBoxPSREChanged);
			this.Dialogs.Add(dialog.Text,dialog);
		}
		public override void SetLanguage()
		{
			string name = UIResources.GetString("DataFormattingPaneName");
			this.mMenuItemName = name;
			this.Text = name;
			this.Name = UIResources.GetString("DataFormattingPaneNameEnglish");

			// The dialog's Text can change with the language, so the PSRE dialog is taken out of
			// the table and added back under its new Text.
			PSREDialog dialog = null;
			foreach(PaneDialogBase thisdialog in this.Dialogs.Values)
				if (thisdialog is PSREDialog)
				{
					dialog = thisdialog as PSREDialog;
					dialog.SetLanguage();
				}
			this.Dialogs.Clear();
			this.Dialogs.Add(dialog.Text,dialog);

			this.labelSetups.Text	= UIResources.GetString("lblSymbology");

			this.dataFormattingSettingsDataMatrix.SetLanguage();
			this.dataFormattingSettingsQRCode.SetLanguage();
			this.dataFormattingSettings1DBarcode.SetLanguage();
			this.dataFormattingSettingsDecoder.SetLanguage();

			// Saved before the list is cleared, so the same position can be restored after the
			// names are rebuilt.
			int selectedIndex = this.comboBoxCodeType.SelectedIndex;

			this.comboBoxCodeType.BeginUpdate();
			this.comboBoxCodeType.Items.Clear();

			string[] names;
			if (developerMode == true)
			{
				names = new string[]{ UIResources.GetString("gbDataMatrix"), 
										UIResources.GetString("gbQR"), 
										UIResources.GetString("gb1DBarcode"), 
										UIResources.GetString("gbDecoder") };
			}
			else
			{
				names = new string[]{ UIResources.GetString("gbDataMatrix"), 
										UIResources.GetString("gbQR"), 
										UIResources.GetString("gb1DBarcode")								 
									};
			}
			// Drops names whose control was not mapped by Init, so each combo index still points
			// at the right control in indexToControl.
			names = MappedNames(names);

			for (int i = 0; i < names.Length; i++)
				this.comboBoxCodeType.Items.Add(names[i]);
			this.comboBoxCodeType.EndUpdate();

			// Keeps the old selection if it still exists, else falls back to the first entry; for
			// example, index 3 with only three entries becomes 0.
			if (selectedIndex < this.comboBoxCodeType.Items.Count)
				this.comboBoxCodeType.SelectedIndex = selectedIndex;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataFormattingPane));
			this.panelDataFormattingSettings = new System.Windows.Forms.Panel();
			this.dataFormattingSettingsQRCode = new DataFormattingSettings();
			this.dataFormattingSettingsDataMatrix = new DataFormattingSettings();
			this.dataFormattingSettings1DBarcode = new DataFormattingSettings();
			this.dataFormattingSettingsDecoder = new DataFormattingSettings();
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelSetups = new System.Windows.Forms.Panel();
			this.pictureBox1D = new System.Windows.Forms.PictureBox();
			this.pictureBoxQR = new System.Windows.Forms.PictureBox();
			this.pictureBoxDM = new System.Windows.Forms.PictureBox();
			this.labelSetups = new System.Windows.Forms.Label();
			this.comboBoxCodeType = new System.Windows.Forms.ComboBox();
			this.pictureBoxDecoder = new System.Windows.Forms.PictureBox();
			this.panelDataFormattingSettings.SuspendLayout();
			this.panelBack.SuspendLayout();
			this.panelSetups.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDataFormattingSettings
			// 
			this.panelDataFormattingSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.dataFormattingSettingsQRCode,
			this.dataFormattingSettingsDataMatrix,
			this.dataFormattingSettings1DBarcode,
			this.dataFormattingSettingsDecoder});
			this.panelDataFormattingSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDataFormattingSettings.Location = new System.Drawing.Point(0, 48);
			this.panelDataFormattingSettings.Name = "panelDataFormattingSettings";
			this.panelDataFormattingSettings.Size = new System.Drawing.Size(464, 560);
			this.panelDataFormattingSettings.TabIndex = 3;
			// 
			// dataFormattingSettingsQRCode
			// 
			this.dataFormattingSettingsQRCode.Advanced = false;
			this.dataFormattingSettingsQRCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataFormattingSettingsQRCode.Location = new System.Drawing.Point(0, 0);
			this.dataFormattingSettingsQRCode.Name = "dataFormattingSettingsQRCode";
			this.dataFormattingSettingsQRCode.Size = new System.Drawing.Size(464, 560);
			this.dataFormattingSettingsQRCode.TabIndex = 1;
			// 
			// dataFormattingSettingsDataMatrix
			// 
			this.dataFormattingSettingsDataMatrix.Advanced = false;
			this.dataFormattingSettingsDataMatrix.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataFormattingSettingsDataMatrix.Location = new System.Drawing.Point(0, 0);
			this.dataFormattingSettingsDataMatrix.Name = "dataFormattingSettingsDataMatrix";
			this.dataFormattingSettingsDataMatrix.Size = new System.Drawing.Size(464, 560);
			this.dataFormattingSettingsDataMatrix.TabIndex = 0;
			// 
			// dataFormattingSettings1DBarcode
			// 
			this.dataFormattingSettings1DBarcode.Advanced = false;
			this.dataFormattingSettings1DBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataFormattingSettings1DBarcode.Location = new System.Drawing.Point(0, 0);
			this.dataFormattingSettings1DBarcode.Name = "dataFormattingSettings1DBarcode";
			this.dataFormattingSettings1DBarcode.Size = new System.Drawing.Size(464, 560);
			this.dataFormattingSettings1DBarcode.TabIndex = 2;
			// 
			// dataFormattingSettingsDecoder
			// 
			this.dataFormattingSettingsDecoder.Advanced = false;
			this.dataFormattingSettingsDecoder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataFormattingSettingsDecoder.Location = new System.Drawing.Point(0, 0);
			this.dataFormattingSettingsDecoder.Name = "dataFormattingSettingsDecoder";
			this.dataFormattingSettingsDecoder.Size = new System.Drawing.Size(464, 560);
			this.dataFormattingSettingsDecoder.TabIndex = 5;
			// 
			// panelBack
			// 
			this.panelBack.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.panelDataFormattingSettings,
			this.panelSetups});
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 528);
			this.panelBack.TabIndex = 4;
			// 
			// panelSetups
			// 
			this.panelSetups.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pictureBoxDecoder,
			this.pictureBox1D,
			this.pictureBoxQR,
			this.pictureBoxDM,
			this.labelSetups,
			this.comboBoxCodeType});
			this.panelSetups.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSetups.Location = new System.Drawing.Point(0, 0);
			this.panelSetups.Name = "panelSetups";
			this.panelSetups.Size = new System.Drawing.Size(464, 48);
			this.panelSetups.TabIndex = 4;
			// 
			// pictureBox1D
			// 
			this.pictureBox1D.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1D.Image")));
			this.pictureBox1D.Location = new System.Drawing.Point(360, 8);
			this.pictureBox1D.Name = "pictureBox1D";
			this.pictureBox1D.Size = new System.Drawing.Size(60, 30);
			this.pictureBox1D.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1D.TabIndex = 4;
			this.pictureBox1D.TabStop = false;
			this.pictureBox1D.Visible = false;
			// 
			// pictureBoxQR
			// 
			this.pictureBoxQR.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxQR.Image")));
			this.pictureBoxQR.Location = new System.Drawing.Point(360, 8);
			this.pictureBoxQR.Name = "pictureBoxQR";
			this.pictureBoxQR.Size = new System.Drawing.Size(30, 30);
			this.pictureBoxQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxQR.TabIndex = 3;
			this.pictureBoxQR.TabStop = false;
			this.pictureBoxQR.Visible = false;
			// 
			// pictureBoxDM
			// 
			this.pictureBoxDM.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDM.Image")));
			this.pictureBoxDM.Location = new System.Drawing.Point(360, 8);
			this.pictureBoxDM.Name = "pictureBoxDM";
			this.pictureBoxDM.Size = new System.Drawing.Size(30, 30);
			this.pictureBoxDM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDM.TabIndex = 2;
			this.pictureBoxDM.TabStop = false;
			this.pictureBoxDM.Visible = false;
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
			this.comboBoxCodeType.Location = new System.Drawing.Point(144, 16);
			this.comboBoxCodeType.Name = "comboBoxCodeType";
			this.comboBoxCodeType.Size = new System.Drawing.Size(192, 21);
			this.comboBoxCodeType.TabIndex = 0;
			this.comboBoxCodeType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCodeType_SelectedIndexChanged);
			// 
			// pictureBoxDecoder
			// 
			this.pictureBoxDecoder.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDecoder.Image")));
			this.pictureBoxDecoder.Location = new System.Drawing.Point(360, 9);
			this.pictureBoxDecoder.Name = "pictureBoxDecoder";
			this.pictureBoxDecoder.Size = new System.Drawing.Size(60, 30);
			this.pictureBoxDecoder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDecoder.TabIndex = 5;
			this.pictureBoxDecoder.TabStop = false;
			this.pictureBoxDecoder.Visible = false;
			// 
			// DataFormattingPane
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "DataFormattingPane";
			this.Size = new System.Drawing.Size(536, 656);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DataFormattingPane_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelDataFormattingSettings.ResumeLayout(false);
			this.panelBack.ResumeLayout(false);
			this.panelSetups.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initialize the DataFormattingPane with the DataFormatting setups from
		/// the current ManagerBase object.
		/// </summary>
		private void Init()
		{
			// Icons are appended on every call without clearing the list.
			indexToControl.Clear();
			icons.Add(pictureBoxDM);
			icons.Add(pictureBoxQR);
			icons.Add(pictureBox1D);
			icons.Add(pictureBoxDecoder);

			SetupTree dataFormattingSetup = mManager.SetupContainer.MainSetup;
			DataFormattingSettings[] dfsArray = new DataFormattingSettings[]{dataFormattingSettingsDataMatrix,
																				dataFormattingSettingsQRCode,
																				dataFormattingSettings1DBarcode,
																				dataFormattingSettingsDecoder
																			};
			// Paths, titles and controls line up by index, so the i-th control binds to the i-th
			// path and shows the i-th title.
			string[] partPathArray	= new string[]{"/Data Matrix", "/QR" , "/1D Barcode", "/Decoder"};
			string[] titleArray		= new string[]{UIResources.GetString("gbDataMatrix"), 
				UIResources.GetString("gbQR"), UIResources.GetString("gb1DBarcode"), UIResources.GetString("gbDecoder")};

			this.comboBoxCodeType.BeginUpdate();
			this.comboBoxCodeType.Items.Clear();
			for (int i = 0; i < dfsArray.Length; i++)
			{
				DataFormattingSettings dfs = dfsArray[i];
				if(dataFormattingSetup == null || dfs == null)
					return;

				// Only controls whose Init returns true get a combo entry; the map key is the
				// index Items.Add returned. For example, if QR fails, Data Matrix, 1D and Decoder
				// get indexes 0, 1 and 2.
				if(dfs.Init(dataFormattingSetup,partPathArray[i],mManager))
				{
					int addedIndex = 0;
					addedIndex = comboBoxCodeType.Items.Add(titleArray[i]);
					indexToControl.Add(addedIndex,dfs);
				}				
			}
			// Outside developer mode the Decoder title is taken out of the combo box, while its
			// control stays in indexToControl under its old index.
			if (developerMode == false)
				if (this.comboBoxCodeType.Items.Contains(UIResources.GetString("gbDecoder")))
					this.comboBoxCodeType.Items.Remove(UIResources.GetString("gbDecoder"));

			this.comboBoxCodeType.EndUpdate();
			if (this.comboBoxCodeType.Items.Count > 0)
				this.comboBoxCodeType.SelectedIndex = 0;
		}

		private void UnInit()
		{
			DataFormattingSettings[] dfsArray = new DataFormattingSettings[]{dataFormattingSettingsDataMatrix,
																				dataFormattingSettingsQRCode,
																				dataFormattingSettings1DBarcode,
																				dataFormattingSettingsDecoder};
			string[] partPathArray = new string[]{"/Data Matrix", "/QR","/1D Barcode", "/Decoder"};
			for (int i = 0; i < dfsArray.Length; i++)
			{
				DataFormattingSettings dfs = dfsArray[i];
				// Each control is released from its path with a null setup, using the manager
				// still stored in mManager.
				dfs.UnInit(null,partPathArray[i],mManager);
			}

		}

		private void comboBoxCodeType_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = this.comboBoxCodeType.SelectedIndex;
			// Looks the control up by the combo index; the index must be a key that Init added.
			DataFormattingSettings dfs = (DataFormattingSettings) indexToControl[index];

			// Hides every mapped control, then shows the selected one, so exactly one mapped
			// control is visible after each change.
			foreach (DataFormattingSettings setup in indexToControl.Values)
				setup.Visible = false;
			dfs.Visible = true;

			for (int i = 0; i < icons.Count; i++)
				((PictureBox)icons[i]).Visible = false;
			// Pushes the new index to the PSRE dialog so its page follows the combo box.
			if (this.Dialogs.Contains(UIResources.GetString("PSREDialogName")))
				((PSREDialog)this.Dialogs[UIResources.GetString("PSREDialogName")]).TabPage=index;
		}

		private void DataFormattingPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Places panelBack 8 pixels below the title area, takes the width from the widest
			// child, and fixes the pane and panelBack height at 630.
			this.AutoScroll = false;
			int dataTop = this.GetTitleBottom();

			panelBack.Location=new Point(0,dataTop+8);
			int paneWidth = GetLargestRightValue(this);
			int paneHeight = GetLargestBottomValue(this);

			this.Size = new System.Drawing.Size(paneWidth,630);
			panelBack.Height = 630;
		}

		/// <summary>
		/// Gets the name that will appear on the Pane List menu
		/// </summary>
		public override string MenuItemName
		{
			get {return mMenuItemName;}
		}

		/// <summary>
		/// Gets or sets a reference to the ManagerBase object
		/// </summary>
		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Modem from teh MVC pattern.")
			 ]
		public override ManagerBase Manager 
		{
			get {return mManager;}
			set 
			{
				// A non-null manager is stored and bound only when it has a SetupContainer; a null
				// value unbinds the controls but leaves the old reference in mManager.
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (this.mManager != null)
				{
					UnInit();
				}
			}
		}

		[Category("Layout"), Description("This is the dockstyle that the pane was designed to have"),
			 Browsable(true)]
		public override DockStyle RecommendedDockStyle 
		{							
			get {return DockStyle.None;}
		}

		#region Manage Ctrl + C + X + V

		[Browsable(false), ReadOnly(true),Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// Does nothing while the pane is hidden or any of its dialogs is visible; otherwise
			// the call goes to all four controls, shown or not.
			if (!Visible)
				return;
			if (this.Dialogs != null)
				foreach(PaneDialogBase dialog in this.Dialogs.Values)
					if (dialog.Visible)
						return;
			this.dataFormattingSettings1DBarcode.Cut();
			this.dataFormattingSettingsDataMatrix.Cut();
			this.dataFormattingSettingsQRCode.Cut();
			this.dataFormattingSettingsDecoder.Cut();
		}

		[ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), 
			 Browsable(false)
		 ]
		public override void Copy()
		{
			// Same guards as Cut: skipped while the pane is hidden or a dialog is open.
			if (!Visible)
				return;
			if (this.Dialogs != null)
				foreach(PaneDialogBase dialog in this.Dialogs.Values)
					if (dialog.Visible)
						return;
			this.dataFormattingSettings1DBarcode.Copy();
			this.dataFormattingSettingsDataMatrix.Copy();
			this.dataFormattingSettingsQRCode.Copy();
			this.dataFormattingSettingsDecoder.Copy();
		}

		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			// Same guards as Cut: skipped while the pane is hidden or a dialog is open.
			if (!Visible)
				return;
			if (this.Dialogs != null)
				foreach(PaneDialogBase dialog in this.Dialogs.Values)
					if (dialog.Visible)
						return;
			this.dataFormattingSettings1DBarcode.Paste();
			this.dataFormattingSettingsDataMatrix.Paste();
			this.dataFormattingSettingsQRCode.Paste();
			this.dataFormattingSettingsDecoder.Paste();			
		}
		#endregion

		[Category("Appearance"), Description("This is the Image of the pane as it shold appear in the applications menu")]
		public override bool Advanced
		{
			get
			{
				// The Data Matrix control alone answers the getter; the setter keeps all four
				// controls equal, so it stands for all of them.
				return this.dataFormattingSettingsDataMatrix.Advanced;
			}
			set
			{
				this.dataFormattingSettingsDataMatrix.Advanced = value;
				this.dataFormattingSettingsQRCode.Advanced = value;
				this.dataFormattingSettings1DBarcode.Advanced = value;
				this.dataFormattingSettingsDecoder.Advanced = value;
			}
		}

		private void dialog_comboBoxPSREChanged(object sender, EventArgs e)
		{
			// Mirrors the dialog's page into the combo selection, which then runs the selection
			// handler for that index.
			if (this.Dialogs.Contains(UIResources.GetString("PSREDialogName")))
				this.comboBoxCodeType.SelectedIndex = ((PSREDialog)this.Dialogs[UIResources.GetString("PSREDialogName")]).TabPage;
		}
		public int TabPage
		{
			get {return this.comboBoxCodeType.SelectedIndex;}
			set
			{
				// Only indexes 0 to 2 that the combo box holds are accepted. The decoder index, 3,
				// is ignored here.
				if(value > -1 && value < 3 && value < this.comboBoxCodeType.Items.Count)
					this.comboBoxCodeType.SelectedIndex=value;
			}
		}

		/// <summary>
		/// Keeps only the names whose settings control is in indexToControl, so the combo box
		/// indexes match the map. The names are in the order Data Matrix, QR, 1D, Decoder.
		/// </summary>
		private string[] MappedNames(string[] names)
		{
			DataFormattingSettings[] dfsArray = new DataFormattingSettings[]{dataFormattingSettingsDataMatrix,
																				dataFormattingSettingsQRCode,
																				dataFormattingSettings1DBarcode,
																				dataFormattingSettingsDecoder};
			// With an empty map (before Init), the names are returned unchanged. For example, a
			// map holding the Data Matrix and 1D controls turns [Data Matrix, QR, 1D] into [Data
			// Matrix, 1D].
			if (indexToControl.Count == 0)
				return names;
			ArrayList mapped = new ArrayList();
			// Indexes into dfsArray by name position, so names must not hold more than four
			// entries and must keep the Data Matrix, QR, 1D, Decoder order.
			for (int i = 0; i < names.Length; i++)
				if (indexToControl.ContainsValue(dfsArray[i]))
					mapped.Add(names[i]);
			return (string[])mapped.ToArray(typeof(string));
		}

		public void Clear()
		{
			this.dataFormattingSettings1DBarcode.Clear();
			this.dataFormattingSettingsDataMatrix.Clear();
			this.dataFormattingSettingsQRCode.Clear();
			this.dataFormattingSettingsDecoder.Clear();
		}

		public void AddSecret()
		{
			// Sets the flag before rebuilding so a later SetLanguage keeps the Decoder entry; the
			// list is rebuilt with all four names and the PSRE dialog is told to match.
			developerMode = true;
			int selectedIndex = this.comboBoxCodeType.SelectedIndex;

			this.comboBoxCodeType.BeginUpdate();
			this.comboBoxCodeType.Items.Clear();

			string[] names =  new string[]{ UIResources.GetString("gbDataMatrix"), 
										UIResources.GetString("gbQR"), 
										UIResources.GetString("gb1DBarcode"), 
										UIResources.GetString("gbDecoder") };
			names = MappedNames(names);

			for (int i = 0; i < names.Length; i++)
				this.comboBoxCodeType.Items.Add(names[i]);
			this.comboBoxCodeType.EndUpdate();
			if (selectedIndex < this.comboBoxCodeType.Items.Count)
				this.comboBoxCodeType.SelectedIndex = selectedIndex;
			else
				comboBoxCodeType.SelectedIndex = 0;
			if (this.Dialogs.Contains(UIResources.GetString("PSREDialogName")))
				((PSREDialog)this.Dialogs[UIResources.GetString("PSREDialogName")]).AddSecret();
		}

		public void RemoveSecret()
		{
			// Clears the flag and rebuilds the list with only the first three names; a selection
			// past the new end falls back to index 0.
			developerMode = false;
			int selectedIndex = this.comboBoxCodeType.SelectedIndex;
			this.comboBoxCodeType.BeginUpdate();
			this.comboBoxCodeType.Items.Clear();

			string[] names = new string[]{ UIResources.GetString("gbDataMatrix"), 
										UIResources.GetString("gbQR"), 
										UIResources.GetString("gb1DBarcode")								 
									};

			names = MappedNames(names);
			for (int i = 0; i < names.Length; i++)
				this.comboBoxCodeType.Items.Add(names[i]);
			this.comboBoxCodeType.EndUpdate();

			if (selectedIndex < this.comboBoxCodeType.Items.Count)
				this.comboBoxCodeType.SelectedIndex = selectedIndex;
			else
				comboBoxCodeType.SelectedIndex = 0;
			if (this.Dialogs.Contains(UIResources.GetString("PSREDialogName")))
				((PSREDialog)this.Dialogs[UIResources.GetString("PSREDialogName")]).RemoveSecret();
		}


	}
}
