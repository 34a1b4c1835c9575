/*
 * A WinForms user control that shows one setup's name and enabled flag above either a standard or
 * an advanced setup view. Init binds it to a SetupTree and a manager. It fills the header and
 * reads the enabled boolean parameter from the setup's content objects. It hooks name and value
 * change events, initializes both child views, and subscribes to the parameters that the enabled
 * parameter's Show and State expressions depend on. UnInit removes those handlers. Name edits go
 * back to the setup on Enter, on focus loss, after Cut, or through EnsureTransmittingSetupName,
 * while ViewState picks the visible child and the Layout handler resizes the control to fit it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class SetupControlContainer : System.Windows.Forms.UserControl
	{
        //Construction
        public SetupControlContainer()
		{
            //This call is required by the Windows Form Designer.
			InitializeComponent();

            // Both child views sit at the same spot directly under the name panel, and ViewState
            // decides which of them is visible.
            setupAdvanced.Top = panelSetupName.Bottom;
            setupAdvanced.Left = panelSetupName.Left;

            setupStandard.Top = panelSetupName.Bottom;
            setupStandard.Left = panelSetupName.Left;
            // When the standard view reports that defaults arrived, the name box is refreshed so
            // it shows either the translated name or the default name.
            setupStandard.DefaultArrived += new EventHandler(setupStandard_DefaultArrived);

        }

        public void SetLanguage()
        {
            // Setup ids are zero-based while the caption counts from one, so mId 0 shows as 1;
            // before Init, mId is -1 and the caption shows 0.
            string str = (mId + 1).ToString();
            groupBox1.Text = UIResources.FormatString("gbSetupName", str);
            labelName.Text = UIResources.GetString("lblName");
            checkBoxEnabled.Text = UIResources.GetString("cbEnabled");

            UpdatedTextBoxText();

            setupStandard.SetLanguage();
            setupAdvanced.SetLanguage();
        }

		/// Clean up any resources being used.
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


        //Events
        public event EnabledChangedEventHandler SetupEnabledChanged;

        /// <summary>
        /// Raised only when at least one handler is attached.
        /// </summary>
        private void OnEnabledChanged(EnabledChangedEventArgs e)
        {
            if (SetupEnabledChanged != null)
            {
                SetupEnabledChanged(this, e);
            }
        }

        /// <summary>
        /// Carries the checkbox's current state to SetupEnabledChanged listeners.
        /// </summary>
        public class EnabledChangedEventArgs
        {
            public EnabledChangedEventArgs(bool enabled)
            {
                mEnabled = enabled;
            }

            public bool Enabled
            {
                get
                {
                    return mEnabled;
                }
            }

            bool mEnabled;
        }

        public delegate void EnabledChangedEventHandler(object sender,
                                                        EnabledChangedEventArgs e);


        //Member variables
        private int mId = -1;
        /// <summary>
        /// Stays null when the setup has no parameter at the enabled path, and the checkbox is then
        /// hidden.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter enabledParameter = null;
        private const string setupEnabledPathId = "/Setup control/Enabled";
        /// <summary>
        /// Parameters whose Show and State expressions drive this control; Init puts only the
        /// enabled parameter here, which may be null.
        /// </summary>
        private ArrayList mContentParameters = new ArrayList();

        //consts
        private string mSetupDefaultName = UIResources.GetString("DefaultSetupName");

        //Member methods
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // Cleared first so the list holds only entries for the setup passed to this call.
            mContentParameters.Clear();

            if (setupTree == null)
            {
                throw new ArgumentNullException("setupTree");
            }

            mSetup = setupTree;
            mId = mSetup.Id;
            mManager = manager;

            groupBox1.Text = UIResources.FormatString("gbSetupName", (mSetup.Id + 1).ToString());
            // Keeps the text box in step when the setup's translated name changes elsewhere;
            // UnInit removes this handler.
            setupTree.NameTranslatedChanged += new EventHandler(Setup_NameChanged);
            UpdatedTextBoxText();

            enabledParameter = (BooleanParameter)mSetup.ContentDataObjects[setupEnabledPathId];
            // Added even when null, because both subscription loops skip null entries.
            mContentParameters.Add(enabledParameter);
            if (enabledParameter == null)
            {
                checkBoxEnabled.Visible = false;

                Utils.Debug.print(this, 2, "enabled parameter not present for setup");
            }
            else
            {
                checkBoxEnabled.Visible = true;

                checkBoxEnabled.Checked = enabledParameter.Value;
                // Listeners learn the initial state here, not only on later changes. If the
                // assignment changes the checkbox, its CheckedChanged handler also runs and writes
                // the same value back, so listeners can see the event twice.
                OnEnabledChanged(new EnabledChangedEventArgs(checkBoxEnabled.Checked));

                enabledParameter.ValueChanged += new ParameterValueChangedHandler(enabledParameter_ValueChanged);
            }

			setupStandard.Init(setupTree, manager);
			setupAdvanced.Init(setupTree, manager);

            // Runs after mManager is set, because the dependency lookup and the expression
            // evaluation both go through it.
            SubscribeDependentParams();
        }

        private void SubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    ContentParameterCollection paramsUsed = new ContentParameterCollection();
	                // Show and State expressions feed the same collection, so a parameter used by
	                // either one gets a single pass through the subscribe loop below.
	                mManager.ExpressionDependsOn(param.Show, param, paramsUsed);
	                mManager.ExpressionDependsOn(param.State, param, paramsUsed);

                    foreach (ContentParameter paramToSubscribe in paramsUsed.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

            // It will notify also that the subscription have been done
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }



		/// <summary>
		/// The arguments go only to the child views; this control detaches from the mSetup and
		/// enabledParameter stored by Init. Removing with a new delegate works because delegates
		/// compare equal by target and method.
		/// </summary>
		public void UnInit(SetupTree setupTree, ManagerBase manager)
		{
            if (mSetup != null)
            {
                mSetup.NameTranslatedChanged -= new EventHandler(Setup_NameChanged);
            }

            if (enabledParameter != null)
                enabledParameter.ValueChanged -= new ParameterValueChangedHandler(enabledParameter_ValueChanged);

			setupStandard.UnInit(setupTree, manager);
			setupAdvanced.UnInit(setupTree, manager);

            UnSubscribeDependentParams();
		}

        /// <summary>
        /// Rebuilds the dependency set the same way SubscribeDependentParams does, so handlers come
        /// off the same parameters; it uses the mManager from Init.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    ContentParameterCollection paramsUsed = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show, param, paramsUsed);
                    mManager.ExpressionDependsOn(param.State, param, paramsUsed);

                    foreach (ContentParameter paramToSubscribe in paramsUsed.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }


        //Member properties
        public int Id
        {
            get 
            { 
                return mId; 
            }
        }

        /// <summary>
        /// Does nothing before Init sets mSetup.
        /// </summary>
        private void UpdatedTextBoxText()
        {
            if (mSetup != null)
            {
                if (mSetup.NameTranslated == null)
                {
                    textBoxSetupName.Text = mSetupDefaultName;
                }
                else
                {
                    textBoxSetupName.Text = mSetup.NameTranslated;
                }
            }
        }
        /// <summary>
        /// Setting it refreshes the box at once, and it also changes which text UpdateSetupName
        /// treats as unedited.
        /// </summary>
        public string SetupDefaultName
        {
            get { return mSetupDefaultName; }
            set
            {
                mSetupDefaultName = value;
                UpdatedTextBoxText();
            }
        }

        /// <summary>
        /// Commits the text box content to the setup's Name. For example, if the box still holds
        /// the default name, nothing is written, so an unnamed setup stays unnamed.
        /// </summary>
        private void UpdateSetupName(string newName)
        {
            if (mSetup != null)
            {
                // In case of unnamed user also confirmed (enter) the setup he is probably doesent want to modify it.
                if (newName == SetupDefaultName)
                {
                    return;
                }

                // A setup that is not attached to a container cannot take a new name, so this
                // throws.
                if (mSetup.SetupContainer == null)
                {
                    throw new InvalidOperationException();
                }

                mSetup.Name = newName;
            }
        }

        private void textBoxSetupName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateSetupName(textBoxSetupName.Text);

                // Marking the key handled keeps Enter from going on to other handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets callers commit a pending name edit without waiting for the text box to lose focus.
        /// </summary>
        public void EnsureTransmittingSetupName()
        {
            UpdateSetupName(textBoxSetupName.Text);
        }

        private void textBoxSetupName_Leave(object sender, EventArgs e)
        {
            this.UpdateSetupName(textBoxSetupName.Text);
        }

        private void Setup_NameChanged(object sender, EventArgs e)
        {
            UpdatedTextBoxText();
        }

        public ViewState ViewState
        {
            get { return mViewState; }
            set
            {
                mViewState = value;
                
                // Any other ViewState value leaves the visibility of both views unchanged.
                if (mViewState == ViewState.Standard)
                {
                    setupStandard.Visible = true;
                    setupAdvanced.Visible = false;
                }
                else if (mViewState == ViewState.Advanced)
                {
                    setupStandard.Visible = false;
                    setupAdvanced.Visible = true;
                }

                // Triggers SetupControlContainer_Layout so the size follows the newly shown view.
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Starts as Standard, matching the default the Layout handler falls back to for
        /// non-Standard values.
        /// </summary>
        ViewState mViewState = Panes.ViewState.Standard;

        private void SetupControlContainer_VisibleChanged(object sender, EventArgs e)
        {
            this.PerformLayout();
        }

        /// <summary>
        /// Sizes the control to the bottom of the visible view plus a margin, with a fixed width of
        /// 400. With the designer sizes, the views start at 64 (the name panel's bottom), so
        /// Standard gives 64+256+5 = 325 and Advanced gives 64+312+5 = 381.
        /// </summary>
        private void SetupControlContainer_Layout(object sender, LayoutEventArgs e)
        {
            int containedHeight = 0;
            int containedWidth = 0;

            if (mViewState == ViewState.Standard)
            {
                containedHeight = this.setupStandard.Bottom;
                containedWidth = this.setupStandard.Right;
            }
            else
            {
                containedHeight = this.setupAdvanced.Bottom;
                containedWidth = this.setupAdvanced.Right;
            }

            int bottomMargin = 5;

            panelBack.Location = new Point(0, 0);
            // A visible view with zero bottom leaves the current size untouched.
            if (containedHeight != 0)
            {
                panelBack.Size = new Size(400, containedHeight + bottomMargin);
                this.Size = panelBack.Size;
            }
        }

        private void enabledParameter_ValueChanged(object sender,
                                                   ParameterValueChangedEventArgs e)
        {
            // Mirrors changes made to the parameter from outside onto the checkbox and passes them
            // on to listeners.
            checkBoxEnabled.Checked = enabledParameter.Value;
            OnEnabledChanged(new EnabledChangedEventArgs(checkBoxEnabled.Checked));
        }

        private void checkBoxEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Pushes the user's choice into the parameter, then notifies listeners.
            enabledParameter.Value = checkBoxEnabled.Checked;
			OnEnabledChanged(new EnabledChangedEventArgs(checkBoxEnabled.Checked));
        }

        #region Edit menue related
        public void Cut()
        {
            // The edit commands act only while this control is visible, so a hidden container
            // ignores menu actions.
            if (!Visible)
            {
                return;
            }

            if (textBoxSetupName.SelectionLength > 0)
            {
                textBoxSetupName.Cut();
                // Cutting changes the name text, so it is committed right away.
                this.UpdateSetupName(textBoxSetupName.Text);
            }
        }

        public void Copy()
        {
            if (!Visible)
            {
                return;
            }

            if (textBoxSetupName.SelectionLength > 0)
            {
                textBoxSetupName.Copy();
            }
        }

        public void Paste()
        {
            if (!Visible)
            {
                return;
            }

            // Pastes only into a focused name box, and does not commit; the commit happens later
            // on Enter or Leave.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxSetupName.Focused == true)
                    textBoxSetupName.Paste();
            }
        }

        #endregion Edit menue related

        //Member variables
        Cognex.GalnoRia.DataMan.DataObjects.SetupTree mSetup = null;
        /// <summary>
        /// Set by Init; it resolves and evaluates the Show and State expressions.
        /// </summary>
        Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;

        /// Required designer variable.
		private System.ComponentModel.Container components = null;

        #region windows form designer generated code 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.panelBack = new System.Windows.Forms.Panel();
            this.setupAdvanced = new SetupAdvanced();
            this.setupStandard = new SetupStandard();
            this.panelSetupName = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxSetupName = new System.Windows.Forms.TextBox();
            this.panelBack.SuspendLayout();
            this.panelSetupName.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.setupAdvanced);
            this.panelBack.Controls.Add(this.setupStandard);
            this.panelBack.Controls.Add(this.panelSetupName);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(400, 512);
            this.panelBack.TabIndex = 0;
            // 
            // setupAdvanced
            // 
            this.setupAdvanced.Location = new System.Drawing.Point(0, 72);
            this.setupAdvanced.Name = "setupAdvanced";
            this.setupAdvanced.Size = new System.Drawing.Size(360, 312);
            this.setupAdvanced.TabIndex = 3;
            // 
            // setupStandard
            // 
            this.setupStandard.Location = new System.Drawing.Point(0, 72);
            this.setupStandard.Name = "setupStandard";
            this.setupStandard.Size = new System.Drawing.Size(360, 256);
            this.setupStandard.TabIndex = 2;
            // 
            // panelSetupName
            // 
            this.panelSetupName.Controls.Add(this.groupBox1);
            this.panelSetupName.Location = new System.Drawing.Point(0, 0);
            this.panelSetupName.Name = "panelSetupName";
            this.panelSetupName.Size = new System.Drawing.Size(400, 64);
            this.panelSetupName.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxEnabled);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Controls.Add(this.textBoxSetupName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Setup Name";
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEnabled.Location = new System.Drawing.Point(16, 40);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(104, 16);
            this.checkBoxEnabled.TabIndex = 7;
            this.checkBoxEnabled.Text = "Enabled";
            this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 16);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(56, 23);
            this.labelName.TabIndex = 6;
            this.labelName.Text = "Name:";
            // 
            // textBoxSetupName
            // 
            this.textBoxSetupName.Location = new System.Drawing.Point(72, 16);
            this.textBoxSetupName.MaxLength = 32;
            this.textBoxSetupName.Name = "textBoxSetupName";
            this.textBoxSetupName.Size = new System.Drawing.Size(216, 20);
            this.textBoxSetupName.TabIndex = 5;
            this.textBoxSetupName.Text = "";
            this.textBoxSetupName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSetupName_KeyDown);
            this.textBoxSetupName.Leave += new System.EventHandler(this.textBoxSetupName_Leave);
            // 
            // SetupContainerControl
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SetupControlContainer";
            this.Size = new System.Drawing.Size(552, 656);
            this.VisibleChanged += new System.EventHandler(this.SetupControlContainer_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupControlContainer_Layout);
            this.panelBack.ResumeLayout(false);
            this.panelSetupName.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion 

		/// <summary>
		/// Re-evaluates the enabled parameter's Show and State expressions to set the checkbox's
		/// visibility and enabled state. It runs on any dependency change and once right after
		/// subscribing, to set the initial state.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(enabledParameter != null)
			{
				checkBoxEnabled.Visible = mManager.EvaluateExpression(enabledParameter.Show, (ContentParameter)enabledParameter);
				checkBoxEnabled.Enabled = mManager.EvaluateExpression(enabledParameter.State, (ContentParameter)enabledParameter);
			}
		}

        /// <summary>
        /// Public so it can be attached as the DefaultArrived handler of the standard view in the
        /// constructor.
        /// </summary>
        public void setupStandard_DefaultArrived(object sender, System.EventArgs e)
        {            
            UpdatedTextBoxText(); 
        }

        #region Member - Windows Forms Designer
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelSetupName;
        private System.Windows.Forms.TextBox textBoxSetupName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelName;
        private SetupStandard setupStandard;
        private SetupAdvanced setupAdvanced;
        private System.Windows.Forms.CheckBox checkBoxEnabled;
        #endregion 
    }
}
