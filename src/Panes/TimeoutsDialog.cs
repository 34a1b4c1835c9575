/*
 * Edits two power-management settings taken from the manager's main setup tree: an integer idle
 * timeout shown on a slider with a read-only value box and min/max labels, and a boolean
 * no-timeout flag shown on a check box. Assigning a non-null Manager that has a SetupContainer
 * runs Init, which looks both parameters up by path, configures the controls and subscribes to
 * their changes; assigning null runs UnInit to remove those subscriptions. Parameter changes are
 * pushed into the controls, while the slider writes back only on key-up, mouse-up or a queued
 * wheel event. Visibility and enabled states come from each parameter's Show and State
 * expressions, re-evaluated whenever a parameter those expressions reference changes.
 */
#region Using directives

using System;
using System.Text;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Utils;

using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Resources;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
#endregion

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Summary description for TimeoutsDialog.
    /// </summary>
    public class TimeoutsDialog : PaneDialogBase
    {
        #region Private Data Members

        /// <summary>
        /// Null when the path is missing from the tree or holds another type, because the lookup
        /// casts with "as".
        /// </summary>
        IntegerParameter idleTimeoutParameter;
        BooleanParameter noTimeoutParameter;
        private System.Windows.Forms.Panel panelTimeout;
        private System.Windows.Forms.GroupBox groupBoxTimeout;
        private System.Windows.Forms.TrackBar trackBarTimeout;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TextBox textBoxTimeoutVal;
        private System.Windows.Forms.Label labelTimeoutMin;
        private System.Windows.Forms.Label labelTimeoutMax;
        private System.Windows.Forms.CheckBox checkBoxNoTimeout;
        private System.Windows.Forms.Panel panelBack;
        
        /// <summary>
        /// Set only through the Manager property; supplies the setup tree and evaluates the Show
        /// and State expressions.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// XML paths for timeout and no timeout parameters
        /// </summary>
        string idleTimeoutPathId = "/Power Management/Idle timeout";
        /// <summary>
        /// Keys into the tree's ContentDataObjects; a missing key and a wrongly typed entry both
        /// leave the matching field null.
        /// </summary>
        string noTimoutPathId = "/Power Management/No timeout";

        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Text and TitleText come from the localized resource, while Name uses the English
        /// resource string.
        /// </summary>
        public TimeoutsDialog()
        {
            InitializeComponent();

            Text = TitleText = UIResources.GetString( "TimeoutsDialogName");
            this.Name = UIResources.GetString("TimeoutsDialogNameEnglish"); ;
        }

        /// <summary>
        /// Sets the language specific for this dialog
        /// </summary>
        public override void SetLanguage()
        {
            // Repeats the constructor's assignments and also sets the group box and check box
            // captions, which otherwise keep their designer text.
            Text = TitleText = UIResources.GetString("TimeoutsDialogName");
            this.Name = UIResources.GetString("TimeoutsDialogNameEnglish");

            groupBoxTimeout.Text = UIResources.GetString("gbTimeout");
            checkBoxNoTimeout.Text = UIResources.GetString("cbNoTimeout");
            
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
        /// Designer layout; it wires the slider's four events and the check box's CheckedChanged,
        /// and hooks both panelBack.Layout and the dialog's own Layout to the same empty handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeoutsDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelTimeout = new System.Windows.Forms.Panel();
            this.groupBoxTimeout = new System.Windows.Forms.GroupBox();
            this.checkBoxNoTimeout = new System.Windows.Forms.CheckBox();
            this.labelTimeoutMax = new System.Windows.Forms.Label();
            this.labelTimeoutMin = new System.Windows.Forms.Label();
            this.textBoxTimeoutVal = new System.Windows.Forms.TextBox();
            this.trackBarTimeout = new System.Windows.Forms.TrackBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelTimeout.SuspendLayout();
            this.groupBoxTimeout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelTimeout);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(330, 176);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelTimeout
            // 
            this.panelTimeout.Controls.Add(this.groupBoxTimeout);
            this.panelTimeout.Location = new System.Drawing.Point(24, 24);
            this.panelTimeout.Name = "panelTimeout";
            this.panelTimeout.Size = new System.Drawing.Size(288, 128);
            this.panelTimeout.TabIndex = 0;
            // 
            // groupBoxTimeout
            // 
            this.groupBoxTimeout.Controls.Add(this.checkBoxNoTimeout);
            this.groupBoxTimeout.Controls.Add(this.labelTimeoutMax);
            this.groupBoxTimeout.Controls.Add(this.labelTimeoutMin);
            this.groupBoxTimeout.Controls.Add(this.textBoxTimeoutVal);
            this.groupBoxTimeout.Controls.Add(this.trackBarTimeout);
            this.groupBoxTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTimeout.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTimeout.Name = "groupBoxTimeout";
            this.groupBoxTimeout.Size = new System.Drawing.Size(288, 128);
            this.groupBoxTimeout.TabIndex = 0;
            this.groupBoxTimeout.TabStop = false;
            this.groupBoxTimeout.Text = "Inactivity timeout";
            // 
            // checkBoxNoTimeout
            // 
            this.checkBoxNoTimeout.Location = new System.Drawing.Point(24, 96);
            this.checkBoxNoTimeout.Name = "checkBoxNoTimeout";
            this.checkBoxNoTimeout.Size = new System.Drawing.Size(256, 24);
            this.checkBoxNoTimeout.TabIndex = 5;
            this.checkBoxNoTimeout.Text = "checkBox1";
            this.checkBoxNoTimeout.CheckedChanged += new System.EventHandler(this.checkBoxNoTimeout_CheckedChanged);
            // 
            // labelTimeoutMax
            // 
            this.labelTimeoutMax.Location = new System.Drawing.Point(136, 72);
            this.labelTimeoutMax.Name = "labelTimeoutMax";
            this.labelTimeoutMax.Size = new System.Drawing.Size(88, 16);
            this.labelTimeoutMax.TabIndex = 4;
            this.labelTimeoutMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTimeoutMin
            // 
            this.labelTimeoutMin.Location = new System.Drawing.Point(24, 72);
            this.labelTimeoutMin.Name = "labelTimeoutMin";
            this.labelTimeoutMin.Size = new System.Drawing.Size(88, 16);
            this.labelTimeoutMin.TabIndex = 3;
            // 
            // textBoxTimeoutVal
            // 
            this.textBoxTimeoutVal.Location = new System.Drawing.Point(240, 24);
            this.textBoxTimeoutVal.Name = "textBoxTimeoutVal";
            this.textBoxTimeoutVal.ReadOnly = true;
            this.textBoxTimeoutVal.Size = new System.Drawing.Size(40, 20);
            this.textBoxTimeoutVal.TabIndex = 2;
            this.textBoxTimeoutVal.Text = "";
            this.textBoxTimeoutVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // trackBarTimeout
            // 
            this.helpProvider1.SetHelpString(this.trackBarTimeout, "This is just a dummy text");
            this.trackBarTimeout.Location = new System.Drawing.Point(16, 24);
            this.trackBarTimeout.Name = "trackBarTimeout";
            this.helpProvider1.SetShowHelp(this.trackBarTimeout, true);
            this.trackBarTimeout.Size = new System.Drawing.Size(216, 42);
            this.trackBarTimeout.TabIndex = 0;
            this.trackBarTimeout.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarTimeout.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTimeout_KeyUp);
            this.trackBarTimeout.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTimeout_MouseUp);
            this.trackBarTimeout.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarTimeout_MouseWheel);
            this.trackBarTimeout.ValueChanged += new System.EventHandler(this.trackBarTimeout_ValueChanged);
            // 
            // TimeoutsDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "TimeoutsDialog";
            this.Size = new System.Drawing.Size(330, 208);
            this.VisibleChanged += new System.EventHandler(this.TimeoutsDialog_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelTimeout.ResumeLayout(false);
            this.groupBoxTimeout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTimeout)).EndInit();
            this.ResumeLayout(false);

        }

        #region Public methods
        /// <summary>
        /// Init the fields and add the subfunc
        /// </summary>
        public void Init()
        {
            // Init idletimeout
            mContentParameters.Clear();
            // Init reads SetupContainer without a null check; the Manager setter calls it only
            // after checking SetupContainer.
            ParameterTree tree = mManager.SetupContainer.MainSetup;
            idleTimeoutParameter = tree.ContentDataObjects[idleTimeoutPathId] as IntegerParameter;
            mContentParameters.Add(idleTimeoutParameter);
            // Ends true if at least one of the two parameters was found; otherwise the whole
            // timeout group is hidden.
            bool showPanel = false;
           
            
            if (idleTimeoutParameter == null)//if parameter is not present the timeout slider is hidden
            {
                trackBarTimeout.Visible = textBoxTimeoutVal.Visible = labelTimeoutMax.Visible = labelTimeoutMin.Visible = false; //hide the control if it is missing
                Debug.print(this, 2, "idle timeout parameter not present for Setup");
            }
            else
            {
                trackBarTimeout.Visible = textBoxTimeoutVal.Visible = labelTimeoutMax.Visible = labelTimeoutMin.Visible = true;
                showPanel = true;
                // The bounds are set before Value; a parameter value outside Min..Max would make
                // the TrackBar throw.
                this.trackBarTimeout.Minimum = idleTimeoutParameter.Min;
                this.trackBarTimeout.Maximum = idleTimeoutParameter.Max;
                this.trackBarTimeout.Value = idleTimeoutParameter.Value;
                this.trackBarTimeout.SmallChange = idleTimeoutParameter.Step;
                // PageUp and PageDown move five steps; with a Step of 2, one press moves the
                // slider by 10.
                this.trackBarTimeout.LargeChange = 5 * idleTimeoutParameter.Step;
                // The box shows the parameter's formatted text plus its unit, e.g. ValueString 30
                // and Unit "min" give "30 min".
                this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
                this.labelTimeoutMin.Text = idleTimeoutParameter.Min.ToString();
                this.labelTimeoutMax.Text = idleTimeoutParameter.Max.ToString();

                // Events
                idleTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(idleTimeoutParameter_ValueChanged);
            }


            // Init notimeout 
            noTimeoutParameter = tree.ContentDataObjects[noTimoutPathId] as BooleanParameter;
            // A null entry is added as well; both dependency loops skip nulls.
            mContentParameters.Add(noTimeoutParameter);
            if (noTimeoutParameter == null)//no timeout parameter available, don't show check box
            {
                this.checkBoxNoTimeout.Visible = false; //hide the control if it is missing
                Debug.print(this, 2, "no timeout parameter not present for Setup");
            }
            else
            {
                checkBoxNoTimeout.Visible = true;
                showPanel = true;
                // If this differs from the box's current state, CheckedChanged fires and writes
                // the same value back to the parameter.
                this.checkBoxNoTimeout.Checked = noTimeoutParameter.Value;

                //Events
                noTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(noTimeoutParameter_ValueChanged);
            }

            // The final call below may still hide or disable individual controls according to
            // their Show and State expressions.
            panelTimeout.Visible = showPanel;
            SubscribeDependentParams();
        }

        /// <summary>
        /// Subscribe to ValueChanged events of all parameters that are needed to evaluate all content paramters visibilities and enabled states
        /// </summary>
        private void SubscribeDependentParams()
        {
            //create a list of all content parameters needed for the current manager
            //find parameters needed for visibility and enabled state evaluation for the individual parameter
            //subscribe to ValueChanged on needed parameters
            ContentParameterCollection dontNeedThese;
            foreach (ContentParameter parameter in mContentParameters)
            {
                if (parameter != null)
                {
                    dontNeedThese = new ContentParameterCollection();
                    // Both calls fill the same collection, so it holds the parameters referenced
                    // by this parameter's Show and State expressions.
                    mManager.ExpressionDependsOn(parameter.Show, parameter, dontNeedThese);
                    mManager.ExpressionDependsOn(parameter.State, parameter, dontNeedThese);
                    //now we have a list of all additional parameters needed for the evaluation
                    foreach (ContentParameter param in dontNeedThese.ToArray())
                    {
                        if (param != null)
                        {
                            // Every dependency shares one handler, which re-evaluates both
                            // parameters regardless of which one changed.
                            param.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            //re-evaluate all visibilities of subscribed parameters
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// UnInit the fields and remove
        /// the subfuncs
        /// </summary>
        public void UnInit()
        {
            // unsubscribe to events
            if (idleTimeoutParameter != null)
            {
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                idleTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(idleTimeoutParameter_ValueChanged);
            }
            if (noTimeoutParameter != null)
            {
                noTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(noTimeoutParameter_ValueChanged);
            }
            //unsubscribe from parameters needed for visibility and enabled evaluation
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Unsubscribe from all parameters needed for e.g. visibility evaluation
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            //create a list of all content parameters needed for the current manager
            //find parameters needed for visibility and enabled state evaluation for the individual parameter
            //unsubscribe from ValueChanged on needed parameters
            ContentParameterCollection dontNeedThese;
            // Must see the same list Init built so exactly the subscribed dependencies are
            // released; Init clears the list only when it runs again.
            foreach (ContentParameter parameter in mContentParameters)
            {
                if (parameter != null)
                {
                    dontNeedThese = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(parameter.Show, parameter, dontNeedThese);
                    mManager.ExpressionDependsOn(parameter.State, parameter, dontNeedThese);
                    //now we have a list of parameters needed for the evaluation
                    foreach (ContentParameter param in dontNeedThese.ToArray())
                    {
                        if (param != null)
                        {
                            param.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Also handles the dialog's own Layout event; it does nothing.
        /// </summary>
        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }
        #endregion

        #region Properties
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }

            set
            {
                // A manager without a SetupContainer is stored but leaves the controls and
                // subscriptions untouched.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null) Init();
                }
                else if (mManager != null)
                {
                    // mManager keeps the previous reference here, which UnSubscribeDependentParams
                    // needs to recompute the dependency set.
                    UnInit();
                }
            }
        }
        #endregion

        #region Event handlers
        private void idleTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Value raises the slider's ValueChanged, which writes the raw number; the
            // next line then replaces it with the formatted ValueString.
            trackBarTimeout.Value = idleTimeoutParameter.Value;
            this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
        }

        private void trackBarTimeout_ValueChanged(object sender, EventArgs e)
        {
            // While the thumb is being dragged only the text follows the slider; the parameter is
            // written on release.
            this.textBoxTimeoutVal.Text = trackBarTimeout.Value.ToString() + " " + idleTimeoutParameter.Unit;
        }

        private void trackBarTimeout_KeyUp(object sender, KeyEventArgs e)
        {
            // A key press has already moved the slider by the time KeyUp fires, so the final
            // position is committed here.
            idleTimeoutParameter.Value = trackBarTimeout.Value;
            this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
        }

        private void trackBarTimeout_MouseUp(object sender, MouseEventArgs e)
        {
            idleTimeoutParameter.Value = trackBarTimeout.Value;
            this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
        }

        // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
        private void trackBarTimeout_MouseWheel(object sender, MouseEventArgs e)
        {
            // The queued call reuses the mouse-up handler, which ignores sender and e and reads
            // the slider's position at the time it runs.
            BeginInvoke(new MouseEventHandler(trackBarTimeout_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Eventhandler for ValueChanged events of all paramters to display
        /// This method re-evaluates the visibility and enabled states of the paramters needed in this dialog
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (idleTimeoutParameter != null)
            {
                // The slider, value box and both labels share one visibility result and one
                // enabled result, taken from the idle timeout's Show and State expressions.
                this.trackBarTimeout.Visible = this.textBoxTimeoutVal.Visible = labelTimeoutMax.Visible = labelTimeoutMin.Visible = mManager.EvaluateExpression(idleTimeoutParameter.Show, idleTimeoutParameter);
                this.trackBarTimeout.Enabled = this.textBoxTimeoutVal.Enabled = labelTimeoutMax.Enabled = labelTimeoutMin.Enabled = mManager.EvaluateExpression(idleTimeoutParameter.State, idleTimeoutParameter);
            }

            if (noTimeoutParameter != null)
            {
                // Evaluated on its own, so the check box can be visible while the slider is
                // hidden, or the reverse.
                this.checkBoxNoTimeout.Visible = mManager.EvaluateExpression(noTimeoutParameter.Show, noTimeoutParameter);
                this.checkBoxNoTimeout.Enabled = mManager.EvaluateExpression(noTimeoutParameter.State, noTimeoutParameter);
            }
        }

        private void TimeoutsDialog_VisibleChanged(object sender, EventArgs e)
        {
          
        }

        private void noTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // A changed Checked state raises CheckedChanged, which writes the value back to the
            // parameter.
            this.checkBoxNoTimeout.Checked = noTimeoutParameter.Value;
        }

        private void checkBoxNoTimeout_CheckedChanged(object sender, EventArgs e)
        {
            // Both user clicks and programmatic Checked changes reach the parameter through this
            // handler.
            noTimeoutParameter.Value = this.checkBoxNoTimeout.Checked;
        }
        #endregion
    }
}
