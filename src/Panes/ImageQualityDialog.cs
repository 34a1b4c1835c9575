/*
 * Binds three setup parameters to controls: an integer image quality to a trackbar, and image size
 * and image format enumerations to two drop-down lists. Setting Manager to a non-null manager that
 * has a setup container runs Init. Init looks up each parameter by path, hides the controls of any
 * that are absent, fills the lists with localized item text and subscribes to value changes.
 * Values flow both ways: control events write parameter values, and parameter ValueChanged events
 * push values back into the controls. Each parameter's Show and State expressions drive its
 * controls' visibility and enablement, and these are re-evaluated whenever a parameter they depend
 * on changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using System.Text.RegularExpressions; 
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes {
    public class ImageQualityDialog : Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase {
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter imageQualityParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter imageSizeParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter imageFormatParameter = null;
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
        private System.Windows.Forms.TrackBar trackBarImageQuality;
		private System.Windows.Forms.Label labelLowest;
		private System.Windows.Forms.Label labelHighest;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Label labelImageQuality;
        private System.Windows.Forms.Label labelImageSize;
        private System.Windows.Forms.Label labelImageFormat;
        private System.Windows.Forms.ComboBox comboBoxImageSize;
        private System.Windows.Forms.ComboBox comboBoxImageFormat;
        private System.Windows.Forms.Panel panelImageFormat;
        /// <summary>
        /// Keys into the main setup's ContentDataObjects; Init treats a null lookup result as
        /// "parameter not offered by this setup" and hides the matching controls.
        /// </summary>
        private String imageQualityPathId = "/Graphic/Image quality"; 
        private String imageSizePathId = "/Graphic/Image size";
        private String imageFormatPathId = "/Graphic/Image format";

        private System.ComponentModel.Container components = null;

        public ImageQualityDialog() {
            InitializeComponent();
            Text = UIResources.GetString("ImageSettingsDialogName");
            this.TitleText = UIResources.GetString("ImageSettingsDialogName");
            Name = UIResources.GetString("ImageSettingsDialogNameEnglish");
        }

        /// <summary>
        /// Re-applies every localized string and rebuilds both lists, because the list entries are
        /// translated too and would otherwise stay in the old language.
        /// </summary>
        public override void SetLanguage() {
            Text = UIResources.GetString("ImageSettingsDialogName");
            this.TitleText = UIResources.GetString("ImageSettingsDialogName");
            Name = UIResources.GetString("ImageSettingsDialogNameEnglish");
            this.labelLowest.Text = UIResources.GetString("lblLowest");
            this.labelHighest.Text = UIResources.GetString("lblHighest");
            this.labelImageSize.Text = UIResources.GetString("lblImageSize");
            this.labelImageFormat.Text = UIResources.GetString("lblImageFormat");
            this.labelImageQuality.Text = UIResources.GetString("lblImageQuality");

            if (this.imageSizeParameter != null) { 
                this.comboBoxImageSize.Items.Clear();
                // The parameter's item order is the enumeration order, so a list index equals a
                // parameter value; the SelectedIndex assignment below depends on this.
                string[] itemsArray = (string[])this.imageSizeParameter.Items.ToArray(typeof(string));
                // "[A-Za-z0-9]*" matches each run of letters and digits, plus empty matches at
                // other characters, so joining all matches strips everything else; for example
                // "640 x 480" gives the key "640x480".
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string item in itemsArray) {
                    MatchCollection matches = regex.Matches(item);
                    string itemIdentifier = "";
                    for (int i=0; i<matches.Count; i++) {
                        itemIdentifier += matches[i].Value;
                    }
                    string comboBoxItem = UIResources.GetString(itemIdentifier);
                    // No resource for the derived key: the raw parameter text is shown instead, so
                    // the list always keeps one entry per enumeration value.
                    if (comboBoxItem == null) {
                        comboBoxItem = item;
                    }
                    this.comboBoxImageSize.Items.Add(comboBoxItem);
                }
                // After Clear the selection is -1, so this assignment raises SelectedIndexChanged,
                // and the handler writes the same index back to the parameter.
                this.comboBoxImageSize.SelectedIndex = this.imageSizeParameter.Value;
            }

            if (this.imageFormatParameter != null) {
                this.comboBoxImageFormat.Items.Clear();
                string[] itemsArray = (string[])this.imageFormatParameter.Items.ToArray(typeof(string));
                // Same key derivation and fallback as for image size; both lists must keep list
                // index equal to parameter value.
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string item in itemsArray) {
                    MatchCollection matches = regex.Matches(item);
                    string itemIdentifier = "";
                    for (int i = 0; i < matches.Count; i++) {
                        itemIdentifier += matches[i].Value;
                    }
                    string comboBoxItem = UIResources.GetString(itemIdentifier);
                    if (comboBoxItem == null) {
                        comboBoxItem = item;
                    }
                    this.comboBoxImageFormat.Items.Add(comboBoxItem);
                }
                this.comboBoxImageFormat.SelectedIndex = this.imageFormatParameter.Value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageQualityDialog));
            this.trackBarImageQuality = new System.Windows.Forms.TrackBar();
            this.labelLowest = new System.Windows.Forms.Label();
            this.labelHighest = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.labelImageQuality = new System.Windows.Forms.Label();
            this.labelImageSize = new System.Windows.Forms.Label();
            this.labelImageFormat = new System.Windows.Forms.Label();
            this.comboBoxImageFormat = new System.Windows.Forms.ComboBox();
            this.comboBoxImageSize = new System.Windows.Forms.ComboBox();
            this.panelImageFormat = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImageQuality)).BeginInit();
            this.panelImageFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackBarImageQuality
            // 
            this.helpProvider1.SetHelpString(this.trackBarImageQuality, "This is just a dummy text");
            this.trackBarImageQuality.Location = new System.Drawing.Point(96, 176);
            this.trackBarImageQuality.Name = "trackBarImageQuality";
            this.helpProvider1.SetShowHelp(this.trackBarImageQuality, true);
            this.trackBarImageQuality.Size = new System.Drawing.Size(192, 42);
            this.trackBarImageQuality.TabIndex = 4;
            this.trackBarImageQuality.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarImageQuality.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarImageQuality_KeyUp);
            this.trackBarImageQuality.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarImageQuality_MouseUp);
            this.trackBarImageQuality.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarImageQuality_MouseWheel);
            // 
            // labelLowest
            // 
            this.helpProvider1.SetHelpString(this.labelLowest, "");
            this.labelLowest.Location = new System.Drawing.Point(80, 224);
            this.labelLowest.Name = "labelLowest";
            this.helpProvider1.SetShowHelp(this.labelLowest, false);
            this.labelLowest.Size = new System.Drawing.Size(112, 32);
            this.labelLowest.TabIndex = 3;
            this.labelLowest.Text = "Lowest                 (fast display)";
            this.labelLowest.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelHighest
            // 
            this.helpProvider1.SetHelpString(this.labelHighest, "");
            this.labelHighest.Location = new System.Drawing.Point(192, 224);
            this.labelHighest.Name = "labelHighest";
            this.helpProvider1.SetShowHelp(this.labelHighest, false);
            this.labelHighest.Size = new System.Drawing.Size(112, 32);
            this.labelHighest.TabIndex = 2;
            this.labelHighest.Text = "Highest                (slow display)";
            this.labelHighest.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelImageQuality
            // 
            this.labelImageQuality.Location = new System.Drawing.Point(8, 176);
            this.labelImageQuality.Name = "labelImageQuality";
            this.labelImageQuality.Size = new System.Drawing.Size(88, 32);
            this.labelImageQuality.TabIndex = 5;
            this.labelImageQuality.Text = "label1";
            // 
            // labelImageSize
            // 
            this.labelImageSize.Location = new System.Drawing.Point(8, 64);
            this.labelImageSize.Name = "labelImageSize";
            this.labelImageSize.Size = new System.Drawing.Size(88, 32);
            this.labelImageSize.TabIndex = 6;
            this.labelImageSize.Text = "label1";
            // 
            // labelImageFormat
            // 
            this.labelImageFormat.Location = new System.Drawing.Point(0, 0);
            this.labelImageFormat.Name = "labelImageFormat";
            this.labelImageFormat.Size = new System.Drawing.Size(88, 32);
            this.labelImageFormat.TabIndex = 7;
            this.labelImageFormat.Text = "label1";
            // 
            // comboBoxImageFormat
            // 
            this.comboBoxImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageFormat.Location = new System.Drawing.Point(96, 0);
            this.comboBoxImageFormat.Name = "comboBoxImageFormat";
            this.comboBoxImageFormat.Size = new System.Drawing.Size(96, 21);
            this.comboBoxImageFormat.TabIndex = 8;
            this.comboBoxImageFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageFormat_SelectedIndexChanged);
            // 
            // comboBoxImageSize
            // 
            this.comboBoxImageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageSize.Location = new System.Drawing.Point(104, 64);
            this.comboBoxImageSize.Name = "comboBoxImageSize";
            this.comboBoxImageSize.Size = new System.Drawing.Size(96, 21);
            this.comboBoxImageSize.TabIndex = 9;
            this.comboBoxImageSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageSize_SelectedIndexChanged);
            // 
            // panelImageFormat
            // 
            this.panelImageFormat.Controls.Add(this.labelImageFormat);
            this.panelImageFormat.Controls.Add(this.comboBoxImageFormat);
            this.panelImageFormat.Location = new System.Drawing.Point(8, 120);
            this.panelImageFormat.Name = "panelImageFormat";
            this.panelImageFormat.Size = new System.Drawing.Size(192, 24);
            this.panelImageFormat.TabIndex = 10;
            // 
            // ImageQualityDialog
            // 
            this.Controls.Add(this.panelImageFormat);
            this.Controls.Add(this.comboBoxImageSize);
            this.Controls.Add(this.labelImageSize);
            this.Controls.Add(this.labelImageQuality);
            this.Controls.Add(this.labelHighest);
            this.Controls.Add(this.labelLowest);
            this.Controls.Add(this.trackBarImageQuality);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "ImageQualityDialog";
            this.Size = new System.Drawing.Size(306, 264);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ImageQualityDialog_Layout);
            this.Controls.SetChildIndex(this.trackBarImageQuality, 0);
            this.Controls.SetChildIndex(this.labelLowest, 0);
            this.Controls.SetChildIndex(this.labelHighest, 0);
            this.Controls.SetChildIndex(this.labelImageQuality, 0);
            this.Controls.SetChildIndex(this.labelImageSize, 0);
            this.Controls.SetChildIndex(this.comboBoxImageSize, 0);
            this.Controls.SetChildIndex(this.panelImageFormat, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImageQuality)).EndInit();
            this.panelImageFormat.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Initialization/Uninitialization for Active Configuration
        /// <summary>
        /// Must run only after mManager and its SetupContainer are set; the Manager setter
        /// guarantees this. Clearing mContentParameters first keeps a repeated Init from collecting
        /// duplicates.
        /// </summary>
        public void Init() {
            mContentParameters.Clear();
            imageQualityParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[imageQualityPathId];
            // Added even when null so the list always holds the three slots; the dependency
            // subscription skips null entries.
            mContentParameters.Add(imageQualityParameter);

            // A setup without the quality parameter gets no slider at all, so the two range labels
            // and the caption are hidden with it.
            if (imageQualityParameter == null) {
                this.labelImageQuality.Visible = false;
                this.labelLowest.Visible = false;
                this.labelHighest.Visible = false;
                this.trackBarImageQuality.Visible = false;
                Debug.print(this, 2, "Image Quality parameter not present for Setup");
            }
            else {
                this.labelImageQuality.Visible = true;
                this.labelLowest.Visible = true;
                this.labelHighest.Visible = true;
                this.trackBarImageQuality.Visible = true;
                // Minimum and Maximum are set before Value because TrackBar throws
                // ArgumentOutOfRangeException when Value lies outside the current range.
                this.trackBarImageQuality.Minimum = imageQualityParameter.Min;
                this.trackBarImageQuality.Maximum = imageQualityParameter.Max;
                this.trackBarImageQuality.Value = imageQualityParameter.Value;
                // Keeps the slider in step with changes to the parameter that come from elsewhere;
                // UnInit removes this handler.
                imageQualityParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageQualityParameter_ValueChanged);
            }

            imageSizeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[imageSizePathId];
            mContentParameters.Add(imageSizeParameter);

            if (imageSizeParameter == null) {
                this.labelImageSize.Visible = false;
                this.comboBoxImageSize.Visible = false;
            } else {
                this.labelImageSize.Visible = true;
                this.comboBoxImageSize.Visible = true;
                this.comboBoxImageSize.Items.Clear();
                // Same localized key derivation as in SetLanguage: alphanumeric runs joined,
                // falling back to the raw item text.
                string[] itemsArray = (string[])this.imageSizeParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string item in itemsArray) {
                    MatchCollection matches = regex.Matches(item);
                    string itemIdentifier = "";
                    for (int i=0; i<matches.Count; i++) {
                        itemIdentifier += matches[i].Value;
                    }
                    string comboBoxItem = UIResources.GetString(itemIdentifier);
                    if (comboBoxItem == null) {
                        comboBoxItem = item;
                    }
                    this.comboBoxImageSize.Items.Add(comboBoxItem);
                }
                // Index equals enumeration value; setting it raises SelectedIndexChanged, which
                // writes the unchanged value back.
                this.comboBoxImageSize.SelectedIndex = this.imageSizeParameter.Value;
                imageSizeParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageSizeParameter_ValueChanged);
            }

            imageFormatParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)this.mManager.SetupContainer.MainSetup.ContentDataObjects[imageFormatPathId];
            mContentParameters.Add(imageFormatParameter);

            if (imageFormatParameter == null) {
                this.labelImageFormat.Visible = false;
                this.comboBoxImageFormat.Visible = false;
            } else {
                this.labelImageFormat.Visible = true;
                this.comboBoxImageFormat.Visible = true;
                this.comboBoxImageFormat.Items.Clear();
                // Same list building as for image size, so both lists keep list index equal to
                // enumeration value.
                string[] itemsArray = (string[])this.imageFormatParameter.Items.ToArray(typeof(string));
                Regex regex = new Regex("[A-Za-z0-9]*");
                foreach (string item in itemsArray) {
                    MatchCollection matches = regex.Matches(item);
                    string itemIdentifier = "";
                    for (int i = 0; i < matches.Count; i++) {
                        itemIdentifier += matches[i].Value;
                    }
                    string comboBoxItem = UIResources.GetString(itemIdentifier);
                    if (comboBoxItem == null) {
                        comboBoxItem = item;
                    }
                    this.comboBoxImageFormat.Items.Add(comboBoxItem);
                }
                this.comboBoxImageFormat.SelectedIndex = this.imageFormatParameter.Value;
                imageFormatParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageFormatParameter_ValueChanged);
            }

            // Regex.IsMatch tests whether "ImageDownload" appears anywhere in the licenses string.
            // A disabled panel disables both of its children, whatever the expression evaluation
            // later sets on them.
            if (this.mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Software/Enabled licenses"] == null
                || !System.Text.RegularExpressions.Regex.IsMatch(this.mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/Software/Enabled licenses"].ValueString, "ImageDownload")) {
                this.panelImageFormat.Enabled = false;
            }
            else
                this.panelImageFormat.Enabled = true;

            // Runs last so all three parameters are in mContentParameters before their
            // dependencies are collected.
            SubscribeDependentParams();
        }

        /// <summary>
        /// For each present parameter, ExpressionDependsOn fills a fresh collection with the
        /// parameters referenced by its Show and State expressions. Each of those is then hooked so
        /// a change re-runs the visibility and enablement evaluation.
        /// </summary>
        private void SubscribeDependentParams() {
            foreach (ContentParameter parameter in mContentParameters) {
                if (parameter != null) {
                    ContentParameterCollection paramsToSubscribe = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(parameter.Show, parameter, paramsToSubscribe);
                    mManager.ExpressionDependsOn(parameter.State, parameter, paramsToSubscribe);
                    foreach (ContentParameter paramToSubscribe in paramsToSubscribe.ToArray()) {
                        if (paramToSubscribe != null) {
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }

                }
            }
            // One immediate evaluation makes initial visibility follow the expressions, overriding
            // the plain Visible = true that Init set.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Delegate removal works with a new delegate instance because delegates compare equal when
        /// target and method match.
        /// </summary>
        public void UnInit() {
            if (imageQualityParameter != null) {
                imageQualityParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageQualityParameter_ValueChanged);
            }
            if (imageSizeParameter != null)
            {
                imageSizeParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageSizeParameter_ValueChanged);
            }
            if (imageFormatParameter != null)
            {
                imageFormatParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageFormatParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Rebuilds the dependency set the same way as the subscribe step. Handlers are only
        /// detached if the expressions and mContentParameters are unchanged since subscribing.
        /// </summary>
        private void UnSubscribeDependentParams() {
            foreach (ContentParameter parameter in mContentParameters) {
                if (parameter != null) {
                    ContentParameterCollection paramsToSubscribe = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(parameter.Show, parameter, paramsToSubscribe);
                    mManager.ExpressionDependsOn(parameter.State, parameter, paramsToSubscribe);
                    foreach (ContentParameter paramToSubscribe in paramsToSubscribe.ToArray()) {
                        if (paramToSubscribe != null) {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
        #endregion //Initialization/Uninitialization for Active Configuration


        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
             "It is analgous to the Model from teh MVC pattern.")]
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager {
            get { return mManager; }
            // A non-null value is stored and initialized only when it already has a setup
            // container. Null unsubscribes from the current manager's parameters but leaves
            // mManager set.
            set {
                if (value != null) {
                    mManager = value;
                    if (mManager.SetupContainer != null) {
                        Init();
                    }
                } else if (mManager != null) {
                    this.UnInit();
                }
            }
        }
        /// <summary>
        /// Only moves the slider. The slider writes the parameter only on mouse-up, key-up or
        /// wheel, so this does not echo a value back.
        /// </summary>
        private void imageQualityParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e) {
            this.trackBarImageQuality.Value = imageQualityParameter.Value;
        }

        /// <summary>
        /// Writing on release sends one value per drag, not every intermediate position.
        /// </summary>
        private void trackBarImageQuality_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            imageQualityParameter.Value = this.trackBarImageQuality.Value;
        }

        // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
        private void trackBarImageQuality_MouseWheel(object sender, MouseEventArgs e)
        {
			// The original event arguments are passed through; the mouse-up handler reads only the
			// slider's Value.
			BeginInvoke(new MouseEventHandler(trackBarImageQuality_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Covers keyboard moves such as arrow and page keys, which produce no mouse-up.
        /// </summary>
        private void trackBarImageQuality_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            imageQualityParameter.Value = this.trackBarImageQuality.Value;
        }
        private void ImageQualityDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e) {
        }

        /// <summary>
        /// Setting the index raises SelectedIndexChanged, which writes the same value back to the
        /// parameter.
        /// </summary>
        private void imageSizeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e) {
            this.comboBoxImageSize.SelectedIndex = imageSizeParameter.Value;
        }

		/// <summary>
		/// Show gives visibility and State gives enablement. Chained assignment gives the same
		/// boolean to every control of one parameter. The sender and arguments are ignored, so this
		/// also serves as the first evaluation from SubscribeDependentParams.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			if (imageQualityParameter != null)
			{
				// The slider, its caption and both range labels always appear or hide together.
				this.labelImageQuality.Visible = this.trackBarImageQuality.Visible = this.labelLowest.Visible = this.labelHighest.Visible =
					mManager.EvaluateExpression(imageQualityParameter.Show, imageQualityParameter);
				this.labelImageQuality.Enabled = this.trackBarImageQuality.Enabled = this.labelLowest.Enabled = this.labelHighest.Enabled =
					mManager.EvaluateExpression(imageQualityParameter.State, imageQualityParameter);
			}
			if (imageSizeParameter != null)
			{
				this.comboBoxImageSize.Visible = this.labelImageSize.Visible =
					mManager.EvaluateExpression(imageSizeParameter.Show, imageSizeParameter);
				this.comboBoxImageSize.Enabled = this.labelImageSize.Enabled =
					mManager.EvaluateExpression(imageSizeParameter.State, imageSizeParameter);
			}
			if (imageFormatParameter != null)
			{
				this.comboBoxImageFormat.Visible = this.labelImageFormat.Visible =
					mManager.EvaluateExpression(imageFormatParameter.Show, imageFormatParameter);
				this.comboBoxImageFormat.Enabled = this.labelImageFormat.Enabled =
					mManager.EvaluateExpression(imageFormatParameter.State, imageFormatParameter);
			}
		}

        private void imageFormatParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Same echo as for image size: the changed index is written back unchanged through the
            // list's handler.
            this.comboBoxImageFormat.SelectedIndex = imageFormatParameter.Value;
        }

        private void comboBoxImageSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The list index is the enumeration value, by the order in which Init and SetLanguage
            // add the items.
            imageSizeParameter.Value = this.comboBoxImageSize.SelectedIndex;
        }

        private void comboBoxImageFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same index-to-value mapping as the image size list.
            imageFormatParameter.Value = this.comboBoxImageFormat.SelectedIndex;
        }
    }
}
