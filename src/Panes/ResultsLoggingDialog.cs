/*
 * Lets the user choose folders and file-name prefixes for logging the reader's output, and writes
 * that output to disk as results arrive. A manager object raises three events once Init has
 * subscribed to them. A code read is stored as the latest result and may produce an HTML quality
 * and validation report. A snapshot image is saved as a decoded or failed image and, for reports,
 * redrawn with overlay graphics and written next to the report, which is rewritten to show it. A
 * buffered image is saved under the timestamp of the read stored for its slot. The code-read and
 * snapshot handlers share mLastCode, mLastFileName and the six-slot result table under one lock,
 * the snapshot path relies on the read for the same image having arrived first, and all control
 * settings are kept in an XML file under the user's application data folder and restored when the
 * dialog is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.IO;
using System.Text;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Saves images and code quality reports of the results produced by the reader.
	/// </summary>
	public class ResultsLoggingDialog : PaneDialogBase
	{
		#region Parameters

		/// <summary>
		/// Setup parameter looked up with enabledLicensesPathId. Its Value decides whether the
		/// code-quality panel is shown, first in Init and again whenever the parameter raises
		/// ValueChanged.
		/// </summary>
		DataObjects.Parameters.DisplayParameter enabledLicensesParameter;
		/// <summary>
		/// Setup parameter looked up with deviceIdPathId in Init. Its Value decides whether the
		/// failed-image and buffered-image panels are shown and where the code-quality panel sits.
		/// </summary>
		DataObjects.Parameters.DisplayParameter deviceIdParameter;

		/// <summary>
		/// Keys into SetupContainer.MainSetup.ContentDataObjects; each entry found is cast to
		/// DisplayParameter. A missing license entry hides the code-quality panel, and a missing
		/// device entry is handled like a non-matching device.
		/// </summary>
		string enabledLicensesPathId = "/Info/Software/Enabled licenses";
		string deviceIdPathId = "/Info/DeviceID";

		#endregion

		#region Members

		/// <summary>
		/// Name of the subfolder under the roaming application data folder that holds the saved
		/// form state. The constructor replaces this resource value when
		/// Utils.CompanySpecificResources.ApplicationDataFolder is non-null.
		/// </summary>
		string mApplicationDataFolder = UIResources.GetString("ApplicationDataFolder");

		/// <summary>
		/// Set only at the end of Init, after the three manager events are subscribed. UnInit
		/// checks it so that it only unsubscribes after a successful Init.
		/// </summary>
		bool initialized = false;

        /// <summary>
        /// Most recent read result, replaced at the end of the code-read handler and read by the
        /// snapshot handler to decide which images and reports to write. It starts as a result
        /// built with NotAvailable so the snapshot handler sees a non-null value before any read
        /// arrives. A null e.Result later stores null, which turns all three snapshot blocks off.
        /// </summary>
        DataObjects.DataManReadResult mLastCode = new DataObjects.DataManReadResult(DataObjects.DataManResultAvailability.NotAvailable, null, "", 0, 0, "", System.DateTime.Now);
		/// <summary>
		/// Base path, without extension, of the last code-quality report written by the code-read
		/// handler. The snapshot handler saves the overlay image as this path plus .img and
		/// overwrites this path plus .html with a report that embeds the image, so the two files of
		/// one read pair up by name.
		/// </summary>
		string mLastFileName = "";
		/// <summary>
		/// Lock shared by the code-read and snapshot handlers. Storing a new result and base file
		/// name therefore cannot interleave with a snapshot that is reading them halfway through
		/// writing files.
		/// </summary>
		object writerSyncObj = new object();
        /// <summary>
        /// Read results indexed by their ImageSlot. The code-read handler fills the table, and the
        /// buffered-image handler reads it to name a buffered image after the timestamp of the read
        /// stored for slot e.Num. A result whose ImageSlot is -1 is not stored.
        /// </summary>
        DataObjects.DataManReadResult[] mLast6ReadResults = new DataObjects.DataManReadResult[6];

		/// <summary>
		/// Source of the setup container and of the code-read, snapshot and buffered-image events.
		/// It is set through the Manager property, which also runs Init or UnInit.
		/// </summary>
		private UIBase.ManagerBase mManager;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Controls

		/// <summary>
		/// The controls form four groups of the same shape: an enable check box, a folder text box
		/// with a Select button, and a prefix check box with a prefix text box limited to 32
		/// characters. The buffered-image group has a label in place of the enable check box. The
		/// code-quality group adds the file-name structure combo box and the overlay switch.
		/// </summary>
		private System.Windows.Forms.Panel panelDecodedImages;
		private System.Windows.Forms.GroupBox groupBoxDecodedImages;
		private System.Windows.Forms.CheckBox checkBoxSaveDecodedImages;
		private System.Windows.Forms.TextBox textBoxSaveDecodedImagesPath;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.CheckBox checkBoxSaveDecodedImagesPrefix;
		private System.Windows.Forms.TextBox textBoxSaveDecodedImagesPrefix;
		private System.Windows.Forms.Panel panelCodeQuality;
		private System.Windows.Forms.GroupBox groupBoxCodeQuality;
		private System.Windows.Forms.TextBox textBoxSaveCodeQualityPrefix;
		private System.Windows.Forms.CheckBox checkBoxSaveCodeQualityPrefix;
		private System.Windows.Forms.Button buttonSelectCodeQualityPath;
		private System.Windows.Forms.TextBox textBoxSaveCodeQualityPath;
		private System.Windows.Forms.Panel panelFailedImages;
		private System.Windows.Forms.TextBox textBoxSaveFailedImagesPrefix;
		private System.Windows.Forms.CheckBox checkBoxSaveFailedImagesPrefix;
		private System.Windows.Forms.Button buttonSelectFailedImagesPath;
		private System.Windows.Forms.TextBox textBoxSaveFailedImagesPath;
		private System.Windows.Forms.CheckBox checkBoxSaveFailedImages;
		private System.Windows.Forms.Panel panelBufferedImages;
		private System.Windows.Forms.TextBox textBoxSaveBufferedImagesPrefix;
		private System.Windows.Forms.CheckBox checkBoxSaveBufferedImagesPrefix;
		private System.Windows.Forms.Button buttonSelectBufferedImagesPath;
		private System.Windows.Forms.TextBox textBoxSaveBufferedImagesPath;
		private System.Windows.Forms.GroupBox groupBoxFailedImages;
		private System.Windows.Forms.GroupBox groupBoxBufferedImages;
		private System.Windows.Forms.Label labelSaveBufferedImages;
		private System.Windows.Forms.CheckBox checkBoxSaveCodeQuality;
		/// <summary>
		/// Item order matters because the code-read handler tests SelectedIndex against 1 and 2.
		/// Index 0 names reports by timestamp. Index 1 names them by the sanitized code text, so a
		/// repeat of the same code overwrites the earlier report. Index 2 uses the code text plus
		/// the first unused counter.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxCQFilenameStructure;
		private System.Windows.Forms.Label labelCQFilenameStructure;
		/// <summary>
		/// When checked, the snapshot handler skips drawing the SvgData overlay onto the report
		/// image and saves the plain copy instead.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxDisableOverlayGraphics;
		private System.Windows.Forms.Panel panelBack;

		#endregion

		/// <summary>
		/// Builds the controls, applies localized titles, works out where the form state file
		/// lives, fills the file-name structure list and then restores the saved settings. The
		/// order matters: filePath must be set, and the combo box must hold its three items, before
		/// LoadStoredFormState assigns the saved SelectedIndex. Otherwise a stored index such as 2
		/// would have no item to select.
		/// </summary>
		public ResultsLoggingDialog()
		{
			InitializeComponent();

			// TitleText and Text get the localized name, while Name gets the English resource, so
			// Name does not change with the display language.
			this.Text = TitleText = UIResources.GetString("ResultsLoggingDialogName");
			this.Name = UIResources.GetString("ResultsLoggingDialogNameEnglish");

            // A null value leaves the resource default from the field initializer in place.
            string tmp = Cognex.GalnoRia.DataMan.Utils.CompanySpecificResources.ApplicationDataFolder;

				if (tmp != null)
					mApplicationDataFolder = tmp;

				// With a folder name F this gives <ApplicationData>\F\rlFormState as the settings
				// file. <ApplicationData>\F is the directory SaveFormState2 creates when it is
				// missing.
				filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder, formStateFileName);
			filePathWoName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder;

			// Cleared first so the list holds exactly three entries, whatever the designer left in
			// it. SetLanguage rebuilds the list the same way.
			comboBoxCQFilenameStructure.Items.Clear();
			comboBoxCQFilenameStructure.Items.AddRange(new Object[] { 
																		UIResources.GetString("cbFS_Timestamp"),
																		UIResources.GetString("cbFS_Code_overwrite"),
																		UIResources.GetString("cbFS_Code_inc") });


			// Runs last, after the file path and combo items exist. The Leave checks on the path
			// boxes do not run here, so a saved folder that has since been deleted stays in its
			// box until the user leaves that box. Until then the handlers skip saving because
			// Directory.Exists fails.
			LoadStoredFormState();
		}

		/// <summary>
		/// Reapplies every localized caption after a language change. Only captions and combo item
		/// texts change; checked states, paths, prefixes and the chosen file-name structure are
		/// kept.
		/// </summary>
		public override void SetLanguage()
		{
            #region Set application-wide resources

			this.Text = TitleText = UIResources.GetString("ResultsLoggingDialogName");
			this.Name = UIResources.GetString("ResultsLoggingDialogNameEnglish");

            #endregion

            #region Set local resources
            					
			groupBoxDecodedImages.Text = UIResources.GetString("gbDecodedImages");
			checkBoxSaveDecodedImages.Text = UIResources.GetString("cbSaveDecodedImages");
			buttonSelect.Text = UIResources.GetString("btnSelect");
			checkBoxSaveDecodedImagesPrefix.Text = UIResources.GetString("cbSaveDecodedImagesPrefix");

			groupBoxCodeQuality.Text = UIResources.GetString("gbCodeQuality");
			checkBoxSaveCodeQuality.Text = UIResources.GetString("cbSaveCodeQuality");
			buttonSelectCodeQualityPath.Text = UIResources.GetString("btnSelectCodeQualityPath");
			checkBoxSaveCodeQualityPrefix.Text = UIResources.GetString("cbSaveCodeQualityPrefix");

			groupBoxFailedImages.Text = UIResources.GetString("gbFailedImages");
			checkBoxSaveFailedImages.Text = UIResources.GetString("cbSaveFailedImages");
			checkBoxSaveFailedImagesPrefix.Text = UIResources.GetString("cbSaveFailedImagesPrefix");
			buttonSelectFailedImagesPath.Text = UIResources.GetString("btnSelectCFailedImagesPath");
            
			groupBoxBufferedImages.Text = UIResources.GetString("gbBufferedImages");
			labelSaveBufferedImages.Text = UIResources.GetString("cbSaveBufferedImages");
			checkBoxSaveBufferedImagesPrefix.Text = UIResources.GetString("cbSaveBufferedImagesPrefix");
			buttonSelectBufferedImagesPath.Text = UIResources.GetString("btnSelectBufferedImagesPath");
			
			checkBoxDisableOverlayGraphics.Text = UIResources.GetString("cbDisableOverlayInReport");

			labelCQFilenameStructure.Text = UIResources.GetString("lblFilenameStructure");

            // Items.Clear drops the selection to -1, so the index is saved first and put back
            // after the localized items are added. This keeps, for example, choice 2 (code plus
            // counter) selected across a language switch. A saved -1 is restored as no selection.
            int index = comboBoxCQFilenameStructure.SelectedIndex;
			comboBoxCQFilenameStructure.Items.Clear();
            comboBoxCQFilenameStructure.Items.AddRange(new Object[] { 
																		UIResources.GetString("cbFS_Timestamp"),
																		UIResources.GetString("cbFS_Code_overwrite"),
																		UIResources.GetString("cbFS_Code_inc") });
            comboBoxCQFilenameStructure.SelectedIndex = index;

            #endregion
        }

		/// <summary>
		/// Disposes the designer component container when called through Dispose rather than a
		/// finalizer, then lets the base class release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{            
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResultsLoggingDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelFailedImages = new System.Windows.Forms.Panel();
            this.groupBoxFailedImages = new System.Windows.Forms.GroupBox();
            this.textBoxSaveFailedImagesPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveFailedImagesPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectFailedImagesPath = new System.Windows.Forms.Button();
            this.textBoxSaveFailedImagesPath = new System.Windows.Forms.TextBox();
            this.checkBoxSaveFailedImages = new System.Windows.Forms.CheckBox();
            this.panelDecodedImages = new System.Windows.Forms.Panel();
            this.groupBoxDecodedImages = new System.Windows.Forms.GroupBox();
            this.textBoxSaveDecodedImagesPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveDecodedImagesPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.textBoxSaveDecodedImagesPath = new System.Windows.Forms.TextBox();
            this.checkBoxSaveDecodedImages = new System.Windows.Forms.CheckBox();
            this.panelCodeQuality = new System.Windows.Forms.Panel();
            this.groupBoxCodeQuality = new System.Windows.Forms.GroupBox();
            this.textBoxSaveCodeQualityPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveCodeQualityPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectCodeQualityPath = new System.Windows.Forms.Button();
            this.textBoxSaveCodeQualityPath = new System.Windows.Forms.TextBox();
            this.checkBoxSaveCodeQuality = new System.Windows.Forms.CheckBox();
            this.panelBufferedImages = new System.Windows.Forms.Panel();
            this.groupBoxBufferedImages = new System.Windows.Forms.GroupBox();
            this.textBoxSaveBufferedImagesPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveBufferedImagesPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectBufferedImagesPath = new System.Windows.Forms.Button();
            this.textBoxSaveBufferedImagesPath = new System.Windows.Forms.TextBox();
            this.labelSaveBufferedImages = new System.Windows.Forms.Label();
            this.comboBoxCQFilenameStructure = new System.Windows.Forms.ComboBox();
            this.labelCQFilenameStructure = new System.Windows.Forms.Label();
            this.checkBoxDisableOverlayGraphics = new System.Windows.Forms.CheckBox();
            this.panelBack.SuspendLayout();
            this.panelFailedImages.SuspendLayout();
            this.groupBoxFailedImages.SuspendLayout();
            this.panelDecodedImages.SuspendLayout();
            this.groupBoxDecodedImages.SuspendLayout();
            this.panelCodeQuality.SuspendLayout();
            this.groupBoxCodeQuality.SuspendLayout();
            this.panelBufferedImages.SuspendLayout();
            this.groupBoxBufferedImages.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelFailedImages);
            this.panelBack.Controls.Add(this.panelDecodedImages);
            this.panelBack.Controls.Add(this.panelCodeQuality);
            this.panelBack.Controls.Add(this.panelBufferedImages);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(448, 496);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelFailedImages
            // 
            this.panelFailedImages.Controls.Add(this.groupBoxFailedImages);
            this.panelFailedImages.Location = new System.Drawing.Point(24, 128);
            this.panelFailedImages.Name = "panelFailedImages";
            this.panelFailedImages.Size = new System.Drawing.Size(400, 104);
            this.panelFailedImages.TabIndex = 2;
            // 
            // groupBoxFailedImages
            // 
            this.groupBoxFailedImages.Controls.Add(this.textBoxSaveFailedImagesPrefix);
            this.groupBoxFailedImages.Controls.Add(this.checkBoxSaveFailedImagesPrefix);
            this.groupBoxFailedImages.Controls.Add(this.buttonSelectFailedImagesPath);
            this.groupBoxFailedImages.Controls.Add(this.textBoxSaveFailedImagesPath);
            this.groupBoxFailedImages.Controls.Add(this.checkBoxSaveFailedImages);
            this.groupBoxFailedImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFailedImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFailedImages.Name = "groupBoxFailedImages";
            this.groupBoxFailedImages.Size = new System.Drawing.Size(400, 104);
            this.groupBoxFailedImages.TabIndex = 0;
            this.groupBoxFailedImages.TabStop = false;
            // 
            // textBoxSaveFailedImagesPrefix
            // 
            this.textBoxSaveFailedImagesPrefix.Location = new System.Drawing.Point(200, 64);
            this.textBoxSaveFailedImagesPrefix.MaxLength = 32;
            this.textBoxSaveFailedImagesPrefix.Name = "textBoxSaveFailedImagesPrefix";
            this.textBoxSaveFailedImagesPrefix.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveFailedImagesPrefix.TabIndex = 4;
            this.textBoxSaveFailedImagesPrefix.Text = "";
            this.textBoxSaveFailedImagesPrefix.TextChanged += new System.EventHandler(this.textBoxSaveFailedImagesPrefix_TextChanged);
            // 
            // checkBoxSaveFailedImagesPrefix
            // 
            this.checkBoxSaveFailedImagesPrefix.Location = new System.Drawing.Point(48, 64);
            this.checkBoxSaveFailedImagesPrefix.Name = "checkBoxSaveFailedImagesPrefix";
            this.checkBoxSaveFailedImagesPrefix.Size = new System.Drawing.Size(176, 24);
            this.checkBoxSaveFailedImagesPrefix.TabIndex = 3;
            this.checkBoxSaveFailedImagesPrefix.Text = "checkBox1";
            // 
            // buttonSelectFailedImagesPath
            // 
            this.buttonSelectFailedImagesPath.Location = new System.Drawing.Point(304, 24);
            this.buttonSelectFailedImagesPath.Name = "buttonSelectFailedImagesPath";
            this.buttonSelectFailedImagesPath.TabIndex = 2;
            this.buttonSelectFailedImagesPath.Text = "button1";
            this.buttonSelectFailedImagesPath.Click += new System.EventHandler(this.buttonSelectFailedImagesPath_Click);
            // 
            // textBoxSaveFailedImagesPath
            // 
            this.textBoxSaveFailedImagesPath.Location = new System.Drawing.Point(112, 24);
            this.textBoxSaveFailedImagesPath.Name = "textBoxSaveFailedImagesPath";
            this.textBoxSaveFailedImagesPath.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveFailedImagesPath.TabIndex = 1;
            this.textBoxSaveFailedImagesPath.Text = "";
            this.textBoxSaveFailedImagesPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveFailedImagesPath_KeyDown);
            this.textBoxSaveFailedImagesPath.Leave += new System.EventHandler(this.textBoxSaveFailedImagesPath_Leave);
            // 
            // checkBoxSaveFailedImages
            // 
            this.checkBoxSaveFailedImages.Location = new System.Drawing.Point(24, 24);
            this.checkBoxSaveFailedImages.Name = "checkBoxSaveFailedImages";
            this.checkBoxSaveFailedImages.Size = new System.Drawing.Size(112, 24);
            this.checkBoxSaveFailedImages.TabIndex = 0;
            this.checkBoxSaveFailedImages.Text = "Save in:";
            // 
            // panelDecodedImages
            // 
            this.panelDecodedImages.Controls.Add(this.groupBoxDecodedImages);
            this.panelDecodedImages.Location = new System.Drawing.Point(24, 24);
            this.panelDecodedImages.Name = "panelDecodedImages";
            this.panelDecodedImages.Size = new System.Drawing.Size(400, 104);
            this.panelDecodedImages.TabIndex = 0;
            // 
            // groupBoxDecodedImages
            // 
            this.groupBoxDecodedImages.Controls.Add(this.textBoxSaveDecodedImagesPrefix);
            this.groupBoxDecodedImages.Controls.Add(this.checkBoxSaveDecodedImagesPrefix);
            this.groupBoxDecodedImages.Controls.Add(this.buttonSelect);
            this.groupBoxDecodedImages.Controls.Add(this.textBoxSaveDecodedImagesPath);
            this.groupBoxDecodedImages.Controls.Add(this.checkBoxSaveDecodedImages);
            this.groupBoxDecodedImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDecodedImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDecodedImages.Name = "groupBoxDecodedImages";
            this.groupBoxDecodedImages.Size = new System.Drawing.Size(400, 104);
            this.groupBoxDecodedImages.TabIndex = 0;
            this.groupBoxDecodedImages.TabStop = false;
            // 
            // textBoxSaveDecodedImagesPrefix
            // 
            this.textBoxSaveDecodedImagesPrefix.Location = new System.Drawing.Point(200, 64);
            this.textBoxSaveDecodedImagesPrefix.MaxLength = 32;
            this.textBoxSaveDecodedImagesPrefix.Name = "textBoxSaveDecodedImagesPrefix";
            this.textBoxSaveDecodedImagesPrefix.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveDecodedImagesPrefix.TabIndex = 4;
            this.textBoxSaveDecodedImagesPrefix.Text = "";
            this.textBoxSaveDecodedImagesPrefix.TextChanged += new System.EventHandler(this.textBoxSaveDecodedImagesPrefix_TextChanged);
            // 
            // checkBoxSaveDecodedImagesPrefix
            // 
            this.checkBoxSaveDecodedImagesPrefix.Location = new System.Drawing.Point(48, 64);
            this.checkBoxSaveDecodedImagesPrefix.Name = "checkBoxSaveDecodedImagesPrefix";
            this.checkBoxSaveDecodedImagesPrefix.Size = new System.Drawing.Size(176, 24);
            this.checkBoxSaveDecodedImagesPrefix.TabIndex = 3;
            this.checkBoxSaveDecodedImagesPrefix.Text = "checkBox1";
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(304, 24);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.TabIndex = 2;
            this.buttonSelect.Text = "button1";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // textBoxSaveDecodedImagesPath
            // 
            this.textBoxSaveDecodedImagesPath.Location = new System.Drawing.Point(112, 24);
            this.textBoxSaveDecodedImagesPath.Name = "textBoxSaveDecodedImagesPath";
            this.textBoxSaveDecodedImagesPath.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveDecodedImagesPath.TabIndex = 1;
            this.textBoxSaveDecodedImagesPath.Text = "";
            this.textBoxSaveDecodedImagesPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveDecodedImagesPath_KeyDown);
            this.textBoxSaveDecodedImagesPath.Leave += new System.EventHandler(this.textBoxSaveDecodedImagesPath_Leave);
            // 
            // checkBoxSaveDecodedImages
            // 
            this.checkBoxSaveDecodedImages.Location = new System.Drawing.Point(24, 24);
            this.checkBoxSaveDecodedImages.Name = "checkBoxSaveDecodedImages";
            this.checkBoxSaveDecodedImages.Size = new System.Drawing.Size(112, 24);
            this.checkBoxSaveDecodedImages.TabIndex = 0;
            this.checkBoxSaveDecodedImages.Text = "Save in:";
            // 
            // panelCodeQuality
            // 
            this.panelCodeQuality.Controls.Add(this.groupBoxCodeQuality);
            this.panelCodeQuality.Location = new System.Drawing.Point(24, 336);
            this.panelCodeQuality.Name = "panelCodeQuality";
            this.panelCodeQuality.Size = new System.Drawing.Size(400, 144);
            this.panelCodeQuality.TabIndex = 1;
            // 
            // groupBoxCodeQuality
            // 
            this.groupBoxCodeQuality.Controls.Add(this.checkBoxDisableOverlayGraphics);
            this.groupBoxCodeQuality.Controls.Add(this.labelCQFilenameStructure);
            this.groupBoxCodeQuality.Controls.Add(this.comboBoxCQFilenameStructure);
            this.groupBoxCodeQuality.Controls.Add(this.textBoxSaveCodeQualityPrefix);
            this.groupBoxCodeQuality.Controls.Add(this.checkBoxSaveCodeQualityPrefix);
            this.groupBoxCodeQuality.Controls.Add(this.buttonSelectCodeQualityPath);
            this.groupBoxCodeQuality.Controls.Add(this.textBoxSaveCodeQualityPath);
            this.groupBoxCodeQuality.Controls.Add(this.checkBoxSaveCodeQuality);
            this.groupBoxCodeQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCodeQuality.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCodeQuality.Name = "groupBoxCodeQuality";
            this.groupBoxCodeQuality.Size = new System.Drawing.Size(400, 144);
            this.groupBoxCodeQuality.TabIndex = 0;
            this.groupBoxCodeQuality.TabStop = false;
            // 
            // textBoxSaveCodeQualityPrefix
            // 
            this.textBoxSaveCodeQualityPrefix.Location = new System.Drawing.Point(200, 88);
            this.textBoxSaveCodeQualityPrefix.MaxLength = 32;
            this.textBoxSaveCodeQualityPrefix.Name = "textBoxSaveCodeQualityPrefix";
            this.textBoxSaveCodeQualityPrefix.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveCodeQualityPrefix.TabIndex = 4;
            this.textBoxSaveCodeQualityPrefix.Text = "";
            this.textBoxSaveCodeQualityPrefix.TextChanged += new System.EventHandler(this.textBoxSaveCodeQualityPrefix_TextChanged);
            // 
            // checkBoxSaveCodeQualityPrefix
            // 
            this.checkBoxSaveCodeQualityPrefix.Location = new System.Drawing.Point(48, 88);
            this.checkBoxSaveCodeQualityPrefix.Name = "checkBoxSaveCodeQualityPrefix";
            this.checkBoxSaveCodeQualityPrefix.Size = new System.Drawing.Size(176, 24);
            this.checkBoxSaveCodeQualityPrefix.TabIndex = 3;
            this.checkBoxSaveCodeQualityPrefix.Text = "checkBox1";
            // 
            // buttonSelectCodeQualityPath
            // 
            this.buttonSelectCodeQualityPath.Location = new System.Drawing.Point(304, 24);
            this.buttonSelectCodeQualityPath.Name = "buttonSelectCodeQualityPath";
            this.buttonSelectCodeQualityPath.TabIndex = 2;
            this.buttonSelectCodeQualityPath.Text = "button1";
            this.buttonSelectCodeQualityPath.Click += new System.EventHandler(this.buttonSelectCodeQualityPath_Click);
            // 
            // textBoxSaveCodeQualityPath
            // 
            this.textBoxSaveCodeQualityPath.Location = new System.Drawing.Point(112, 24);
            this.textBoxSaveCodeQualityPath.Name = "textBoxSaveCodeQualityPath";
            this.textBoxSaveCodeQualityPath.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveCodeQualityPath.TabIndex = 1;
            this.textBoxSaveCodeQualityPath.Text = "";
            this.textBoxSaveCodeQualityPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveCodeQualityPath_KeyDown);
            this.textBoxSaveCodeQualityPath.Leave += new System.EventHandler(this.textBoxSaveCodeQualityPath_Leave);
            // 
            // checkBoxSaveCodeQuality
            // 
            this.checkBoxSaveCodeQuality.Location = new System.Drawing.Point(24, 24);
            this.checkBoxSaveCodeQuality.Name = "checkBoxSaveCodeQuality";
            this.checkBoxSaveCodeQuality.Size = new System.Drawing.Size(112, 24);
            this.checkBoxSaveCodeQuality.TabIndex = 0;
            this.checkBoxSaveCodeQuality.Text = "Save in:";
            // 
            // panelBufferedImages
            // 
            this.panelBufferedImages.Controls.Add(this.groupBoxBufferedImages);
            this.panelBufferedImages.Location = new System.Drawing.Point(24, 232);
            this.panelBufferedImages.Name = "panelBufferedImages";
            this.panelBufferedImages.Size = new System.Drawing.Size(400, 104);
            this.panelBufferedImages.TabIndex = 1;
            // 
            // groupBoxBufferedImages
            // 
            this.groupBoxBufferedImages.Controls.Add(this.textBoxSaveBufferedImagesPrefix);
            this.groupBoxBufferedImages.Controls.Add(this.checkBoxSaveBufferedImagesPrefix);
            this.groupBoxBufferedImages.Controls.Add(this.buttonSelectBufferedImagesPath);
            this.groupBoxBufferedImages.Controls.Add(this.textBoxSaveBufferedImagesPath);
            this.groupBoxBufferedImages.Controls.Add(this.labelSaveBufferedImages);
            this.groupBoxBufferedImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBufferedImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBufferedImages.Name = "groupBoxBufferedImages";
            this.groupBoxBufferedImages.Size = new System.Drawing.Size(400, 104);
            this.groupBoxBufferedImages.TabIndex = 0;
            this.groupBoxBufferedImages.TabStop = false;
            // 
            // textBoxSaveBufferedImagesPrefix
            // 
            this.textBoxSaveBufferedImagesPrefix.Location = new System.Drawing.Point(200, 64);
            this.textBoxSaveBufferedImagesPrefix.MaxLength = 32;
            this.textBoxSaveBufferedImagesPrefix.Name = "textBoxSaveBufferedImagesPrefix";
            this.textBoxSaveBufferedImagesPrefix.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveBufferedImagesPrefix.TabIndex = 4;
            this.textBoxSaveBufferedImagesPrefix.Text = "";
            this.textBoxSaveBufferedImagesPrefix.TextChanged += new System.EventHandler(this.textBoxSaveBufferedImagesPrefix_TextChanged);
            // 
            // checkBoxSaveBufferedImagesPrefix
            // 
            this.checkBoxSaveBufferedImagesPrefix.Location = new System.Drawing.Point(48, 64);
            this.checkBoxSaveBufferedImagesPrefix.Name = "checkBoxSaveBufferedImagesPrefix";
            this.checkBoxSaveBufferedImagesPrefix.Size = new System.Drawing.Size(176, 24);
            this.checkBoxSaveBufferedImagesPrefix.TabIndex = 3;
            this.checkBoxSaveBufferedImagesPrefix.Text = "checkBox1";
            // 
            // buttonSelectBufferedImagesPath
            // 
            this.buttonSelectBufferedImagesPath.Location = new System.Drawing.Point(304, 24);
            this.buttonSelectBufferedImagesPath.Name = "buttonSelectBufferedImagesPath";
            this.buttonSelectBufferedImagesPath.TabIndex = 2;
            this.buttonSelectBufferedImagesPath.Text = "button1";
            this.buttonSelectBufferedImagesPath.Click += new System.EventHandler(this.buttonSelectBufferedImagesPath_Click);
            // 
            // textBoxSaveBufferedImagesPath
            // 
            this.textBoxSaveBufferedImagesPath.Location = new System.Drawing.Point(112, 24);
            this.textBoxSaveBufferedImagesPath.Name = "textBoxSaveBufferedImagesPath";
            this.textBoxSaveBufferedImagesPath.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveBufferedImagesPath.TabIndex = 1;
            this.textBoxSaveBufferedImagesPath.Text = "";
            this.textBoxSaveBufferedImagesPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveBufferedImagesPath_KeyDown);
            this.textBoxSaveBufferedImagesPath.Leave += new System.EventHandler(this.textBoxSaveBufferedImagesPath_Leave);
            // 
            // labelSaveBufferedImages
            // 
            this.labelSaveBufferedImages.Location = new System.Drawing.Point(40, 24);
            this.labelSaveBufferedImages.Name = "labelSaveBufferedImages";
            this.labelSaveBufferedImages.TabIndex = 5;
            this.labelSaveBufferedImages.Text = "Sa";
            this.labelSaveBufferedImages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxCQFilenameStructure
            // 
            this.comboBoxCQFilenameStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCQFilenameStructure.Location = new System.Drawing.Point(200, 56);
            this.comboBoxCQFilenameStructure.Name = "comboBoxCQFilenameStructure";
            this.comboBoxCQFilenameStructure.Size = new System.Drawing.Size(176, 21);
            this.comboBoxCQFilenameStructure.TabIndex = 5;
            // 
            // labelCQFilenameStructure
            // 
            this.labelCQFilenameStructure.Location = new System.Drawing.Point(64, 56);
            this.labelCQFilenameStructure.Name = "labelCQFilenameStructure";
            this.labelCQFilenameStructure.Size = new System.Drawing.Size(136, 23);
            this.labelCQFilenameStructure.TabIndex = 6;
            // 
            // checkBoxDisableOverlayGraphics
            // 
            this.checkBoxDisableOverlayGraphics.Location = new System.Drawing.Point(48, 112);
            this.checkBoxDisableOverlayGraphics.Name = "checkBoxDisableOverlayGraphics";
            this.checkBoxDisableOverlayGraphics.Size = new System.Drawing.Size(232, 24);
            this.checkBoxDisableOverlayGraphics.TabIndex = 7;
            this.checkBoxDisableOverlayGraphics.Text = "checkBox1";
            // 
            // ResultsLoggingDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "ResultsLoggingDialog";
            this.Size = new System.Drawing.Size(448, 528);
            this.VisibleChanged += new System.EventHandler(this.ResultsLoggingDialog_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelFailedImages.ResumeLayout(false);
            this.groupBoxFailedImages.ResumeLayout(false);
            this.panelDecodedImages.ResumeLayout(false);
            this.groupBoxDecodedImages.ResumeLayout(false);
            this.panelCodeQuality.ResumeLayout(false);
            this.groupBoxCodeQuality.ResumeLayout(false);
            this.panelBufferedImages.ResumeLayout(false);
            this.groupBoxBufferedImages.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Initialization

		/// <summary>
		/// Attaches the dialog to mManager. It reads two setup parameters to decide which panels
		/// are visible, then subscribes to the three result events. It needs mManager and its
		/// SetupContainer to be set, which the Manager setter checks before calling it.
		/// </summary>
		public void Init()
		{
			enabledLicensesParameter = (DataObjects.Parameters.DisplayParameter)mManager.
				SetupContainer.MainSetup.ContentDataObjects[enabledLicensesPathId];
            // The code-quality panel is shown only when the licenses parameter exists and its
            // Value matches this pattern somewhere in the string; a missing parameter hides the
            // panel.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("HHMQA|HHVerification");
            panelCodeQuality.Visible = enabledLicensesParameter != null && r.IsMatch(enabledLicensesParameter.Value);
			// The subscription keeps the panel's visibility in step with later license changes.
			// enabledLicensesParameter_ValueChanged repeats the same test, so a change to the
			// pattern has to be made in both places.
			if(enabledLicensesParameter != null)
			{
				enabledLicensesParameter.ValueChanged += new DataObjects.Parameters.
					ParameterValueChangedHandler(enabledLicensesParameter_ValueChanged);
			}

			deviceIdParameter = (DataObjects.Parameters.DisplayParameter)mManager.
				SetupContainer.MainSetup.ContentDataObjects[deviceIdPathId];

			// Value is compared with the string 14 exactly. A device with any other ID, or with no
			// ID parameter, shows only the decoded-image and code-quality groups.
			if((deviceIdParameter != null) && deviceIdParameter.Value.Equals("14"))
			{
				// Each panel is 104 pixels high, and the designer places them at 24, 128 and 232.
				// With all four shown, the code-quality panel goes below the buffered panel at 232
				// + 104 = 336.
				panelBufferedImages.Visible = true;
				panelFailedImages.Visible = true;
				panelCodeQuality.Top = 336;
			}
			else
			{
				panelBufferedImages.Visible = false;
				panelFailedImages.Visible = false;
				// With the failed and buffered panels hidden, the code-quality panel moves up to
				// 24 + 104 = 128, directly under the decoded-image panel, so no gap is left.
				panelCodeQuality.Top = 128;
			}

			// From here on the handlers can run. They read the controls directly, so the current
			// settings in the dialog apply to each arriving result without a separate apply step.
			mManager.CodeReadArrived += new Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
			mManager.SnapshotArrived += new Business.SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
			mManager.BufferedImageArrived += new DataObjects.BufferedImageHandler(mManager_BufferedImageArrived);

			initialized = true;
		}

		/// <summary>
		/// Reverses the three subscriptions made by Init. New delegate instances work for removal
		/// because delegates compare equal when they have the same target and method. Calling it
		/// before Init does nothing.
		/// </summary>
		public void UnInit()
		{
			if(initialized)
			{
				mManager.CodeReadArrived -= new Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
				mManager.SnapshotArrived -= new Business.SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
				mManager.BufferedImageArrived -= new DataObjects.BufferedImageHandler(mManager_BufferedImageArrived);
			}
		}

		#endregion

		#region Save/Load Formstate
		#region Form state helper stuff

		/// <summary>
		/// Fixed file name of the serialized settings. It is static, so it is initialized before
		/// the constructor combines it into filePath.
		/// </summary>
		static string formStateFileName = "rlFormState";
		/// <summary>
		/// Full path of the settings file and the directory that holds it. Both are set in the
		/// constructor and used by SaveFormState2 and LoadStoredFormState.
		/// </summary>
		string filePath;
		string filePathWoName;

		/// <summary>
		/// Plain settings record written by XmlSerializer, which needs a public type with public
		/// fields and a parameterless constructor. The initial values are the defaults used when no
		/// file exists or it cannot be read: switches off, folders set to My Documents, empty
		/// prefixes, file-name structure 0 (timestamp) and overlays drawn. Elements missing from a
		/// stored file keep these values.
		/// </summary>
		[Serializable()]
		public class ResultsLogFormState
		{
			public Boolean cbSaveDecodedImages = false;
			public Boolean cbSaveFailedImages = false;
			public Boolean cbSaveCodeQuality = false;
			public String tbSaveDecodedImagesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
			public String tbSaveFailedImagesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
			public String tbSaveBufferedImagesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
			public String tbSaveCodeQualityPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
			public Boolean cbSaveDecodedImagesPrefix = false;
			public Boolean cbSaveFailedImagesPrefix = false;
			public Boolean cbSaveBufferedImagesPrefix = false;
			public Boolean cbSaveCodeQualityPrefix = false;
			public String tbSaveDecodedImagesPrefix = "";
			public String tbSaveFailedImagesPrefix = "";
			public String tbSaveBufferedImagesPrefix = "";
			public String tbSaveCodeQualityPrefix = "";
            /// <summary>
            /// Holds the combo box SelectedIndex. It is restored as is, so a stored value must be 0
            /// to 2 or -1.
            /// </summary>
            public int cbCQFilenameStructure = 0;
            public Boolean cbCQDisableOverlayGraphics = false;
		}

		/// <summary>
		/// Moves settings between the controls and a ResultsLogFormState. Each get builds a new
		/// record from the current state of every control. Set writes each field back into its
		/// control.
		/// </summary>
		private ResultsLogFormState FormState
		{
			get
			{
				ResultsLogFormState formState = new ResultsLogFormState();

				formState.cbSaveDecodedImages = checkBoxSaveDecodedImages.Checked;
				formState.cbSaveFailedImages = checkBoxSaveFailedImages.Checked;
				formState.cbSaveCodeQuality = checkBoxSaveCodeQuality.Checked;
				formState.tbSaveDecodedImagesPath = textBoxSaveDecodedImagesPath.Text;
				formState.tbSaveFailedImagesPath = textBoxSaveFailedImagesPath.Text;
				formState.tbSaveBufferedImagesPath = textBoxSaveBufferedImagesPath.Text;
				formState.tbSaveCodeQualityPath = textBoxSaveCodeQualityPath.Text;
				formState.cbSaveDecodedImagesPrefix = checkBoxSaveDecodedImagesPrefix.Checked;
				formState.cbSaveFailedImagesPrefix = checkBoxSaveFailedImagesPrefix.Checked;
				formState.cbSaveBufferedImagesPrefix = checkBoxSaveBufferedImagesPrefix.Checked;
				formState.cbSaveCodeQualityPrefix = checkBoxSaveCodeQualityPrefix.Checked;
				formState.tbSaveDecodedImagesPrefix = textBoxSaveDecodedImagesPrefix.Text;
				formState.tbSaveFailedImagesPrefix = textBoxSaveFailedImagesPrefix.Text;
				formState.tbSaveBufferedImagesPrefix = textBoxSaveBufferedImagesPrefix.Text;
				formState.tbSaveCodeQualityPrefix = textBoxSaveCodeQualityPrefix.Text;
				formState.cbCQFilenameStructure = comboBoxCQFilenameStructure.SelectedIndex;
                formState.cbCQDisableOverlayGraphics = checkBoxDisableOverlayGraphics.Checked;

				return formState;
			}

			// Assigning a prefix Text raises TextChanged, so stored prefixes pass through
			// ValidatePrefixTextbox and lose any illegal file-name characters on load.
			// LoadStoredFormState only assigns a non-null record here.
			set
			{
				ResultsLogFormState formState = value;

				checkBoxSaveDecodedImages.Checked = formState.cbSaveDecodedImages;
				checkBoxSaveFailedImages.Checked = formState.cbSaveFailedImages;
                checkBoxSaveCodeQuality.Checked = formState.cbSaveCodeQuality;
				textBoxSaveDecodedImagesPath.Text = formState.tbSaveDecodedImagesPath;
				textBoxSaveFailedImagesPath.Text = formState.tbSaveFailedImagesPath;
				textBoxSaveBufferedImagesPath.Text = formState.tbSaveBufferedImagesPath;
				textBoxSaveCodeQualityPath.Text = formState.tbSaveCodeQualityPath;
				checkBoxSaveDecodedImagesPrefix.Checked = formState.cbSaveDecodedImagesPrefix;
				checkBoxSaveFailedImagesPrefix.Checked = formState.cbSaveFailedImagesPrefix;
				checkBoxSaveBufferedImagesPrefix.Checked = formState.cbSaveBufferedImagesPrefix;
				checkBoxSaveCodeQualityPrefix.Checked = formState.cbSaveCodeQualityPrefix;
				textBoxSaveDecodedImagesPrefix.Text = formState.tbSaveDecodedImagesPrefix;
				textBoxSaveFailedImagesPrefix.Text = formState.tbSaveFailedImagesPrefix;
				textBoxSaveBufferedImagesPrefix.Text = formState.tbSaveBufferedImagesPrefix;
				textBoxSaveCodeQualityPrefix.Text = formState.tbSaveCodeQualityPrefix;
				comboBoxCQFilenameStructure.SelectedIndex = formState.cbCQFilenameStructure;
                checkBoxDisableOverlayGraphics.Checked = formState.cbCQDisableOverlayGraphics;
			}
		}

		#endregion

		/// <summary>
		/// Base-class hook for saving settings; it delegates the work to SaveFormState2.
		/// </summary>
		public override void SaveFormState()
		{
			SaveFormState2();
		}

		/// <summary>
		/// Serializes the current FormState to filePath, first creating the settings directory if
		/// it is missing. FileMode.Create truncates an existing file, so a shorter document leaves
		/// no old bytes behind. Errors are logged rather than thrown, and finally closes the stream
		/// in every case.
		/// </summary>
		public void SaveFormState2()
		{
			System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ResultsLogFormState));
			FileStream fileStream = null;

			try
			{
				if (!Directory.Exists(filePathWoName))
				{
					Directory.CreateDirectory(filePathWoName);
				}

				fileStream = new FileStream(filePath, FileMode.Create);
				xmlSerializer.Serialize(fileStream, FormState);
			}
			catch (System.Runtime.Serialization.SerializationException sEx)
			{
				Utils.Debug.print(this, Utils.Debug.MC_TYPE.badCall, sEx);
			}
			catch (Exception ex)
			{
				Utils.Debug.print(this, Utils.Debug.MC_TYPE.badCall, ex);
			}
			finally
			{
				if (fileStream != null)
					fileStream.Close();
			}
		}

		/// <summary>
		/// Restores settings from filePath into the controls. A missing file applies the defaults
		/// and returns at once; the finally block still runs and finds no stream to close.
		/// </summary>
		public void LoadStoredFormState()
		{
			System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ResultsLogFormState));
			FileStream fileStream = null;
			ResultsLogFormState formState = new ResultsLogFormState();
			try
			{
				if (File.Exists(filePath))
				{
					fileStream = new FileStream(filePath, FileMode.Open);
				}
				else
				{
					FormState = formState;
					return;
				}

				try
				{
					formState = ((ResultsLogFormState)xmlSerializer.Deserialize(System.Xml.XmlReader.Create(fileStream, new System.Xml.XmlReaderSettings())));
				}
				catch (Exception)
				{
					//If the data in the file is not a valid ResultsLogFormState object
					//(some older version), just ignore the file and return defaults.  
					//The file will be overwritten with valid data when we store the state.
					formState = new ResultsLogFormState();
				}
			}
			catch (Exception ex)
			{
				// Reached when the file exists but cannot be opened. The error is logged, and
				// formState still holds the defaults created above, which are then applied below.
				Utils.Debug.print(this, Utils.Debug.MC_TYPE.badCall, ex);
			}
			finally
			{
				if (fileStream != null)
					fileStream.Close();
			}

			// Applied only after finally has closed the stream, so the file is released before the
			// controls change and fire their own events.
			if (formState != null)
				FormState = formState;
		}
		#endregion

		#region DialogPane Members

		#region Cut
		/// <summary>
		/// Cuts from each of the eight text boxes that has a selection, not only the focused one,
		/// and does nothing while the dialog is hidden. A TextBox keeps its selection after losing
		/// focus, so more than one box can be cut in a single call.
		/// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			 "It is analgous to the Model from the MVC pattern."),
			 ReadOnly(true),
			 Browsable(false)]
		public override void Cut()
		{
			if (!Visible)
				return;

			if (textBoxSaveDecodedImagesPath.SelectionLength > 0)
				textBoxSaveDecodedImagesPath.Cut();

			if (textBoxSaveDecodedImagesPrefix.SelectionLength > 0)
				textBoxSaveDecodedImagesPrefix.Cut();

			if (textBoxSaveFailedImagesPath.SelectionLength > 0)
				textBoxSaveFailedImagesPath.Cut();

			if (textBoxSaveFailedImagesPrefix.SelectionLength > 0)
				textBoxSaveFailedImagesPrefix.Cut();

			if (textBoxSaveBufferedImagesPath.SelectionLength > 0)
				textBoxSaveBufferedImagesPath.Cut();

			if (textBoxSaveBufferedImagesPrefix.SelectionLength > 0)
				textBoxSaveBufferedImagesPrefix.Cut();
			
			if (textBoxSaveCodeQualityPath.SelectionLength > 0)
				textBoxSaveCodeQualityPath.Cut();

			if (textBoxSaveCodeQualityPrefix.SelectionLength > 0)
				textBoxSaveCodeQualityPrefix.Cut();
		}
		#endregion

		#region Copy
		/// <summary>
		/// Copies the selection of each text box that has one, in the listed order. Each Copy
		/// replaces the clipboard, so when several boxes hold selections the last of them in this
		/// list is what remains.
		/// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			 "It is analgous to the Model from the MVC pattern."),
			 Browsable(false),
			 ReadOnly(true)]
		public override void Copy()
		{
			if (!Visible)
				return;

			if (textBoxSaveDecodedImagesPath.SelectionLength > 0)
				textBoxSaveDecodedImagesPath.Copy();

			if (textBoxSaveDecodedImagesPrefix.SelectionLength > 0)
				textBoxSaveDecodedImagesPrefix.Copy();

			if (textBoxSaveFailedImagesPath.SelectionLength > 0)
				textBoxSaveFailedImagesPath.Copy();

			if (textBoxSaveFailedImagesPrefix.SelectionLength > 0)
				textBoxSaveFailedImagesPrefix.Copy();

			if (textBoxSaveBufferedImagesPath.SelectionLength > 0)
				textBoxSaveBufferedImagesPath.Copy();

			if (textBoxSaveBufferedImagesPrefix.SelectionLength > 0)
				textBoxSaveBufferedImagesPrefix.Copy();
			
			if (textBoxSaveCodeQualityPath.SelectionLength > 0)
				textBoxSaveCodeQualityPath.Copy();

			if (textBoxSaveCodeQualityPrefix.SelectionLength > 0)
				textBoxSaveCodeQualityPrefix.Copy();
		}
		#endregion

		#region Paste
		/// <summary>
		/// Unlike Cut and Copy, pastes only into the focused text box, and only when the clipboard
		/// holds text. A prefix pasted this way still passes through ValidatePrefixTextbox via
		/// TextChanged.
		/// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
			 "It is analgous to the Model from the MVC pattern."),
			 Browsable(false),
			 ReadOnly(true)]
		public override void Paste()
		{
			if (!Visible)
				return;

			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				if (textBoxSaveDecodedImagesPath.Focused)
					textBoxSaveDecodedImagesPath.Paste();

				if (textBoxSaveDecodedImagesPrefix.Focused)
					textBoxSaveDecodedImagesPrefix.Paste();

				if (textBoxSaveFailedImagesPath.Focused)
					textBoxSaveFailedImagesPath.Paste();

				if (textBoxSaveFailedImagesPrefix.Focused)
					textBoxSaveFailedImagesPrefix.Paste();

				if (textBoxSaveBufferedImagesPath.Focused)
					textBoxSaveBufferedImagesPath.Paste();

				if (textBoxSaveBufferedImagesPrefix.Focused)
					textBoxSaveBufferedImagesPrefix.Paste();

				if (textBoxSaveCodeQualityPath.Focused)
					textBoxSaveCodeQualityPath.Paste();

				if (textBoxSaveCodeQualityPrefix.Focused)
					textBoxSaveCodeQualityPrefix.Paste();
			}
		}
		#endregion
		#endregion

        #region Properties

		/// <summary>
		/// A non-null manager is stored, and Init runs if its SetupContainer exists; with no
		/// container the events stay unsubscribed. Setting null runs UnInit against the stored
		/// manager. mManager is not cleared, so UnInit can still reach that manager to unsubscribe.
		/// </summary>
		public override UIBase.ManagerBase Manager
		{
			get
			{
				return mManager;
			}

			set
			{
				if(value != null)
				{
					mManager = value;

					if(mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if(mManager != null)
				{
					UnInit();
				}
			}
		}

        #endregion
        #region Private Methods

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}

		private void ResultsLoggingDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible)
            {
            }
		}

        #region Event handlers

        /// <summary>
        /// Handles each snapshot image under writerSyncObj. It relies on mLastCode, the read that
        /// arrived before the snapshot, to decide what to write. Three checks follow: save a
        /// decoded image if that read succeeded, save a failed image if it failed, and write the
        /// report image and HTML if the read carried quality or validation data.
        /// </summary>
        private void mManager_SnapshotArrived(object sender, Business.SetupToolBusinessLayer.SnapShotEventArgs e)
		{
			lock (writerSyncObj)
			{
				// GeneralStatus Available selects the decoded-image folder, and Failed, tested in
				// the next block, selects the failed-image folder, so one snapshot lands in at
				// most one of the two.
				if (e.Snapshot != null && e.Snapshot.SnapshotImage != null && checkBoxSaveDecodedImages.Checked && mLastCode != null && mLastCode.GeneralStatus == DataObjects.DataManResultAvailability.Available)
				{
					try
					{
						System.Drawing.Image image = e.Snapshot.SnapshotImage;
						string saveFilePath = textBoxSaveDecodedImagesPath.Text;
						// A missing or empty folder returns from the whole handler, so the later
						// failed-image and report blocks are not reached for this snapshot.
						if (!Directory.Exists(saveFilePath))
							return;
						// Name layout is folder + separator + optional prefix + timestamp + extension.
						// For example, prefix "P" in C:\img gives
						// "C:\img\P<yyyy-MM-dd_HH-mm-ss-fff>.jpg". The system's separator, as the
						// image is saved by the graphics library, which no path mapping reaches.
						saveFilePath += Path.DirectorySeparatorChar;
						if (checkBoxSaveDecodedImagesPrefix.Checked)
							saveFilePath += textBoxSaveDecodedImagesPrefix.Text;
						saveFilePath += System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
						// The extension comes from the image's RawFormat: JPEG gives .jpg, BMP
						// gives .bmp, and any other format gives .img.
						if (image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
							saveFilePath += ".jpg";
						else if (image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Bmp.Guid)
							saveFilePath += ".bmp";
						else
							saveFilePath += ".img";

						image.Save(saveFilePath);
					}
					catch (Exception ex)
					{
						Utils.Debug.print(this, Utils.Debug.MC_TYPE.intError, ex);
					}
				}

				// Uses the same naming as the decoded block, but with the failed-image folder and
				// prefix. A Failed read with the box checked gives, for example,
				// <folder>\<prefix><timestamp>.bmp for a BMP snapshot.
				if (e.Snapshot != null && e.Snapshot.SnapshotImage != null && checkBoxSaveFailedImages.Checked && mLastCode != null && mLastCode.GeneralStatus == DataObjects.DataManResultAvailability.Failed)
				{
					try
					{
						System.Drawing.Image image = e.Snapshot.SnapshotImage;
						string saveFilePath = textBoxSaveFailedImagesPath.Text;
						if (!Directory.Exists(saveFilePath))
							return;
						saveFilePath += Path.DirectorySeparatorChar;
						if (checkBoxSaveFailedImagesPrefix.Checked)
							saveFilePath += textBoxSaveFailedImagesPrefix.Text;
						saveFilePath += System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
						if (image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
							saveFilePath += ".jpg";
						else if (image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Bmp.Guid)
							saveFilePath += ".bmp";
						else
							saveFilePath += ".img";

						image.Save(saveFilePath);
					}
					catch (Exception ex)
					{
						Utils.Debug.print(this, Utils.Debug.MC_TYPE.intError, ex);
					}
				}

				// Runs when the last read carried code-quality or validation data. This is the
				// same test the code-read handler uses before writing a report, so the image pairs
				// with the report named by mLastFileName.
				if (e.Snapshot != null && e.Snapshot.SnapshotImage != null && mLastCode != null && (mLastCode.CodeQualityStatus != Cognex.GalnoRia.DataMan.DataObjects.DataManResultAvailability.NotAvailable || mLastCode.ValidationStatus != Cognex.GalnoRia.DataMan.DataObjects.DataManResultAvailability.NotAvailable))
				{
					if (checkBoxSaveCodeQuality.Checked == true)
					{
						StreamWriter writer = null;
						DataObjects.DataManReadResult result = mLastCode;
						try
						{
							// Only checks that the report folder exists. The files themselves go
							// to mLastFileName, which already contains that folder and the chosen
							// name.
							string saveFilePath = textBoxSaveCodeQualityPath.Text;
							if (!Directory.Exists(saveFilePath))
								return;

                            String imageFilePath = mLastFileName;
                            // The overlay is drawn on a new Bitmap copy, so the event's image,
                            // which the blocks above may also have saved, is left as it was.
                            System.Drawing.Image image = new System.Drawing.Bitmap(e.Snapshot.SnapshotImage);

                            if (!checkBoxDisableOverlayGraphics.Checked)
                            {
                                // SvgData carries the overlay graphics for the snapshot. Each
                                // top-level group is painted with PaintGroups, which scales it to
                                // the image size and recurses into subgroups.
                                DataObjects.SvgData svgData = e.Snapshot.SvgData;

                                if (svgData != null)
                                {
                                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
                                    {
                                        foreach (DataObjects.SvgGroup group in (svgData.Groups))
                                        {
                                            PaintGroups(group, g, svgData, image);
                                        }
                                    }
                                }
                            }

                            // The image is saved under the fixed extension .img whatever its
                            // format, and the using block disposes the copy once it is written.
                            string imageFileExtension = ".img";
                            using (image)
                            {
                                image.Save(imageFilePath + imageFileExtension);
                            }
                            // Only the file name goes into the HTML img tag. The relative link
                            // works because the image and the report share a folder and base name.
                            string imageFilename = imageFilePath + imageFileExtension;

							// Opens mLastFileName plus .html with append false. This replaces the
							// report the code-read handler wrote for this read with one that also
							// shows the image. Its timestamp line uses result.TimeStamp from the
							// read, whereas the first report used the local clock.
							writer = new StreamWriter(imageFilePath + ".html", false, System.Text.Encoding.UTF8);

							writer.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"\r\n \"http://www.w3.org/TR/html4/loose.dtd\">");
							writer.WriteLine("<html>");
							writer.WriteLine("  <head>");
							writer.WriteLine("    <title>" + UIResources.GetString("htmlTitle") + "</title>");
							writer.WriteLine("  </head>");
							writer.WriteLine("  <body bgcolor=\"#eeeeff\" text=\"000000\">");
							writer.WriteLine("    <h2 align=\"center\">" + UIResources.GetString("htmlTitle") + "</h2>");
							writer.WriteLine("    <br><br>");
							// The code text is HTML-encoded because it comes from the scanned
							// symbol and may contain <, > or &. The localized labels, timestamp
							// and symbology are written as they are.
							writer.WriteLine("    <p align=\"center\">" + UIResources.GetString("lblData") + " " + System.Net.WebUtility.HtmlEncode(result.CodeString) + "<br>" + UIResources.GetString("lblTimeStamp") + " " + result.TimeStamp + "<br>" + UIResources.GetString("htmlSymbology") + " " + result.Symbology + "</p>");
                            writer.WriteLine("    <p align=\"center\"><img src=\"" + Path.GetFileName(imageFilename) + "\" alt=\"image\"></p>");
							writer.WriteLine("    <p align=\"center\"><u>" + UIResources.GetString("htmlQualityMetrics") + "</u></p>");

							// Picks the first non-null quality data set in a fixed order:
							// contract-compliant verification, mark quality assessment, process
							// control metrics, calibrate system, then custom. If none is present,
							// cqData stays null and the metrics table is skipped, though
							// supplementals and validation can still follow.
							DataObjects.CodeQualityMainData cqData = null;

							if (result.CodeQualityContractCompliantVerification != null)
								cqData = result.CodeQualityContractCompliantVerification;
							else if (result.CodeQualityMarkQualityAssessment != null)
								cqData = result.CodeQualityMarkQualityAssessment;
							else if (result.CodeQualityProcessControlMetrics != null)
								cqData = result.CodeQualityProcessControlMetrics;
							else if (result.CodeQualityCalibrateSystem != null)
								cqData = result.CodeQualityCalibrateSystem;
							else if (result.CodeQualityCustom != null)
								cqData = result.CodeQualityCustom;

							writer.WriteLine("    <p align=\"center\">");
							if (cqData != null && cqData.Mode != null)
								writer.WriteLine(cqData.Mode);
							if (cqData != null && cqData.Method != null)
								writer.WriteLine("  " + cqData.Method);
							// Only Valid and Invalid add a status line. Any other
							// CodeQualityStatus, such as a read that has only validation data,
							// writes no status text.
							if (result.CodeQualityStatus == DataObjects.DataManResultAvailability.Valid)
								writer.WriteLine("  " + UIResources.GetString("Valid") + "<br><br>");
							else if (result.CodeQualityStatus == DataObjects.DataManResultAvailability.Invalid)
								writer.WriteLine("  " + UIResources.GetString("Invalid") + "<br><br></p>");

							// A null or empty AimDpmGrade writes nothing, so the extra paragraph
							// appears only when the chosen data set has a value.
							if (cqData != null && cqData.AimDpmGrade != null && !cqData.AimDpmGrade.Equals(""))
								writer.WriteLine("    <br><p align=\"center\">" + cqData.AimDpmGrade + "<br><br></p>");

							if (cqData != null)
							{
								writer.WriteLine("    <center>");
								writer.WriteLine("      <table border=\"1\">");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlQualityParameter") + "</th>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlGrade") + "</th>");
								writer.WriteLine("        </tr>");

								// The trimmed Method chooses the rows. A value ending in 15415
								// gets the rows below, AS9132-LaserEtch and AS9132-Dotpeen get
								// their own short sets, and anything else gets the general set
								// with LMin. The comparisons are case-sensitive: as9132-dotpeen
								// falls to the general set, while AS9132-Dotpeen with surrounding
								// spaces matches after Trim.
								if (cqData.Method.Trim().EndsWith("15415"))
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolGrade") + "</td>");
									// Rows with an empty middle cell show only a grade. Metrics
									// that have both Value and Grade fill both cells.
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.SymbolGrade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lbl15415M") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.Modulation + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblfpd") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.Fpd + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblRd") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.Rd + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lbl15415SC") + "</td>");
									writer.WriteLine("          <td>" + cqData.SymbolContrast.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.SymbolContrast.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblAxialNonUnifomity") + "</td>");
									writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblUnusedErrorCorrection") + "</td>");
									writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblGridNonUniformity") + "</td>");
									writer.WriteLine("          <td>" + cqData.GridNonUniformity.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.GridNonUniformity.Grade + "</td>");
									writer.WriteLine("        </tr>");
                                    writer.WriteLine("        <tr>");
                                    // The extreme reflectance row writes two cells, one fewer than
                                    // the three-column header.
                                    writer.WriteLine("          <td>" + UIResources.GetString("ve_extrfg") + "</td>");
                                    writer.WriteLine("          <td>" + cqData.ExtremeReflectance + "</td>");
                                    writer.WriteLine("        </tr>");
								}
								else if (cqData.Method.Trim().Equals("AS9132-LaserEtch"))
								{
									// The laser-etch set has four rows: distortion angle, contrast
									// and cell fill in both directions, each with a value and a
									// grade.
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblLEDA") + "</td>");
									writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblLECC") + "</td>");
									writer.WriteLine("          <td>" + cqData.SymbolContrast.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.SymbolContrast.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblLECFH") + "</td>");
									writer.WriteLine("          <td>" + cqData.CellFillX.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.CellFillX.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblLECFV") + "</td>");
									writer.WriteLine("          <td>" + cqData.CellFillY.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.CellFillY.Grade + "</td>");
									writer.WriteLine("        </tr>");
								}
								else if (cqData.Method.Trim().Equals("AS9132-Dotpeen"))
								{
									// The dot-peen set has three rows: distortion angle, size or
									// ovality failures and position failures.
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblDPDA") + "</td>");
									writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblDPSOF") + "</td>");
									writer.WriteLine("          <td>" + cqData.SizeOvalityFailed.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.SizeOvalityFailed.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblDPPF") + "</td>");
									writer.WriteLine("          <td>" + cqData.PositionFailed.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.PositionFailed.Grade + "</td>");
									writer.WriteLine("        </tr>");
								}
								else
								{
									// The general set writes the same grade-only rows as the 15415
									// branch, with the general modulation label. It then adds LMin
									// and the value-and-grade metrics but no extreme reflectance
									// row.
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolGrade") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.SymbolGrade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblModulation") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.Modulation + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblfpd") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.Fpd + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblRd") + "</td>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + cqData.Rd + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblLMin") + "</td>");
									writer.WriteLine("          <td>" + cqData.LMin.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.LMin.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolContrast") + "</td>");
									writer.WriteLine("          <td>" + cqData.SymbolContrast.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.SymbolContrast.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblAxialNonUnifomity") + "</td>");
									writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblUnusedErrorCorrection") + "</td>");
									writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Grade + "</td>");
									writer.WriteLine("        </tr>");

									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblGridNonUniformity") + "</td>");
									writer.WriteLine("          <td>" + cqData.GridNonUniformity.Value + "</td>");
									writer.WriteLine("          <td>" + cqData.GridNonUniformity.Grade + "</td>");
									writer.WriteLine("        </tr>");
								}
								// The two print growth rows are added only when all four strings
								// (horizontal and vertical Value and Units) are non-null and
								// non-empty. For example, a horizontal Value with empty Units
								// drops both rows.
								if (cqData.PrintGrowthHorizontal.Value != null)
									if (cqData.PrintGrowthHorizontal.Value != "")
										if (cqData.PrintGrowthHorizontal.Units != null)
											if (cqData.PrintGrowthHorizontal.Units != "")
												if (cqData.PrintGrowthVertical.Value != null)
													if (cqData.PrintGrowthVertical.Value != "")
														if (cqData.PrintGrowthVertical.Units != null)
															if (cqData.PrintGrowthVertical.Units != "")
															{
																writer.WriteLine("        <tr>");
																writer.WriteLine("          <td>" + UIResources.GetString("lblPrintGrowthHorizontal") + "</td>");
																writer.WriteLine("          <td>" + cqData.PrintGrowthHorizontal.Value + " " + cqData.PrintGrowthHorizontal.Units + "</td>");
																writer.WriteLine("          <td></td>");
																writer.WriteLine("        </tr>");
																writer.WriteLine("        <tr>");
																writer.WriteLine("          <td>" + UIResources.GetString("lblPrintGrowthVertical") + "</td>");
																writer.WriteLine("          <td>" + cqData.PrintGrowthVertical.Value + " " + cqData.PrintGrowthVertical.Units + "</td>");
																writer.WriteLine("          <td></td>");
																writer.WriteLine("        </tr>");
															}
								writer.WriteLine("      </table>");
								writer.WriteLine("    </center>");
							}
							// Supplemental metrics form their own table, written whenever the
							// result has them, whether or not a main quality data set was found.
							DataObjects.CodeQualitySupplemental cqSupplemental = result.CodeQualitySupplementals;
							if (cqSupplemental != null)
							{
								writer.WriteLine("    <p align=\"center\">" + UIResources.GetString("lblSupplementals") + "<br><br></p>");
								writer.WriteLine("    <center>");
								writer.WriteLine("      <table border=\"1\">");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlQualityParameter") + "</th>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlGrade") + "</th>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblBackgroundUniformity") + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.BackgroundUniformity.Value + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.BackgroundUniformity.Grade + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolSeparability") + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.SymbolSeparability.Value + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.SymbolSeparability.Grade + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblModuleSeparability") + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.ModuleSeparability.Value + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.ModuleSeparability.Grade + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblFinderPatternContinuous") + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.FinderPatternContinuous.Value + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.FinderPatternContinuous.Grade + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblFinderPatternDotMatrix") + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.FinderPatternDotMatrix.Value + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.FinderPatternDotMatrix.Grade + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblImageSharpness") + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.ImageSharpness.Value + "</td>");
								writer.WriteLine("          <td>" + cqSupplemental.ImageSharpness.Grade + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("      </table>");
								writer.WriteLine("    </center>");
							}
							// A Valid result lists one identifying row, taken from the first
							// non-empty of ConcatenatedUID, ValidationISO and
							// ValidationMatchPattern, followed by the format header and data
							// elements. An Invalid result lists error position, code and string.
							// Any other status writes no validation section.
							if (result.ValidationStatus == DataObjects.DataManResultAvailability.Valid)
							{
								writer.WriteLine("    <p align=\"center\"><u>" + UIResources.GetString("DataValidationPaneName") + "</u></p>");
								writer.WriteLine("    <p align=\"center\">");
								writer.WriteLine("  " + UIResources.GetString("Valid") + "<br><br></p>");
								writer.WriteLine("    <center>");
								writer.WriteLine("      <table border=\"1\">");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlValidationParameter") + "</th>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
								writer.WriteLine("        </tr>");
								if (!result.ConcatenatedUID.Equals(""))
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblConcatenatedUII") + "</td>");
									writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ConcatenatedUID) + "</td>");
									writer.WriteLine("        </tr>");
								}
								else if (!result.ValidationISO.Equals(""))
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblVaISO") + "</td>");
									writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ValidationISO) + "</td>");
									writer.WriteLine("        </tr>");
								}
								else if (!result.ValidationMatchPattern.Equals(""))
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblVaMatchPattern") + "</td>");
									writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ValidationMatchPattern) + "</td>");
									writer.WriteLine("        </tr>");
								}
								// An empty FormatHeader still produces a row, with both cells
								// blank. A non-empty header gets its label.
								if (result.FormatHeader.Equals(""))
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td></td>");
									writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.FormatHeader) + "</td>");
									writer.WriteLine("        </tr>");
								}
								else
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblFormatHeader") + "</td>");
									writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.FormatHeader) + "</td>");
									writer.WriteLine("        </tr>");
								}
								// The label cell is blank when there are no data elements, and the
								// value cell then holds no lines. Otherwise each element is
								// encoded and ends with a line break, so the elements stack inside
								// one cell.
								if (result.DataElements.Length == 0)
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td></td>");
								}
								else
								{
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblDataElements") + "</td>");
								}
								writer.WriteLine("          <td>");
								foreach (string dataElement in result.DataElements)
									writer.WriteLine(System.Net.WebUtility.HtmlEncode(dataElement) + "<br>");
								writer.WriteLine("</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("      </table>");
								writer.WriteLine("    </center>");
							}
							else if (result.ValidationStatus == DataObjects.DataManResultAvailability.Invalid)
							{
								writer.WriteLine("    <p align=\"center\"><u>" + UIResources.GetString("DataValidationPaneName") + "</u></p>");
								writer.WriteLine("    <p align=\"center\">");
								writer.WriteLine("  " + UIResources.GetString("Invalid") + "<br><br></p>");
								writer.WriteLine("    <center>");
								writer.WriteLine("      <table border=\"1\">");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlValidationParameter") + "</th>");
								writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblVaErrorPos") + "</td>");
								// Error position and code are written with ToString and without
								// encoding. The error string, which can contain scanned text, is
								// encoded.
								writer.WriteLine("          <td>" + result.ValidationErrorPosition.ToString() + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblVaErrorCode") + "</td>");
								writer.WriteLine("          <td>" + result.ValidationErrorCode.ToString() + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("        <tr>");
								writer.WriteLine("          <td>" + UIResources.GetString("lblVaErrorString") + "</td>");
								writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ValidationErrorString) + "</td>");
								writer.WriteLine("        </tr>");
								writer.WriteLine("      </table>");
								writer.WriteLine("    </center>");
							}
							writer.WriteLine("  </body>");
							writer.WriteLine("</html>");
						}
						catch (Exception ex)
						{
							// Errors from file or image output are logged. finally closes the
							// writer, so whatever was written is flushed rather than left open.
							Utils.Debug.print(this, Utils.Debug.MC_TYPE.intError, ex);
						}
						finally
						{
							if (writer != null)
								writer.Close();

						}
					}
				}
			}
		}

		/// <summary>
		/// Handles each decoded result under writerSyncObj. It records the result in the slot table
		/// for buffered images, writes a code-quality report when the result has quality or
		/// validation data and reporting is on, and finally makes it mLastCode for the snapshot
		/// that follows.
		/// </summary>
		private void mManager_CodeReadArrived(object sender, Business.SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			lock (writerSyncObj)
			{
				//store the newly read result in the array of 6 last recently arrived 
				//results so that we can reference them for their timestamp when images arrive
				DataObjects.DataManReadResult result = e.Result;
                // ImageSlot -1 marks a result that has no buffered-image slot. Any other value
                // indexes the six-entry table and replaces the read that held that slot before.
                if (result != null && result.ImageSlot != -1)
                    mLast6ReadResults[result.ImageSlot] = result;

				if (result != null)
				{
					if (result.CodeQualityStatus != Cognex.GalnoRia.DataMan.DataObjects.DataManResultAvailability.NotAvailable || result.ValidationStatus != Cognex.GalnoRia.DataMan.DataObjects.DataManResultAvailability.NotAvailable)
					{
						if (checkBoxSaveCodeQuality.Checked == true)
						{
							StreamWriter writer = null;
							try
							{
								string saveFilePath = textBoxSaveCodeQualityPath.Text;
								if (!Directory.Exists(saveFilePath))
									return;
								// The base name is the folder, a separator, the optional prefix
								// and then a part chosen by the file-name structure. The .html
								// extension is added when the writer opens the file.
								saveFilePath += Path.DirectorySeparatorChar;
								if (checkBoxSaveCodeQualityPrefix.Checked)
									saveFilePath += textBoxSaveCodeQualityPrefix.Text;
								DateTime now = System.DateTime.Now;
								// Structure 1 names the report after the code text, so a later
								// read of the same code overwrites it. For example, prefix P and
								// code AB/12 in folder C:\q give C:\q\PAB12.html.
								if (comboBoxCQFilenameStructure.SelectedIndex == 1)
								{
									String tmp = result.CodeString;
									//Remove characters illegal in filenames
									System.Text.RegularExpressions.Regex fileNameRegEx = new System.Text.RegularExpressions.Regex(@"[\\/:\*\?""<>\|\x00-\x1F]");
									// Removes the characters \ / : * ? " < > | and control characters so the code text
									// can be used as a file name. An all-illegal or empty code
									// leaves only the prefix.
									tmp = fileNameRegEx.Replace(tmp, "");
									// additionally, since filenames have a constraint of 260 characters
									// or less while the ConcatenatedUID can become as long as 138, we
									// need to shorten the filename. Only shortening the filename, because
									// all the data will also be printed within the html file.
									// It shouldn't happen often (if not ever), because the concatenated UID
									// will usually be shorter than 70 characters.
									if (tmp.Length > 64)
										tmp = tmp.Substring(0, 64);

									saveFilePath += tmp;
								}
								else if (comboBoxCQFilenameStructure.SelectedIndex == 2)
								{
									// Structure 2 appends _1, _2 and so on, taking the first
									// counter whose .html file does not exist yet. With
									// PAB12_1.html already present in C:\q, the same read gets the
									// base name C:\q\PAB12_2. Only .html files are checked, since
									// the matching image later takes the same base name.
									int i = 1;
									String tmp = result.CodeString;
									//Remove characters illegal in filenames
									System.Text.RegularExpressions.Regex fileNameRegEx = new System.Text.RegularExpressions.Regex(@"[\\/:\*\?""<>\|\x00-\x1F]");
									tmp = fileNameRegEx.Replace(tmp, "");
									// additionally, since filenames have a constraint of 260 characters
									// or less while the ConcatenatedUID can become as long as 138, we
									// need to shorten the filename. Only shortening the filename, because
									// all the data will also be printed within the html file.
									// It shouldn't happen often (if not ever), because the concatenated UID
									// will usually be shorter than 70 characters.
									// prep for 0..64 chars, inc. counter
									if (tmp.Length > 64)
										tmp = tmp.Substring(0, 64);

									while (File.Exists(saveFilePath + tmp + "_" + i + ".html") == true)
										i += 1;

									saveFilePath = saveFilePath + tmp + "_" + i;
								}
								else
									saveFilePath += now.ToString("yyyy-MM-dd_HH-mm-ss-fff");

								// Set before the file is opened, so the snapshot for this read
								// reuses the base name for its image and rewritten report even if
								// writing this report then fails.
								mLastFileName = saveFilePath;
								// UTF-8 with append false, so an existing file of the same name,
								// as happens with structure 1, is replaced.
								writer = new StreamWriter(saveFilePath + ".html", false, System.Text.Encoding.UTF8);
								// Same report layout as the one rewritten by the snapshot handler,
								// but without the DOCTYPE line and the image, and stamped with the
								// local time at which the read was handled.
								writer.WriteLine("<html>");
								writer.WriteLine("  <head>");
								writer.WriteLine("    <title>" + UIResources.GetString("htmlTitle") + "</title>");
								writer.WriteLine("  </head>");
								writer.WriteLine("  <body bgcolor=\"#eeeeff\" text=\"000000\">");
								writer.WriteLine("    <h2 align=\"center\">" + UIResources.GetString("htmlTitle") + "</h2>");
								writer.WriteLine("    <br><br>");
								writer.WriteLine("    <p align=\"center\">" + UIResources.GetString("lblData") + " " + System.Net.WebUtility.HtmlEncode(result.CodeString) + "<br>" + UIResources.GetString("lblTimeStamp") + " " + now + "<br>" + UIResources.GetString("htmlSymbology") + " " + result.Symbology + "</p>");
								writer.WriteLine("    <p align=\"center\"><u>" + UIResources.GetString("htmlQualityMetrics") + "</u></p>");

								// Same priority order as in the snapshot handler. The two must
								// stay in step so that both reports of one read show the same data
								// set.
								DataObjects.CodeQualityMainData cqData = null;

								if (result.CodeQualityContractCompliantVerification != null)
									cqData = result.CodeQualityContractCompliantVerification;
								else if (result.CodeQualityMarkQualityAssessment != null)
									cqData = result.CodeQualityMarkQualityAssessment;
								else if (result.CodeQualityProcessControlMetrics != null)
									cqData = result.CodeQualityProcessControlMetrics;
								else if (result.CodeQualityCalibrateSystem != null)
									cqData = result.CodeQualityCalibrateSystem;
								else if (result.CodeQualityCustom != null)
									cqData = result.CodeQualityCustom;

								writer.WriteLine("    <p align=\"center\">");
								if (cqData != null && cqData.Mode != null)
									writer.WriteLine(cqData.Mode);
								if (cqData != null && cqData.Method != null)
									writer.WriteLine("  " + cqData.Method);
								if (result.CodeQualityStatus == DataObjects.DataManResultAvailability.Valid)
									writer.WriteLine("  " + UIResources.GetString("Valid") + "<br><br>");
								else if (result.CodeQualityStatus == DataObjects.DataManResultAvailability.Invalid)
									writer.WriteLine("  " + UIResources.GetString("Invalid") + "<br><br></p>");

								if (cqData != null && cqData.AimDpmGrade != null && !cqData.AimDpmGrade.Equals(""))
									writer.WriteLine("    <br><p align=\"center\">" + cqData.AimDpmGrade + "<br><br></p>");

								if (cqData != null)
								{
									writer.WriteLine("    <center>");
									writer.WriteLine("      <table border=\"1\">");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlQualityParameter") + "</th>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlGrade") + "</th>");
									writer.WriteLine("        </tr>");

									// Same Method-based row selection as in the snapshot report. A
									// change to one copy needs the same change in the other, or
									// the two reports of one read will disagree.
									if (cqData.Method.Trim().EndsWith("15415"))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolGrade") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.SymbolGrade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lbl15415M") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.Modulation + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblfpd") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.Fpd + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblRd") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.Rd + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lbl15415SC") + "</td>");
										writer.WriteLine("          <td>" + cqData.SymbolContrast.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.SymbolContrast.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblAxialNonUnifomity") + "</td>");
										writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblUnusedErrorCorrection") + "</td>");
										writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblGridNonUniformity") + "</td>");
										writer.WriteLine("          <td>" + cqData.GridNonUniformity.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.GridNonUniformity.Grade + "</td>");
										writer.WriteLine("        </tr>");
                                        writer.WriteLine("        <tr>");
                                        writer.WriteLine("          <td>" + UIResources.GetString("ve_extrfg") + "</td>");
                                        writer.WriteLine("          <td>" + cqData.ExtremeReflectance + "</td>");
                                        writer.WriteLine("        </tr>");
									}
									else if (cqData.Method.Trim().Equals("AS9132-LaserEtch"))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblLEDA") + "</td>");
										writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblLECC") + "</td>");
										writer.WriteLine("          <td>" + cqData.SymbolContrast.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.SymbolContrast.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblLECFH") + "</td>");
										writer.WriteLine("          <td>" + cqData.CellFillX.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.CellFillX.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblLECFV") + "</td>");
										writer.WriteLine("          <td>" + cqData.CellFillY.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.CellFillY.Grade + "</td>");
										writer.WriteLine("        </tr>");
									}
									else if (cqData.Method.Trim().Equals("AS9132-Dotpeen"))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblDPDA") + "</td>");
										writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.AngleOfDistortion.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblDPSOF") + "</td>");
										writer.WriteLine("          <td>" + cqData.SizeOvalityFailed.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.SizeOvalityFailed.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblDPPF") + "</td>");
										writer.WriteLine("          <td>" + cqData.PositionFailed.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.PositionFailed.Grade + "</td>");
										writer.WriteLine("        </tr>");
									}
									else
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolGrade") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.SymbolGrade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblModulation") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.Modulation + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblfpd") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.Fpd + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblRd") + "</td>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + cqData.Rd + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblLMin") + "</td>");
										writer.WriteLine("          <td>" + cqData.LMin.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.LMin.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolContrast") + "</td>");
										writer.WriteLine("          <td>" + cqData.SymbolContrast.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.SymbolContrast.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblAxialNonUnifomity") + "</td>");
										writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.AxialNonUniformity.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblUnusedErrorCorrection") + "</td>");
										writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.UnusedErrorCorrection.Grade + "</td>");
										writer.WriteLine("        </tr>");
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblGridNonUniformity") + "</td>");
										writer.WriteLine("          <td>" + cqData.GridNonUniformity.Value + "</td>");
										writer.WriteLine("          <td>" + cqData.GridNonUniformity.Grade + "</td>");
										writer.WriteLine("        </tr>");
									}
									// Same four-string condition for the print growth rows as in
									// the snapshot report.
									if (cqData.PrintGrowthHorizontal.Value != null)
										if (cqData.PrintGrowthHorizontal.Value != "")
											if (cqData.PrintGrowthHorizontal.Units != null)
												if (cqData.PrintGrowthHorizontal.Units != "")
													if (cqData.PrintGrowthVertical.Value != null)
														if (cqData.PrintGrowthVertical.Value != "")
															if (cqData.PrintGrowthVertical.Units != null)
																if (cqData.PrintGrowthVertical.Units != "")
																{
																	writer.WriteLine("        <tr>");
																	writer.WriteLine("          <td>" + UIResources.GetString("lblPrintGrowthHorizontal") + "</td>");
																	writer.WriteLine("          <td>" + cqData.PrintGrowthHorizontal.Value + " " + cqData.PrintGrowthHorizontal.Units + "</td>");
																	writer.WriteLine("          <td></td>");
																	writer.WriteLine("        </tr>");
																	writer.WriteLine("        <tr>");
																	writer.WriteLine("          <td>" + UIResources.GetString("lblPrintGrowthVertical") + "</td>");
																	writer.WriteLine("          <td>" + cqData.PrintGrowthVertical.Value + " " + cqData.PrintGrowthVertical.Units + "</td>");
																	writer.WriteLine("          <td></td>");
																	writer.WriteLine("        </tr>");
																}
									writer.WriteLine("      </table>");
									writer.WriteLine("    </center>");
								}
								// Supplementals are written whenever present, matching the
								// snapshot report's table row for row.
								DataObjects.CodeQualitySupplemental cqSupplemental = result.CodeQualitySupplementals;
								if (cqSupplemental != null)
								{
									writer.WriteLine("    <p align=\"center\">" + UIResources.GetString("lblSupplementals") + "<br><br></p>");
									writer.WriteLine("    <center>");
									writer.WriteLine("      <table border=\"1\">");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlQualityParameter") + "</th>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlGrade") + "</th>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblBackgroundUniformity") + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.BackgroundUniformity.Value + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.BackgroundUniformity.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblSymbolSeparability") + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.SymbolSeparability.Value + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.SymbolSeparability.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblModuleSeparability") + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.ModuleSeparability.Value + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.ModuleSeparability.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblFinderPatternContinuous") + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.FinderPatternContinuous.Value + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.FinderPatternContinuous.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblFinderPatternDotMatrix") + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.FinderPatternDotMatrix.Value + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.FinderPatternDotMatrix.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblImageSharpness") + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.ImageSharpness.Value + "</td>");
									writer.WriteLine("          <td>" + cqSupplemental.ImageSharpness.Grade + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("      </table>");
									writer.WriteLine("    </center>");
								}
								// Same validation layout as in the snapshot report, so both files
								// of one read list the same validation rows.
								if (result.ValidationStatus == DataObjects.DataManResultAvailability.Valid)
								{
									writer.WriteLine("    <p align=\"center\"><u>" + UIResources.GetString("DataValidationPaneName") + "</u></p>");
									writer.WriteLine("    <p align=\"center\">");
									writer.WriteLine("  " + UIResources.GetString("Valid") + "<br><br></p>");
									writer.WriteLine("    <center>");
									writer.WriteLine("      <table border=\"1\">");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlValidationParameter") + "</th>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
									writer.WriteLine("        </tr>");
									if (!result.ConcatenatedUID.Equals(""))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblConcatenatedUII") + "</td>");
										writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ConcatenatedUID) + "</td>");
										writer.WriteLine("        </tr>");
									}
									else if (!result.ValidationISO.Equals(""))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblVaISO") + "</td>");
										writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ValidationISO) + "</td>");
										writer.WriteLine("        </tr>");
									}
									else if (!result.ValidationMatchPattern.Equals(""))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblVaMatchPattern") + "</td>");
										writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ValidationMatchPattern) + "</td>");
										writer.WriteLine("        </tr>");
									}
									if (result.FormatHeader.Equals(""))
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td></td>");
										writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.FormatHeader) + "</td>");
										writer.WriteLine("        </tr>");
									}
									else
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblFormatHeader") + "</td>");
										writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.FormatHeader) + "</td>");
										writer.WriteLine("        </tr>");
									}
									if (result.DataElements.Length == 0)
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td></td>");
									}
									else
									{
										writer.WriteLine("        <tr>");
										writer.WriteLine("          <td>" + UIResources.GetString("lblDataElements") + "</td>");
									}
									writer.WriteLine("          <td>");
									foreach (string dataElement in result.DataElements)
                                    {
                                        writer.WriteLine(System.Net.WebUtility.HtmlEncode(dataElement) + "<br>");
                                    }
									writer.WriteLine("</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("      </table>");
									writer.WriteLine("    </center>");
								}
								else if (result.ValidationStatus == DataObjects.DataManResultAvailability.Invalid)
								{
									writer.WriteLine("    <p align=\"center\"><u>" + UIResources.GetString("DataValidationPaneName") + "</u></p>");
									writer.WriteLine("    <p align=\"center\">");
									writer.WriteLine("  " + UIResources.GetString("Invalid") + "<br><br></p>");
									writer.WriteLine("    <center>");
									writer.WriteLine("      <table border=\"1\">");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlValidationParameter") + "</th>");
									writer.WriteLine("          <th>" + UIResources.GetString("htmlResult") + "</th>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblVaErrorPos") + "</td>");
									writer.WriteLine("          <td>" + result.ValidationErrorPosition.ToString() + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblVaErrorCode") + "</td>");
									writer.WriteLine("          <td>" + result.ValidationErrorCode.ToString() + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("        <tr>");
									writer.WriteLine("          <td>" + UIResources.GetString("lblVaErrorString") + "</td>");
									writer.WriteLine("          <td>" + System.Net.WebUtility.HtmlEncode(result.ValidationErrorString) + "</td>");
									writer.WriteLine("        </tr>");
									writer.WriteLine("      </table>");
									writer.WriteLine("    </center>");
								}
								writer.WriteLine("  </body>");
								writer.WriteLine("</html>");
							}
							catch (Exception ex)
							{
								// The exception is logged and not rethrown, so mLastCode below is
								// still updated after a failed report.
								Utils.Debug.print(this, Utils.Debug.MC_TYPE.intError, ex);
							}
							finally
							{
								if (writer != null)
									writer.Close();
							}
						}
					}
				}

				// Stored last, after the report, so a snapshot waiting on the lock sees the new
				// result and its base file name together. A null e.Result is stored as null.
				mLastCode = e.Result;
			}
		}

        #endregion

		#region Select directory

		/// <summary>
		/// Opens a folder browser at the current decoded-image folder. Only OK replaces the text;
		/// Cancel keeps the previous folder.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

			folderBrowserDialog1.SelectedPath = textBoxSaveDecodedImagesPath.Text;
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				textBoxSaveDecodedImagesPath.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// Enter checks the typed folder at once, without waiting for focus to leave the box.
		/// </summary>
		private void textBoxSaveDecodedImagesPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				CheckPath();
			}
		}

		/// <summary>
		/// Clears the decoded-image folder box when its text is not an existing directory. An empty
		/// box stays empty, and the snapshot handler then treats the folder as missing and saves
		/// nothing.
		/// </summary>
		private void CheckPath()
		{
			if (!Directory.Exists(textBoxSaveDecodedImagesPath.Text))
			{
				textBoxSaveDecodedImagesPath.Clear();
			}
		}

		private void textBoxSaveDecodedImagesPath_Leave(object sender, System.EventArgs e)
		{
			CheckPath();
		}
		
		#endregion

		#region Select directory CodeQuality
		/// <summary>
		/// Same browse pattern as for the decoded-image folder, applied to the report folder.
		/// </summary>
		private void buttonSelectCodeQualityPath_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

			folderBrowserDialog1.SelectedPath = textBoxSaveCodeQualityPath.Text;
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				textBoxSaveCodeQualityPath.Text = folderBrowserDialog1.SelectedPath;
			}
		}
		#endregion
		#region Select directory FailedImages
		/// <summary>
		/// Same browse pattern, applied to the failed-image folder.
		/// </summary>
		private void buttonSelectFailedImagesPath_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

			folderBrowserDialog1.SelectedPath = textBoxSaveFailedImagesPath.Text;
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				textBoxSaveFailedImagesPath.Text = folderBrowserDialog1.SelectedPath;
			}
		}
		#endregion

		#region Select directory BufferedImages
		/// <summary>
		/// Same browse pattern, applied to the buffered-image folder.
		/// </summary>
		private void buttonSelectBufferedImagesPath_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

			folderBrowserDialog1.SelectedPath = textBoxSaveBufferedImagesPath.Text;
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				textBoxSaveBufferedImagesPath.Text = folderBrowserDialog1.SelectedPath;
			}
		}
		#endregion

		#region path text validation
		/// <summary>
		/// The other three folder boxes get the same Enter and Leave checks as CheckPath, written
		/// out for each box. A typed path for a folder that does not exist yet is cleared, not
		/// created.
		/// </summary>
		private void textBoxSaveCodeQualityPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				if (!Directory.Exists(textBoxSaveCodeQualityPath.Text))
				{
					textBoxSaveCodeQualityPath.Clear();
				}
			}
		}

		private void textBoxSaveCodeQualityPath_Leave(object sender, System.EventArgs e)
		{
			if (!Directory.Exists(textBoxSaveCodeQualityPath.Text))
			{
				textBoxSaveCodeQualityPath.Clear();
			}
		}

		private void textBoxSaveFailedImagesPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				if (!Directory.Exists(textBoxSaveFailedImagesPath.Text))
				{
					textBoxSaveFailedImagesPath.Clear();
				}
			}
		}

		private void textBoxSaveFailedImagesPath_Leave(object sender, System.EventArgs e)
		{
			if (!Directory.Exists(textBoxSaveFailedImagesPath.Text))
			{
				textBoxSaveFailedImagesPath.Clear();
			}
		}

		private void textBoxSaveBufferedImagesPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				if (!Directory.Exists(textBoxSaveBufferedImagesPath.Text))
				{
					textBoxSaveBufferedImagesPath.Clear();
				}
			}
		}

		private void textBoxSaveBufferedImagesPath_Leave(object sender, System.EventArgs e)
		{
			if (!Directory.Exists(textBoxSaveBufferedImagesPath.Text))
			{
				textBoxSaveBufferedImagesPath.Clear();
			}

        }

        #endregion

		#endregion

		#region Dockable
		/// <summary>
		/// Reports the pane as active at all times; the setter still forwards the value to the base
		/// class.
		/// </summary>
		public override bool Active
		{
			get
			{
				return true;
			}
			set
			{
				base.Active = value;
			}
		}
		#endregion

		#region testing  draw

         /// <summary>
         /// Draws one overlay group, then recursively its subgroups, onto graphics, scaling overlay
         /// coordinates to the image. For a 1280 by 960 image and a 640 by 480 overlay both ratios
         /// are 2, so a line from (10,20) to (30,40) is drawn from (20,40) to (60,80). The casts to
         /// int drop any fraction.
         /// </summary>
         private void PaintGroups(DataObjects.SvgGroup group, Graphics graphics, Cognex.GalnoRia.DataMan.DataObjects.SvgData data, System.Drawing.Image image)
        {
            // Replaced by the group's stroke color whenever data is non-null; with null data
            // nothing is drawn.
            System.Drawing.Color color = System.Drawing.Color.LawnGreen;

            if (data != null)
            {
                float vRatio = (float)image.Height / data.SvgHeight;
                float hRatio = (float)image.Width / data.SvgWidth;

                // Stroke packs the color as 0xRRGGBB, and masking and shifting extract the parts.
                // For example, 0x00FF8000 gives red 255, green 128 and blue 0. FromArgb with three
                // arguments makes the color fully opaque.
                int red = (group.Stroke & 0x00ff0000) >> 16;
                int green = (group.Stroke & 0x0000ff00) >> 8;
                int blue = (group.Stroke & 0x000000ff);
                color = System.Drawing.Color.FromArgb(red, green, blue);
                System.Drawing.Pen pen = new System.Drawing.Pen(color);

                foreach (Cognex.GalnoRia.DataMan.DataObjects.SvgLine line in group.Lines)
                {
                    System.Drawing.Point point1 = new System.Drawing.Point((int)(line.X1 * hRatio), (int)(line.Y1 * vRatio));
                    System.Drawing.Point point2 = new System.Drawing.Point((int)(line.X2 * hRatio), (int)(line.Y2 * vRatio));
                    graphics.DrawLine(pen, point1, point2);
                }

                foreach (Cognex.GalnoRia.DataMan.DataObjects.SvgText text in group.Texts)
                {
                    float textX = (float)((double)text.X * hRatio);
                    float textY = (float)((double)text.Y * vRatio);
                    // Font size scales with the vertical ratio only, so size 10 text on an overlay
                    // half the image height is drawn at 20. Text uses the same color as the
                    // group's lines.
                    float fontSize = (float)((double)text.Size * vRatio);
                    String fontFamily = text.Family;
                    System.Drawing.Font font = new System.Drawing.Font(fontFamily, fontSize);
                    System.Drawing.Brush redBrush = new System.Drawing.SolidBrush(color);

                    graphics.DrawString(text.Text, font, redBrush, textX, textY);
                }

                // Subgroups reuse the same graphics, data and image, so they get the same scale;
                // only the stroke color is taken from each group.
                foreach (DataObjects.SvgGroup subGroup in group.SubGroups)
                {
                    PaintGroups(subGroup, graphics, data, image);
                }

            }
        }

		#endregion

        #region Event handlers

		/// <summary>
		/// Repeats Init's license test whenever the parameter value changes, so the code-quality
		/// panel appears or disappears without reopening the dialog.
		/// </summary>
		private void enabledLicensesParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("HHMQA|HHVerification");
            panelCodeQuality.Visible = enabledLicensesParameter != null && r.IsMatch(enabledLicensesParameter.Value);
		}

		/// <summary>
		/// Saves each buffered image whose folder exists. This group has no enable check box, so
		/// clearing the folder box is what stops these saves. The name is the folder, a separator,
		/// the optional prefix, a slot part and the extension.
		/// </summary>
		void mManager_BufferedImageArrived(object sender, Cognex.GalnoRia.DataMan.DataObjects.BufferedImageEventArgs e)
		{
			if(e.Image != null)
			{
				try
				{
					System.Drawing.Image image = e.Image;
					string saveFilePath = textBoxSaveBufferedImagesPath.Text;
					if(!Directory.Exists(saveFilePath))
						return;
					saveFilePath += Path.DirectorySeparatorChar;
					if(checkBoxSaveBufferedImagesPrefix.Checked)
						saveFilePath += textBoxSaveBufferedImagesPrefix.Text;
					// If a read is stored for slot e.Num, the slot part is that read's timestamp
					// followed by _slot and the number, for example P<timestamp>_slot3.jpg.
					// Without one it is the number alone, giving P3.jpg. e.Num is used directly as
					// an index into the six-entry table.
					if(mLast6ReadResults[e.Num] != null)
						saveFilePath += mLast6ReadResults[e.Num].TimeStamp.ToString("yyyy-MM-dd_HH-mm-ss-fff") + "_slot"+e.Num;
					else
						saveFilePath += e.Num;
					// The extension follows the same RawFormat rule as the snapshot images.
					if(image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
						saveFilePath += ".jpg";
					else if(image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Bmp.Guid)
						saveFilePath += ".bmp";
					else
						saveFilePath += ".img";

					image.Save(saveFilePath);
				}
				catch(Exception ex)
				{
					Utils.Debug.print(this, Utils.Debug.MC_TYPE.intError, ex);
				}
			}
		}

		
		/// <summary>
		/// Each prefix box strips illegal file-name characters on every change, which also covers
		/// text set from a loaded form state or pasted in.
		/// </summary>
		private void textBoxSaveDecodedImagesPrefix_TextChanged(object sender, System.EventArgs e)
		{
			ValidatePrefixTextbox(textBoxSaveDecodedImagesPrefix);
		}
		private void textBoxSaveCodeQualityPrefix_TextChanged(object sender, System.EventArgs e)
		{
			ValidatePrefixTextbox(textBoxSaveCodeQualityPrefix);
		}
		private void textBoxSaveFailedImagesPrefix_TextChanged(object sender, System.EventArgs e)
		{
			ValidatePrefixTextbox(textBoxSaveFailedImagesPrefix);
		}
		private void textBoxSaveBufferedImagesPrefix_TextChanged(object sender, System.EventArgs e)
		{
			ValidatePrefixTextbox(textBoxSaveBufferedImagesPrefix);
		}

        /// <summary>
        /// Removes \ / : * ? " &lt; &gt; | from the box, so a typed a?b becomes ab. The caret
        /// position is saved first and restored, since assigning Text resets it. Unlike the
        /// code-text cleanup in the report handler, control characters are not removed here.
        /// </summary>
        void ValidatePrefixTextbox(TextBox box)
        {
			int selectionStart = box.SelectionStart;
            System.Text.RegularExpressions.Regex fileNameRegEx = new System.Text.RegularExpressions.Regex(@"[\\/:\*\?""<>\|]");
            box.Text = fileNameRegEx.Replace(box.Text, "");
			if (selectionStart != -1)
				box.SelectionStart = selectionStart;
        }

        #endregion
	}
}
