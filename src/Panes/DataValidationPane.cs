/*
 * Lets the user pick a symbology from a combo box and shows the matching one of three stacked
 * ValidationSettings controls. Assigning a non-null Manager runs Init, which binds each control to
 * a setup path under the manager's main setup. A control's display name is added to the combo only
 * when its binding succeeds, and indexToControl records which control each combo position belongs
 * to. Choosing a combo item hides every bound control and shows the chosen one. Setting Manager to
 * null runs UnInit, and Cut, Copy and Paste are passed on to all three controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class DataValidationPane : PaneBase
	{
		/// <summary>
		/// Maps a combo item position (boxed int) to its ValidationSettings control. Only controls
		/// whose Init succeeded get an entry, so positions can differ from array order: if the QR
		/// control fails to bind, position 1 maps to the UPC control.
		/// </summary>
		Hashtable indexToControl = new Hashtable();

		#region Designer Code

		System.Windows.Forms.Panel panelBack;
		System.Windows.Forms.Panel panelValidationSettings;
		/// <summary>
		/// The three settings controls share location (0,48) and overlap, so visibility alone
		/// decides which one is seen.
		/// </summary>
		ValidationSettings validationSettingsDataMatrix;
		ValidationSettings validationSettingsQRCode;
		ValidationSettings validationSettingsUPC;
		private System.Windows.Forms.Panel panelSetups;
		private System.Windows.Forms.Label labelSetups;
		private System.Windows.Forms.ComboBox comboBoxCodeType;

		private System.ComponentModel.Container components = null;

		public DataValidationPane()
		{
			InitializeComponent();
			string sText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataValidationPaneName");
			mMenuItemName = sText;
			this.Text = sText;
			// Text and the menu name use the localized resource, while Name takes the English
			// variant.
			this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataValidationPaneNameEnglish");
		}

		public override void SetLanguage()
		{
			string sText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataValidationPaneName");
			mMenuItemName = sText;
			this.Text = sText;
			this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataValidationPaneNameEnglish");
			// SetLanguage also relabels the combo caption and passes the language change to each
			// settings control.
			this.labelSetups.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblSymbology");

			this.validationSettingsUPC.SetLanguage();
			this.validationSettingsQRCode.SetLanguage();
			this.validationSettingsDataMatrix.SetLanguage();
		}

		protected override void Dispose(bool disposing)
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

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataValidationPane));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelValidationSettings = new System.Windows.Forms.Panel();
			this.panelSetups = new System.Windows.Forms.Panel();
			this.labelSetups = new System.Windows.Forms.Label();
			this.comboBoxCodeType = new System.Windows.Forms.ComboBox();
			this.validationSettingsDataMatrix = new Cognex.GalnoRia.DataMan.UI.Panes.ValidationSettings();
			this.validationSettingsQRCode = new Cognex.GalnoRia.DataMan.UI.Panes.ValidationSettings();
			this.validationSettingsUPC = new Cognex.GalnoRia.DataMan.UI.Panes.ValidationSettings();
			this.panelBack.SuspendLayout();
			this.panelValidationSettings.SuspendLayout();
			this.panelSetups.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelValidationSettings);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(432, 592);
			this.panelBack.TabIndex = 0;
			// 
			// panelValidationSettings
			// 
			this.panelValidationSettings.Controls.Add(this.panelSetups);
			this.panelValidationSettings.Controls.Add(this.validationSettingsDataMatrix);
			this.panelValidationSettings.Controls.Add(this.validationSettingsQRCode);
			this.panelValidationSettings.Controls.Add(this.validationSettingsUPC);
			this.panelValidationSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelValidationSettings.Location = new System.Drawing.Point(0, 0);
			this.panelValidationSettings.Name = "panelValidationSettings";
			this.panelValidationSettings.Size = new System.Drawing.Size(432, 592);
			this.panelValidationSettings.TabIndex = 10;
			// 
			// panelSetups
			// 
			this.panelSetups.Controls.Add(this.labelSetups);
			this.panelSetups.Controls.Add(this.comboBoxCodeType);
			this.panelSetups.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSetups.Location = new System.Drawing.Point(0, 0);
			this.panelSetups.Name = "panelSetups";
			this.panelSetups.Size = new System.Drawing.Size(432, 48);
			this.panelSetups.TabIndex = 9;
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
			// validationSettingsDataMatrix
			// 
			this.validationSettingsDataMatrix.Location = new System.Drawing.Point(0, 48);
			this.validationSettingsDataMatrix.Name = "validationSettingsDataMatrix";
			this.validationSettingsDataMatrix.Size = new System.Drawing.Size(416, 552);
			this.validationSettingsDataMatrix.TabIndex = 7;
			// 
			// validationSettingsQRCode
			// 
			this.validationSettingsQRCode.Location = new System.Drawing.Point(0, 48);
			this.validationSettingsQRCode.Name = "validationSettingsQRCode";
			this.validationSettingsQRCode.Size = new System.Drawing.Size(416, 552);
			this.validationSettingsQRCode.TabIndex = 6;
			// 
			// validationSettingsUPC
			// 
			this.validationSettingsUPC.Location = new System.Drawing.Point(0, 48);
			this.validationSettingsUPC.Name = "validationSettingsUPC";
			this.validationSettingsUPC.Size = new System.Drawing.Size(424, 552);
			this.validationSettingsUPC.TabIndex = 5;
			// 
			// DataValidationPane
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "DataValidationPane";
			this.Size = new System.Drawing.Size(432, 624);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelValidationSettings.ResumeLayout(false);
			this.panelSetups.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Read the settings from data manager and initialize all controls.
		/// </summary>
		void Init()
		{
			// Returns before clearing anything, so an earlier combo list and mapping stay as they
			// were when the manager or its setup is missing.
			if ((mManager == null) || (mManager.SetupContainer == null) || (mManager.SetupContainer.MainSetup == null))
				return;

			this.indexToControl.Clear();
			SetupTree root = mManager.SetupContainer.MainSetup;

			ValidationSettings[] vsArray = new ValidationSettings[]{	validationSettingsDataMatrix,
																		validationSettingsQRCode,
																		validationSettingsUPC};

			// Setup paths run parallel to vsArray by index. UnInit repeats the same list, so the
			// two orders must match.
			string[] codeValidationMatrix = new string[]{	@"/Data Matrix",
															@"/QR",
															@"/1D Barcode"};

			// Display names line up with the paths by index. Only the 1D entry differs from its
			// setup path.
			string[] displayNames = new string[]{	@"/Data Matrix",
													@"/QR",
													@"/1D / Stacked / Postal"};

			comboBoxCodeType.BeginUpdate();
			comboBoxCodeType.Items.Clear();

			for(int i = 0; i < vsArray.Length; i++)
			{
				ValidationSettings currVerSetting = vsArray[i];
				if(root == null || currVerSetting == null)
					return;

				if(currVerSetting.Init(root, codeValidationMatrix[i], mManager))
				{
					// Substring drops the leading slash, so "/QR" becomes "QR". Items.Add returns
					// the new item's position, which becomes the mapping key.
					int position = this.comboBoxCodeType.Items.Add(displayNames[i].Substring(1, displayNames[i].Length - 1));
					indexToControl.Add(position, currVerSetting);
				}
			}
			comboBoxCodeType.EndUpdate();

			// Items.Clear reset the selection to -1, so setting 0 raises SelectedIndexChanged and
			// shows the first bound control.
			if(comboBoxCodeType.Items.Count > 0)
				this.comboBoxCodeType.SelectedIndex = 0;
		}

		/// <summary>
		/// Release the settings of all controls from the data manager.
		/// </summary>
		void UnInit()
		{
			ValidationSettings[] vsArray = new ValidationSettings[]{	validationSettingsDataMatrix,
																		validationSettingsQRCode,
																		validationSettingsUPC};

			string[] codeValidationMatrix = new string[]{	@"/Data Matrix",
															@"/QR",
															@"/1D Barcode"};

			for(int i = 0; i < vsArray.Length; i++)
			{
				ValidationSettings currVerSetting = vsArray[i];
				// Passes a null root and runs for every control, including any whose Init did not
				// succeed.
				currVerSetting.UnInit(null, codeValidationMatrix[i], mManager);
			}
		}

		private void comboBoxCodeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Make sure the proper validation settings are displayed
			int index = comboBoxCodeType.SelectedIndex;
			ValidationSettings selectedControl = (ValidationSettings)this.indexToControl[index];

			// Hides every mapped control first so that only the selected one stays visible.
			foreach(ValidationSettings c in indexToControl.Values)
				c.Visible = false;

			selectedControl.Visible = true;
		}

		#region Public API
		public int TabPage
		{
			get
			{
				return this.comboBoxCodeType.SelectedIndex;
			}
			set
			{
				// Values outside 0..2 or past the current item count are ignored rather than
				// raising from SelectedIndex.
				if(-1 < value && value < 3 && value < comboBoxCodeType.Items.Count)
					this.comboBoxCodeType.SelectedIndex = value;
			}
		}

		#region overrides
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[BrowsableAttribute(false)]
		[ReadOnly(true)]
		public override void Cut()
		{
			// Does nothing while the pane is hidden or while any of its dialogs is visible.
			// Otherwise all three controls get the call, not just the one shown.
			if (!Visible)
			{
				return;
			}

			if (null != this.Dialogs)
			{
				foreach (PaneDialogBase dialog in this.Dialogs.Values)
				{
					if (dialog.Visible)
					{
						return;
					}
				}
			}

			this.validationSettingsUPC.Cut();
			this.validationSettingsDataMatrix.Cut();
			this.validationSettingsQRCode.Cut();
		}

		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[BrowsableAttribute(false)]
		[ReadOnly(true)]
		public override void Copy()
		{
			// Uses the same guard as Cut: the pane must be visible and no dialog may be showing.
			if (!Visible)
			{
				return;
			}

			if (null != this.Dialogs)
			{
				foreach (PaneDialogBase dialog in this.Dialogs.Values)
				{
					if (dialog.Visible)
					{
						return;
					}
				}
			}

			this.validationSettingsUPC.Copy();
			this.validationSettingsDataMatrix.Copy();
			this.validationSettingsQRCode.Copy();

		}

		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[BrowsableAttribute(false)]
		[ReadOnly(true)]
		public override void Paste()
		{
			// Uses the same guard as Cut and Copy before it passes the call to all three controls.
			if (!Visible)
			{
				return;
			}

			if (null != Dialogs)
			{
				foreach (PaneDialogBase dialog in Dialogs.Values)
				{
					if (dialog.Visible)
					{
						return;
					}
				}
			}
			this.validationSettingsUPC.Paste();
			this.validationSettingsDataMatrix.Paste();
			this.validationSettingsQRCode.Paste();

		}


		/// <summary>
		/// Only stored and returned; nothing in this pane reads it.
		/// </summary>
		bool mAdvanced = false;
		/// <summary>
		/// Panes can be shown in more or less detail depending on what the user
		/// wants to see. When the user selects tho "advanced mode" all panes 
		/// are in their advanced mode.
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

		string mMenuItemName;
		[Description("This is the name of the pane as it shold appear in the applications menu")]
		[BrowsableAttribute(true), CategoryAttribute("Appearance")]	
		public override string MenuItemName
		{
			get
			{
				return mMenuItemName;
			}
		}

		Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[BrowsableAttribute(false)]
		[ReadOnly(true)]
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// A non-null value is stored before Init, because Init reads mManager. A null
				// value leaves mManager as it was, so UnInit releases the settings from the
				// manager still held.
				if (null != value)
				{
					this.mManager = value;
					Init();
				}
				else if (null != mManager)
					UnInit();
			}
		}


		[Description("This is the dockstyle that the pane was designed to have")]
		[BrowsableAttribute(true),CategoryAttribute("Layout")]	
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
		{
			get
			{
				// Returns DockStyle.None whatever the pane's state.
				return DockStyle.None;
			}
		}

		public override bool Active
		{
			get
			{
				// Reads the state only from the Data Matrix control, while the setter passes the
				// value to the base class.
				return this.validationSettingsDataMatrix.Active;
			}
			set
			{
				base.Active = value;
			}
		}

		#endregion
		#endregion
	}
}
