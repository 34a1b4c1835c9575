/*
 * Shows and edits five decoder settings held in the setup parameter tree under fixed paths, as a
 * pane with two check-character check boxes, an Any check box and two sliders for minimum and
 * maximum code size. Setting Manager to a non-null value that has a setup container runs Init.
 * Init looks up each parameter, hides the controls of any that are missing, copies values into the
 * rest and subscribes to their value changes. Edits flow both ways: control events write to the
 * parameters, and parameter change events write back into the controls. Each parameter's Show and
 * State expressions decide control visibility and enabled state, recomputed when a parameter they
 * depend on changes and when the pane becomes visible.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    ///  <summary>
    ///  Summary description for Interleaved2of5Dialog.
    ///  </summary>
    public class Interleaved2of5Dialog : PaneDialogBase
    {
        /// <summary>
        /// Source of the setup tree and of expression evaluation; stays null until Manager is set
        /// to a non-null value, and every handler below that evaluates expressions relies on it.
        /// </summary>
        private ManagerBase mManager = null;

        /// <summary>
        /// Keys into the setup tree's ContentDataObjects; Init treats a null lookup result as the
        /// parameter being absent and hides its controls.
        /// </summary>
        private string codeSizeMinPathId = @"/1D Barcode/Decoder/Interleaved 2 of 5/Code size min";
        private string codeSizeMaxPathId = @"/1D Barcode/Decoder/Interleaved 2 of 5/Code size max";
        private string anyPathId = @"/1D Barcode/Decoder/Interleaved 2 of 5/Any";
        private string checkCharPathId = @"/1D Barcode/Decoder/Interleaved 2 of 5/Check character";
        private string transmitCheckCharPathId = @"/1D Barcode/Decoder/Interleaved 2 of 5/Transmit check character";

        /// <summary>
        /// Cached by Init and null when the lookup found nothing; UnInit and the change handlers
        /// null-check these before use.
        /// </summary>
        private IntegerParameter codeSizeMinParameter;
        private IntegerParameter codeSizeMaxParameter;
        private BooleanParameter anyParameter;
        private BooleanParameter checkCharParameter;
        private BooleanParameter transmitCheckCharParameter;

        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelCodeSize;
        private System.Windows.Forms.GroupBox groupBoxCodeSize;
        private System.Windows.Forms.CheckBox checkBoxAny;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
        private System.Windows.Forms.Label labelCodeSizeMinMin;
        private System.Windows.Forms.Label labelCodeSizeMinMax;
        private System.Windows.Forms.Label labelCodeSizeMaxMax;
        private System.Windows.Forms.Label labelCodeSizeMaxMin;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
        private System.Windows.Forms.Label labelCodeSizeMin;
        private System.Windows.Forms.Label labelCodeSizeMax;
        private System.Windows.Forms.TextBox textBoxCodeSizeMinVal;
        private System.Windows.Forms.TextBox textBoxCodeSizeMaxVal;
        private System.Windows.Forms.CheckBox checkBoxCheckChar;
        private System.Windows.Forms.CheckBox checkBoxTransmitCheckChar;
        private System.Windows.Forms.Panel panelBack;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the controls; no parameter is bound until the Manager setter runs Init.
        /// </summary>
        public Interleaved2of5Dialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings, so every captioned
        /// control gets its text from the resources rather than from InitializeComponent.
        /// </summary>
        public override void SetLanguage()
        {
            // Control strings should be localized.
            groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
            checkBoxCheckChar.Text = UIResources.GetString("cbCheckChar");
            checkBoxTransmitCheckChar.Text = UIResources.GetString("cbTransmitCheckChar");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, and also the only place the control event handlers below are attached,
        /// so renaming a handler means changing its wiring here. The value text boxes are read-only
        /// and show only what the sliders or parameters put there.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new
                System.Resources.ResourceManager(typeof(Interleaved2of5Dialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxTransmitCheckChar = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckChar = new System.Windows.Forms.CheckBox();
            this.panelCodeSize = new System.Windows.Forms.Panel();
            this.groupBoxCodeSize = new System.Windows.Forms.GroupBox();
            this.textBoxCodeSizeMaxVal = new System.Windows.Forms.TextBox();
            this.textBoxCodeSizeMinVal = new System.Windows.Forms.TextBox();
            this.labelCodeSizeMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMin = new System.Windows.Forms.Label();
            this.labelCodeSizeMaxMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMaxMin = new System.Windows.Forms.Label();
            this.trackBarCodeSizeMax = new System.Windows.Forms.TrackBar();
            this.labelCodeSizeMinMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMinMin = new System.Windows.Forms.Label();
            this.trackBarCodeSizeMin = new System.Windows.Forms.TrackBar();
            this.checkBoxAny = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelCodeSize.SuspendLayout();
            this.groupBoxCodeSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxTransmitCheckChar);
            this.panelBack.Controls.Add(this.checkBoxCheckChar);
            this.panelBack.Controls.Add(this.panelCodeSize);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(450, 367);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // checkBoxTransmitCheckChar
            // 
            this.checkBoxTransmitCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxTransmitCheckChar.Location = new System.Drawing.Point(24, 64);
            this.checkBoxTransmitCheckChar.Name = "checkBoxTransmitCheckChar";
            this.checkBoxTransmitCheckChar.Size = new System.Drawing.Size(216, 24);
            this.checkBoxTransmitCheckChar.TabIndex = 2;
            this.checkBoxTransmitCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxTransmitCheckChar_CheckedChanged);
            // 
            // checkBoxCheckChar
            // 
            this.checkBoxCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxCheckChar.Location = new System.Drawing.Point(24, 24);
            this.checkBoxCheckChar.Name = "checkBoxCheckChar";
            this.checkBoxCheckChar.Size = new System.Drawing.Size(216, 24);
            this.checkBoxCheckChar.TabIndex = 1;
            this.checkBoxCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxCheckChar_CheckedChanged);
            // 
            // panelCodeSize
            // 
            this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
            this.panelCodeSize.Location = new System.Drawing.Point(24, 104);
            this.panelCodeSize.Name = "panelCodeSize";
            this.panelCodeSize.Size = new System.Drawing.Size(400, 216);
            this.panelCodeSize.TabIndex = 0;
            // 
            // groupBoxCodeSize
            // 
            this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMaxVal);
            this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMinVal);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMin);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMin);
            this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMin);
            this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMin);
            this.groupBoxCodeSize.Controls.Add(this.checkBoxAny);
            this.groupBoxCodeSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCodeSize.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCodeSize.Name = "groupBoxCodeSize";
            this.groupBoxCodeSize.Size = new System.Drawing.Size(400, 216);
            this.groupBoxCodeSize.TabIndex = 0;
            this.groupBoxCodeSize.TabStop = false;
            // 
            // textBoxCodeSizeMaxVal
            // 
            this.textBoxCodeSizeMaxVal.Location = new System.Drawing.Point(360, 136);
            this.textBoxCodeSizeMaxVal.Name = "textBoxCodeSizeMaxVal";
            this.textBoxCodeSizeMaxVal.ReadOnly = true;
            this.textBoxCodeSizeMaxVal.Size = new System.Drawing.Size(24, 20);
            this.textBoxCodeSizeMaxVal.TabIndex = 10;
            this.textBoxCodeSizeMaxVal.Text = "";
            this.textBoxCodeSizeMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxCodeSizeMinVal
            // 
            this.textBoxCodeSizeMinVal.Location = new System.Drawing.Point(360, 56);
            this.textBoxCodeSizeMinVal.Name = "textBoxCodeSizeMinVal";
            this.textBoxCodeSizeMinVal.ReadOnly = true;
            this.textBoxCodeSizeMinVal.Size = new System.Drawing.Size(24, 20);
            this.textBoxCodeSizeMinVal.TabIndex = 9;
            this.textBoxCodeSizeMinVal.Text = "";
            this.textBoxCodeSizeMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelCodeSizeMax
            // 
            this.labelCodeSizeMax.Location = new System.Drawing.Point(8, 144);
            this.labelCodeSizeMax.Name = "labelCodeSizeMax";
            this.labelCodeSizeMax.Size = new System.Drawing.Size(136, 23);
            this.labelCodeSizeMax.TabIndex = 8;
            this.labelCodeSizeMax.Text = "Code size min";
            // 
            // labelCodeSizeMin
            // 
            this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
            this.labelCodeSizeMin.Name = "labelCodeSizeMin";
            this.labelCodeSizeMin.Size = new System.Drawing.Size(136, 23);
            this.labelCodeSizeMin.TabIndex = 7;
            this.labelCodeSizeMin.Text = "Code size min";
            // 
            // labelCodeSizeMaxMax
            // 
            this.labelCodeSizeMaxMax.Location = new System.Drawing.Point(264, 184);
            this.labelCodeSizeMaxMax.Name = "labelCodeSizeMaxMax";
            this.labelCodeSizeMaxMax.Size = new System.Drawing.Size(80, 24);
            this.labelCodeSizeMaxMax.TabIndex = 6;
            this.labelCodeSizeMaxMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCodeSizeMaxMin
            // 
            this.labelCodeSizeMaxMin.Location = new System.Drawing.Point(144, 184);
            this.labelCodeSizeMaxMin.Name = "labelCodeSizeMaxMin";
            this.labelCodeSizeMaxMin.Size = new System.Drawing.Size(88, 23);
            this.labelCodeSizeMaxMin.TabIndex = 5;
            // 
            // trackBarCodeSizeMax
            // 
            this.trackBarCodeSizeMax.Location = new System.Drawing.Point(136, 136);
            this.trackBarCodeSizeMax.Name = "trackBarCodeSizeMax";
            this.trackBarCodeSizeMax.Size = new System.Drawing.Size(216, 42);
            this.trackBarCodeSizeMax.TabIndex = 4;
            this.trackBarCodeSizeMax.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCodeSizeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMax_KeyUp);
            this.trackBarCodeSizeMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMax_MouseUp);
            this.trackBarCodeSizeMax.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMax_MouseWheel);
            this.trackBarCodeSizeMax.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMax_ValueChanged);
            // 
            // labelCodeSizeMinMax
            // 
            this.labelCodeSizeMinMax.Location = new System.Drawing.Point(264, 104);
            this.labelCodeSizeMinMax.Name = "labelCodeSizeMinMax";
            this.labelCodeSizeMinMax.Size = new System.Drawing.Size(80, 24);
            this.labelCodeSizeMinMax.TabIndex = 3;
            this.labelCodeSizeMinMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCodeSizeMinMin
            // 
            this.labelCodeSizeMinMin.Location = new System.Drawing.Point(144, 104);
            this.labelCodeSizeMinMin.Name = "labelCodeSizeMinMin";
            this.labelCodeSizeMinMin.Size = new System.Drawing.Size(88, 23);
            this.labelCodeSizeMinMin.TabIndex = 2;
            // 
            // trackBarCodeSizeMin
            // 
            this.trackBarCodeSizeMin.Location = new System.Drawing.Point(136, 56);
            this.trackBarCodeSizeMin.Name = "trackBarCodeSizeMin";
            this.trackBarCodeSizeMin.Size = new System.Drawing.Size(216, 42);
            this.trackBarCodeSizeMin.TabIndex = 1;
            this.trackBarCodeSizeMin.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCodeSizeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMin_KeyUp);
            this.trackBarCodeSizeMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMin_MouseUp);
            this.trackBarCodeSizeMin.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMin_MouseWheel);
            this.trackBarCodeSizeMin.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMin_ValueChanged);
            // 
            // checkBoxAny
            // 
            this.checkBoxAny.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxAny.Location = new System.Drawing.Point(16, 24);
            this.checkBoxAny.Name = "checkBoxAny";
            this.checkBoxAny.Size = new System.Drawing.Size(144, 24);
            this.checkBoxAny.TabIndex = 0;
            this.checkBoxAny.CheckedChanged += new System.EventHandler(this.checkBoxAny_CheckedChanged);
            // 
            // Interleaved2of5Dialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "Interleaved2of5Dialog";
            this.Size = new System.Drawing.Size(450, 399);
            this.VisibleChanged += new System.EventHandler(this.Interleaved2of5Dialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
            this.ResumeLayout(false);

        }

        #region Methods

        /// <summary>
        /// Clearing the shared parameter list first keeps a repeated Init from adding the same
        /// parameters twice. Every lookup result, null or not, is added, and all five must be in
        /// the list before SubscribeDependentParams walks it.
        /// </summary>
        public void Init()
        {
            mContentParameters.Clear();
            bool haveTrackBarParams = false;
            // An explicit cast lets a null lookup through but throws if the object at the path is
            // of another parameter type.
            anyParameter = (BooleanParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[anyPathId];
            // Null entries are added too; both subscribe walks skip them.
            mContentParameters.Add(anyParameter);
            if (anyParameter == null)
            {
                checkBoxAny.Visible = false;
                Debug.print(this, 2, "Code128 Any parameter not present for Setup");
            }
            else
            {
                checkBoxAny.Visible = true;
                haveTrackBarParams = true;
                // If this changes the check state, CheckedChanged fires and writes the same value
                // back into the parameter.
                checkBoxAny.Checked = anyParameter.Value;
                anyParameter.ValueChanged += new ParameterValueChangedHandler(anyParameter_ValueChanged);
            }

            codeSizeMinParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[codeSizeMinPathId];
            mContentParameters.Add(codeSizeMinParameter);
            if (codeSizeMinParameter == null)
            {
                trackBarCodeSizeMin.Visible = false;
                labelCodeSizeMin.Visible = false;
                labelCodeSizeMinMin.Visible = false;
                labelCodeSizeMinMax.Visible = false;
                textBoxCodeSizeMinVal.Visible = false;
                Debug.print(this, 2, "Code128 codesizemin parameter not present for Setup");
            }
            else
            {
                trackBarCodeSizeMin.Visible = true;
                labelCodeSizeMin.Visible = true;
                labelCodeSizeMinMin.Visible = true;
                labelCodeSizeMinMax.Visible = true;
                textBoxCodeSizeMinVal.Visible = true;
                haveTrackBarParams = true;
                // Minimum and Maximum must be set before Value, because the TrackBar setter throws
                // when Value lies outside its range.
                this.trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
                this.trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max; 
                this.trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
                // A page step is five parameter steps, e.g. Step 1 makes Page Up move the slider
                // by 5.
                this.trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
                // Setting Value raises the slider's ValueChanged, which writes the number into the
                // text box; the next lines then overwrite the labels and the box with the
                // parameter's own strings.
                this.trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
                labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
                labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();
                textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
                codeSizeMinParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
            }

            codeSizeMaxParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[codeSizeMaxPathId];
            mContentParameters.Add(codeSizeMaxParameter);
            if (codeSizeMaxParameter == null)
            {
                trackBarCodeSizeMax.Visible = false;
                labelCodeSizeMax.Visible = false;
                labelCodeSizeMaxMin.Visible = false;
                labelCodeSizeMaxMax.Visible = false;
                textBoxCodeSizeMaxVal.Visible = false;
                Debug.print(this, 2, "Code128 codesizemax parameter not present for Setup");
            }
            else
            {
                trackBarCodeSizeMax.Visible = true;
                labelCodeSizeMax.Visible = true;
                labelCodeSizeMaxMin.Visible = true;
                labelCodeSizeMaxMax.Visible = true;
                textBoxCodeSizeMaxVal.Visible = true;
                haveTrackBarParams = true;
                this.trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
                this.trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
                this.trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
                this.trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
                this.trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
                labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
                labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();
                textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
                codeSizeMaxParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
            }

            // The group box stays shown if at least one of Any, min or max was found; with all
            // three missing the whole code size area is hidden.
            panelCodeSize.Visible = haveTrackBarParams;

            checkCharParameter = (BooleanParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[checkCharPathId];
            mContentParameters.Add(checkCharParameter);
            if (checkCharParameter == null)
            {
                checkBoxCheckChar.Visible = false;
                Debug.print(this, 2, "Code39 checkchar parameter not present for Setup");
            }
            else
            {
                checkBoxCheckChar.Visible = true;
                checkBoxCheckChar.Checked = checkCharParameter.Value;
                checkCharParameter.ValueChanged += new ParameterValueChangedHandler(checkCharParameter_ValueChanged);
            }
            transmitCheckCharParameter = (BooleanParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[transmitCheckCharPathId];
            mContentParameters.Add(transmitCheckCharParameter);
            if (transmitCheckCharParameter == null)
            {
                checkBoxTransmitCheckChar.Visible = false;
                Debug.print(this, 2, "Code39 transmitcheckchar parameter not present for Setup");
            }
            else
            {
                checkBoxTransmitCheckChar.Visible = true;
                checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
                transmitCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
            }
            // Runs last so it sees all five parameters and ends with a first refresh of visibility
            // and enabled state.
            SubscribeDependentParams();
        }

        /// <summary>
        /// For each listed parameter, asks the manager which parameters its Show and State
        /// expressions read, collected fresh per parameter, and hooks the refresh handler to each.
        /// A parameter read by several expressions gets one subscription per collection it appears
        /// in, so UnSubscribeDependentParams must rebuild the same sets to remove each one.
        /// </summary>
        private void SubscribeDependentParams()
        {
            ContentParameterCollection paramColl;
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    paramColl = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show, param, paramColl);
                    mManager.ExpressionDependsOn(param.State, param, paramColl);
                    foreach (ContentParameter paramToSubscribe in paramColl.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Initial refresh; it does nothing while the pane is hidden, and VisibleChanged
            // repeats it when the pane is shown.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Undoes Init's subscriptions. A new delegate over the same target and method removes the
        /// earlier one because delegates compare by target and method. mManager must still be set,
        /// as UnSubscribeDependentParams evaluates dependencies through it.
        /// </summary>
        public void UnInit()
        {
            if (anyParameter != null)
            {
                anyParameter.ValueChanged -= new ParameterValueChangedHandler(anyParameter_ValueChanged); 
            }
            if (codeSizeMinParameter != null)
            {
                codeSizeMinParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged); 
            }
            if (codeSizeMaxParameter != null)
            {
                codeSizeMaxParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged); 
            }
            if (checkCharParameter != null)
            {
                checkCharParameter.ValueChanged -= new ParameterValueChangedHandler(this.checkCharParameter_ValueChanged);
            }
            if (transmitCheckCharParameter != null)
            {
                transmitCheckCharParameter.ValueChanged -= new ParameterValueChangedHandler(this.transmitCheckCharParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Recomputes the dependency sets instead of storing them, so it only removes what was
        /// added if the Show and State expressions have not changed since SubscribeDependentParams
        /// ran.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection paramColl;
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    paramColl = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show, param, paramColl);
                    mManager.ExpressionDependsOn(param.State, param, paramColl);
                    foreach (ContentParameter paramToSubscribe in paramColl.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the minimum slider with its caption, range labels and value box as
        /// one unit, driven by the State expression.
        /// </summary>
        private void EnableCodeSizeTrackBarMin(bool enable)
        {
            labelCodeSizeMin.Enabled = enable;
            trackBarCodeSizeMin.Enabled = enable;
            labelCodeSizeMinMin.Enabled = enable;
            labelCodeSizeMinMax.Enabled = enable;
            textBoxCodeSizeMinVal.Enabled = enable;           
        }

        private void EnableCodeSizeTrackBarMax(bool enable)
        {
            labelCodeSizeMax.Enabled = enable;
            trackBarCodeSizeMax.Enabled = enable;
            labelCodeSizeMaxMin.Enabled = enable;
            labelCodeSizeMaxMax.Enabled = enable;
            textBoxCodeSizeMaxVal.Enabled = enable; 
        }

        /// <summary>
        /// Shows or hides the same minimum controls as a unit, driven by the Show expression.
        /// </summary>
        private void EnableCodeSizeTrackBarMinVisibility(bool enable)
        {
            labelCodeSizeMin.Visible = enable;
            trackBarCodeSizeMin.Visible = enable;
            labelCodeSizeMinMin.Visible = enable;
            labelCodeSizeMinMax.Visible = enable;
            textBoxCodeSizeMinVal.Visible = enable;
        }

        private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
        {
            labelCodeSizeMax.Visible = enable;
            trackBarCodeSizeMax.Visible = enable;
            labelCodeSizeMaxMin.Visible = enable;
            labelCodeSizeMaxMax.Visible = enable;
            textBoxCodeSizeMaxVal.Visible = enable;
        }
        #endregion Methods

        #region Properties
        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }

        /// <summary>
        /// Assigning a manager binds the pane, but only when it already has a setup container;
        /// otherwise the manager is stored and nothing is bound. Assigning null unbinds the current
        /// manager without clearing mManager.
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                        Init();
                }
                else if (mManager != null)
                {
                    UnInit();
                }
            }
        }
        #endregion Properties

        #region Event Handler

        /// <summary>
        /// Skipped while hidden; VisibleChanged copies the value in when the pane is shown again.
        /// </summary>
        void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.Visible == true)
                this.checkBoxAny.Checked = anyParameter.Value;
        }

        /// <summary>
        /// Runs even while hidden, since VisibleChanged does not resync the sliders. The new value
        /// must lie within the Min and Max copied in Init, or the TrackBar setter throws.
        /// </summary>
        void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
            textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
        }
        void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
            textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
        }

        /// <summary>
        /// Writes straight through; Init's programmatic Checked assignments also come through here.
        /// </summary>
        void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
        {
            anyParameter.Value = checkBoxAny.Checked;
        }

        /// <summary>
        /// The parameter is written only when a key or the mouse is released, not on every
        /// ValueChanged. Dragging from 4 to 10 updates the text box at each step, but writes the
        /// parameter once, with 10.
        /// </summary>
        private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        /// <summary>
        /// Queued with BeginInvoke so the commit runs after this event has returned, passing on the
        /// same sender and arguments to the mouse-up handler.
        /// </summary>
        private void trackBarCodeSizeMin_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarCodeSizeMin_MouseUp), new object[] { sender, e });
        }

        private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
        private void trackBarCodeSizeMax_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarCodeSizeMax_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Display only: keeps the read-only box in step with the slider during a drag and after
        /// programmatic sets, without touching the parameter.
        /// </summary>
        void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
        {
            textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
        }

        void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
        {
            textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
        }
        
        /// <summary>
        /// Like the Any handler, skipped while hidden and resynced on show.
        /// </summary>
        void checkCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.Visible == true)
                checkBoxCheckChar.Checked = checkCharParameter.Value;
        }

        void transmitCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.Visible == true)
                checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
        }

        /// <summary>
        /// Both check-character boxes write on every check change, including those made by Init and
        /// VisibleChanged.
        /// </summary>
        void checkBoxCheckChar_CheckedChanged(object sender, System.EventArgs e)
        {
            checkCharParameter.Value = checkBoxCheckChar.Checked;
        }

        void checkBoxTransmitCheckChar_CheckedChanged(object sender, System.EventArgs e)
        {
            transmitCheckCharParameter.Value = checkBoxTransmitCheckChar.Checked;
        }

        /// <summary>
        /// Ignores its sender and arguments and recomputes all five controls at once: each Show
        /// expression sets visibility and each State expression sets enabled state. Controls of a
        /// parameter missing at Init stay hidden, because their branch is skipped. The code size
        /// group box's own visibility is not recomputed here.
        /// </summary>
        void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.Visible == false)
                return;

            if (anyParameter != null)
            {
                checkBoxAny.Visible = mManager.EvaluateExpression(anyParameter.Show, anyParameter);
                checkBoxAny.Enabled = mManager.EvaluateExpression(anyParameter.State, anyParameter);
            }
            if (checkCharParameter != null)
            {
                checkBoxCheckChar.Visible = mManager.EvaluateExpression(checkCharParameter.Show, checkCharParameter);
                checkBoxCheckChar.Enabled = mManager.EvaluateExpression(checkCharParameter.State, checkCharParameter);
            }
            if (transmitCheckCharParameter != null)
            {
                checkBoxTransmitCheckChar.Visible = mManager.EvaluateExpression(transmitCheckCharParameter.Show, transmitCheckCharParameter);
                checkBoxTransmitCheckChar.Enabled = mManager.EvaluateExpression(transmitCheckCharParameter.State, transmitCheckCharParameter);
            }
            if (codeSizeMinParameter != null)
            {
                EnableCodeSizeTrackBarMinVisibility(mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
                EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
            }
            if (codeSizeMaxParameter != null)
            {
                EnableCodeSizeTrackBarMaxVisibility(mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
                EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
            }
        }

        /// <summary>
        /// While hidden, the check-box handlers ignore parameter changes and the refresh does
        /// nothing, so on each show the three check boxes are reloaded and the refresh is rerun.
        /// The sliders need no reload, because their handlers update them even while hidden.
        /// </summary>
        private void Interleaved2of5Dialog_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                if (anyParameter != null)
                {
                    checkBoxAny.Checked = anyParameter.Value;
                }
                if (checkCharParameter != null)
                {
                    checkBoxCheckChar.Checked = checkCharParameter.Value;
                }
                if (transmitCheckCharParameter != null)
                {
                    checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
                }
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }
        #endregion 
    }
}
