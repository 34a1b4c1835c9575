/*
 * Binds two radio buttons to one enumeration parameter looked up by path in the manager's main
 * setup: checking a button writes 0 or 1 into it, and changes to the parameter are reflected back
 * into the buttons. Assigning Manager drives the lifecycle: a non-null manager with a setup
 * container runs Init, which caches the parameter, syncs the buttons, and subscribes to its
 * changes and to every parameter its Show and State expressions depend on. Assigning null after a
 * manager was set runs UnInit, which detaches those handlers. Show and State are evaluated into
 * the group box's visibility and enabled state. Handlers skip work while the pane is hidden, and
 * becoming visible resyncs everything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Pane for the EAN.UCC composite data transmission mode.
    /// </summary>
    public class EANUCCDialog : PaneDialogBase
    {
        #region Constructor, Protected and private variables

        /// <summary>
        /// Set in Init from the setup's content objects; null when the setup has no entry at the
        /// path, in which case the panel holding the buttons is hidden.
        /// </summary>
        private EnumerationParameter dataTransmissionModeParameter;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.GroupBox groupBoxDataTransmissionMode;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelDecodeStrategy;
        private System.Windows.Forms.RadioButton radioButtonStandard;
        private System.Windows.Forms.RadioButton radioButtonExtended;

        /// <summary>
        /// Backing field for Manager; assigning null leaves it unchanged, so UnInit can still reach
        /// the previous manager.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// Key into the main setup's ContentDataObjects, read by Init.
        /// </summary>
        private string dataTransmissionModePathId = "/1D Barcode/Decoder/EAN.UCC Composite/Data Transmission Mode";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public EANUCCDialog()
        {
            InitializeComponent();

        }

        #endregion

        #region Members

        public override void SetLanguage()
        {
            // Localized texts replace the placeholder texts set in InitializeComponent.
            this.groupBoxDataTransmissionMode.Text = UIResources.GetString("gbDataTransmissionMode");
            this.radioButtonStandard.Text = UIResources.GetString("rbStandardLinear2D");
            this.radioButtonExtended.Text = UIResources.GetString("rbLinearOnly");
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Cognex.GalnoRia.DataMan.UI.Panes.EANUCCDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelDecodeStrategy = new System.Windows.Forms.Panel();
            this.groupBoxDataTransmissionMode = new System.Windows.Forms.GroupBox();
            this.radioButtonExtended = new System.Windows.Forms.RadioButton();
            this.radioButtonStandard = new System.Windows.Forms.RadioButton();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelDecodeStrategy.SuspendLayout();
            this.groupBoxDataTransmissionMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelDecodeStrategy);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(338, 127);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelDecodeStrategy
            // 
            this.panelDecodeStrategy.Controls.Add(this.groupBoxDataTransmissionMode);
            this.panelDecodeStrategy.Location = new System.Drawing.Point(48, 24);
            this.panelDecodeStrategy.Name = "panelDecodeStrategy";
            this.panelDecodeStrategy.Size = new System.Drawing.Size(248, 72);
            this.panelDecodeStrategy.TabIndex = 0;
            // 
            // groupBoxDataTransmissionMode
            // 
            this.groupBoxDataTransmissionMode.Controls.Add(this.radioButtonExtended);
            this.groupBoxDataTransmissionMode.Controls.Add(this.radioButtonStandard);
            this.groupBoxDataTransmissionMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDataTransmissionMode.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDataTransmissionMode.Name = "groupBoxDataTransmissionMode";
            this.groupBoxDataTransmissionMode.Size = new System.Drawing.Size(248, 72);
            this.groupBoxDataTransmissionMode.TabIndex = 0;
            this.groupBoxDataTransmissionMode.TabStop = false;
            this.groupBoxDataTransmissionMode.Text = "Decode Strategy";
            // 
            // radioButtonExtended
            // 
            this.radioButtonExtended.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpProvider1.SetHelpString(this.radioButtonExtended, "This is just a dummy text");
            this.radioButtonExtended.Location = new System.Drawing.Point(24, 40);
            this.radioButtonExtended.Name = "radioButtonExtended";
            this.helpProvider1.SetShowHelp(this.radioButtonExtended, true);
            this.radioButtonExtended.Size = new System.Drawing.Size(160, 24);
            this.radioButtonExtended.TabIndex = 1;
            this.radioButtonExtended.Text = "Extended";
            this.radioButtonExtended.CheckedChanged += new System.EventHandler(this.radioButtonExtended_CheckedChanged);
            // 
            // radioButtonStandard
            // 
            this.radioButtonStandard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpProvider1.SetHelpString(this.radioButtonStandard, "This is just a dummy text");
            this.radioButtonStandard.Location = new System.Drawing.Point(24, 16);
            this.radioButtonStandard.Name = "radioButtonStandard";
            this.helpProvider1.SetShowHelp(this.radioButtonStandard, true);
            this.radioButtonStandard.Size = new System.Drawing.Size(160, 24);
            this.radioButtonStandard.TabIndex = 0;
            this.radioButtonStandard.Text = "Standard";
            this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButtonStandard_CheckedChanged);
            // 
            // EANUCCDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "EANUCCDialog";
            this.Size = new System.Drawing.Size(338, 159);
            this.VisibleChanged += new System.EventHandler(this.EANUCCDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelDecodeStrategy.ResumeLayout(false);
            this.groupBoxDataTransmissionMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public void Init()
        {
            // Cleared first because Init runs on every qualifying Manager assignment, so earlier
            // parameters do not pile up in the collection.
            mContentParameters.Clear();

            dataTransmissionModeParameter = (EnumerationParameter)(Manager.SetupContainer.MainSetup).ContentDataObjects[dataTransmissionModePathId];
            
            // Added even when null; both dependency loops skip null entries.
            mContentParameters.Add(dataTransmissionModeParameter);
            
            if (dataTransmissionModeParameter == null)
            {
                panelDecodeStrategy.Visible = false;
                Debug.print(this, 2, "DataMatrix Decode Strategy parameter not present for Setup");
            }
            else
            {
                panelDecodeStrategy.Visible = true;
                // A value other than 0 or 1 leaves both buttons as they were.
                if (dataTransmissionModeParameter.Value == 0)
                {
                    // Setting Checked fires radioButtonStandard_CheckedChanged, which writes the
                    // same value 0 back to the parameter.
                    radioButtonStandard.Checked = true;
                }
                else if (dataTransmissionModeParameter.Value == 1)
                {
                    radioButtonExtended.Checked = true;
                }
                // Each Init call adds one handler and each UnInit call removes one.
                dataTransmissionModeParameter.ValueChanged += new ParameterValueChangedHandler(dataTransmissionModeParameter_ValueChanged);
            }

            // Runs after the parameter is in mContentParameters so that its dependencies are
            // found, then evaluates Show and State once.
            SubscribeDependentParams();
        }
        private void SubscribeDependentParams()
        {
            ContentParameterCollection dependsOnParamCol;

            foreach (ContentParameter contParam in mContentParameters)
            {
                if (contParam != null)
                {
                    // Both ExpressionDependsOn calls are given this same collection, so it ends up
                    // holding whatever either call adds for the Show and State expressions.
                    dependsOnParamCol = new ContentParameterCollection();
                    Manager.ExpressionDependsOn(contParam.Show, contParam, dependsOnParamCol);
                    Manager.ExpressionDependsOn(contParam.State, contParam, dependsOnParamCol);

                    foreach (ContentParameter baseParam in dependsOnParamCol.ToArray())
                    {
                        if (baseParam != null)
                        {
                            // A change in any of these dependencies re-evaluates the group box's
                            // visibility and enabled state.
                            baseParam.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Manually update all Show and State
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        public void UnInit()
        {
            if (dataTransmissionModeParameter != null)
            {
                // Delegate removal matches by target and method, so this new delegate instance
                // detaches the handler added in Init.
                dataTransmissionModeParameter.ValueChanged -= new ParameterValueChangedHandler(dataTransmissionModeParameter_ValueChanged);
            }

            UnSubscribeDependentParams();
        }
        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection dependsOnParamCol;

            foreach (ContentParameter contParam in mContentParameters)
            {
                if (contParam != null)
                {
                    // The dependency set is recomputed here rather than stored, so it detaches
                    // exactly what Subscribe attached only if Show and State still resolve to the
                    // same parameters.
                    dependsOnParamCol = new ContentParameterCollection();
                    Manager.ExpressionDependsOn(contParam.Show, contParam, dependsOnParamCol);
                    Manager.ExpressionDependsOn(contParam.State, contParam, dependsOnParamCol);

                    foreach (ContentParameter baseParam in dependsOnParamCol.ToArray())
                    {
                        if (baseParam != null)
                        {
                            baseParam.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        private void panelBack_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// The manager object used to send the setup settings.
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // A null value does not overwrite mManager, which keeps Manager usable inside
                // UnInit.
                if (value != null)
                {
                    // New manager has been assigned
                    mManager = value;

                    // Without a setup container, Init is skipped and the pane stays unbound until
                    // a manager is assigned again.
                    if (mManager.SetupContainer != null)
                    {
                        // SetupContainer non-null; update pane
                        Init();
                    }
                }
                else if (mManager != null)
                {
                    // A manager has previously been asigned; unsubscribe
                    UnInit();
                }
            }
        }
        private void dataTransmissionModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Updates are ignored while the pane is hidden. EANUCCDialog_VisibleChanged resyncs the
            // radio buttons when the pane is shown again.
            if (!Visible)
                return;

            // Setting Checked triggers the matching CheckedChanged handler, which writes the same
            // value back; the radio group unchecks the other button.
            switch (dataTransmissionModeParameter.Value)
            {
                case 0:
                    radioButtonStandard.Checked = true;
                    break;
                case 1:
                    radioButtonExtended.Checked = true;
                    break;
                default:
                    Debug.print(this, 5, "Unexpected value in dataTransmissionModeParameter");
                    break;
            }
        }

        private void radioButtonStandard_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radioButtonStandard.Checked)
                {
                    // Checking Standard unchecks Extended; Extended's handler then fires but does
                    // nothing because its Checked is false.
                    dataTransmissionModeParameter.Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the parameter setter are logged at level 3 and swallowed,
                // leaving the button checked.
                Debug.print(this, 3, ex);
            }
        }

        private void radioButtonExtended_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radioButtonExtended.Checked)
                {
                    // Writes 1, the value Init and the change handlers map to this button.
                    dataTransmissionModeParameter.Value = 1;
                }
            }
            catch (Exception ex)
            {
                Debug.print(this, 3, ex);
            }
        }

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // While hidden nothing is evaluated; EANUCCDialog_VisibleChanged makes up for skipped
            // changes when the pane is shown.
            if (!Visible)
                return;

            if (dataTransmissionModeParameter != null)
            {
                // Show decides whether the group box is displayed and State whether it accepts
                // input.
                groupBoxDataTransmissionMode.Visible = Manager.EvaluateExpression(dataTransmissionModeParameter.Show, dataTransmissionModeParameter);
                groupBoxDataTransmissionMode.Enabled = Manager.EvaluateExpression(dataTransmissionModeParameter.State, dataTransmissionModeParameter);
            }
        }

        private void EANUCCDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Only the transition to visible does work; hiding the pane does nothing here.
            if (Visible)
            {
                if (dataTransmissionModeParameter != null)
                {
                    switch (dataTransmissionModeParameter.Value)
                    {
                        case 0:
                            radioButtonStandard.Checked = true;
                            break;
                        case 1:
                            radioButtonExtended.Checked = true;
                            break;
                        default:
                            Debug.print(this, 5, "Unexpected value in dataTransmissionModeParameter");
                            break;
                    }
                }
                // Re-evaluates Show and State, picking up dependency changes ignored while the
                // pane was hidden.
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }
    }
}
