/*
 * A WinForms pane that binds a laser-scanning checkbox to a boolean setup parameter and two radio
 * buttons to an enumeration parameter, both looked up by path in the manager's main setup.
 * Assigning a non-null Manager runs Init, which loads the current values into the controls and
 * subscribes so that changes flow both ways; assigning null runs UnInit to remove those handlers.
 * Each parameter's Show and State expressions are scanned for the parameters they depend on, and a
 * change to any of these re-evaluates which controls are visible and enabled. That evaluation is
 * skipped while the pane is hidden and repeated when it becomes visible.
 */
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Settings pane for 1D barcode symbologies.
    /// </summary>
    public class SymbologySettingsDialog1D : PaneDialogBase
    {
        #region Members

        /// <summary>
        /// Set by Init; left null when the lookup yields null, in which case the checkbox is hidden
        /// and the null-checked code paths skip it.
        /// </summary>
        private BooleanParameter targetDecodingParameter;
        /// <summary>
        /// Value 0 maps to the Standard button and 1 to Extended; any other value leaves both
        /// buttons as they were.
        /// </summary>
        private EnumerationParameter usageTypeParameter;

        /// <summary>
        /// Keys used to look up the two parameters in the main setup's content data objects.
        /// </summary>
        string targetDecodingPathId = "/1D Barcode/Decoder/Target decoding";
        string usageTypePathId = "/1D Barcode/Decoder/Usage type";

        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox checkBoxLaserScanning;
        private System.Windows.Forms.GroupBox groupBoxNote;
		private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.RadioButton radioButtonExtended;
        private System.Windows.Forms.RadioButton radioButtonStandard;
        private System.Windows.Forms.Panel panelUsageType;
        private System.Windows.Forms.GroupBox groupBoxUsageType;
        private System.Windows.Forms.Panel panelBack;

        /// <summary>
        /// Kept after Manager is set to null; detaching only runs UnInit.
        /// </summary>
        private ManagerBase mManager;

        // Required designer variable.
        private System.ComponentModel.Container components = null;
        #endregion

        #region Construstors and Destructors

        /// <summary>
        /// Only builds the controls; the parameters are bound later, when Manager is assigned.
        /// </summary>
        public SymbologySettingsDialog1D()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Replaces the designer's fixed English texts with localized strings.
        /// </summary>
        public override void SetLanguage()
        {
            this.checkBoxLaserScanning.Text = UIResources.GetString("cbLaserScanningSimulation");
            this.groupBoxNote.Text = UIResources.GetString("gbNote");
            this.labelNote.Text = UIResources.GetString("lblSymbologySettingsDialog1DNote");
            this.groupBoxUsageType.Text = UIResources.GetString("gbUsageType");
            this.radioButtonStandard.Text = UIResources.GetString("rbUsageTypeStandard");
            this.radioButtonExtended.Text = UIResources.GetString("rbUsageTypeExtended");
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

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SymbologySettingsDialog1D));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelUsageType = new System.Windows.Forms.Panel();
            this.groupBoxNote = new System.Windows.Forms.GroupBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.checkBoxLaserScanning = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBoxUsageType = new System.Windows.Forms.GroupBox();
            this.radioButtonExtended = new System.Windows.Forms.RadioButton();
            this.radioButtonStandard = new System.Windows.Forms.RadioButton();
            this.panelBack.SuspendLayout();
            this.groupBoxNote.SuspendLayout();
            this.panelUsageType.SuspendLayout();
            this.groupBoxUsageType.SuspendLayout();
            this.SuspendLayout();
            this.panelBack.Controls.Add(this.panelUsageType);
            this.panelBack.Controls.Add(this.groupBoxNote);
            this.panelBack.Controls.Add(this.checkBoxLaserScanning);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(296, 208);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            this.groupBoxNote.Controls.Add(this.labelNote);
            this.groupBoxNote.Location = new System.Drawing.Point(16, 128);
            this.groupBoxNote.Name = "groupBoxNote";
            this.groupBoxNote.Size = new System.Drawing.Size(272, 56);
            this.groupBoxNote.TabIndex = 1;
            this.groupBoxNote.TabStop = false;
            this.labelNote.Location = new System.Drawing.Point(16, 24);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(240, 24);
            this.labelNote.TabIndex = 0;
            this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxLaserScanning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxLaserScanning.Location = new System.Drawing.Point(24, 24);
            this.checkBoxLaserScanning.Name = "checkBoxLaserScanning";
            this.checkBoxLaserScanning.Size = new System.Drawing.Size(264, 24);
            this.checkBoxLaserScanning.TabIndex = 0;
            this.checkBoxLaserScanning.CheckedChanged += new System.EventHandler(this.checkBoxLaserScanning_CheckedChanged);
            this.panelUsageType.Controls.Add(this.groupBoxUsageType);
            this.panelUsageType.Location = new System.Drawing.Point(16, 56);
            this.panelUsageType.Name = "panelUsageType";
            this.panelUsageType.Size = new System.Drawing.Size(272, 72);
            this.panelUsageType.TabIndex = 2;
            this.groupBoxUsageType.Controls.Add(this.radioButtonExtended);
            this.groupBoxUsageType.Controls.Add(this.radioButtonStandard);
            this.groupBoxUsageType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUsageType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxUsageType.Name = "groupBoxUsageType";
            this.groupBoxUsageType.Size = new System.Drawing.Size(272, 72);
            this.groupBoxUsageType.TabIndex = 0;
            this.groupBoxUsageType.TabStop = false;
            this.groupBoxUsageType.Text = "Usage Type";
            this.radioButtonExtended.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonExtended, "This is just a dummy text");
            this.radioButtonExtended.Location = new System.Drawing.Point(24, 40);
            this.radioButtonExtended.Name = "radioButtonExtended";
            this.helpProvider1.SetShowHelp(this.radioButtonExtended, true);
            this.radioButtonExtended.TabIndex = 1;
            this.radioButtonExtended.Text = "Extended";
            this.radioButtonExtended.CheckedChanged += new System.EventHandler(this.radioButtonExtended_CheckedChanged);
            this.radioButtonStandard.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonStandard, "This is just a dummy text");
            this.radioButtonStandard.Location = new System.Drawing.Point(24, 16);
            this.radioButtonStandard.Name = "radioButtonStandard";
            this.helpProvider1.SetShowHelp(this.radioButtonStandard, true);
            this.radioButtonStandard.TabIndex = 0;
            this.radioButtonStandard.Text = "Standard";
            this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButtonStandard_CheckedChanged);
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "SymbologySettingsDialog1D";
            this.Size = new System.Drawing.Size(296, 240);
            this.VisibleChanged += new System.EventHandler(this.SymbologySettingsDialog1D_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxNote.ResumeLayout(false);
            this.panelUsageType.ResumeLayout(false);
            this.groupBoxUsageType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Public Methods

        public void Init()
        {
            // Clearing first means the dependency scan walks only the parameters found by this
            // call.
            mContentParameters.Clear();

            targetDecodingParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[targetDecodingPathId];
            // Added even when null, so the list holds two entries after Init; both dependency
            // loops skip null entries.
            mContentParameters.Add(targetDecodingParameter);
            if (targetDecodingParameter == null)
            {
                checkBoxLaserScanning.Visible  = false;
                Debug.print(this, 2, "targetDecoding parameter not present for Setup");
            }
            else
            {
                checkBoxLaserScanning.Visible = true;
                // If this changes Checked, CheckedChanged writes the same value back to the
                // parameter; the ValueChanged handler below is not attached yet at that point.
                checkBoxLaserScanning.Checked = targetDecodingParameter.Value; // reload Value
                targetDecodingParameter.ValueChanged += new ParameterValueChangedHandler(targetDecodingParameter_ValueChanged);
            }

            usageTypeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[usageTypePathId];
            mContentParameters.Add(usageTypeParameter);
            if (usageTypeParameter == null)
            {
                panelUsageType.Visible = false;
                Debug.print(this, 2, "usageTypeParameter not present for Setup");
            }
            else
            {
                panelUsageType.Visible = true;
                // load usageTypeParameter.Value
                switch (usageTypeParameter.Value)
                {
                    case 0:
                        radioButtonStandard.Checked = true;
                        break;
                    case 1:
                        radioButtonExtended.Checked = true;
                        break;
                    default:
                        Debug.print(this, 5, "Unexpected value in usageTypeParameter");
                        break;
                }
                usageTypeParameter.ValueChanged += new ParameterValueChangedHandler(usageTypeParameter_ValueChanged);
            }

            // Runs after both lookups so the dependency scan and the first Show/State evaluation
            // cover both parameters.
            SubscribeDependentParams();
        }

        /// <summary>
        /// For each non-null parameter, ExpressionDependsOn fills a fresh collection with the
        /// parameters named in its Show and State expressions, and each of those gets
        /// paramToSubscribe_ValueChanged, so any change to them re-evaluates visibility and enabled
        /// state.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter cp in mContentParameters)
            {
                if (cp != null)
                {
                    ContentParameterCollection cpc = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(cp.Show, cp, cpc);
                    mManager.ExpressionDependsOn(cp.State, cp, cpc);
                    foreach (ContentParameter param in cpc.ToArray())
                    {
                        if (param != null)
                        {
                            param.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Evaluates Show and State once after subscribing. This returns early while the pane
            // is hidden, and SymbologySettingsDialog1D_VisibleChanged covers that case.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Delegate removal matches by target and method, so the new delegate instances here detach
        /// the handlers Init attached.
        /// </summary>
        public void UnInit()
        {
            if (targetDecodingParameter != null)
            {
                targetDecodingParameter.ValueChanged -= new ParameterValueChangedHandler(targetDecodingParameter_ValueChanged);
            }
            if (usageTypeParameter != null)
            {
                usageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(usageTypeParameter_ValueChanged);
            }

            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Rebuilds the dependency set the same way SubscribeDependentParams does and detaches from
        /// each entry; handlers come off only for parameters the expressions still name.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter cp in mContentParameters)
            {
                if (cp != null)
                {
                    ContentParameterCollection cpc = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(cp.Show, cp, cpc);
                    mManager.ExpressionDependsOn(cp.State, cp, cpc);
                    foreach (ContentParameter param in cpc.ToArray())
                    {
                        if (param != null)
                        {
                            param.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }
        #endregion

        #region Overrides from PaneDialogBase

        /// <summary>
        /// Gets and sets a referance to the UI manager
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            // A non-null value replaces the manager and runs Init only when a SetupContainer
            // exists, since Init reads MainSetup through it. A null value runs UnInit on the
            // current manager.
            set
            {
                if (value != null) // attaching the manager
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else // detaching the manager
                {
                    if (mManager != null)
                    {
                        UnInit();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Evaluates each present parameter's Show expression into Visible and its State expression
        /// into Enabled; for usage type this acts on the group box inside the panel Init made
        /// visible. Sender and arguments are ignored, so internal callers pass this and a
        /// placeholder argument.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Work done while hidden would be repeated anyway, because VisibleChanged re-runs this
            // on showing.
            if (!Visible)
            {
                return;
            }

            if (targetDecodingParameter != null)
            {
                checkBoxLaserScanning.Visible = mManager.EvaluateExpression(targetDecodingParameter.Show, targetDecodingParameter);
                checkBoxLaserScanning.Enabled = mManager.EvaluateExpression(targetDecodingParameter.State, targetDecodingParameter);
            }

            if (usageTypeParameter != null)
            {
                groupBoxUsageType.Visible = mManager.EvaluateExpression(usageTypeParameter.Show, usageTypeParameter);
                groupBoxUsageType.Enabled = mManager.EvaluateExpression(usageTypeParameter.State, usageTypeParameter);
            }
        }

        private void SymbologySettingsDialog1D_VisibleChanged(object sender, EventArgs e)
        {
            // On showing, refreshes the checkbox from the parameter and re-evaluates Show and
            // State, which may have changed while the pane was hidden.
            if (Visible)
            {
                //update the value of checkBoxLaserScanning.Checked
                if (targetDecodingParameter != null)
                {
                    checkBoxLaserScanning.Checked = targetDecodingParameter.Value; // refresh value
                }
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }

        private void targetDecodingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // When the checkbox already matches, the assignment raises no CheckedChanged, so the
            // two handlers do not loop.
            checkBoxLaserScanning.Checked = targetDecodingParameter.Value;
        }

        private void checkBoxLaserScanning_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the user's choice into the parameter, which may in turn raise its
            // ValueChanged and reach the handler above.
            targetDecodingParameter.Value = checkBoxLaserScanning.Checked;
        }
        
		private void usageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same mapping as in Init; checking one radio button unchecks the other in the shared
            // group box.
            switch (usageTypeParameter.Value)
            {
                case 0:
                    radioButtonStandard.Checked = true;
                    break;
                case 1:
                    radioButtonExtended.Checked = true;
                    break;
                default:
                    Debug.print(this, 5, "Unexpected value in usageTypeParameter");
                    break;
            }
        }

        private void radioButtonStandard_CheckedChanged(object sender, EventArgs e)
        {
            // Exceptions from storing the value are logged at level 3 instead of escaping the
            // event handler.
            try
            {
                // Both buttons raise CheckedChanged on a switch; only the one becoming checked
                // writes. Example: clicking Extended raises Standard's event with Checked false,
                // which is ignored, and Extended's with Checked true, which stores 1.
                if (radioButtonStandard.Checked)
                {
                    usageTypeParameter.Value = 0;
                }
            }
            catch (Exception exc)
            {
                Debug.print(this, 3, exc);
            }
        }

        private void radioButtonExtended_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirror of the Standard handler: only a newly checked Extended button stores 1.
                if (radioButtonExtended.Checked)
                {
                    usageTypeParameter.Value = 1;
                }
            }
            catch (Exception exc)
            {
                Debug.print(this, 3, exc);
            }
        }
    }
}
