/*
 * Shows live barcode read results from a connected reader and lets the user start and stop that
 * monitoring. Once a manager is assigned, read results arrive on the manager's side and are
 * queued. A background loop dequeues them and marshals each one to the UI thread, where it is
 * added to a rolling text history, counted in read statistics and shown in one of six image
 * thumbnail slots. Two locks split the shared state: one guards the results queue and the other
 * guards the history text, the slot flags and the statistics labels. Clearing the image buffer,
 * clearing the statistics and saving images each start a worker obtained from the manager.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;
    using System.Text.RegularExpressions;
    using Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
	using Cognex.GalnoRia.DataMan.Utils;
	using System.Text;

	/// <summary>
	/// Pane whose behaviour is driven by assigning Manager: a non-null value wires events and
	/// starts the consumer thread, and null tears them down.
	/// </summary>
	public class ProcessMonitorPane : PaneBase
	{
		/// <summary>
		/// Key into the main setup's content data objects that looks up the image-type enumeration
		/// parameter in Init.
		/// </summary>
		private string imageTypePathId = "/Image storage/Image type";
        private string mMenuItemName;

        /// <summary>
        /// Null when the setup has no such entry; Init then hides the image-type combo box and its
        /// label.
        /// </summary>
        private EnumerationParameter imageTypeParameter;

		/// <summary>
		/// Holds pictureBox0 to pictureBox5 in that order, so an index here is the device image
		/// slot number used by DoCode and Init.
		/// </summary>
		private System.Collections.ArrayList pictureBoxes = new ArrayList(6);

        private ManagerBase mManager;
		private bool mAdvanced = false;
		private System.Windows.Forms.Button buttonStartStopProcessMonitor;
		private System.Windows.Forms.Panel panelReadResultHistory;
		private System.Windows.Forms.GroupBox groupBoxReadResultHistory;
		private System.Windows.Forms.RichTextBox richTextBoxReadResultHistory;
		private System.Windows.Forms.Panel panelProcessStatistics;
		private System.Windows.Forms.GroupBox groupBoxProcessStatistics;
		private System.Windows.Forms.Label labelTotalTriggers;
		private System.Windows.Forms.Label labelTotalReads;
		private System.Windows.Forms.Label labelPercentageRead;
		private System.Windows.Forms.Label labelTotalTriggersNo;
		private System.Windows.Forms.Label labelTotalReadsNo;
		private System.Windows.Forms.Label labelPercentageReadNo;
		private System.Windows.Forms.Label labelMissedTriggers;
		private System.Windows.Forms.Label labelTotalNoReads;
		private System.Windows.Forms.Label labelPercentageNoRead;
		private System.Windows.Forms.Label labelMissedTriggersNo;
		private System.Windows.Forms.Label labelTotalNoReadsNo;
		private System.Windows.Forms.Label labelPercentageNoReadNo;
		private System.Windows.Forms.Button buttonClearStatistics;
		private System.Windows.Forms.Button buttonClearReadHistory;

		private bool on = false;
		private System.Windows.Forms.Button buttonClearImageBuffer;
		private System.Windows.Forms.Button buttonSaveImagesToDisk;
		private System.Windows.Forms.ComboBox comboBoxImagesToBuffer;
		private System.Windows.Forms.Label labelImagesToBuffer;
		private System.Windows.Forms.Panel panelPicBoxes;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox0;
		private System.Windows.Forms.GroupBox groupBoxPicBoxes;
		private System.Windows.Forms.Panel panelSaveImagesToDisk;
		private System.Windows.Forms.Panel panelBack;
		/// <summary>
		/// Worker for the most recent start or stop request; its handlers are swapped whenever a
		/// new one is requested.
		/// </summary>
		private ManagerBase.ProcessMonitorWorker processMonitorWorker = null;
		/// <summary>
		/// Filled by mManager_CodeReadArrived on the manager's side and drained by MainLoop;
		/// accessed only under mResultsQueueLock.
		/// </summary>
		private System.Collections.Queue mResultsQueue = new System.Collections.Queue();
		private object mResultsQueueLock = new object();
		/// <summary>
		/// Guards builder, lines, usedImageSlots and the statistics counters and labels against
		/// concurrent access from the handlers that change them.
		/// </summary>
		private object generalLock = new object();
		/// <summary>
		/// Parallel to pictureBoxes: true marks a slot that holds an image, which
		/// buttonSaveImagesToDisk_Click uses to choose the slots to fetch.
		/// </summary>
		private bool[] usedImageSlots = new bool[6];
		private Regex regex = new Regex(".*?\\n(.*)", RegexOptions.Singleline);
		/// <summary>
		/// Number of lines appended to builder since the last ClearReadHistory; it drives the
		/// trimming of the oldest line in DoCode.
		/// </summary>
		private int lines = 0;
		/// <summary>
		/// Text of the read history; the text box is rebuilt from it on every displayed result.
		/// </summary>
		private StringBuilder builder = new StringBuilder(40800);

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Running totals shown in the statistics group; the total trigger count is their sum,
        /// never stored separately.
        /// </summary>
        private int mMissedTriggers = 0;
        private int mTotalReads = 0;
        private int mTotalNoReads = 0;

		public ProcessMonitorPane()
		{
			InitializeComponent();
			string tString = UIResources.GetString("ProcessMonitorPaneName");
			mMenuItemName = tString;
			this.Text = tString;
			this.Name = UIResources.GetString("ProcessMonitorPaneNameEnglish");
            
			// Needs the labels created by InitializeComponent, so it must run after it.
			ResetStatistics();

			// The adding order fixes the mapping from slot index to picture box.
			pictureBoxes.Add(pictureBox0);
			pictureBoxes.Add(pictureBox1);
			pictureBoxes.Add(pictureBox2);
			pictureBoxes.Add(pictureBox3);
			pictureBoxes.Add(pictureBox4);
			pictureBoxes.Add(pictureBox5);
			for(int i = 0; i < usedImageSlots.Length; i++)
			{
				usedImageSlots[i] = false;
			}
            // The save button sits inside this panel, so disabling the panel blocks saving until a
            // slot holds an image.
            this.panelSaveImagesToDisk.Enabled = false;
		}

        public override void SetLanguage()
        {
            string tString = UIResources.GetString("ProcessMonitorPaneName");
            mMenuItemName = tString;
            this.Text = tString;

            // The button text follows the current monitoring state, so switching language keeps
            // Start or Stop correct.
            if(this.on)
		        this.buttonStartStopProcessMonitor.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnStopLogging");
            else
                this.buttonStartStopProcessMonitor.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnStartLogging");

            this.groupBoxReadResultHistory.Text = UIResources.GetString("gbReadResultHistory");
            this.buttonClearReadHistory.Text = UIResources.GetString("btnClearReadHistory");
            this.groupBoxProcessStatistics.Text = UIResources.GetString("gbProcessStatistics");
            this.labelTotalTriggers.Text = UIResources.GetString("lblTotalTriggers");
            this.labelMissedTriggers.Text = UIResources.GetString("lblMissedTriggers");
            this.labelTotalReads.Text = UIResources.GetString("lblTotalReads");
            this.labelTotalNoReads.Text = UIResources.GetString("lblTotalNoReads");
            this.labelPercentageRead.Text = UIResources.GetString("lblPercentageRead");
            this.labelPercentageNoRead.Text = UIResources.GetString("lblPercentageNoRead");
            this.buttonClearStatistics.Text = UIResources.GetString("btnClearStatistics");
            this.groupBoxPicBoxes.Text = UIResources.GetString("gbPicBoxes");
            this.buttonClearImageBuffer.Text = UIResources.GetString("btnClearImageBuffer");
            this.buttonSaveImagesToDisk.Text = UIResources.GetString("btnSaveImagesToDisk");
            this.labelImagesToBuffer.Text = UIResources.GetString("lblImagesToBuffer");

            // Rebuilds the combo items in the new language, using the same lookup as Init.
            if (imageTypeParameter != null)
            {
                this.comboBoxImagesToBuffer.Items.Clear();
                string[] tempStringArray = (string[]) imageTypeParameter.Items.ToArray(typeof(string));
                // Concatenating every match keeps only letters and digits, so an item such as
                // "Last 6 images" becomes the resource key "Last6images"; when no resource is
                // found the raw item text is shown.
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string tempString in tempStringArray)
                {
                    MatchCollection matches = regEx.Matches(tempString);
                    string tempStringToSearchInResourceManager = "";
                    for(int i = 0;i < matches.Count; i++)
                    {
                        tempStringToSearchInResourceManager += matches[i].Value;
                    }
                    string itemText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(tempStringToSearchInResourceManager);
                    if (itemText == null)
                        itemText = tempString;
                    comboBoxImagesToBuffer.Items.Add(itemText);
                }
                // Combo items are added in the parameter's item order, so the parameter value can
                // be used directly as the selected index.
                comboBoxImagesToBuffer.SelectedIndex = imageTypeParameter.Value;
            }
        }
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
		/// <summary>
		/// Lays out the pane: the history box on top, the statistics below it and the six 40 by 32
		/// thumbnails spaced 74 pixels apart from x = 15. The save button is placed inside
		/// panelSaveImagesToDisk, so the code enables or disables that panel rather than the
		/// button. Click and selection events are wired here to the handlers further down.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProcessMonitorPane));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelPicBoxes = new System.Windows.Forms.Panel();
			this.groupBoxPicBoxes = new System.Windows.Forms.GroupBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox0 = new System.Windows.Forms.PictureBox();
			this.buttonClearImageBuffer = new System.Windows.Forms.Button();
			this.buttonSaveImagesToDisk = new System.Windows.Forms.Button();
			this.comboBoxImagesToBuffer = new System.Windows.Forms.ComboBox();
			this.labelImagesToBuffer = new System.Windows.Forms.Label();
			this.panelProcessStatistics = new System.Windows.Forms.Panel();
			this.groupBoxProcessStatistics = new System.Windows.Forms.GroupBox();
			this.labelPercentageNoReadNo = new System.Windows.Forms.Label();
			this.labelTotalNoReadsNo = new System.Windows.Forms.Label();
			this.labelMissedTriggersNo = new System.Windows.Forms.Label();
			this.labelPercentageNoRead = new System.Windows.Forms.Label();
			this.labelTotalNoReads = new System.Windows.Forms.Label();
			this.labelMissedTriggers = new System.Windows.Forms.Label();
			this.labelPercentageReadNo = new System.Windows.Forms.Label();
			this.labelTotalReadsNo = new System.Windows.Forms.Label();
			this.labelTotalTriggersNo = new System.Windows.Forms.Label();
			this.labelPercentageRead = new System.Windows.Forms.Label();
			this.labelTotalReads = new System.Windows.Forms.Label();
			this.labelTotalTriggers = new System.Windows.Forms.Label();
			this.buttonClearStatistics = new System.Windows.Forms.Button();
			this.panelReadResultHistory = new System.Windows.Forms.Panel();
			this.groupBoxReadResultHistory = new System.Windows.Forms.GroupBox();
			this.richTextBoxReadResultHistory = new System.Windows.Forms.RichTextBox();
			this.buttonClearReadHistory = new System.Windows.Forms.Button();
			this.buttonStartStopProcessMonitor = new System.Windows.Forms.Button();
			this.panelSaveImagesToDisk = new System.Windows.Forms.Panel();
			this.panelBack.SuspendLayout();
			this.panelPicBoxes.SuspendLayout();
			this.groupBoxPicBoxes.SuspendLayout();
			this.panelProcessStatistics.SuspendLayout();
			this.groupBoxProcessStatistics.SuspendLayout();
			this.panelReadResultHistory.SuspendLayout();
			this.groupBoxReadResultHistory.SuspendLayout();
			this.panelSaveImagesToDisk.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelPicBoxes);
			this.panelBack.Controls.Add(this.labelImagesToBuffer);
			this.panelBack.Controls.Add(this.panelProcessStatistics);
			this.panelBack.Controls.Add(this.panelReadResultHistory);
			this.panelBack.Controls.Add(this.buttonStartStopProcessMonitor);
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(456, 544);
			this.panelBack.TabIndex = 0;
			// 
			// panelPicBoxes
			// 
			this.panelPicBoxes.Controls.Add(this.groupBoxPicBoxes);
			this.panelPicBoxes.Location = new System.Drawing.Point(8, 432);
			this.panelPicBoxes.Name = "panelPicBoxes";
			this.panelPicBoxes.Size = new System.Drawing.Size(440, 104);
			this.panelPicBoxes.TabIndex = 9;
			// 
			// groupBoxPicBoxes
			// 
			this.groupBoxPicBoxes.Controls.Add(this.panelSaveImagesToDisk);
			this.groupBoxPicBoxes.Controls.Add(this.pictureBox5);
			this.groupBoxPicBoxes.Controls.Add(this.pictureBox4);
			this.groupBoxPicBoxes.Controls.Add(this.pictureBox3);
			this.groupBoxPicBoxes.Controls.Add(this.pictureBox2);
			this.groupBoxPicBoxes.Controls.Add(this.pictureBox1);
			this.groupBoxPicBoxes.Controls.Add(this.pictureBox0);
			this.groupBoxPicBoxes.Controls.Add(this.buttonClearImageBuffer);
			this.groupBoxPicBoxes.Controls.Add(this.comboBoxImagesToBuffer);
			this.groupBoxPicBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPicBoxes.Location = new System.Drawing.Point(0, 0);
			this.groupBoxPicBoxes.Name = "groupBoxPicBoxes";
			this.groupBoxPicBoxes.Size = new System.Drawing.Size(440, 104);
			this.groupBoxPicBoxes.TabIndex = 0;
			this.groupBoxPicBoxes.TabStop = false;
			this.groupBoxPicBoxes.Text = "groupBox2";
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox5.Location = new System.Drawing.Point(385, 24);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(40, 32);
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox5.TabIndex = 11;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox4.Location = new System.Drawing.Point(311, 24);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(40, 32);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox4.TabIndex = 10;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox3.Location = new System.Drawing.Point(237, 24);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(40, 32);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 9;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox2.Location = new System.Drawing.Point(163, 24);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(40, 32);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox1.Location = new System.Drawing.Point(89, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox0
			// 
			this.pictureBox0.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox0.Location = new System.Drawing.Point(15, 24);
			this.pictureBox0.Name = "pictureBox0";
			this.pictureBox0.Size = new System.Drawing.Size(40, 32);
			this.pictureBox0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox0.TabIndex = 6;
			this.pictureBox0.TabStop = false;
			// 
			// buttonClearImageBuffer
			// 
			this.buttonClearImageBuffer.Location = new System.Drawing.Point(8, 72);
			this.buttonClearImageBuffer.Name = "buttonClearImageBuffer";
			this.buttonClearImageBuffer.Size = new System.Drawing.Size(120, 23);
			this.buttonClearImageBuffer.TabIndex = 5;
			this.buttonClearImageBuffer.Text = "button";
			this.buttonClearImageBuffer.Click += new System.EventHandler(this.buttonClearImageBuffer_Click);
			// 
			// buttonSaveImagesToDisk
			// 
			this.buttonSaveImagesToDisk.Location = new System.Drawing.Point(0, 0);
			this.buttonSaveImagesToDisk.Name = "buttonSaveImagesToDisk";
			this.buttonSaveImagesToDisk.Size = new System.Drawing.Size(120, 23);
			this.buttonSaveImagesToDisk.TabIndex = 6;
			this.buttonSaveImagesToDisk.Text = "button";
			this.buttonSaveImagesToDisk.Click += new System.EventHandler(this.buttonSaveImagesToDisk_Click);
			// 
			// comboBoxImagesToBuffer
			// 
			this.comboBoxImagesToBuffer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxImagesToBuffer.Location = new System.Drawing.Point(328, 72);
			this.comboBoxImagesToBuffer.Name = "comboBoxImagesToBuffer";
			this.comboBoxImagesToBuffer.Size = new System.Drawing.Size(104, 21);
			this.comboBoxImagesToBuffer.TabIndex = 7;
			this.comboBoxImagesToBuffer.SelectedIndexChanged += new System.EventHandler(this.comboBoxImagesToBuffer_SelectedIndexChanged);
			// 
			// labelImagesToBuffer
			// 
			this.labelImagesToBuffer.Location = new System.Drawing.Point(336, 456);
			this.labelImagesToBuffer.Name = "labelImagesToBuffer";
			this.labelImagesToBuffer.TabIndex = 8;
			this.labelImagesToBuffer.Text = "label1";
			this.labelImagesToBuffer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panelProcessStatistics
			// 
			this.panelProcessStatistics.Controls.Add(this.groupBoxProcessStatistics);
			this.panelProcessStatistics.Location = new System.Drawing.Point(8, 296);
			this.panelProcessStatistics.Name = "panelProcessStatistics";
			this.panelProcessStatistics.Size = new System.Drawing.Size(440, 136);
			this.panelProcessStatistics.TabIndex = 3;
			// 
			// groupBoxProcessStatistics
			// 
			this.groupBoxProcessStatistics.Controls.Add(this.labelPercentageNoReadNo);
			this.groupBoxProcessStatistics.Controls.Add(this.labelTotalNoReadsNo);
			this.groupBoxProcessStatistics.Controls.Add(this.labelMissedTriggersNo);
			this.groupBoxProcessStatistics.Controls.Add(this.labelPercentageNoRead);
			this.groupBoxProcessStatistics.Controls.Add(this.labelTotalNoReads);
			this.groupBoxProcessStatistics.Controls.Add(this.labelMissedTriggers);
			this.groupBoxProcessStatistics.Controls.Add(this.labelPercentageReadNo);
			this.groupBoxProcessStatistics.Controls.Add(this.labelTotalReadsNo);
			this.groupBoxProcessStatistics.Controls.Add(this.labelTotalTriggersNo);
			this.groupBoxProcessStatistics.Controls.Add(this.labelPercentageRead);
			this.groupBoxProcessStatistics.Controls.Add(this.labelTotalReads);
			this.groupBoxProcessStatistics.Controls.Add(this.labelTotalTriggers);
			this.groupBoxProcessStatistics.Controls.Add(this.buttonClearStatistics);
			this.groupBoxProcessStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxProcessStatistics.Location = new System.Drawing.Point(0, 0);
			this.groupBoxProcessStatistics.Name = "groupBoxProcessStatistics";
			this.groupBoxProcessStatistics.Size = new System.Drawing.Size(440, 136);
			this.groupBoxProcessStatistics.TabIndex = 0;
			this.groupBoxProcessStatistics.TabStop = false;
			this.groupBoxProcessStatistics.Text = "groupBox1";
			// 
			// labelPercentageNoReadNo
			// 
			this.labelPercentageNoReadNo.Location = new System.Drawing.Point(352, 72);
			this.labelPercentageNoReadNo.Name = "labelPercentageNoReadNo";
			this.labelPercentageNoReadNo.Size = new System.Drawing.Size(80, 23);
			this.labelPercentageNoReadNo.TabIndex = 11;
			// 
			// labelTotalNoReadsNo
			// 
			this.labelTotalNoReadsNo.Location = new System.Drawing.Point(352, 48);
			this.labelTotalNoReadsNo.Name = "labelTotalNoReadsNo";
			this.labelTotalNoReadsNo.Size = new System.Drawing.Size(80, 23);
			this.labelTotalNoReadsNo.TabIndex = 10;
			// 
			// labelMissedTriggersNo
			// 
			this.labelMissedTriggersNo.Location = new System.Drawing.Point(352, 24);
			this.labelMissedTriggersNo.Name = "labelMissedTriggersNo";
			this.labelMissedTriggersNo.Size = new System.Drawing.Size(80, 23);
			this.labelMissedTriggersNo.TabIndex = 9;
			// 
			// labelPercentageNoRead
			// 
			this.labelPercentageNoRead.Location = new System.Drawing.Point(216, 72);
			this.labelPercentageNoRead.Name = "labelPercentageNoRead";
			this.labelPercentageNoRead.Size = new System.Drawing.Size(128, 23);
			this.labelPercentageNoRead.TabIndex = 8;
			// 
			// labelTotalNoReads
			// 
			this.labelTotalNoReads.Location = new System.Drawing.Point(216, 48);
			this.labelTotalNoReads.Name = "labelTotalNoReads";
			this.labelTotalNoReads.Size = new System.Drawing.Size(128, 23);
			this.labelTotalNoReads.TabIndex = 7;
			// 
			// labelMissedTriggers
			// 
			this.labelMissedTriggers.Location = new System.Drawing.Point(216, 24);
			this.labelMissedTriggers.Name = "labelMissedTriggers";
			this.labelMissedTriggers.Size = new System.Drawing.Size(128, 23);
			this.labelMissedTriggers.TabIndex = 6;
			// 
			// labelPercentageReadNo
			// 
			this.labelPercentageReadNo.Location = new System.Drawing.Point(136, 72);
			this.labelPercentageReadNo.Name = "labelPercentageReadNo";
			this.labelPercentageReadNo.Size = new System.Drawing.Size(72, 23);
			this.labelPercentageReadNo.TabIndex = 5;
			// 
			// labelTotalReadsNo
			// 
			this.labelTotalReadsNo.Location = new System.Drawing.Point(136, 48);
			this.labelTotalReadsNo.Name = "labelTotalReadsNo";
			this.labelTotalReadsNo.Size = new System.Drawing.Size(72, 23);
			this.labelTotalReadsNo.TabIndex = 4;
			// 
			// labelTotalTriggersNo
			// 
			this.labelTotalTriggersNo.Location = new System.Drawing.Point(136, 24);
			this.labelTotalTriggersNo.Name = "labelTotalTriggersNo";
			this.labelTotalTriggersNo.Size = new System.Drawing.Size(72, 23);
			this.labelTotalTriggersNo.TabIndex = 3;
			// 
			// labelPercentageRead
			// 
			this.labelPercentageRead.Location = new System.Drawing.Point(16, 72);
			this.labelPercentageRead.Name = "labelPercentageRead";
			this.labelPercentageRead.Size = new System.Drawing.Size(116, 23);
			this.labelPercentageRead.TabIndex = 2;
			// 
			// labelTotalReads
			// 
			this.labelTotalReads.Location = new System.Drawing.Point(16, 48);
			this.labelTotalReads.Name = "labelTotalReads";
			this.labelTotalReads.Size = new System.Drawing.Size(116, 23);
			this.labelTotalReads.TabIndex = 1;
			// 
			// labelTotalTriggers
			// 
			this.labelTotalTriggers.Location = new System.Drawing.Point(16, 24);
			this.labelTotalTriggers.Name = "labelTotalTriggers";
			this.labelTotalTriggers.Size = new System.Drawing.Size(116, 23);
			this.labelTotalTriggers.TabIndex = 0;
			// 
			// buttonClearStatistics
			// 
			this.buttonClearStatistics.Location = new System.Drawing.Point(8, 104);
			this.buttonClearStatistics.Name = "buttonClearStatistics";
			this.buttonClearStatistics.Size = new System.Drawing.Size(120, 23);
			this.buttonClearStatistics.TabIndex = 4;
			this.buttonClearStatistics.Text = "button";
			this.buttonClearStatistics.Click += new System.EventHandler(this.buttonClearStatistics_Click);
			// 
			// panelReadResultHistory
			// 
			this.panelReadResultHistory.Controls.Add(this.groupBoxReadResultHistory);
			this.panelReadResultHistory.Location = new System.Drawing.Point(8, 56);
			this.panelReadResultHistory.Name = "panelReadResultHistory";
			this.panelReadResultHistory.Size = new System.Drawing.Size(440, 240);
			this.panelReadResultHistory.TabIndex = 1;
			// 
			// groupBoxReadResultHistory
			// 
			this.groupBoxReadResultHistory.Controls.Add(this.richTextBoxReadResultHistory);
			this.groupBoxReadResultHistory.Controls.Add(this.buttonClearReadHistory);
			this.groupBoxReadResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxReadResultHistory.Location = new System.Drawing.Point(0, 0);
			this.groupBoxReadResultHistory.Name = "groupBoxReadResultHistory";
			this.groupBoxReadResultHistory.Size = new System.Drawing.Size(440, 240);
			this.groupBoxReadResultHistory.TabIndex = 0;
			this.groupBoxReadResultHistory.TabStop = false;
			this.groupBoxReadResultHistory.Text = "groupBox1";
			// 
			// richTextBoxReadResultHistory
			// 
			this.richTextBoxReadResultHistory.BackColor = System.Drawing.Color.Black;
			this.richTextBoxReadResultHistory.ForeColor = System.Drawing.Color.White;
			this.richTextBoxReadResultHistory.Location = new System.Drawing.Point(8, 24);
			this.richTextBoxReadResultHistory.Name = "richTextBoxReadResultHistory";
			this.richTextBoxReadResultHistory.ReadOnly = true;
			this.richTextBoxReadResultHistory.Size = new System.Drawing.Size(424, 168);
			this.richTextBoxReadResultHistory.TabIndex = 0;
			this.richTextBoxReadResultHistory.Text = "";
			// 
			// buttonClearReadHistory
			// 
			this.buttonClearReadHistory.Location = new System.Drawing.Point(8, 200);
			this.buttonClearReadHistory.Name = "buttonClearReadHistory";
			this.buttonClearReadHistory.Size = new System.Drawing.Size(120, 24);
			this.buttonClearReadHistory.TabIndex = 2;
			this.buttonClearReadHistory.Text = "button1";
			this.buttonClearReadHistory.Click += new System.EventHandler(this.buttonClearReadHistory_Click);
			// 
			// buttonStartStopProcessMonitor
			// 
			this.buttonStartStopProcessMonitor.Location = new System.Drawing.Point(160, 24);
			this.buttonStartStopProcessMonitor.Name = "buttonStartStopProcessMonitor";
			this.buttonStartStopProcessMonitor.Size = new System.Drawing.Size(136, 24);
			this.buttonStartStopProcessMonitor.TabIndex = 0;
			this.buttonStartStopProcessMonitor.Text = "Start/Stop";
			this.buttonStartStopProcessMonitor.Click += new System.EventHandler(this.buttonStartStopProcessMonitor_Click);
			// 
			// panelSaveImagesToDisk
			// 
			this.panelSaveImagesToDisk.Controls.Add(this.buttonSaveImagesToDisk);
			this.panelSaveImagesToDisk.Location = new System.Drawing.Point(168, 72);
			this.panelSaveImagesToDisk.Name = "panelSaveImagesToDisk";
			this.panelSaveImagesToDisk.Size = new System.Drawing.Size(120, 23);
			this.panelSaveImagesToDisk.TabIndex = 12;
			// 
			// ProcessMonitorPane
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "ProcessMonitorPane";
			this.Size = new System.Drawing.Size(464, 584);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ProcessMonitorPane_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelPicBoxes.ResumeLayout(false);
			this.groupBoxPicBoxes.ResumeLayout(false);
			this.panelProcessStatistics.ResumeLayout(false);
			this.groupBoxProcessStatistics.ResumeLayout(false);
			this.panelReadResultHistory.ResumeLayout(false);
			this.groupBoxReadResultHistory.ResumeLayout(false);
			this.panelSaveImagesToDisk.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Initialization
		/// <summary>
		/// This method must be called after all UI elements have been instantiated.
		/// </summary>
		private void Init()
		{
			// Subscribes to the manager's monitoring-state and read-result events; UnInit removes
			// exactly these two handlers.
			mManager.ProcessMonitorStateChanged += new DataObjects.BooleanHandler(mManager_ProcessMonitorStateChanged);
			mManager.CodeReadArrived += new CodeHandler(mManager_CodeReadArrived);

            // The content parameter list is rebuilt so that it holds only the image-type
            // parameter; the dependent-parameter subscriptions are computed from it.
            mContentParameters.Clear();                

            // The cast succeeds on null, which is what the check below relies on when the setup
            // lacks this entry.
            imageTypeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[imageTypePathId];
            mContentParameters.Add(imageTypeParameter);

            if (imageTypeParameter == null)
            {
                this.labelImagesToBuffer.Visible = false;
                this.comboBoxImagesToBuffer.Visible = false;
            }
            else
            {
                this.labelImagesToBuffer.Visible = true;
                this.comboBoxImagesToBuffer.Visible = true;
               
                this.comboBoxImagesToBuffer.Items.Clear();
                string[] tempStringArray = (string[])imageTypeParameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string tempString in tempStringArray)
                {
                    MatchCollection matches = regEx.Matches(tempString);
                    string tempStringToSearchInResourceManager = "";
                    for(int i = 0;i < matches.Count; i++)
                    {
                        tempStringToSearchInResourceManager += matches[i].Value;
                    }
                    string itemText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(tempStringToSearchInResourceManager);
                    if (itemText == null)
                        itemText = tempString;
                    this.comboBoxImagesToBuffer.Items.Add(itemText);
                }
                // Setting the index can raise SelectedIndexChanged, which writes the same value
                // back to the parameter.
                this.comboBoxImagesToBuffer.SelectedIndex = imageTypeParameter.Value;

                // Keeps the combo in step when the parameter is changed elsewhere; UnInit removes
                // this handler.
                imageTypeParameter.ValueChanged += new ParameterValueChangedHandler(imageTypeParameter_ValueChanged);
            }
            this.SubscribeDependentParams();

            // Restores the state the reader already holds, so the pane reflects earlier results
            // when it is attached.
            if (mManager.SetupContainer.StatusContainer != null && mManager.SetupContainer.StatusContainer.Statistics != null)
            {
                StatusContainer tempStatusContainer = mManager.SetupContainer.StatusContainer;
                // Clears the thumbnails and slot flags locally only, unlike ClearImageBuffer,
                // which also asks the device to delete its slots.
                lock (generalLock)
                {
                    for (int i = 0; i < pictureBoxes.Count; i++)
                    {
                        ((PictureBox)pictureBoxes[i]).Image = null;
                        ((PictureBox)pictureBoxes[i]).BackColor = System.Drawing.Color.FromKnownColor(KnownColor.ControlDark);
                    }
                    for (int i = 0; i < usedImageSlots.Length; i++)
                    {
                        usedImageSlots[i] = false;
                    }
                    this.panelSaveImagesToDisk.Enabled = false;
                    this.richTextBoxReadResultHistory.Focus();
                    
                    Monitor.Pulse(generalLock);
                }

                // The counters are zeroed first so that the stored totals below replace the
                // displayed values instead of adding to stale ones.
                this.ClearStatistics();

                for (int i = 0; i < usedImageSlots.Length; i++)
                {
                    // Only slots present in the stored statistics are marked as used; slot numbers
                    // 0 to 5 match the picture boxes.
                    if (tempStatusContainer.Statistics.Contains(i))
                    {
                        try
                        {
                            usedImageSlots[i] = true;
                            this.panelSaveImagesToDisk.Enabled = true;
                            ((PictureBox)pictureBoxes[i]).Image = tempStatusContainer.Statistics[i].ThumbnailImage;
                            // A slot with no thumbnail is shown as a green box, so the user still
                            // sees that it is occupied.
                            if (tempStatusContainer.Statistics[i].ThumbnailImage == null)
                                ((PictureBox)pictureBoxes[i]).BackColor = System.Drawing.Color.Green;
                        }
                        catch (System.Exception e)
                        {
                            Debug.print(this, 3, e);
                        }
                    }
                }

                if (tempStatusContainer.Statistics.ReadStats != null)
                {
                    ReadStats tempStats = tempStatusContainer.Statistics.ReadStats;
                    // The device totals are cast to int; after the reset above, these become the
                    // starting counts that UpdateStatistics increments.
                    this.mTotalReads += (int)tempStats.GoodReads;
                    this.mTotalNoReads += (int)tempStats.BadReads;
                    this.mMissedTriggers += (int)tempStats.TriggersMissed;

                    this.labelTotalTriggersNo.Text = (mMissedTriggers + mTotalReads + mTotalNoReads).ToString();
                    this.labelMissedTriggersNo.Text = mMissedTriggers.ToString();
                    this.labelTotalReadsNo.Text = mTotalReads.ToString();
                    this.labelTotalNoReadsNo.Text = mTotalNoReads.ToString();
                    // Guards the percentage division; with no reads and no no-reads both
                    // percentages show 0.
                    if (mTotalReads + mTotalNoReads != 0)
                    {
                        // Example: 3 reads and 1 no-read give 3 / 4 * 100 = 75, rounded to two
                        // places and shown as "75.00%" when the culture uses two decimal digits.
                        this.labelPercentageReadNo.Text = (System.Math.Round(((double)mTotalReads / (double)(mTotalReads + mTotalNoReads)) * 100, 2)).ToString("F") + "%";
                        this.labelPercentageNoReadNo.Text = (System.Math.Round(((double)mTotalNoReads / (double)(mTotalReads + mTotalNoReads)) * 100, 2)).ToString("F") + "%";
                    }
                    else
                    {
                        this.labelPercentageReadNo.Text = ((double)0).ToString("F") + "%";
                        this.labelPercentageNoReadNo.Text = ((double)0).ToString("F") + "%";
                    }
                }
            }

            // Background thread, so it does not keep the process alive; each Init starts one, and
            // it exits once mManager is null.
            Thread t = new Thread(new ThreadStart(MainLoop));
            t.IsBackground = true;
            t.Name = "GUI-ProcessMonitor-MainLoop";
            t.Start();
		}

        /// <summary>
        /// Dependant parameters are updated in InputWizardPage after each parameter is changed.
        /// In AdvancedView mode there is no "soon-to-be" changed parameter though, so, this hack is used.
        /// </summary>
        private void SubscribeDependentParams()
        {
            // Adds one event handler that calls paramToSubscribe_ValueChanged() for each and every dependent parameter.
            // This would ensure that no value change was ignored.
            foreach (ContentParameter tp in mContentParameters)
            {
                // Null entries occur when the image-type parameter was missing from the setup.
                if (tp != null)
                {
                    ContentParameterCollection tpC = new ContentParameterCollection();
                    // Collects the parameters that this parameter's Show and State expressions
                    // depend on into tpC.
                    mManager.ExpressionDependsOn(tp.Show, tp, tpC);
                    mManager.ExpressionDependsOn(tp.State, tp, tpC);

                    ContentParameter[] tpCArray = tpC.ToArray();
                    foreach (ContentParameter tp1 in tpCArray)
                    {
                        if (tp1 != null)
                        {
                            tp1.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Called once directly so that the handler runs for the current values without waiting
            // for a change.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

		/// <summary>
		/// Reverses Init; UnSubscribeDependentParams and ResetPane's clearing of the image buffer
		/// both call into mManager, so it is set to null only at the end.
		/// </summary>
		private void UnInit()
		{
            if (mManager != null)
            {
                mManager.CodeReadArrived -= new CodeHandler(mManager_CodeReadArrived);
                mManager.ProcessMonitorStateChanged -= new DataObjects.BooleanHandler(mManager_ProcessMonitorStateChanged);
            }

            if (imageTypeParameter != null)
                imageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(imageTypeParameter_ValueChanged);

            this.ResetPane();
            this.UnSubscribeDependentParams();

            // Setting this to null is also what ends MainLoop's while condition.
            mManager = null;
		}

        /// <summary>
        /// Removes the handlers added by SubscribeDependentParams.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            // Recomputes the same dependency sets as SubscribeDependentParams, so the handlers
            // removed are the ones that were added.
            foreach (ContentParameter tp in mContentParameters)
            {
                if (tp != null)
                {
                    ContentParameterCollection tpC = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(tp.Show, tp, tpC);
                    mManager.ExpressionDependsOn(tp.State, tp, tpC);

                    ContentParameter[] tpCArray = tpC.ToArray();
                    foreach (ContentParameter tp1 in tpCArray)
                    {
                        if (tp1 != null)
                        {
                            tp1.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        private void ResetPane()
		{
            // The previous state is kept because worker handlers are detached only when monitoring
            // was on.
            bool wasOn = on;
            this.on = false;

            // Enables again the controls that mManager_ProcessMonitorStateChanged disables while
            // monitoring runs.
            this.buttonSaveImagesToDisk.Enabled = this.comboBoxImagesToBuffer.Enabled = this.buttonClearImageBuffer.Enabled = this.buttonClearStatistics.Enabled = this.buttonClearReadHistory.Enabled = this.labelImagesToBuffer.Enabled = true;
            
            this.buttonStartStopProcessMonitor.Text = UIResources.GetString("btnStartLogging");

            if (wasOn && processMonitorWorker != null)
            {
                this.processMonitorWorker.Completed -= new EventHandler(processMonitorWorker_Completed);
                this.processMonitorWorker.Cancelled -= new EventHandler(processMonitorWorker_Completed);
                this.processMonitorWorker.Failed -= new TaskMessageHandler(processMonitorWorker_Failed);
            }
            // Clears the device's image slots through the manager as well as the local thumbnails,
            // then the history and the counters.
            ClearImageBuffer();
            ClearReadHistory();
            ClearStatistics();
		}
		#endregion

		#region Copy&Cut&Paste methods
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		override public void Cut()
		{
			// Does nothing while the pane is hidden, so clipboard commands go only to the visible
			// pane.
			if (!this.Visible)
				return;

            lock (this.generalLock)
            {
                // Acts only on a non-empty selection; passing true to SetDataObject keeps the text
                // on the clipboard after the application exits.
                if (richTextBoxReadResultHistory.SelectionLength > 0)
                {
                    Clipboard.SetDataObject(richTextBoxReadResultHistory.SelectedText, true);

                    richTextBoxReadResultHistory.Text.Remove(richTextBoxReadResultHistory.SelectionStart, richTextBoxReadResultHistory.SelectionLength);
                }
                Monitor.Pulse(generalLock);
            }
		}


		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		override public void Copy()
		{
			if (!this.Visible)
				return;

            lock (this.generalLock)
            {
                // Copies only when the history box has selected text.
                if (richTextBoxReadResultHistory.SelectionLength > 0)
                {
                    Clipboard.SetDataObject(richTextBoxReadResultHistory.SelectedText, true);
                }
                Monitor.Pulse(generalLock);
            }
		}


		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		override public void Paste()
		{
			if (!this.Visible)
				return;

            lock (this.generalLock)
            {
                // Requires text on the clipboard and focus in the history box; the box is
                // read-only, which decides whether Paste has an effect.
                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && richTextBoxReadResultHistory.Focused)
                {
                    richTextBoxReadResultHistory.Paste();
                }
                Monitor.Pulse(generalLock);
            }
		}
		#endregion

		/// <summary>
		/// This is the dockstyle that the pane was designed to have
		/// </summary>
        [System.ComponentModel.Category("Layout"),
        System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("This is the dockstyle that the pane was designed to have")]
        public override DockStyle RecommendedDockStyle
		{
			get
			{
				// The pane is sized in the designer at 464 by 584, and auto-scroll is enabled for
				// smaller hosts.
				return System.Windows.Forms.DockStyle.None;
			}
		}

		private void ProcessMonitorPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{

		}

		/// <summary>
		/// Only stores the flag; nothing in this pane reads it.
		/// </summary>
		override public bool Advanced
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

 		/// <summary>
		/// This is the name of the pane as it shold appear in the applications menu
		/// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("This is the name of the pane as it shold appear in the applications menu")]
		override public string MenuItemName
		{
			get
			{
				return mMenuItemName;
			}
		}

		/// <summary>
		/// This object provides all the actual background funtionality of the Setup Tool.
		/// It is analgous to the Model from the MVC pattern.
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		override public Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get
			{
				return mManager;
			}

			set
			{
                // Assigning a manager always runs Init; assigning null runs UnInit only when a
                // manager is set, so repeated nulls are harmless.
                if (value != null)
                {
                    this.mManager = value;
                    this.Init();
                }
                else
                {
                    if (mManager != null)
                        this.UnInit();
                }				
			}
		}

        public override bool Active
        {
            get
            {
                // Always reports active regardless of what was set; the setter only forwards the
                // value to the base class.
                return true;
            }
            set
            {
                base.Active = value;
            }
        }

        /// <summary>
        /// Target for the dependent-parameter subscriptions; it has no body, so those events
        /// currently cause no update.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
        }

		/// <summary>
		/// Starts or stops extracting read results from the DataMan Reader.
		/// This method kicks off the issuing of a series of commands to the device.
		/// </summary>
		private void buttonStartStopProcessMonitor_Click(object sender, System.EventArgs e)
		{
            // The state is flipped before the worker is requested, so the new state decides
            // whether a start or stop worker is returned. Only starting disables the button.
            // processMonitorWorker_Completed and processMonitorWorker_Failed enable it again.
            on = !on;
			// Stopping leaves the button enabled and keeps its text; the text returns to Start
			// when mManager_ProcessMonitorStateChanged reports false.
			if(on)
            {
		        buttonStartStopProcessMonitor.Text = UIResources.GetString("btnStopLogging");
                this.buttonStartStopProcessMonitor.Enabled = false;
            }
            // Detaches the previous worker first, so a late completion from it cannot enable the
            // button for the new request.
            if (processMonitorWorker != null)
            {
                this.processMonitorWorker.Completed -= new EventHandler(processMonitorWorker_Completed);
                this.processMonitorWorker.Cancelled -= new EventHandler(processMonitorWorker_Completed);
                this.processMonitorWorker.Failed -= new TaskMessageHandler(processMonitorWorker_Failed);
            }
            this.processMonitorWorker = mManager.GetProcessMonitorWorker(on);
            this.processMonitorWorker.Completed += new EventHandler(processMonitorWorker_Completed);
            // A cancelled worker is handled like a completed one, so the button is enabled again
            // in both cases.
            this.processMonitorWorker.Cancelled += new EventHandler(processMonitorWorker_Completed);
            this.processMonitorWorker.Failed += new TaskMessageHandler(processMonitorWorker_Failed);
            this.processMonitorWorker.StartWorker();
		}

        /// <summary>
        /// Signature used with Invoke so that DoCode runs on the UI thread with a single result
        /// argument.
        /// </summary>
        private delegate void DoCodeHandler(DataManReadResult result);

        private void ShowResultsQueueOverflow()
        {
            // The pane is passed as the owner so the message box opens modal over it.
            MessageBox.Show(this, UIResources.GetString("mbResultsQueueOverflow"));
        }

        /// <summary>
        /// This is the background consumer of read results. It polls the queue every 5 ms while a
        /// manager is set, and it ends once UnInit clears mManager. DoCode is then run on the UI
        /// thread through Invoke.
        /// </summary>
        private void MainLoop()
        {
            while (mManager != null)
            {
                // Count, Dequeue and Clear run under mResultsQueueLock, the same lock
                // CodeReadArrived takes when it enqueues from the manager's side.
                object temp = null;
                bool overflow = false;
                lock (mResultsQueueLock)
                {
                if (ResultsQueue.Count > 0)
                {
                    temp = ResultsQueue.Dequeue();
                    // Checked after the dequeue: with 102 results queued, one is taken, 101 remain
                    // and are dropped, and the taken result is still displayed after the warning.
                    if (ResultsQueue.Count > 100)
                    {
                        overflow = true;
                        ResultsQueue.Clear();
                    }
                }
                }
                if (temp == null)
                {
                    // A short sleep when the queue is empty keeps the loop from spinning.
                    Thread.Sleep(5);
                    continue;
                }
                if (overflow)
                    this.Invoke(new MethodInvoker(ShowResultsQueueOverflow));
                this.Invoke(new DoCodeHandler(DoCode), new object[] { temp });
            }            
        }

		private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
		{
            lock (mResultsQueueLock)
            {
                // Enqueueing stays cheap on the caller's thread; all display work happens later in
                // DoCode.
                ResultsQueue.Enqueue(e.Result);
            }
		}

        /// <summary>
        /// Wraps the queue field in the same lock; MainLoop reads it through this property while
        /// already holding that lock, which a Monitor lock permits on the same thread.
        /// </summary>
        private Queue ResultsQueue
        {
            get
            {
                Queue temp;
                lock (mResultsQueueLock)
                {
                    temp = mResultsQueue;
                }
                return temp;
            }
            set
            {
                lock (mResultsQueueLock)
                {
                    mResultsQueue = value;
                }
            }
        }

        private void DoCode(DataManReadResult result)
        {
            lock (generalLock)
            {
                // The history and statistics change only while monitoring is on, but thumbnails
                // below are updated in every state.
                if (on)
                {
                    builder.Append(result.CodeString + "\n");
                    // The count is compared before it is incremented: the first 101 appends only
                    // grow the text, and from the 102nd on each append removes the first line,
                    // keeping the history at 101 lines.
                    if (lines++ > 100)
                    {
                        // Removes up to and including the first newline, which is the oldest line.
                        builder.Remove(0, builder.ToString().IndexOf('\n') + 1);
                    }
                    this.richTextBoxReadResultHistory.SuspendLayout();
                    this.richTextBoxReadResultHistory.Text = builder.ToString();
                    this.richTextBoxReadResultHistory.Focus();
                    // Moving the caret to the end and scrolling keeps the newest result visible.
                    this.richTextBoxReadResultHistory.Select(builder.Length, 0);
                    this.richTextBoxReadResultHistory.ScrollToCaret();
                    this.richTextBoxReadResultHistory.ResumeLayout();

                    UpdateStatistics(result);
                    
                }

                // A slot of -1 means the result carries no image.
                if (result.ImageSlot != -1)
                {
                    try
                    {
                        // A slot number outside 0 to 5 throws here; the exception is logged and
                        // the other updates are kept.
                        usedImageSlots[result.ImageSlot] = true;
                        this.panelSaveImagesToDisk.Enabled = true;
                        ((PictureBox)pictureBoxes[result.ImageSlot]).Image = result.ImageThumbnail;
                        // As in Init, a slot without a thumbnail is shown in green to mark it as
                        // used.
                        if(result.ImageThumbnail == null)
                            ((PictureBox)pictureBoxes[result.ImageSlot]).BackColor = System.Drawing.Color.Green;
                    }
                    catch (System.Exception e)
                    {
                        Debug.print(this, 3, e);
                    }
                }
                Monitor.Pulse(generalLock);
            }
        }

		/// <summary>
		/// Called from DoCode while generalLock is already held; the nested lock is allowed because
		/// Monitor locks are re-entrant on the same thread.
		/// </summary>
		void UpdateStatistics(DataManReadResult result)
		{
            lock (generalLock)
            {
                // Any status other than Success counts as a no-read, and the result's missed
                // triggers are added on top.
                if (result.GeneralStatus == DataManResultAvailability.Success)
                    mTotalReads++;
                else
                    mTotalNoReads++;
                mMissedTriggers += result.MissedTriggers;

                // Total triggers are missed triggers plus reads plus no-reads; for example, 2
                // missed, 3 reads and 1 no-read show 6.
                this.labelTotalTriggersNo.Text = (mMissedTriggers + mTotalReads + mTotalNoReads).ToString();
                this.labelMissedTriggersNo.Text = mMissedTriggers.ToString();
                this.labelTotalReadsNo.Text = mTotalReads.ToString();
                this.labelTotalNoReadsNo.Text = mTotalNoReads.ToString();
                if (mTotalReads + mTotalNoReads != 0)
                {
                    this.labelPercentageReadNo.Text = (System.Math.Round(((double)mTotalReads / (double)(mTotalReads + mTotalNoReads)) * 100, 2)).ToString("F") + "%";
                    this.labelPercentageNoReadNo.Text = (System.Math.Round(((double)mTotalNoReads / (double)(mTotalReads + mTotalNoReads)) * 100, 2)).ToString("F") + "%";
                }
                else
                {
                    this.labelPercentageReadNo.Text = ((double)0).ToString("F") + "%";
                    this.labelPercentageNoReadNo.Text = ((double)0).ToString("F") + "%";
                }
                Monitor.Pulse(generalLock);
            }
		}

		/// <summary>
		/// Resets the counters and labels without taking generalLock; the constructor and
		/// ClearStatistics call it on the UI thread.
		/// </summary>
		void ResetStatistics()
		{
            this.mMissedTriggers = 0;
            this.mTotalReads = 0;
            this.mTotalNoReads = 0;
            this.labelTotalTriggersNo.Text = "0";
            this.labelMissedTriggersNo.Text = "0";
            this.labelTotalReadsNo.Text = "0";
            this.labelTotalNoReadsNo.Text = "0";
            this.labelPercentageReadNo.Text = ((double)0).ToString("F") + "%";
            this.labelPercentageNoReadNo.Text = ((double)0).ToString("F") + "%";
        }

        private void buttonClearReadHistory_Click(object sender, System.EventArgs e)
        {
            ClearReadHistory();
        }

        /// <summary>
        /// Resetting lines along with builder restarts the 101-line window from an empty history.
        /// </summary>
        private void ClearReadHistory()
        {
            lock (generalLock)
            {
                this.richTextBoxReadResultHistory.Clear();
                builder.Remove(0, builder.Length);
                this.lines = 0;
                // Focus is moved back to the history box so that clipboard commands keep applying
                // to it.
                this.richTextBoxReadResultHistory.Focus();
                Monitor.Pulse(generalLock);
            }
        }

        private void buttonClearStatistics_Click(object sender, System.EventArgs e)
        {
            // Asks the device to delete its statistics through a worker, then zeros the local
            // display at once without waiting for that worker.
            this.mManager.GetDeleteStatisticsWorker().StartWorker();
            ClearStatistics();
        }

        private void ClearStatistics()
        {
            ResetStatistics();
            this.richTextBoxReadResultHistory.Focus();
        }

        private void imageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors a parameter change into the combo, relying on item order matching the
            // parameter's values.
            this.comboBoxImagesToBuffer.SelectedIndex = imageTypeParameter.Value;
        }

        private void comboBoxImagesToBuffer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the user's choice back to the parameter; SelectedIndex is -1 when nothing is
            // selected.
            imageTypeParameter.Value = this.comboBoxImagesToBuffer.SelectedIndex;
        }

        private void buttonClearImageBuffer_Click(object sender, System.EventArgs e)
        {
            ClearImageBuffer();
        }

        private void ClearImageBuffer()
        {
            // The device-side delete is started before the local slots are cleared; ResetPane also
            // reaches this method through UnInit, so it needs mManager to be set.
            mManager.GetDeleteImageSlotsWorker().StartWorker();
            lock (generalLock)
            {
                for (int i = 0; i < pictureBoxes.Count; i++)
                {
                    ((PictureBox)pictureBoxes[i]).Image = null;
                    ((PictureBox)pictureBoxes[i]).BackColor = System.Drawing.Color.FromKnownColor(KnownColor.ControlDark);
                }
                for (int i = 0; i < usedImageSlots.Length; i++)
                {
                    usedImageSlots[i] = false;
                }
                this.panelSaveImagesToDisk.Enabled = false;
                this.richTextBoxReadResultHistory.Focus();
                Monitor.Pulse(generalLock);
            }
        }

        private void buttonSaveImagesToDisk_Click(object sender, System.EventArgs e)
        {
            lock (generalLock)
            {
                // One worker is started per used slot; for example, with slots 0 and 3 used,
                // GetBufferedImageWorker is called for 0 and 3.
                for (int i = 0; i < usedImageSlots.Length; i++)
                {
                    if (usedImageSlots[i] == true)
                        this.mManager.GetBufferedImageWorker(i).StartWorker();
                }
                Monitor.Pulse(generalLock);
            }
        }

        /// <summary>
        /// Re-enables the start/stop button that buttonStartStopProcessMonitor_Click disabled when
        /// starting.
        /// </summary>
        private void processMonitorWorker_Completed(object sender, EventArgs e)
        {
            this.buttonStartStopProcessMonitor.Enabled = true;
        }

        private void processMonitorWorker_Failed(object sender, TaskMessageArgs e)
        {
            this.buttonStartStopProcessMonitor.Enabled = true;
        }

        private void mManager_ProcessMonitorStateChanged(object sender, BooleanEventArgs e)
        {
            // While the reader reports monitoring as active, the image and clear controls are
            // disabled; they are enabled again when it reports inactive.
            this.buttonSaveImagesToDisk.Enabled = this.comboBoxImagesToBuffer.Enabled = this.buttonClearImageBuffer.Enabled = this.buttonClearStatistics.Enabled = this.buttonClearReadHistory.Enabled = this.labelImagesToBuffer.Enabled = !e.Value;
            if (e.Value)
                this.buttonStartStopProcessMonitor.Text = UIResources.GetString("btnStopLogging");
            else
            {
                this.buttonStartStopProcessMonitor.Text = UIResources.GetString("btnStartLogging");
                // Keeps the local flag in step when monitoring stops from the reader's side, so
                // the next click sends a start request.
                this.on = false;
            }
        }
	}
}
