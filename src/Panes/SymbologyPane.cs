/*
 * Shows check boxes and radio buttons that mirror symbology-enable settings stored as parameters
 * in the manager's setup, and writes user edits back into those parameters. Assigning Manager
 * first unhooks the previous manager, then, when a setup container exists, InitControlValues looks
 * up each parameter by path. It hides the control of any missing parameter, copies present values
 * into controls and subscribes to ValueChanged so later parameter changes reach the controls.
 * Control events, suppressed by the initializing flag during loading, write into the parameters,
 * force autodiscrimination on, and set the 1D barcode flag when any 1D, stacked or postal box is
 * checked. A second subscription, on the parameters named in each parameter's Show and State
 * expressions, re-evaluates which controls are visible and enabled. The constructor and
 * SetLanguage fill the Dialogs table, keyed by localized title, and the DialogNamesOrdered list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using System.Text.RegularExpressions;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for SymbologyPane.
	/// </summary>
	public class SymbologyPane : PaneBase
	{

		#region Private_Fields
		/// <summary>
		/// Set only through the Manager setter; its SetupContainer.MainSetup.ContentDataObjects
		/// table is the source of every parameter this pane reads or writes.
		/// </summary>
		private ManagerBase mManager;
		private CheckBox checkBoxQRCode;
		private System.Windows.Forms.Panel panelBack;
		private CheckBox checkBoxCode128;
		private CheckBox checkBoxUPCCode;
		#endregion

		/// <summary>
		/// Localized pane name returned by MenuItemName; written by the constructor and again by
		/// SetLanguage.
		/// </summary>
		private string mMenuItemName;
		/// <summary>
		/// Path keys into ContentDataObjects for the 2D group. A lookup that returns null causes
		/// InitControlValues to hide the matching control and log a message.
		/// </summary>
		private string dataMatrixEnabledPathId = "/Decoder/Data Matrix";
		private string qrCodeEnabledPathId = "/Decoder/QR";
		private string usageTypePathId = "/Decoder/Algorithm";

		/// <summary>
		/// Paths for the 1D, stacked and postal groups; most end in "/Enabled", while the four
		/// 4-State entries below name their leaf node directly.
		/// </summary>
		private string code128EnabledPathId = "/1D Barcode/Decoder/Code 128/Enabled";
		private string code39EnabledPathId = "/1D Barcode/Decoder/Code 39/Enabled";
		private string interleaved2of5EnabledPathId = "/1D Barcode/Decoder/Interleaved 2 of 5/Enabled";
		private string pharmacodeEnabledPathId = "/1D Barcode/Decoder/Pharmacode/Enabled";
		private string upcCodeEnabledPathId = "/1D Barcode/Decoder/UPC/EAN/Enabled";
		private string code93EnabledPathId = "/1D Barcode/Decoder/Code 93/Enabled";
		private string codabarEnabledPathId = "/1D Barcode/Decoder/Codabar/Enabled";
		private string pdf417EnabledPathId = "/1D Barcode/Decoder/PDF417/Enabled";
		private string microPDF417EnabledPathId = "/1D Barcode/Decoder/Micro PDF417/Enabled";
		private string rssEnabledPathId = "/1D Barcode/Decoder/RSS/Enabled";
		private string eanUccCompositeEnabledPathId = "/1D Barcode/Decoder/EAN.UCC Composite/Enabled";
		private string postnetEnabledPathId = "/1D Barcode/Decoder/POSTNET/Enabled";
		private string planetEnabledPathId = "/1D Barcode/Decoder/PLANET/Enabled";
		/// <summary>
		/// These four 4-State paths feed the nested panel4StateCode inside the postal group, which
		/// InitControlValues shows or hides separately.
		/// </summary>
		private string japanPostEnabledPathId = "/1D Barcode/Decoder/4 State/Japan Post";
		private string australiaPostEnabledPathId = "/1D Barcode/Decoder/4 State/Australia Post";
		private string upuEnabledPathId = "/1D Barcode/Decoder/4 State/UPU";
		private string uspsOneCodeEnabledPathId = "/1D Barcode/Decoder/4 State/USPS OneCode";

		/// <summary>
		/// These three have no check box of their own: autodiscrimination and the 1D flag are only
		/// written to true, and the license text only gates groupBoxAlgorithm.
		/// </summary>
		private string autoDiscriminationPathId = "/Decoder/Autodiscrimination";
		private string enabledLicensesPathId = "/Info/Software/Enabled licenses";
		private string oneDBarcodeEnabledPathId = "/Decoder/1D Barcode";

		/// <summary>
		/// Drives checkBoxOrientation1D, which sits directly on panelBack outside any group box.
		/// </summary>
		private string orientation1DPathId = "/1D Barcode/Learning/Learn Orientation";

		/// <summary>
		/// Cached parameter objects filled by InitControlValues; each is null when its path is
		/// missing from the setup, and then its control is hidden.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter dataMatrixEnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter qrCodeEnabledParameter;

		/// <summary>
		/// Enumeration whose ValueDescription ("IDMax" or "IDQuick") selects a radio button, while
		/// its Value is written as an index into Items.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter usageTypeParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter code128EnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter code39EnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter interleaved2of5EnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter pharmacodeEnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter upcCodeEnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter code93EnabledParameter;

		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter codabarEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter pdf417EnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter microPDF417EnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter rssEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter eanUccCompositeEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter postnetEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter planetEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter japanPostEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter australiaPostEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter upuEnabledParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter uspsOneCodeEnabledParameter;

		/// <summary>
		/// Set to true at the end of InitControlValues and by every symbology check box handler;
		/// nothing in this class sets it to false.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter autoDiscriminationParameter;

		/// <summary>
		/// Display parameter whose text is searched for "DPM_IDMax" to decide whether
		/// groupBoxAlgorithm is enabled.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter enabledLicensesParameter;
		/// <summary>
		/// Written only with true, by InitControlValues and TurnOn1D, once any 1D, stacked or
		/// postal box is checked; unchecking boxes never clears it.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter oneDBarcodeEnabledParameter;

		/// <summary>
		/// Backs checkBoxOrientation1D; it is loaded after initializing has been cleared, unlike
		/// the symbology parameters.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter orientation1DParameter;
		private System.Windows.Forms.CheckBox checkBoxCode39;
		private System.Windows.Forms.CheckBox checkBoxCode93;
		private System.Windows.Forms.CheckBox checkBoxInterleaved2of5;
		private System.Windows.Forms.CheckBox checkBoxDataMatrix;
		/// <summary>
		/// Each group box is docked inside its own panel so that setting the panel's Visible hides
		/// the whole group at once.
		/// </summary>
		private System.Windows.Forms.Panel panel2D;
		private System.Windows.Forms.GroupBox groupBox2D;
		private System.Windows.Forms.Panel panel1D;
		private System.Windows.Forms.GroupBox groupBox1D;
		/// <summary>
		/// Nested inside groupBox2D; paramToSubscribe_ValueChanged drives this panel, while the
		/// device ID and license checks drive the inner groupBoxAlgorithm.
		/// </summary>
		private System.Windows.Forms.Panel panelAlgorithm;
		private System.Windows.Forms.GroupBox groupBoxAlgorithm;
		private System.Windows.Forms.RadioButton radioButtonIDMax;
		private System.Windows.Forms.RadioButton radioButtonIDQuick;
		private System.Windows.Forms.CheckBox checkBoxOrientation1D;
		private System.Windows.Forms.CheckBox checkBoxCodabar;
		private CheckBox checkBoxPharmacode;
		private Panel panelStacked;
		private GroupBox groupBoxStacked;
		private CheckBox checkBoxPDF417;
		private CheckBox checkBoxMicroPDF417;
		private CheckBox checkBoxRSS;
		private CheckBox checkBoxEANUCCComposite;
		private Panel panelPostal;
		private GroupBox groupBoxPostal;
		private CheckBox checkBoxUSPSOneCode;
		private CheckBox checkBoxPostnet;
		private CheckBox checkBoxPlanet;
		private CheckBox checkBoxJapanPost;
		private CheckBox checkBoxAustraliaPost;
		private CheckBox checkBoxUPU;
		/// <summary>
		/// Nested inside groupBoxPostal at its right side; shown only when at least one 4-State
		/// parameter exists.
		/// </summary>
		private Panel panel4StateCode;
		private GroupBox groupBox4StateCode;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True while InitControlValues copies parameter values into check boxes, so the symbology
		/// CheckedChanged handlers return at once instead of writing back and forcing
		/// autodiscrimination. The radio button and orientation handlers do not consult it.
		/// </summary>
		private bool initializing = false;
		/// <summary>
		/// Stored and returned by Advanced; nothing else in this class reads it.
		/// </summary>
		private bool mAdvanced = false;

		/// <summary>
		/// Builds the controls, sets localized and English names, then creates twelve property
		/// dialogs, each keyed in Dialogs by its localized Text and listed by name in
		/// DialogNamesOrdered.
		/// </summary>
		public SymbologyPane()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Text takes the localized name shown to users, while Name takes the English string
			// from the matching "...English" resource key.
			string localizedName = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("SymbologyPaneName");
			mMenuItemName = localizedName;
			this.Text = localizedName;
			this.Name = UIResources.GetString("SymbologyPaneNameEnglish");

			// Generate Dialogs dynamically, and list them in the ordered list.
			Dialogs = new System.Collections.Hashtable();
			// Holds the display order of dialog names; Dialogs is a Hashtable and keeps no order
			// of its own.
			DialogNamesOrdered = new ArrayList();

			DataMatrixDialog dataMatrixDialog = new DataMatrixDialog();
			// TitleText and Text receive the same localized string, and Text becomes the Dialogs
			// key, so two dialogs with equal localized titles would make Hashtable.Add throw an
			// ArgumentException.
			dataMatrixDialog.TitleText = dataMatrixDialog.Text = UIResources.GetString("DataMatrixProperties");
			dataMatrixDialog.Name = UIResources.GetString("DataMatrixPropertiesEnglish");
			this.Dialogs.Add(dataMatrixDialog.Text, dataMatrixDialog);
			// The first four dialogs are appended to the ordered list as they are created; the
			// later ones are appended in a separate block at the end.
			DialogNamesOrdered.Add(dataMatrixDialog.Text);

			QRDialog QRCodeDialog = new QRDialog();
			QRCodeDialog.TitleText = QRCodeDialog.Text = UIResources.GetString("QrCodeProperties");
			QRCodeDialog.Name = UIResources.GetString("QrCodePropertiesEnglish");
			this.Dialogs.Add(QRCodeDialog.Text, QRCodeDialog);
			DialogNamesOrdered.Add(QRCodeDialog.Text);

			SymbologySettingsDialog1D symbologySettingsDialog1D = new SymbologySettingsDialog1D();
			symbologySettingsDialog1D.TitleText = symbologySettingsDialog1D.Text = UIResources.GetString("SymbologySettingsDialog1DName");
			symbologySettingsDialog1D.Name = UIResources.GetString("SymbologySettingsDialog1DNameEnglish");
			this.Dialogs.Add(symbologySettingsDialog1D.Text, symbologySettingsDialog1D);
			DialogNamesOrdered.Add(symbologySettingsDialog1D.Text);

			Code128Dialog code128Dialog = new Code128Dialog();
			code128Dialog.TitleText = code128Dialog.Text = UIResources.GetString("Code128Properties");
			code128Dialog.Name = UIResources.GetString("Code128PropertiesEnglish");
			this.Dialogs.Add(code128Dialog.Text, code128Dialog);
			DialogNamesOrdered.Add(code128Dialog.Text);

			Code39Dialog code39Dialog = new Code39Dialog();
			code39Dialog.TitleText = code39Dialog.Text = UIResources.GetString("Code39Properties");
			code39Dialog.Name = UIResources.GetString("Code39PropertiesEnglish");
			// Added to Dialogs now, but its name goes into DialogNamesOrdered only later, after
			// the UPC entry.
			this.Dialogs.Add(code39Dialog.Text, code39Dialog);

			Code93Dialog code93Dialog = new Code93Dialog();
			code93Dialog.TitleText = code93Dialog.Text = UIResources.GetString("Code93Properties");
			code93Dialog.Name = UIResources.GetString("Code93PropertiesEnglish");
			this.Dialogs.Add(code93Dialog.Text, code93Dialog);

			Interleaved2of5Dialog interleaved2of5Dialog = new Interleaved2of5Dialog();
			interleaved2of5Dialog.TitleText = interleaved2of5Dialog.Text = UIResources.GetString("Interleaved2of5Properties");
			interleaved2of5Dialog.Name = UIResources.GetString("Interleaved2of5PropertiesEnglish");
			this.Dialogs.Add(interleaved2of5Dialog.Text, interleaved2of5Dialog);


			CodabarDialog codabarDialog = new CodabarDialog();
			codabarDialog.TitleText = codabarDialog.Text = UIResources.GetString("CodabarProperties");
			codabarDialog.Name = UIResources.GetString("CodabarPropertiesEnglish");
			this.Dialogs.Add(codabarDialog.Text, codabarDialog);

			// The variable reuses the class name UPCDialog, so inside this method that name refers
			// to the instance.
			UPCDialog UPCDialog = new UPCDialog();
			UPCDialog.TitleText = UPCDialog.Text = UIResources.GetString("UpcProperties");
			UPCDialog.Name = UIResources.GetString("UpcPropertiesEnglish");
			this.Dialogs.Add(UPCDialog.Text, UPCDialog);

			RSSDialog rssDialog = new RSSDialog();
			rssDialog.TitleText = rssDialog.Text = UIResources.GetString("RSSPropertiesDialogName");
			rssDialog.Name = UIResources.GetString("RSSPropertiesDialogNameEnglish");
			this.Dialogs.Add(rssDialog.Text, rssDialog);

			EANUCCDialog eanuccDialog = new EANUCCDialog();
			eanuccDialog.TitleText = eanuccDialog.Text = UIResources.GetString("EANUCCCompositePropertiesDialogName");
			eanuccDialog.Name = UIResources.GetString("EANUCCCompositePropertiesDialogNameEnglish");
			this.Dialogs.Add(eanuccDialog.Text, eanuccDialog);

			// One PostalDialog covers the postal settings, although the variable carries the
			// Postnet name.
			PostalDialog postnetDialog = new PostalDialog();
			postnetDialog.TitleText = postnetDialog.Text = UIResources.GetString("PostalPropertiesDialogName");
			postnetDialog.Name = UIResources.GetString("PostalPropertiesDialogNameEnglish");
			this.Dialogs.Add(postnetDialog.Text, postnetDialog);

			// Final order of the twelve names: Data Matrix, QR, 1D settings, Code 128, UPC, Code
			// 39, Code 93, Interleaved 2 of 5, Codabar, RSS, EAN.UCC, postal. This puts UPC ahead
			// of Code 39 even though it was created later.
			DialogNamesOrdered.Add(UPCDialog.Text);
			DialogNamesOrdered.Add(code39Dialog.Text);
			DialogNamesOrdered.Add(code93Dialog.Text);
			DialogNamesOrdered.Add(interleaved2of5Dialog.Text);
			DialogNamesOrdered.Add(codabarDialog.Text);
			DialogNamesOrdered.Add(rssDialog.Text);
			DialogNamesOrdered.Add(eanuccDialog.Text);
			DialogNamesOrdered.Add(postnetDialog.Text);
		}

		/// <summary>
		/// Reloads every localized string after a language switch: pane name, each dialog's title
		/// and name, and every caption. It rebuilds Dialogs because its keys are the old localized
		/// titles.
		/// </summary>
		public override void SetLanguage()
		{
			//Set the Localalized name of this pane
			string localizedName = UIResources.GetString("SymbologyPaneName");
			// Same resource keys as the constructor, so MenuItemName, Text and Name stay
			// consistent.
			mMenuItemName = localizedName;
			this.Text = localizedName;
			this.Name = UIResources.GetString("SymbologyPaneNameEnglish");

			// One local per dialog type collects the instances found while enumerating Dialogs.
			// The table can then be cleared and refilled, which cannot happen inside the loop
			// itself. The refill below relies on all twelve constructor dialogs being present,
			// since a type not found leaves its local null.
			DataMatrixDialog dataMatrixDialog = null;
			QRDialog QRCodeDialog = null;
			SymbologySettingsDialog1D symbologySettingsDialog1D = null;
			Code128Dialog code128Dialog = null;
			Code39Dialog code39Dialog = null;
			Code93Dialog code93Dialog = null;
			UPCDialog UPCDialog = null; ;
			Interleaved2of5Dialog interleaved2of5Dialog = null;
			CodabarDialog codabarDialog = null;
			RSSDialog rssDialog = null;
			EANUCCDialog eanuccDialog = null;
			PostalDialog postnetDialog = null;

			//Set the localized names of all dialogs owned by this pane  
			foreach (PaneDialogBase dialog in this.Dialogs.Values)
			{


				// Each branch casts the dialog, renames it with the same resource keys the
				// constructor used, and lets it relocalize its own controls through its
				// SetLanguage.
				if (dialog is DataMatrixDialog)
				{
					dataMatrixDialog = dialog as DataMatrixDialog;
					dataMatrixDialog.TitleText = dataMatrixDialog.Text = UIResources.GetString("DataMatrixProperties");
					dataMatrixDialog.Name = UIResources.GetString("DataMatrixPropertiesEnglish");
					dataMatrixDialog.SetLanguage();

				}
				else if (dialog is QRDialog)
				{
					QRCodeDialog = dialog as QRDialog;
					QRCodeDialog.TitleText = QRCodeDialog.Text = UIResources.GetString("QrCodeProperties");
					QRCodeDialog.Name = UIResources.GetString("QrCodePropertiesEnglish");
					QRCodeDialog.SetLanguage();
				}
				else if (dialog is SymbologySettingsDialog1D)
				{
					symbologySettingsDialog1D = dialog as SymbologySettingsDialog1D;
					symbologySettingsDialog1D.TitleText = symbologySettingsDialog1D.Text = UIResources.GetString("SymbologySettingsDialog1DName");
					symbologySettingsDialog1D.Name = UIResources.GetString("SymbologySettingsDialog1DNameEnglish");
					symbologySettingsDialog1D.SetLanguage();
				}
				else if (dialog is Code128Dialog)
				{
					code128Dialog = dialog as Code128Dialog;
					code128Dialog.TitleText = code128Dialog.Text = UIResources.GetString("Code128Properties");
					code128Dialog.Name = UIResources.GetString("Code128PropertiesEnglish");
					code128Dialog.SetLanguage();

				}
				else if (dialog is Code39Dialog)
				{
					code39Dialog = dialog as Code39Dialog;
					code39Dialog.TitleText = code39Dialog.Text = UIResources.GetString("Code39Properties");
					code39Dialog.Name = UIResources.GetString("Code39PropertiesEnglish");
					code39Dialog.SetLanguage();
				}
				else if (dialog is Code93Dialog)
				{
					code93Dialog = dialog as Code93Dialog;
					code93Dialog.TitleText = code93Dialog.Text = UIResources.GetString("Code93Properties");
					code93Dialog.Name = UIResources.GetString("Code93PropertiesEnglish");
					code93Dialog.SetLanguage();
				}
				else if (dialog is Interleaved2of5Dialog)
				{
					interleaved2of5Dialog = dialog as Interleaved2of5Dialog;
					interleaved2of5Dialog.TitleText = interleaved2of5Dialog.Text = UIResources.GetString("Interleaved2of5Properties");
					interleaved2of5Dialog.Name = UIResources.GetString("Interleaved2of5PropertiesEnglish");
					interleaved2of5Dialog.SetLanguage();
				}
				else if (dialog is UPCDialog)
				{
					// The local named UPCDialog hides the type name here, so the "is UPCDialog"
					// test above still names the type while this assignment names the variable.
					UPCDialog = dialog as UPCDialog;
					UPCDialog.TitleText = UPCDialog.Text = UIResources.GetString("UpcProperties");
					UPCDialog.Name = UIResources.GetString("UpcPropertiesEnglish");
					UPCDialog.SetLanguage();
				}
				else if (dialog is CodabarDialog)
				{
					codabarDialog = dialog as CodabarDialog;
					codabarDialog.TitleText = codabarDialog.Text = UIResources.GetString("CodabarProperties");
					codabarDialog.Name = UIResources.GetString("CodabarPropertiesEnglish");
					codabarDialog.SetLanguage();
				}
				else if (dialog is RSSDialog)
				{
					rssDialog = dialog as RSSDialog;
					rssDialog.TitleText = rssDialog.Text = UIResources.GetString("RSSPropertiesDialogName");
					rssDialog.Name = UIResources.GetString("RSSPropertiesDialogNameEnglish");
					rssDialog.SetLanguage();
				}
				else if (dialog is EANUCCDialog)
				{
					eanuccDialog = dialog as EANUCCDialog;
					eanuccDialog.TitleText = eanuccDialog.Text = UIResources.GetString("EANUCCCompositePropertiesDialogName");
					eanuccDialog.Name = UIResources.GetString("EANUCCCompositePropertiesDialogNameEnglish");
					eanuccDialog.SetLanguage();
				}
				else if (dialog is PostalDialog)
				{
					postnetDialog = dialog as PostalDialog;
					postnetDialog.TitleText = postnetDialog.Text = UIResources.GetString("PostalPropertiesDialogName");
					postnetDialog.Name = UIResources.GetString("PostalPropertiesDialogNameEnglish");
					postnetDialog.SetLanguage();
				}
			}
			//Regenerate the table of Localized Dialog names now that the names 
			//have been changed.
			this.Dialogs.Clear();
			// Clearing happens only after the loop has finished, since changing a Hashtable while
			// enumerating its Values throws InvalidOperationException.
			this.DialogNamesOrdered.Clear();
			// Keys are rebuilt from TitleText, which was set to the same new localized string as
			// Text, so lookups by the displayed title keep working.
			Dialogs.Add(dataMatrixDialog.TitleText, dataMatrixDialog);
			Dialogs.Add(QRCodeDialog.TitleText, QRCodeDialog);
			Dialogs.Add(symbologySettingsDialog1D.TitleText, symbologySettingsDialog1D);
			Dialogs.Add(code128Dialog.TitleText, code128Dialog);
			Dialogs.Add(code39Dialog.TitleText, code39Dialog);
			Dialogs.Add(code93Dialog.TitleText, code93Dialog);
			Dialogs.Add(UPCDialog.TitleText, UPCDialog);
			Dialogs.Add(interleaved2of5Dialog.TitleText, interleaved2of5Dialog);
			Dialogs.Add(codabarDialog.TitleText, codabarDialog);
			Dialogs.Add(rssDialog.TitleText, rssDialog);
			Dialogs.Add(eanuccDialog.TitleText, eanuccDialog);
			Dialogs.Add(postnetDialog.TitleText, postnetDialog);

			// Reproduces the constructor's display order, with UPC after Code 128 and ahead of
			// Code 39.
			this.DialogNamesOrdered.Add(dataMatrixDialog.TitleText);
			this.DialogNamesOrdered.Add(QRCodeDialog.TitleText);
			this.DialogNamesOrdered.Add(symbologySettingsDialog1D.TitleText);
			this.DialogNamesOrdered.Add(code128Dialog.TitleText);
			this.DialogNamesOrdered.Add(UPCDialog.TitleText);
			this.DialogNamesOrdered.Add(code39Dialog.TitleText);
			this.DialogNamesOrdered.Add(code93Dialog.TitleText);
			this.DialogNamesOrdered.Add(interleaved2of5Dialog.TitleText);
			this.DialogNamesOrdered.Add(codabarDialog.TitleText);
			this.DialogNamesOrdered.Add(rssDialog.TitleText);
			this.DialogNamesOrdered.Add(eanuccDialog.TitleText);
			this.DialogNamesOrdered.Add(postnetDialog.TitleText);
			
			// Control captions come from resource keys that mostly follow the control's earlier
			// group-box names ("gb...") or check box names ("cb...").
			checkBoxDataMatrix.Text = UIResources.GetString("gbDataMatrix");
			checkBoxQRCode.Text = UIResources.GetString("gbQR");

			// The algorithm group box and its two radio buttons are relabeled even if
			// InitControlValues has hidden them.
			groupBoxAlgorithm.Text = UIResources.GetString("gbAlgorithm");
			radioButtonIDMax.Text = UIResources.GetString("rbIDMax");
			radioButtonIDQuick.Text = UIResources.GetString("rbIDQuick");

			checkBoxCode128.Text = UIResources.GetString("gb128");
			checkBoxCode39.Text = UIResources.GetString("gb39");
			checkBoxInterleaved2of5.Text = UIResources.GetString("gb2of5");
			checkBoxPharmacode.Text = UIResources.GetString("cbPharmacode");
			checkBoxUPCCode.Text = UIResources.GetString("gbUPC");
			checkBoxCode93.Text = UIResources.GetString("gb93");
			checkBoxCodabar.Text = UIResources.GetString("gbCodabar");

			// Captions of the stacked and postal groups and their boxes; groupBox4StateCode's
			// designer text "4" is replaced here.
			groupBoxStacked.Text = UIResources.GetString("gbStacked");
			checkBoxPDF417.Text = UIResources.GetString("cbPDF417");
			checkBoxMicroPDF417.Text = UIResources.GetString("cbMicroPDF417");

			checkBoxRSS.Text = UIResources.GetString("cbRSS");
			checkBoxEANUCCComposite.Text = UIResources.GetString("cbEANUCCComposite");

			groupBoxPostal.Text = UIResources.GetString("gbPostal");
			checkBoxPostnet.Text = UIResources.GetString("cbPostnet");
			checkBoxPlanet.Text = UIResources.GetString("cbPlanet");
			groupBox4StateCode.Text = UIResources.GetString("gb4StateCode");
			checkBoxJapanPost.Text = UIResources.GetString("cbJapanPost");
			checkBoxAustraliaPost.Text = UIResources.GetString("cbAustraliaPost");
			checkBoxUPU.Text = UIResources.GetString("cbUPU");
			checkBoxUSPSOneCode.Text = UIResources.GetString("cbUSPSOneCode");

			// The orientation check box's designer caption "checkBox1" is visible until this runs.
			checkBoxOrientation1D.Text = UIResources.GetString("cbTrainOrientation");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer component container is disposed here; child controls are released
			// by the base class's Dispose.
			if (disposing)
			{

				if (components != null)
				{

					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows_Form_Designer_generated_code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SymbologyPane));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelPostal = new System.Windows.Forms.Panel();
			this.groupBoxPostal = new System.Windows.Forms.GroupBox();
			this.panel4StateCode = new System.Windows.Forms.Panel();
			this.groupBox4StateCode = new System.Windows.Forms.GroupBox();
			this.checkBoxAustraliaPost = new System.Windows.Forms.CheckBox();
			this.checkBoxJapanPost = new System.Windows.Forms.CheckBox();
			this.checkBoxUSPSOneCode = new System.Windows.Forms.CheckBox();
			this.checkBoxUPU = new System.Windows.Forms.CheckBox();
			this.checkBoxPostnet = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanet = new System.Windows.Forms.CheckBox();
			this.panelStacked = new System.Windows.Forms.Panel();
			this.groupBoxStacked = new System.Windows.Forms.GroupBox();
			this.checkBoxPDF417 = new System.Windows.Forms.CheckBox();
			this.checkBoxMicroPDF417 = new System.Windows.Forms.CheckBox();
			this.checkBoxRSS = new System.Windows.Forms.CheckBox();
			this.checkBoxEANUCCComposite = new System.Windows.Forms.CheckBox();
			this.panel2D = new System.Windows.Forms.Panel();
			this.groupBox2D = new System.Windows.Forms.GroupBox();
			this.panelAlgorithm = new System.Windows.Forms.Panel();
			this.groupBoxAlgorithm = new System.Windows.Forms.GroupBox();
			this.radioButtonIDQuick = new System.Windows.Forms.RadioButton();
			this.radioButtonIDMax = new System.Windows.Forms.RadioButton();
			this.checkBoxDataMatrix = new System.Windows.Forms.CheckBox();
			this.checkBoxQRCode = new System.Windows.Forms.CheckBox();
			this.panel1D = new System.Windows.Forms.Panel();
			this.groupBox1D = new System.Windows.Forms.GroupBox();
			this.checkBoxPharmacode = new System.Windows.Forms.CheckBox();
			this.checkBoxCode128 = new System.Windows.Forms.CheckBox();
			this.checkBoxCode39 = new System.Windows.Forms.CheckBox();
			this.checkBoxInterleaved2of5 = new System.Windows.Forms.CheckBox();
			this.checkBoxUPCCode = new System.Windows.Forms.CheckBox();
			this.checkBoxCode93 = new System.Windows.Forms.CheckBox();
			this.checkBoxCodabar = new System.Windows.Forms.CheckBox();
			this.checkBoxOrientation1D = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.panelPostal.SuspendLayout();
			this.groupBoxPostal.SuspendLayout();
			this.panel4StateCode.SuspendLayout();
			this.groupBox4StateCode.SuspendLayout();
			this.panelStacked.SuspendLayout();
			this.groupBoxStacked.SuspendLayout();
			this.panel2D.SuspendLayout();
			this.groupBox2D.SuspendLayout();
			this.panelAlgorithm.SuspendLayout();
			this.groupBoxAlgorithm.SuspendLayout();
			this.panel1D.SuspendLayout();
			this.groupBox1D.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelPostal);
			this.panelBack.Controls.Add(this.panelStacked);
			this.panelBack.Controls.Add(this.panel2D);
			this.panelBack.Controls.Add(this.panel1D);
			this.panelBack.Controls.Add(this.checkBoxOrientation1D);
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(368, 592);
			this.panelBack.TabIndex = 13;
			// 
			// panelPostal
			// 
			this.panelPostal.Controls.Add(this.groupBoxPostal);
			this.panelPostal.Location = new System.Drawing.Point(0, 408);
			this.panelPostal.Name = "panelPostal";
			this.panelPostal.Size = new System.Drawing.Size(368, 144);
			this.panelPostal.TabIndex = 16;
			// 
			// groupBoxPostal
			// 
			this.groupBoxPostal.Controls.Add(this.panel4StateCode);
			this.groupBoxPostal.Controls.Add(this.checkBoxPostnet);
			this.groupBoxPostal.Controls.Add(this.checkBoxPlanet);
			this.groupBoxPostal.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxPostal.Location = new System.Drawing.Point(0, 0);
			this.groupBoxPostal.Name = "groupBoxPostal";
			this.groupBoxPostal.Size = new System.Drawing.Size(368, 144);
			this.groupBoxPostal.TabIndex = 0;
			this.groupBoxPostal.TabStop = false;
			this.groupBoxPostal.Text = "Postal";
			// 
			// panel4StateCode
			// 
			this.panel4StateCode.Controls.Add(this.groupBox4StateCode);
			this.panel4StateCode.Location = new System.Drawing.Point(192, 16);
			this.panel4StateCode.Name = "panel4StateCode";
			this.panel4StateCode.Size = new System.Drawing.Size(168, 120);
			this.panel4StateCode.TabIndex = 24;
			// 
			// groupBox4StateCode
			// 
			this.groupBox4StateCode.Controls.Add(this.checkBoxAustraliaPost);
			this.groupBox4StateCode.Controls.Add(this.checkBoxJapanPost);
			this.groupBox4StateCode.Controls.Add(this.checkBoxUSPSOneCode);
			this.groupBox4StateCode.Controls.Add(this.checkBoxUPU);
			this.groupBox4StateCode.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox4StateCode.Location = new System.Drawing.Point(0, 0);
			this.groupBox4StateCode.Name = "groupBox4StateCode";
			this.groupBox4StateCode.Size = new System.Drawing.Size(168, 120);
			this.groupBox4StateCode.TabIndex = 12;
			this.groupBox4StateCode.TabStop = false;
			this.groupBox4StateCode.Text = "4";
			// 
			// checkBoxAustraliaPost
			// 
			this.checkBoxAustraliaPost.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxAustraliaPost.Location = new System.Drawing.Point(24, 40);
			this.checkBoxAustraliaPost.Name = "checkBoxAustraliaPost";
			this.checkBoxAustraliaPost.Size = new System.Drawing.Size(128, 24);
			this.checkBoxAustraliaPost.TabIndex = 6;
			this.checkBoxAustraliaPost.CheckedChanged += new System.EventHandler(this.checkBoxAustraliaPost_CheckedChanged);
			// 
			// checkBoxJapanPost
			// 
			this.checkBoxJapanPost.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxJapanPost.Location = new System.Drawing.Point(24, 16);
			this.checkBoxJapanPost.Name = "checkBoxJapanPost";
			this.checkBoxJapanPost.Size = new System.Drawing.Size(128, 24);
			this.checkBoxJapanPost.TabIndex = 4;
			this.checkBoxJapanPost.CheckedChanged += new System.EventHandler(this.checkBoxJapanPost_CheckedChanged);
			// 
			// checkBoxUSPSOneCode
			// 
			this.checkBoxUSPSOneCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxUSPSOneCode.Location = new System.Drawing.Point(24, 88);
			this.checkBoxUSPSOneCode.Name = "checkBoxUSPSOneCode";
			this.checkBoxUSPSOneCode.Size = new System.Drawing.Size(128, 24);
			this.checkBoxUSPSOneCode.TabIndex = 23;
			this.checkBoxUSPSOneCode.CheckedChanged += new System.EventHandler(this.checkBoxUSPSOneCode_CheckedChanged);
			// 
			// checkBoxUPU
			// 
			this.checkBoxUPU.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxUPU.Location = new System.Drawing.Point(24, 64);
			this.checkBoxUPU.Name = "checkBoxUPU";
			this.checkBoxUPU.Size = new System.Drawing.Size(128, 24);
			this.checkBoxUPU.TabIndex = 7;
			this.checkBoxUPU.CheckedChanged += new System.EventHandler(this.checkBoxUPU_CheckedChanged);
			// 
			// checkBoxPostnet
			// 
			this.checkBoxPostnet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxPostnet.Location = new System.Drawing.Point(24, 32);
			this.checkBoxPostnet.Name = "checkBoxPostnet";
			this.checkBoxPostnet.Size = new System.Drawing.Size(128, 24);
			this.checkBoxPostnet.TabIndex = 3;
			this.checkBoxPostnet.CheckedChanged += new System.EventHandler(this.checkBoxPostnet_CheckedChanged);
			// 
			// checkBoxPlanet
			// 
			this.checkBoxPlanet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxPlanet.Location = new System.Drawing.Point(24, 64);
			this.checkBoxPlanet.Name = "checkBoxPlanet";
			this.checkBoxPlanet.Size = new System.Drawing.Size(128, 24);
			this.checkBoxPlanet.TabIndex = 5;
			this.checkBoxPlanet.CheckedChanged += new System.EventHandler(this.checkBoxPlanet_CheckedChanged);
			// 
			// panelStacked
			// 
			this.panelStacked.Controls.Add(this.groupBoxStacked);
			this.panelStacked.Location = new System.Drawing.Point(0, 296);
			this.panelStacked.Name = "panelStacked";
			this.panelStacked.Size = new System.Drawing.Size(368, 104);
			this.panelStacked.TabIndex = 15;
			// 
			// groupBoxStacked
			// 
			this.groupBoxStacked.Controls.Add(this.checkBoxPDF417);
			this.groupBoxStacked.Controls.Add(this.checkBoxMicroPDF417);
			this.groupBoxStacked.Controls.Add(this.checkBoxRSS);
			this.groupBoxStacked.Controls.Add(this.checkBoxEANUCCComposite);
			this.groupBoxStacked.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxStacked.Location = new System.Drawing.Point(0, 0);
			this.groupBoxStacked.Name = "groupBoxStacked";
			this.groupBoxStacked.Size = new System.Drawing.Size(368, 104);
			this.groupBoxStacked.TabIndex = 0;
			this.groupBoxStacked.TabStop = false;
			this.groupBoxStacked.Text = "Stacked";
			// 
			// checkBoxPDF417
			// 
			this.checkBoxPDF417.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxPDF417.Location = new System.Drawing.Point(24, 32);
			this.checkBoxPDF417.Name = "checkBoxPDF417";
			this.checkBoxPDF417.Size = new System.Drawing.Size(128, 24);
			this.checkBoxPDF417.TabIndex = 3;
			this.checkBoxPDF417.CheckedChanged += new System.EventHandler(this.checkBoxPDF417_CheckedChanged);
			// 
			// checkBoxMicroPDF417
			// 
			this.checkBoxMicroPDF417.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxMicroPDF417.Location = new System.Drawing.Point(24, 64);
			this.checkBoxMicroPDF417.Name = "checkBoxMicroPDF417";
			this.checkBoxMicroPDF417.Size = new System.Drawing.Size(128, 24);
			this.checkBoxMicroPDF417.TabIndex = 5;
			this.checkBoxMicroPDF417.CheckedChanged += new System.EventHandler(this.checkBoxMicroPDF417_CheckedChanged);
			// 
			// checkBoxRSS
			// 
			this.checkBoxRSS.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxRSS.Location = new System.Drawing.Point(216, 32);
			this.checkBoxRSS.Name = "checkBoxRSS";
			this.checkBoxRSS.Size = new System.Drawing.Size(128, 24);
			this.checkBoxRSS.TabIndex = 4;
			this.checkBoxRSS.CheckedChanged += new System.EventHandler(this.checkBoxRSS_CheckedChanged);
			// 
			// checkBoxEANUCCComposite
			// 
			this.checkBoxEANUCCComposite.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxEANUCCComposite.Location = new System.Drawing.Point(216, 64);
			this.checkBoxEANUCCComposite.Name = "checkBoxEANUCCComposite";
			this.checkBoxEANUCCComposite.Size = new System.Drawing.Size(128, 24);
			this.checkBoxEANUCCComposite.TabIndex = 6;
			this.checkBoxEANUCCComposite.CheckedChanged += new System.EventHandler(this.checkBoxEANUCCComposite_CheckedChanged);
			// 
			// panel2D
			// 
			this.panel2D.Controls.Add(this.groupBox2D);
			this.panel2D.Location = new System.Drawing.Point(0, 8);
			this.panel2D.Name = "panel2D";
			this.panel2D.Size = new System.Drawing.Size(368, 104);
			this.panel2D.TabIndex = 14;
			// 
			// groupBox2D
			// 
			this.groupBox2D.Controls.Add(this.panelAlgorithm);
			this.groupBox2D.Controls.Add(this.checkBoxDataMatrix);
			this.groupBox2D.Controls.Add(this.checkBoxQRCode);
			this.groupBox2D.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2D.Location = new System.Drawing.Point(0, 0);
			this.groupBox2D.Name = "groupBox2D";
			this.groupBox2D.Size = new System.Drawing.Size(368, 104);
			this.groupBox2D.TabIndex = 0;
			this.groupBox2D.TabStop = false;
			this.groupBox2D.Text = "2D";
			// 
			// panelAlgorithm
			// 
			this.panelAlgorithm.Controls.Add(this.groupBoxAlgorithm);
			this.panelAlgorithm.Location = new System.Drawing.Point(192, 16);
			this.panelAlgorithm.Name = "panelAlgorithm";
			this.panelAlgorithm.Size = new System.Drawing.Size(160, 72);
			this.panelAlgorithm.TabIndex = 13;
			// 
			// groupBoxAlgorithm
			// 
			this.groupBoxAlgorithm.Controls.Add(this.radioButtonIDQuick);
			this.groupBoxAlgorithm.Controls.Add(this.radioButtonIDMax);
			this.groupBoxAlgorithm.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxAlgorithm.Location = new System.Drawing.Point(0, 0);
			this.groupBoxAlgorithm.Name = "groupBoxAlgorithm";
			this.groupBoxAlgorithm.Size = new System.Drawing.Size(160, 72);
			this.groupBoxAlgorithm.TabIndex = 12;
			this.groupBoxAlgorithm.TabStop = false;
			this.groupBoxAlgorithm.Text = "Algo";
			// 
			// radioButtonIDQuick
			// 
			this.radioButtonIDQuick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonIDQuick.Location = new System.Drawing.Point(24, 40);
			this.radioButtonIDQuick.Name = "radioButtonIDQuick";
			this.radioButtonIDQuick.TabIndex = 1;
			this.radioButtonIDQuick.Text = "Quick";
			this.radioButtonIDQuick.CheckedChanged += new System.EventHandler(this.radioButtonAlgorithm_CheckedChanged);
			// 
			// radioButtonIDMax
			// 
			this.radioButtonIDMax.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.radioButtonIDMax.Location = new System.Drawing.Point(24, 16);
			this.radioButtonIDMax.Name = "radioButtonIDMax";
			this.radioButtonIDMax.TabIndex = 0;
			this.radioButtonIDMax.Text = "Max";
			this.radioButtonIDMax.CheckedChanged += new System.EventHandler(this.radioButtonAlgorithm_CheckedChanged);
			// 
			// checkBoxDataMatrix
			// 
			this.checkBoxDataMatrix.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxDataMatrix.Location = new System.Drawing.Point(24, 32);
			this.checkBoxDataMatrix.Name = "checkBoxDataMatrix";
			this.checkBoxDataMatrix.Size = new System.Drawing.Size(128, 24);
			this.checkBoxDataMatrix.TabIndex = 1;
			this.checkBoxDataMatrix.CheckedChanged += new System.EventHandler(this.checkBoxDataMatrix_CheckedChanged);
			// 
			// checkBoxQRCode
			// 
			this.checkBoxQRCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxQRCode.Location = new System.Drawing.Point(24, 64);
			this.checkBoxQRCode.Name = "checkBoxQRCode";
			this.checkBoxQRCode.Size = new System.Drawing.Size(128, 24);
			this.checkBoxQRCode.TabIndex = 2;
			this.checkBoxQRCode.CheckedChanged += new System.EventHandler(this.checkBoxQRCode_CheckedChanged);
			// 
			// panel1D
			// 
			this.panel1D.Controls.Add(this.groupBox1D);
			this.panel1D.Location = new System.Drawing.Point(0, 120);
			this.panel1D.Name = "panel1D";
			this.panel1D.Size = new System.Drawing.Size(368, 168);
			this.panel1D.TabIndex = 14;
			// 
			// groupBox1D
			// 
			this.groupBox1D.Controls.Add(this.checkBoxPharmacode);
			this.groupBox1D.Controls.Add(this.checkBoxCode128);
			this.groupBox1D.Controls.Add(this.checkBoxCode39);
			this.groupBox1D.Controls.Add(this.checkBoxInterleaved2of5);
			this.groupBox1D.Controls.Add(this.checkBoxUPCCode);
			this.groupBox1D.Controls.Add(this.checkBoxCode93);
			this.groupBox1D.Controls.Add(this.checkBoxCodabar);
			this.groupBox1D.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1D.Location = new System.Drawing.Point(0, 0);
			this.groupBox1D.Name = "groupBox1D";
			this.groupBox1D.Size = new System.Drawing.Size(368, 168);
			this.groupBox1D.TabIndex = 0;
			this.groupBox1D.TabStop = false;
			this.groupBox1D.Text = "1D";
			// 
			// checkBoxPharmacode
			// 
			this.checkBoxPharmacode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxPharmacode.Location = new System.Drawing.Point(24, 128);
			this.checkBoxPharmacode.Name = "checkBoxPharmacode";
			this.checkBoxPharmacode.Size = new System.Drawing.Size(128, 24);
			this.checkBoxPharmacode.TabIndex = 23;
			this.checkBoxPharmacode.CheckedChanged += new System.EventHandler(this.checkBoxPharmacode_CheckedChanged);
			// 
			// checkBoxCode128
			// 
			this.checkBoxCode128.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxCode128.Location = new System.Drawing.Point(24, 32);
			this.checkBoxCode128.Name = "checkBoxCode128";
			this.checkBoxCode128.Size = new System.Drawing.Size(128, 24);
			this.checkBoxCode128.TabIndex = 3;
			this.checkBoxCode128.CheckedChanged += new System.EventHandler(this.checkBoxCode128_CheckedChanged);
			// 
			// checkBoxCode39
			// 
			this.checkBoxCode39.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxCode39.Location = new System.Drawing.Point(24, 64);
			this.checkBoxCode39.Name = "checkBoxCode39";
			this.checkBoxCode39.Size = new System.Drawing.Size(128, 24);
			this.checkBoxCode39.TabIndex = 5;
			this.checkBoxCode39.CheckedChanged += new System.EventHandler(this.checkBoxCode39_CheckedChanged);
			// 
			// checkBoxInterleaved2of5
			// 
			this.checkBoxInterleaved2of5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxInterleaved2of5.Location = new System.Drawing.Point(24, 96);
			this.checkBoxInterleaved2of5.Name = "checkBoxInterleaved2of5";
			this.checkBoxInterleaved2of5.Size = new System.Drawing.Size(128, 24);
			this.checkBoxInterleaved2of5.TabIndex = 7;
			this.checkBoxInterleaved2of5.CheckedChanged += new System.EventHandler(this.checkBoxInterleaved2of5_CheckedChanged);
			// 
			// checkBoxUPCCode
			// 
			this.checkBoxUPCCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxUPCCode.Location = new System.Drawing.Point(216, 32);
			this.checkBoxUPCCode.Name = "checkBoxUPCCode";
			this.checkBoxUPCCode.Size = new System.Drawing.Size(128, 24);
			this.checkBoxUPCCode.TabIndex = 4;
			this.checkBoxUPCCode.CheckedChanged += new System.EventHandler(this.checkBoxUPCCode_CheckedChanged);
			// 
			// checkBoxCode93
			// 
			this.checkBoxCode93.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxCode93.Location = new System.Drawing.Point(216, 64);
			this.checkBoxCode93.Name = "checkBoxCode93";
			this.checkBoxCode93.Size = new System.Drawing.Size(128, 24);
			this.checkBoxCode93.TabIndex = 6;
			this.checkBoxCode93.CheckedChanged += new System.EventHandler(this.checkBoxCode93_CheckedChanged);
			// 
			// checkBoxCodabar
			// 
			this.checkBoxCodabar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxCodabar.Location = new System.Drawing.Point(216, 96);
			this.checkBoxCodabar.Name = "checkBoxCodabar";
			this.checkBoxCodabar.Size = new System.Drawing.Size(128, 24);
			this.checkBoxCodabar.TabIndex = 7;
			this.checkBoxCodabar.CheckedChanged += new System.EventHandler(this.checkBoxCodabar_CheckedChanged);
			// 
			// checkBoxOrientation1D
			// 
			this.checkBoxOrientation1D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxOrientation1D.Location = new System.Drawing.Point(80, 560);
			this.checkBoxOrientation1D.Name = "checkBoxOrientation1D";
			this.checkBoxOrientation1D.Size = new System.Drawing.Size(216, 24);
			this.checkBoxOrientation1D.TabIndex = 5;
			this.checkBoxOrientation1D.Text = "checkBox1";
			this.checkBoxOrientation1D.CheckedChanged += new System.EventHandler(this.checkBoxOrientation1D_CheckedChanged);
			// 
			// SymbologyPane
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "SymbologyPane";
			this.Size = new System.Drawing.Size(376, 592);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SymbologyPane_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelPostal.ResumeLayout(false);
			this.groupBoxPostal.ResumeLayout(false);
			this.panel4StateCode.ResumeLayout(false);
			this.groupBox4StateCode.ResumeLayout(false);
			this.panelStacked.ResumeLayout(false);
			this.groupBoxStacked.ResumeLayout(false);
			this.panel2D.ResumeLayout(false);
			this.groupBox2D.ResumeLayout(false);
			this.panelAlgorithm.ResumeLayout(false);
			this.groupBoxAlgorithm.ResumeLayout(false);
			this.panel1D.ResumeLayout(false);
			this.groupBox1D.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads every parameter from the current manager's setup into the controls. It must run
		/// with mManager and its SetupContainer already set, which the Manager setter ensures. For
		/// each group it hides controls whose parameter is missing, shows the group's panel if any
		/// member exists, copies values with initializing set, and subscribes to ValueChanged. It
		/// then forces autodiscrimination and the 1D flag and ends by hooking the Show/State
		/// dependencies.
		/// </summary>
		private void InitControlValues()
		{
			// Each lookup below is added to this list even when null; the subscribe and
			// unsubscribe helpers skip null entries, and clearing first discards the previous
			// manager's parameters.
			this.mContentParameters.Clear();

			// Setting Checked below raises CheckedChanged; with this flag set, the symbology
			// handlers return without writing the value back.
			initializing = true;

			//--------------- Get parameters from ManagerBase
			autoDiscriminationParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[autoDiscriminationPathId];
			// These two are fetched but never added to mContentParameters, so their Show and State
			// expressions are not tracked. The direct cast throws InvalidCastException if the path
			// holds an object of another type.
			oneDBarcodeEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[oneDBarcodeEnabledPathId];


			// Reused per group: it turns true as soon as one parameter of the group exists and
			// decides that group's panel visibility, then is reset for the next group.
			bool panelShouldBeVisible = false;

			// Every symbology block follows this shape. For example, if the Data Matrix path is
			// missing, the box is hidden and a warning is logged; if it is present with true, the
			// box is shown, checked, and linked to dataMatrixEnabledParameter_ValueChanged.
			dataMatrixEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[dataMatrixEnabledPathId];
			this.mContentParameters.Add(dataMatrixEnabledParameter);
			if (dataMatrixEnabledParameter == null)
			{
				this.checkBoxDataMatrix.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "DataMatrix enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxDataMatrix.Visible = true;            // since parameter exists, show it
				// Because initializing is true, the CheckedChanged raised by this assignment
				// returns at once.
				this.checkBoxDataMatrix.Checked = dataMatrixEnabledParameter.Value;
				dataMatrixEnabledParameter.ValueChanged += new ParameterValueChangedHandler(dataMatrixEnabledParameter_ValueChanged);
			}

			qrCodeEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[qrCodeEnabledPathId];
			this.mContentParameters.Add(qrCodeEnabledParameter);
			if (qrCodeEnabledParameter == null)
			{
				this.checkBoxQRCode.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "QR enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxQRCode.Visible = true;            // since parameter exists, show it
				this.checkBoxQRCode.Checked = qrCodeEnabledParameter.Value;
				qrCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(qrCodeEnabledParameter_ValueChanged);
			}

			// Cast to EnumerationParameter, since its selection is text-based, not a boolean.
			usageTypeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[usageTypePathId];
			this.mContentParameters.Add(usageTypeParameter);
			if (usageTypeParameter == null)
			{
				this.panelAlgorithm.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Info, "UsageTypeParameter not present for setup");
			}
			else
			{
				panelShouldBeVisible = true;
				this.panelAlgorithm.Visible = true;                                   // since parameter exists, show it

				// A description other than the two known strings unchecks both buttons. Setting a
				// button here raises radioButtonAlgorithm_CheckedChanged, which does not check
				// initializing and writes the chosen index back to usageTypeParameter.
				switch (usageTypeParameter.ValueDescription)    // Set up the dialogs to reflect parameter
				{
					case "IDMax":
						radioButtonIDMax.Checked = true;
						break;
					case "IDQuick":
						radioButtonIDQuick.Checked = true;
						break;
					default:
						radioButtonIDMax.Checked = radioButtonIDQuick.Checked = false;
						break;
				}

				// The inner group box is shown only when "/Info/DeviceID" exists and its
				// ValueString is exactly "14"; otherwise it is hidden while panelAlgorithm stays
				// visible.
				if(mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] == null)
					this.groupBoxAlgorithm.Visible = false;
				else if (!mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString.Equals("14"))
					this.groupBoxAlgorithm.Visible = false;
				else
					this.groupBoxAlgorithm.Visible = true;

				// Subscribed only when the parameter exists, matching the null check in
				// UnInitControlValues.
				usageTypeParameter.ValueChanged += new ParameterValueChangedHandler(usageTypeParameter_ValueChanged);
			}

			// When this parameter is absent, groupBoxAlgorithm.Enabled keeps its previous value.
			// When present, the same substring test is repeated by
			// enabledLicensesParameter_ValueChanged on every later change.
			enabledLicensesParameter = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enabledLicensesPathId];		
			if(enabledLicensesParameter != null)
			{
				// The pattern holds no regex metacharacters, so this is a case-sensitive substring
				// test: "A;DPM_IDMax;B" enables the group, "DPM_IDMAX" does not.
				if(Regex.Match(enabledLicensesParameter.Value, "DPM_IDMax").Success)
				{
					groupBoxAlgorithm.Enabled = true;
				}
				else
				{
					groupBoxAlgorithm.Enabled = false;
				}

				enabledLicensesParameter.ValueChanged += new ParameterValueChangedHandler(enabledLicensesParameter_ValueChanged);

			}


			//Now show the panel if any of the preceding booleans were true.
			this.panel2D.Visible = panelShouldBeVisible;


			// Starts the 1D group; the 2D flag's result has already been applied to panel2D.
			panelShouldBeVisible = false;

			// Same shape as the 2D blocks: every one of the seven 1D symbologies below can
			// independently make panel1D visible.
			code128EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[code128EnabledPathId];
			this.mContentParameters.Add(code128EnabledParameter);
			if (code128EnabledParameter == null)
			{
				this.checkBoxCode128.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "Code 128 enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxCode128.Visible = true;            // since parameter exists, show it
				this.checkBoxCode128.Checked = code128EnabledParameter.Value;
				code128EnabledParameter.ValueChanged += new ParameterValueChangedHandler(code128EnabledParameter_ValueChanged);
			}

			code39EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[code39EnabledPathId];
			this.mContentParameters.Add(code39EnabledParameter);
			if (code39EnabledParameter == null)
			{
				this.checkBoxCode39.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "Code 39 enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxCode39.Visible = true;            // since parameter exists, show it
				this.checkBoxCode39.Checked = code39EnabledParameter.Value;
				code39EnabledParameter.ValueChanged += new ParameterValueChangedHandler(code39EnabledParameter_ValueChanged);
			}

			interleaved2of5EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[interleaved2of5EnabledPathId];
			this.mContentParameters.Add(interleaved2of5EnabledParameter);
			if (interleaved2of5EnabledParameter == null)
			{
				this.checkBoxInterleaved2of5.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "nterleaved 2 of 5 section enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxInterleaved2of5.Visible = true;            // since parameter exists, show it
				this.checkBoxInterleaved2of5.Checked = interleaved2of5EnabledParameter.Value;
				interleaved2of5EnabledParameter.ValueChanged += new ParameterValueChangedHandler(interleaved2of5EnabledParameter_ValueChanged);
			}

			pharmacodeEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[pharmacodeEnabledPathId];
			this.mContentParameters.Add(pharmacodeEnabledParameter);
			if (pharmacodeEnabledParameter == null)
			{
				this.checkBoxPharmacode.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "Pharmacode enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxPharmacode.Visible = true;            // since parameter exists, show it
				this.checkBoxPharmacode.Checked = pharmacodeEnabledParameter.Value;
				pharmacodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(pharmacodeEnabledParameter_ValueChanged);
			}

			upcCodeEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[upcCodeEnabledPathId];
			this.mContentParameters.Add(upcCodeEnabledParameter);
			if (upcCodeEnabledParameter == null)
			{
				this.checkBoxUPCCode.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "UPC enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxUPCCode.Visible = true;            // since parameter exists, show it
				this.checkBoxUPCCode.Checked = upcCodeEnabledParameter.Value;
				upcCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(upcCodeEnabledParameter_ValueChanged);
			}

			code93EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[code93EnabledPathId];
			this.mContentParameters.Add(code93EnabledParameter);
			if (code93EnabledParameter == null)
			{
				this.checkBoxCode93.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "Code 93 enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxCode93.Visible = true;            // since parameter exists, show it
				this.checkBoxCode93.Checked = code93EnabledParameter.Value;
				code93EnabledParameter.ValueChanged += new ParameterValueChangedHandler(code93EnabledParameter_ValueChanged);
			}

			codabarEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codabarEnabledPathId];
			this.mContentParameters.Add(codabarEnabledParameter);
			if (codabarEnabledParameter == null)
			{
				this.checkBoxCodabar.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "Codabar enable parameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxCodabar.Visible = true;            // since parameter exists, show it
				this.checkBoxCodabar.Checked = codabarEnabledParameter.Value;
				codabarEnabledParameter.ValueChanged += new ParameterValueChangedHandler(codabarEnabledParameter_ValueChanged);
			}


			//Now show the panel if any of the preceding booleans were true.
			this.panel1D.Visible = panelShouldBeVisible;

			// Starts the stacked group, whose result drives panelStacked.
			panelShouldBeVisible = false;

			pdf417EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[pdf417EnabledPathId];
			this.mContentParameters.Add(pdf417EnabledParameter);
			if (pdf417EnabledParameter == null)
			{
				this.checkBoxPDF417.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "pdf417EnabledParameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxPDF417.Visible = true;            // since parameter exists, show it
				this.checkBoxPDF417.Checked = pdf417EnabledParameter.Value;
				pdf417EnabledParameter.ValueChanged += new ParameterValueChangedHandler(pdf417EnabledParameter_ValueChanged);
			}

			microPDF417EnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[microPDF417EnabledPathId];
			this.mContentParameters.Add(microPDF417EnabledParameter);
			if (microPDF417EnabledParameter == null)
			{
				this.checkBoxMicroPDF417.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "microPDF417EnabledParameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxMicroPDF417.Visible = true;            // since parameter exists, show it
				this.checkBoxMicroPDF417.Checked = microPDF417EnabledParameter.Value;
				microPDF417EnabledParameter.ValueChanged += new ParameterValueChangedHandler(microPDF417EnabledParameter_ValueChanged);
			}

			rssEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[rssEnabledPathId];
			this.mContentParameters.Add(rssEnabledParameter);
			if (rssEnabledParameter == null)
			{
				this.checkBoxRSS.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "rssEnabledParameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxRSS.Visible = true;            // since parameter exists, show it
				this.checkBoxRSS.Checked = rssEnabledParameter.Value;
				rssEnabledParameter.ValueChanged += new ParameterValueChangedHandler(rssEnabledParameter_ValueChanged);
			}

			eanUccCompositeEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[eanUccCompositeEnabledPathId];
			this.mContentParameters.Add(eanUccCompositeEnabledParameter);
			if (eanUccCompositeEnabledParameter == null)
			{
				this.checkBoxEANUCCComposite.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "eanUccCompositeEnabledParameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxEANUCCComposite.Visible = true;            // since parameter exists, show it
				this.checkBoxEANUCCComposite.Checked = eanUccCompositeEnabledParameter.Value;
				eanUccCompositeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(eanUccCompositeEnabledParameter_ValueChanged);
			}


			//Now show the panel if any of the preceding booleans were true.
			this.panelStacked.Visible = panelShouldBeVisible;

			// Starts the postal group; Postnet and Planet affect only panelPostal.
			panelShouldBeVisible = false;

			postnetEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[postnetEnabledPathId];
			this.mContentParameters.Add(postnetEnabledParameter);
			if (postnetEnabledParameter == null)
			{
				this.checkBoxPostnet.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "postnetEnabledParameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxPostnet.Visible = true;            // since parameter exists, show it
				this.checkBoxPostnet.Checked = postnetEnabledParameter.Value;
				postnetEnabledParameter.ValueChanged += new ParameterValueChangedHandler(postnetEnabledParameter_ValueChanged);
			}

			planetEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[planetEnabledPathId];
			this.mContentParameters.Add(planetEnabledParameter);
			if (planetEnabledParameter == null)
			{
				this.checkBoxPlanet.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "planetEnabledParameter not present");
			}
			else
			{
				panelShouldBeVisible = true;
				this.checkBoxPlanet.Visible = true;            // since parameter exists, show it
				this.checkBoxPlanet.Checked = planetEnabledParameter.Value;
				planetEnabledParameter.ValueChanged += new ParameterValueChangedHandler(planetEnabledParameter_ValueChanged);
			}

			// Separate flag for the nested 4-State panel. Each 4-State parameter sets both flags,
			// so for example, with only the UPU path present, panel4StateCode and panelPostal show
			// while Postnet and Planet stay hidden.
			bool panel4StateShouldBeVisible = false;

			japanPostEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[japanPostEnabledPathId];
			this.mContentParameters.Add(japanPostEnabledParameter);
			if (japanPostEnabledParameter == null)
			{
				this.checkBoxJapanPost.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "japanPostEnabledParameter not present");
			}
			else
			{
				panel4StateShouldBeVisible = true;
				panelShouldBeVisible = true;
				this.checkBoxJapanPost.Visible = true;            // since parameter exists, show it
				this.checkBoxJapanPost.Checked = japanPostEnabledParameter.Value;
				japanPostEnabledParameter.ValueChanged += new ParameterValueChangedHandler(japanPostEnabledParameter_ValueChanged);
			}

			australiaPostEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[australiaPostEnabledPathId];
			this.mContentParameters.Add(australiaPostEnabledParameter);
			if (australiaPostEnabledParameter == null)
			{
				this.checkBoxAustraliaPost.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "australiaPostEnabledParameter not present");
			}
			else
			{
				panel4StateShouldBeVisible = true;
				panelShouldBeVisible = true;
				this.checkBoxAustraliaPost.Visible = true;            // since parameter exists, show it
				this.checkBoxAustraliaPost.Checked = australiaPostEnabledParameter.Value;
				australiaPostEnabledParameter.ValueChanged += new ParameterValueChangedHandler(australiaPostEnabledParameter_ValueChanged);
			}

			upuEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[upuEnabledPathId];
			this.mContentParameters.Add(upuEnabledParameter);
			if (upuEnabledParameter == null)
			{
				this.checkBoxUPU.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "upuEnabledParameter not present");
			}
			else
			{
				panel4StateShouldBeVisible = true;
				panelShouldBeVisible = true;
				this.checkBoxUPU.Visible = true;            // since parameter exists, show it
				this.checkBoxUPU.Checked = upuEnabledParameter.Value;
				upuEnabledParameter.ValueChanged += new ParameterValueChangedHandler(upuEnabledParameter_ValueChanged);
			}

			uspsOneCodeEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[uspsOneCodeEnabledPathId];
			this.mContentParameters.Add(uspsOneCodeEnabledParameter);
			if (uspsOneCodeEnabledParameter == null)
			{
				this.checkBoxUSPSOneCode.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Warn, "uspsOneCodeEnabledParameter not present");
			}
			else
			{
				panel4StateShouldBeVisible = true;
				panelShouldBeVisible = true;
				this.checkBoxUSPSOneCode.Visible = true;            // since parameter exists, show it
				this.checkBoxUSPSOneCode.Checked = uspsOneCodeEnabledParameter.Value;
				uspsOneCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(uspsOneCodeEnabledParameter_ValueChanged);
			}


			// Applied before panelPostal so the nested panel's state is settled when the outer
			// group appears.
			this.panel4StateCode.Visible = panel4StateShouldBeVisible;

			//Now show the panel if any of the preceding booleans were true.
			this.panelPostal.Visible = panelShouldBeVisible;


			// A provisional size; SymbologyPane_Layout later recomputes the size from the children
			// and the title offset.
			this.Size = this.panelBack.Size;

			// Cleared before the writes below, which set parameters directly instead of going
			// through check box events.
			initializing = false;

			// now initialize the checkboxes related to autodetect
			if (autoDiscriminationParameter != null)
			{
				// Autodiscrimination is switched on each time a manager is loaded, not only when
				// the user edits a box.
				autoDiscriminationParameter.Value = true;
			}

			if (oneDBarcodeEnabledParameter != null)
			{
				// Reads the check boxes just loaded from their parameters. Data Matrix, QR and
				// orientation are not in this list, so a setup with only 2D symbologies enabled
				// leaves the 1D flag as it was.
				if (checkBoxCode128.Checked || checkBoxCode39.Checked || checkBoxInterleaved2of5.Checked || checkBoxPharmacode.Checked || checkBoxUPCCode.Checked
					|| checkBoxCode93.Checked || checkBoxCodabar.Checked || checkBoxPDF417.Checked|| checkBoxMicroPDF417.Checked || checkBoxRSS.Checked || checkBoxEANUCCComposite.Checked
					|| checkBoxPostnet.Checked || checkBoxPlanet.Checked || checkBoxJapanPost.Checked || checkBoxAustraliaPost.Checked || checkBoxUPU.Checked || checkBoxUSPSOneCode.Checked)
				{
					// any barcode enabled then enable 1-D barcode
					oneDBarcodeEnabledParameter.Value = true;
				}
			}

			// Loaded after initializing is false, so setting Checked below raises
			// checkBoxOrientation1D_CheckedChanged, which writes the same value back into the
			// parameter.
			orientation1DParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[orientation1DPathId];
			this.mContentParameters.Add(orientation1DParameter);
			if (orientation1DParameter == null)
			{
				this.checkBoxOrientation1D.Visible = false;
				Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Cognex.GalnoRia.DataMan.Utils.DebugMessageLevel.Info, "orientation1DParameter not present for Setup");
			}
			else
			{
				this.checkBoxOrientation1D.Visible = true;					// since parameter exists, show it
				this.checkBoxOrientation1D.Checked = orientation1DParameter.Value;
				orientation1DParameter.ValueChanged += new ParameterValueChangedHandler(orientation1DParameter_ValueChanged);
			}

			// Runs last so mContentParameters holds every parameter of this load, including
			// orientation.
			SubscribeDependentParams();
		}

		/// <summary>
		/// For each tracked parameter, asks the manager which parameters its Show and State
		/// expressions depend on and subscribes paramToSubscribe_ValueChanged to each one, so any
		/// change to them re-evaluates all control visibility and enabled states.
		/// </summary>
		private void SubscribeDependentParams()
		{
			foreach (ContentParameter param in this.mContentParameters)
			{
				if (param != null)
				{
					// A fresh collection per parameter, filled by both ExpressionDependsOn calls,
					// so Show and State dependencies are handled together.
					ContentParameterCollection parameters = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show, param, parameters);
					mManager.ExpressionDependsOn(param.State, param, parameters);
					foreach (ContentParameter paramToSubscribe in parameters.ToArray())
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}

			// One direct call applies the expressions immediately. It can hide or disable controls
			// that the loading code above had just made visible.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		/// Removes every ValueChanged handler InitControlValues added, then the dependency
		/// handlers. Removing with a new delegate works because delegates for the same method and
		/// target compare equal.
		/// </summary>
		private void UnInitControlValues()
		{
			#region Remove_Parameter_Eventhandlers
			// Each removal is guarded by a null check, because a parameter missing from the
			// previous setup was never subscribed.
			if (dataMatrixEnabledParameter != null)
			{
				dataMatrixEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(dataMatrixEnabledParameter_ValueChanged);
			}

			if (qrCodeEnabledParameter != null)
			{
				qrCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(qrCodeEnabledParameter_ValueChanged);
			}

			if (usageTypeParameter != null)
			{
				usageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(usageTypeParameter_ValueChanged);
			}

			if (code128EnabledParameter != null)
			{
				code128EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(code128EnabledParameter_ValueChanged);
			}

			if (code39EnabledParameter != null)
			{
				code39EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(code39EnabledParameter_ValueChanged);
			}

			if (interleaved2of5EnabledParameter != null)
			{
				interleaved2of5EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(interleaved2of5EnabledParameter_ValueChanged);
			}

			if (pharmacodeEnabledParameter != null)
			{
				pharmacodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(pharmacodeEnabledParameter_ValueChanged);
			}

			if (upcCodeEnabledParameter != null)
			{
				upcCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(upcCodeEnabledParameter_ValueChanged);
			}

			if (code93EnabledParameter != null)
			{
				code93EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(code93EnabledParameter_ValueChanged);
			}

			if (codabarEnabledParameter != null)
			{
				codabarEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(codabarEnabledParameter_ValueChanged);
			}

			if (pdf417EnabledParameter != null)
			{
				pdf417EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(pdf417EnabledParameter_ValueChanged);
			}
			if (microPDF417EnabledParameter != null)
			{
				microPDF417EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(microPDF417EnabledParameter_ValueChanged);
			}
			if (rssEnabledParameter != null)
			{
				rssEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(rssEnabledParameter_ValueChanged);
			}
			if (eanUccCompositeEnabledParameter != null)
			{
				eanUccCompositeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(eanUccCompositeEnabledParameter_ValueChanged);
			}

			if (postnetEnabledParameter != null)
			{
				postnetEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(postnetEnabledParameter_ValueChanged);
			}
			if (planetEnabledParameter != null)
			{
				planetEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(planetEnabledParameter_ValueChanged);
			}

			if (japanPostEnabledParameter != null)
			{
				japanPostEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(japanPostEnabledParameter_ValueChanged);
			}
			if (australiaPostEnabledParameter != null)
			{
				australiaPostEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(australiaPostEnabledParameter_ValueChanged);
			}
			if (upuEnabledParameter != null)
			{
				upuEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(upuEnabledParameter_ValueChanged);
			}
			if (uspsOneCodeEnabledParameter != null)
			{
				uspsOneCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(uspsOneCodeEnabledParameter_ValueChanged);
			}

			if (orientation1DParameter != null)
			{
				orientation1DParameter.ValueChanged -= new ParameterValueChangedHandler(orientation1DParameter_ValueChanged);
			}

			// Must run while mManager is still the manager that subscribed and mContentParameters
			// still holds its parameters. The Manager setter calls this before replacing mManager,
			// and InitControlValues clears the list only afterwards.
			UnSubscribeDependentParams();
		}

		#endregion

		/// <summary>
		/// Recomputes the same dependency sets through the current mManager instead of storing
		/// them, then removes paramToSubscribe_ValueChanged from each dependency found.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			foreach (ContentParameter param in this.mContentParameters)
			{
				if (param != null)
				{
					ContentParameterCollection parameters = new ContentParameterCollection();
					// Both expressions are queried again so the set matches what
					// SubscribeDependentParams built for the same parameter.
					mManager.ExpressionDependsOn(param.Show, param, parameters);
					mManager.ExpressionDependsOn(param.State, param, parameters);
					foreach (ContentParameter paramToSubscribe in parameters.ToArray())
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs on every Layout event: it places panelBack just below the base class's title area
		/// and resizes the pane to the extent reported by the base helpers.
		/// </summary>
		private void SymbologyPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			int bottom = GetLargestBottomValue(panelBack);
			int right = GetLargestRightValue(panelBack);
			int titleBottom = GetTitleBottom();

			// Moving panelBack down by the title height shifts every group below the title.
			panelBack.Location = new Point(0, titleBottom);

			// Measured again after the move, on the pane itself, so the new size accounts for the
			// title offset.
			bottom = GetLargestBottomValue(this);
			right = GetLargestRightValue(this);

			this.Size = new System.Drawing.Size(right, bottom);


		}

		#region Parameter_Event_Handlers

		/// <summary>
		/// Mirrors a parameter change into the check box. If the box's state changes, its
		/// CheckedChanged handler then runs with initializing false, writing the value back,
		/// forcing autodiscrimination and calling TurnOn1D.
		/// </summary>
		private void dataMatrixEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Parameter events can arrive after the pane is disposed, as long as the handler is
			// still attached; touching the control then is skipped.
			if (!this.IsDisposed)
			{
				checkBoxDataMatrix.Checked = this.dataMatrixEnabledParameter.Value;
			}
		}

		/// <summary>
		/// <para>Updates the value of the respective
		/// <c>CheckBox</c> on this <c>SymbologyPane</c> object with the current
		/// value of the <c>qrCodeEnabled</c> control parameter on the camera.</para>
		/// <para>This method is triggered anytime the value of the <c>qrCodeEnabled</c> 
		/// control parameter changes.</para>
		/// </summary>
		/// <param name="sender">Object that triggered the event. (unused)</param>
		/// <param name="e">Additional information about the event, in particular the
		/// currently valid value of the control parameter (unused).</param>
		private void qrCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxQRCode.Checked = this.qrCodeEnabledParameter.Value;
			}
		}

		/// <summary>
		/// Maps the new description to a radio button with the same rule as InitControlValues.
		/// Setting a button raises radioButtonAlgorithm_CheckedChanged, which writes the index
		/// back.
		/// </summary>
		private void usageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			switch (usageTypeParameter.ValueDescription)    // Set up the dialogs to reflect parameter
			{
				case "IDMax":
					radioButtonIDMax.Checked = true;
					break;
				case "IDQuick":
					radioButtonIDQuick.Checked = true;
					break;
				default:
					radioButtonIDMax.Checked = radioButtonIDQuick.Checked = false;
					break;
			}
		}
		/// <summary>
		/// Like the other symbology handlers here, a change coming from the parameter side can,
		/// through the check box event, also turn on autodiscrimination and the 1D flag.
		/// </summary>
		private void code128EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxCode128.Checked = this.code128EnabledParameter.Value;
			}
		}

		private void code39EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxCode39.Checked = this.code39EnabledParameter.Value;
			}
		}

		private void interleaved2of5EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxInterleaved2of5.Checked = this.interleaved2of5EnabledParameter.Value;
			}
		}

		/// <summary>
		/// Pharmacode follows the same path; its box is in the TurnOn1D list, so a parameter-driven
		/// check also sets the 1D flag.
		/// </summary>
		private void pharmacodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxPharmacode.Checked = this.pharmacodeEnabledParameter.Value;
			}
		}

		private void upcCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxUPCCode.Checked = this.upcCodeEnabledParameter.Value;
			}
		}

		private void code93EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxCode93.Checked = this.code93EnabledParameter.Value;
			}
		}

		private void codabarEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxCodabar.Checked = this.codabarEnabledParameter.Value;
			}
		}

		/// <summary>
		/// The stacked and postal handlers below work the same way; each box is also in the
		/// TurnOn1D list.
		/// </summary>
		private void pdf417EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxPDF417.Checked = this.pdf417EnabledParameter.Value;
			}
		}

		private void microPDF417EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxMicroPDF417.Checked = this.microPDF417EnabledParameter.Value;
			}
		}

		private void rssEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxRSS.Checked = this.rssEnabledParameter.Value;
			}
		}

		private void eanUccCompositeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxEANUCCComposite.Checked = this.eanUccCompositeEnabledParameter.Value;
			}
		}

		private void postnetEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxPostnet.Checked = this.postnetEnabledParameter.Value;
			}
		}

		private void planetEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxPlanet.Checked = this.planetEnabledParameter.Value;
			}
		}

		/// <summary>
		/// The four 4-State handlers update boxes inside panel4StateCode; they do not change that
		/// panel's visibility.
		/// </summary>
		private void japanPostEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxJapanPost.Checked = this.japanPostEnabledParameter.Value;
			}
		}

		private void australiaPostEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxAustraliaPost.Checked = this.australiaPostEnabledParameter.Value;
			}
		}

		private void upuEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxUPU.Checked = this.upuEnabledParameter.Value;
			}
		}

		private void uspsOneCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				checkBoxUSPSOneCode.Checked = this.uspsOneCodeEnabledParameter.Value;
			}
		}

		/// <summary>
		/// Re-applies the license rule whenever the license text changes: a case-sensitive match of
		/// "DPM_IDMax" anywhere enables groupBoxAlgorithm, and anything else disables it.
		/// Visibility is left to the device ID check.
		/// </summary>
		private void enabledLicensesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(Regex.Match(enabledLicensesParameter.Value, "DPM_IDMax").Success)
			{
				groupBoxAlgorithm.Enabled = true;
			}
			else
			{
				groupBoxAlgorithm.Enabled = false;
			}
		}

		/// <summary>
		/// Copying the value raises checkBoxOrientation1D_CheckedChanged, which writes the same
		/// value into orientation1DParameter.
		/// </summary>
		private void orientation1DParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxOrientation1D.Checked = this.orientation1DParameter.Value;
		}

		#endregion

		#region public properties
		/// <summary>
		/// Implements the base class's MenuItemName property.
		/// </summary>
		[Category("Appearance"), Browsable(true),
		Description("This is the name of the pane as it shold appear in the applications menu")]
		public override string MenuItemName
		{
			// Returns the localized name stored by the constructor or the last SetLanguage call.
			get
			{
				return mMenuItemName;
			}
		}

		/// <summary>
		/// <para>Determines whether controls tagged as advanced will be shown or hidden.</para>
		/// </summary>
		/// <value>
		/// Returns a Boolean value indicating whether or not the controls tagged as
		/// advanced are visible. The value is stored by this pane.
		/// </value>
		/// <seealso cref="PaneBase.Advanced"/>
		public override bool Advanced
		{
			// Only stores the flag; no control in this pane is shown or hidden by it.
			get { return mAdvanced; }
			set { mAdvanced = value; }
		}

		[Browsable(false), ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get
			{
				return this.mManager;
			}
			// Unhooks the previous manager before switching, so events from its parameters stop
			// updating this pane. Reassigning the same manager unhooks and reloads. A new manager
			// without a SetupContainer is stored but nothing is loaded. Assigning null only
			// unhooks, so the getter still returns the previous manager.
			set
			{
				if (value != null)
				{
					if (this.mManager != null)
					{
						// Runs while mManager is still the old manager, which
						// UnSubscribeDependentParams needs to recompute the old dependency sets.
						UnInitControlValues();
					}
					this.mManager = value;
					if (mManager.SetupContainer != null)
					{
						InitControlValues();
					}
				}
				else if (this.mManager != null)
				{
					UnInitControlValues();
				}
			}
		}

		/// <summary>
		/// <para>The <c>System.Windows.Forms.DockStyle</c> that this pane was designed to have.</para>
		/// </summary>
		/// <value> 
		/// Always returns <c>None</c>.
		/// </value> 
		[Category("Layout"), Browsable(true),
		Description("This is the dockstyle that the pane was designed to have")]
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
		{
			// Always DockStyle.None; the pane sizes itself in SymbologyPane_Layout.
			get
			{
				return DockStyle.None;
			}
		}
		#endregion

		/// <summary>
		/// Ignores sender and e and re-evaluates every present parameter. Show sets the control's
		/// Visible and State sets Enabled. Group panels, panel4StateCode and groupBoxAlgorithm are
		/// not changed: if Code 128's Show turns false, only checkBoxCode128 disappears and panel1D
		/// stays visible.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.dataMatrixEnabledParameter != null)
			{
				this.checkBoxDataMatrix.Visible = mManager.EvaluateExpression(this.dataMatrixEnabledParameter.Show, this.dataMatrixEnabledParameter);
				this.checkBoxDataMatrix.Enabled = mManager.EvaluateExpression(this.dataMatrixEnabledParameter.State, this.dataMatrixEnabledParameter);
			}

			if (this.qrCodeEnabledParameter != null)
			{
				this.checkBoxQRCode.Visible = mManager.EvaluateExpression(this.qrCodeEnabledParameter.Show, this.qrCodeEnabledParameter);
				this.checkBoxQRCode.Enabled = mManager.EvaluateExpression(this.qrCodeEnabledParameter.State, this.qrCodeEnabledParameter);
			}

			if (this.usageTypeParameter != null)
			{
				// For the usage type the whole panelAlgorithm is toggled, so the device ID and
				// license rules on the inner groupBoxAlgorithm still apply inside it.
				this.panelAlgorithm.Visible = mManager.EvaluateExpression(this.usageTypeParameter.Show, this.usageTypeParameter);
				this.panelAlgorithm.Enabled = mManager.EvaluateExpression(this.usageTypeParameter.State, this.usageTypeParameter);
			}

			if (this.code128EnabledParameter != null)
			{
				this.checkBoxCode128.Visible = mManager.EvaluateExpression(this.code128EnabledParameter.Show, this.code128EnabledParameter);
				this.checkBoxCode128.Enabled = mManager.EvaluateExpression(this.code128EnabledParameter.State, this.code128EnabledParameter);
			}

			if (this.code39EnabledParameter != null)
			{
				this.checkBoxCode39.Visible = mManager.EvaluateExpression(this.code39EnabledParameter.Show, this.code39EnabledParameter);
				this.checkBoxCode39.Enabled = mManager.EvaluateExpression(this.code39EnabledParameter.State, this.code39EnabledParameter);
			}

			if (this.interleaved2of5EnabledParameter != null)
			{
				this.checkBoxInterleaved2of5.Visible = mManager.EvaluateExpression(this.interleaved2of5EnabledParameter.Show, this.interleaved2of5EnabledParameter);
				this.checkBoxInterleaved2of5.Enabled = mManager.EvaluateExpression(this.interleaved2of5EnabledParameter.State, this.interleaved2of5EnabledParameter);
			}

			if (this.pharmacodeEnabledParameter != null)
			{
				this.checkBoxPharmacode.Visible = mManager.EvaluateExpression(this.pharmacodeEnabledParameter.Show, this.pharmacodeEnabledParameter);
				this.checkBoxPharmacode.Enabled = mManager.EvaluateExpression(this.pharmacodeEnabledParameter.State, this.pharmacodeEnabledParameter);
			}

			if (this.upcCodeEnabledParameter != null)
			{
				this.checkBoxUPCCode.Visible = mManager.EvaluateExpression(this.upcCodeEnabledParameter.Show, this.upcCodeEnabledParameter);
				this.checkBoxUPCCode.Enabled = mManager.EvaluateExpression(this.upcCodeEnabledParameter.State, this.upcCodeEnabledParameter);
			}

			if (this.code93EnabledParameter != null)
			{
				this.checkBoxCode93.Visible = mManager.EvaluateExpression(this.code93EnabledParameter.Show, this.code93EnabledParameter);
				this.checkBoxCode93.Enabled = mManager.EvaluateExpression(this.code93EnabledParameter.State, this.code93EnabledParameter);
			}

			if (this.codabarEnabledParameter != null)
			{
				this.checkBoxCodabar.Visible = mManager.EvaluateExpression(this.codabarEnabledParameter.Show, this.codabarEnabledParameter);
				this.checkBoxCodabar.Enabled = mManager.EvaluateExpression(this.codabarEnabledParameter.State, this.codabarEnabledParameter);
			}

			if (this.pdf417EnabledParameter != null)
			{
				this.checkBoxPDF417.Visible = mManager.EvaluateExpression(this.pdf417EnabledParameter.Show, this.pdf417EnabledParameter);
				this.checkBoxPDF417.Enabled = mManager.EvaluateExpression(this.pdf417EnabledParameter.State, this.pdf417EnabledParameter);
			}

			if (this.microPDF417EnabledParameter != null)
			{
				this.checkBoxMicroPDF417.Visible = mManager.EvaluateExpression(this.microPDF417EnabledParameter.Show, this.microPDF417EnabledParameter);
				this.checkBoxMicroPDF417.Enabled = mManager.EvaluateExpression(this.microPDF417EnabledParameter.State, this.microPDF417EnabledParameter);
			}

			if (this.rssEnabledParameter != null)
			{
				this.checkBoxRSS.Visible = mManager.EvaluateExpression(this.rssEnabledParameter.Show, this.rssEnabledParameter);
				this.checkBoxRSS.Enabled = mManager.EvaluateExpression(this.rssEnabledParameter.State, this.rssEnabledParameter);
			}

			if (this.eanUccCompositeEnabledParameter != null)
			{
				this.checkBoxEANUCCComposite.Visible = mManager.EvaluateExpression(this.eanUccCompositeEnabledParameter.Show, this.eanUccCompositeEnabledParameter);
				this.checkBoxEANUCCComposite.Enabled = mManager.EvaluateExpression(this.eanUccCompositeEnabledParameter.State, this.eanUccCompositeEnabledParameter);
			}

			if (this.postnetEnabledParameter != null)
			{
				this.checkBoxPostnet.Visible = mManager.EvaluateExpression(this.postnetEnabledParameter.Show, this.postnetEnabledParameter);
				this.checkBoxPostnet.Enabled = mManager.EvaluateExpression(this.postnetEnabledParameter.State, this.postnetEnabledParameter);
			}

			if (this.planetEnabledParameter != null)
			{
				this.checkBoxPlanet.Visible = mManager.EvaluateExpression(this.planetEnabledParameter.Show, this.planetEnabledParameter);
				this.checkBoxPlanet.Enabled = mManager.EvaluateExpression(this.planetEnabledParameter.State, this.planetEnabledParameter);
			}

			if (this.japanPostEnabledParameter != null)
			{
				this.checkBoxJapanPost.Visible = mManager.EvaluateExpression(this.japanPostEnabledParameter.Show, this.japanPostEnabledParameter);
				this.checkBoxJapanPost.Enabled = mManager.EvaluateExpression(this.japanPostEnabledParameter.State, this.japanPostEnabledParameter);
			}

			if (this.australiaPostEnabledParameter != null)
			{
				this.checkBoxAustraliaPost.Visible = mManager.EvaluateExpression(this.australiaPostEnabledParameter.Show, this.australiaPostEnabledParameter);
				this.checkBoxAustraliaPost.Enabled = mManager.EvaluateExpression(this.australiaPostEnabledParameter.State, this.australiaPostEnabledParameter);
			}

			if (this.upuEnabledParameter != null)
			{
				this.checkBoxUPU.Visible = mManager.EvaluateExpression(this.upuEnabledParameter.Show, this.upuEnabledParameter);
				this.checkBoxUPU.Enabled = mManager.EvaluateExpression(this.upuEnabledParameter.State, this.upuEnabledParameter);
			}

			if (this.uspsOneCodeEnabledParameter != null)
			{
				this.checkBoxUSPSOneCode.Visible = mManager.EvaluateExpression(this.uspsOneCodeEnabledParameter.Show, this.uspsOneCodeEnabledParameter);
				this.checkBoxUSPSOneCode.Enabled = mManager.EvaluateExpression(this.uspsOneCodeEnabledParameter.State, this.uspsOneCodeEnabledParameter);
			}

			// Orientation is re-evaluated here too, since InitControlValues added its parameter to
			// mContentParameters.
			if (this.orientation1DParameter != null)
			{
				this.checkBoxOrientation1D.Visible = mManager.EvaluateExpression(this.orientation1DParameter.Show, this.orientation1DParameter);
				this.checkBoxOrientation1D.Enabled = mManager.EvaluateExpression(this.orientation1DParameter.State, this.orientation1DParameter);
			}
		}

		/// <summary>
		/// Shared shape of every symbology check box handler: skip during loading, force
		/// autodiscrimination on, copy the box state into its parameter, then let TurnOn1D set the
		/// 1D flag if any 1D, stacked or postal box is checked.
		/// </summary>
		private void checkBoxDataMatrix_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (dataMatrixEnabledParameter != null)
			{
				this.dataMatrixEnabledParameter.Value = checkBoxDataMatrix.Checked;
			}
			// Called for 2D boxes too, but TurnOn1D ignores Data Matrix and QR, so checking only
			// Data Matrix never sets the 1D flag.
			TurnOn1D();
		}

		/// <summary>
		/// QR uses the same sequence as Data Matrix; the null checks let a hidden box be toggled
		/// without a parameter behind it.
		/// </summary>
		private void checkBoxQRCode_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (qrCodeEnabledParameter != null)
			{
				this.qrCodeEnabledParameter.Value = checkBoxQRCode.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Checking Code 128 writes true to its parameter and then, through TurnOn1D, sets the 1D
		/// flag to true.
		/// </summary>
		private void checkBoxCode128_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (code128EnabledParameter != null)
			{
				this.code128EnabledParameter.Value = checkBoxCode128.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Unchecking UPC writes false to its parameter, while the 1D flag stays true even if no 1D
		/// box is checked.
		/// </summary>
		private void checkBoxUPCCode_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (upcCodeEnabledParameter != null)
			{
				this.upcCodeEnabledParameter.Value = checkBoxUPCCode.Checked;
			}
			TurnOn1D();
		}

		private void checkBoxCode39_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (code39EnabledParameter != null)
			{
				this.code39EnabledParameter.Value = checkBoxCode39.Checked;
			}
			TurnOn1D();
		}

		private void checkBoxCode93_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (code93EnabledParameter != null)
			{
				this.code93EnabledParameter.Value = checkBoxCode93.Checked;
			}
			TurnOn1D();
		}

		private void checkBoxInterleaved2of5_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (interleaved2of5EnabledParameter != null)
			{
				this.interleaved2of5EnabledParameter.Value = checkBoxInterleaved2of5.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Both radio buttons share this handler, so a user switch runs it twice, once for the
		/// button losing the check and once for the one gaining it. Each run writes the index of
		/// whichever button is checked, and nothing is written while both are unchecked.
		/// </summary>
		private void radioButtonAlgorithm_CheckedChanged(object sender, EventArgs e)
		{

			// Find the value of the IDQuick string in the usage type parameter items
			// via iteration.
			int IDQuickValue = 0;
			// Counts the items before "IDQuick". With Items ["IDMax", "IDQuick"] this gives 1; if
			// the text is absent the count ends at Items.Count, for example 2 with two items.
			foreach (string item in (string[])this.usageTypeParameter.Items.ToArray(typeof(string)))
			{
				if (item.Equals("IDQuick")) { break; }
				IDQuickValue++;
			}


			// Find the value of the IDMax string in the usage type parameter items
			// via iteration.
			int IDMaxValue = 0;
			// Same scan for "IDMax"; with the two-item list above this gives 0.
			foreach (string item in (string[])this.usageTypeParameter.Items.ToArray(typeof(string)))
			{
				if (item.Equals("IDMax")) { break; }
				IDMaxValue++;
			}


			// Set the underlying usageTypeParameter according to user settings.
			if (this.radioButtonIDMax.Checked)
			{
				// The stored value is the item's position, not its text;
				// usageTypeParameter_ValueChanged maps it back through ValueDescription.
				this.usageTypeParameter.Value = IDMaxValue;
			}
			else if (this.radioButtonIDQuick.Checked)
			{
				this.usageTypeParameter.Value = IDQuickValue;
			}

		}

		/// <summary>
		/// Handles event when Orientation Checkbox is checked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxOrientation1D_CheckedChanged(object sender, System.EventArgs e)
		{
			  // Not guarded by initializing or a null check, so it also runs when
			  // InitControlValues sets this box's Checked and writes the same value back.
			  orientation1DParameter.Value = checkBoxOrientation1D.Checked;
		}

		/// <summary>
		/// Codabar follows the shared sequence; the box sits in the right column of groupBox1D.
		/// </summary>
		private void checkBoxCodabar_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (codabarEnabledParameter != null)
			{
				this.codabarEnabledParameter.Value = checkBoxCodabar.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Sets the 1D flag to true when any of the seventeen 1D, stacked or postal boxes is
		/// checked, and does nothing otherwise. For example, with Code 39 alone checked the flag
		/// becomes true, and unchecking it later leaves the flag true.
		/// </summary>
		private void TurnOn1D()
		{
			if (oneDBarcodeEnabledParameter != null)
			{
				if (checkBoxCode128.Checked || checkBoxCode39.Checked || checkBoxInterleaved2of5.Checked || checkBoxPharmacode.Checked || checkBoxUPCCode.Checked
					|| checkBoxCode93.Checked || checkBoxCodabar.Checked || checkBoxPDF417.Checked || checkBoxMicroPDF417.Checked || checkBoxRSS.Checked || checkBoxEANUCCComposite.Checked
					|| checkBoxPostnet.Checked || checkBoxPlanet.Checked || checkBoxJapanPost.Checked || checkBoxAustraliaPost.Checked || checkBoxUPU.Checked || checkBoxUSPSOneCode.Checked)
				{
					// any barcode enabled then enable 1-D barcode
					oneDBarcodeEnabledParameter.Value = true;
				}
			}
		}

		/// <summary>
		/// Pharmacode sits at the bottom of groupBox1D's left column but is handled like the
		/// others.
		/// </summary>
		private void checkBoxPharmacode_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (pharmacodeEnabledParameter != null)
			{
				this.pharmacodeEnabledParameter.Value = checkBoxPharmacode.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Stacked group: PDF417, MicroPDF417, RSS and EAN.UCC Composite handlers differ only in
		/// the parameter and box they use.
		/// </summary>
		private void checkBoxPDF417_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (pdf417EnabledParameter != null)
			{
				this.pdf417EnabledParameter.Value = checkBoxPDF417.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// MicroPDF417 uses the same sequence; its box is counted by TurnOn1D.
		/// </summary>
		private void checkBoxMicroPDF417_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (microPDF417EnabledParameter != null)
			{
				this.microPDF417EnabledParameter.Value = checkBoxMicroPDF417.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// RSS sits in the stacked group but is still one of the boxes that can set the 1D flag.
		/// </summary>
		private void checkBoxRSS_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (rssEnabledParameter != null)
			{
				this.rssEnabledParameter.Value = checkBoxRSS.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// EAN.UCC Composite uses the shared sequence.
		/// </summary>
		private void checkBoxEANUCCComposite_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (eanUccCompositeEnabledParameter != null)
			{
				this.eanUccCompositeEnabledParameter.Value = checkBoxEANUCCComposite.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Postal group: Postnet and Planet sit directly in groupBoxPostal, the 4-State boxes in
		/// groupBox4StateCode.
		/// </summary>
		private void checkBoxPostnet_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (postnetEnabledParameter != null)
			{
				this.postnetEnabledParameter.Value = checkBoxPostnet.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Planet uses the shared sequence.
		/// </summary>
		private void checkBoxPlanet_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (planetEnabledParameter != null)
			{
				this.planetEnabledParameter.Value = checkBoxPlanet.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// The 4-State handlers follow the shared sequence; toggling them does not change
		/// panel4StateCode's visibility.
		/// </summary>
		private void checkBoxJapanPost_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (japanPostEnabledParameter != null)
			{
				this.japanPostEnabledParameter.Value = checkBoxJapanPost.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// Australia Post uses the shared sequence.
		/// </summary>
		private void checkBoxAustraliaPost_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (australiaPostEnabledParameter != null)
			{
				this.australiaPostEnabledParameter.Value = checkBoxAustraliaPost.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// UPU uses the shared sequence.
		/// </summary>
		private void checkBoxUPU_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}
			if (upuEnabledParameter != null)
			{
				this.upuEnabledParameter.Value = checkBoxUPU.Checked;
			}
			TurnOn1D();
		}

		/// <summary>
		/// The last 4-State handler; like every symbology handler it ends with TurnOn1D.
		/// </summary>
		private void checkBoxUSPSOneCode_CheckedChanged(object sender, EventArgs e)
		{
			if (this.initializing) return;

			if (autoDiscriminationParameter != null)
			{
				autoDiscriminationParameter.Value = true;
			}

			if (uspsOneCodeEnabledParameter != null)
			{
				this.uspsOneCodeEnabledParameter.Value = checkBoxUSPSOneCode.Checked;
			}
			TurnOn1D();
		}
	}
}
