/*
 * Binds four settings from the manager's main setup to a check box or a slider each, and keeps
 * control and setting in step both ways: the "never read same code twice" and image-transfer flags
 * on check boxes, the re-read and rescan delays on sliders. Setting Manager runs UnInit on the old
 * manager, then Init once a setup container exists. Init looks each setting up by path, hides the
 * controls of any it can't find, loads slider ranges and values, and subscribes to value changes.
 * It then subscribes to every setting the Show and State expressions depend on, so visibility and
 * enabled state are re-evaluated whenever those settings change. UnInit must remove exactly the
 * handlers Init added.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

#endregion Using Directives

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// A pane dialog whose controls mirror parameters of the setup owned by the assigned manager.
    /// </summary>
    public class PresentationModeDialog : PaneDialogBase
    {
        #region Constructor

        /// <summary>
        /// Builds the controls, then sets the localized caption, which is also stored in TitleText,
        /// and a name taken from a separate English resource.
        /// </summary>
        public PresentationModeDialog()
        {
            InitializeComponent();

            this.Text = TitleText = UIResources.GetString("PresentationModeDialogName");
            this.Name = UIResources.GetString("PresentationModeDialogNameEnglish");
        }

        #endregion Constructor

        #region PaneDialogBase Overrides

        /// <summary>
        /// Repeats the constructor's caption and name lookups and relabels the static texts; the
        /// min, max and value fields are left alone because Init fills them with numbers.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = TitleText = UIResources.GetString("PresentationModeDialogName");
            this.Name = UIResources.GetString("PresentationModeDialogNameEnglish");
            this.groupBoxPresentation.Text = UIResources.GetString("gbPresentationModeDialog");
            this.checkBoxCodeTwice.Text = UIResources.GetString("cbCodeTwice");
            this.labelRereadDelay.Text = UIResources.GetString("lblRereadDelay");
            this.labelRescanDelay.Text = UIResources.GetString("lblRescanDelay");
            this.checkBoxEnableImageTransfer.Text = UIResources.GetString("cbEnableImageTransfer");
        }

        #endregion PaneDialogBase Overrides

        #region Dispose

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();

                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Forms Designer generated code

        /// <summary>
        /// Designer layout: panelBack fills the dialog and holds panelSettings at a fixed offset of
        /// 24,24, which holds the group box. Both panelBack and the dialog route Layout to
        /// panelBack_Layout, and the menu icons come from the class resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PresentationModeDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.groupBoxPresentation = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableImageTransfer = new System.Windows.Forms.CheckBox();
            this.labelRereadDelayMax = new System.Windows.Forms.Label();
            this.labelRescanDelayMax = new System.Windows.Forms.Label();
            this.textBoxRescandelayVal = new System.Windows.Forms.TextBox();
            this.textBoxRereadDelayVal = new System.Windows.Forms.TextBox();
            this.labelRescanDelay = new System.Windows.Forms.Label();
            this.labelRescanDelayMin = new System.Windows.Forms.Label();
            this.trackBarRescanDelay = new System.Windows.Forms.TrackBar();
            this.labelRereadDelay = new System.Windows.Forms.Label();
            this.checkBoxCodeTwice = new System.Windows.Forms.CheckBox();
            this.labelRereadDelayMin = new System.Windows.Forms.Label();
            this.trackBarRereadDelay = new System.Windows.Forms.TrackBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.groupBoxPresentation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRescanDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRereadDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelSettings);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(330, 285);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.groupBoxPresentation);
            this.panelSettings.Location = new System.Drawing.Point(24, 24);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(288, 256);
            this.panelSettings.TabIndex = 0;
            // 
            // groupBoxPresentation
            // 
            this.groupBoxPresentation.Controls.Add(this.checkBoxEnableImageTransfer);
            this.groupBoxPresentation.Controls.Add(this.labelRereadDelayMax);
            this.groupBoxPresentation.Controls.Add(this.labelRescanDelayMax);
            this.groupBoxPresentation.Controls.Add(this.textBoxRescandelayVal);
            this.groupBoxPresentation.Controls.Add(this.textBoxRereadDelayVal);
            this.groupBoxPresentation.Controls.Add(this.labelRescanDelay);
            this.groupBoxPresentation.Controls.Add(this.labelRescanDelayMin);
            this.groupBoxPresentation.Controls.Add(this.trackBarRescanDelay);
            this.groupBoxPresentation.Controls.Add(this.labelRereadDelay);
            this.groupBoxPresentation.Controls.Add(this.checkBoxCodeTwice);
            this.groupBoxPresentation.Controls.Add(this.labelRereadDelayMin);
            this.groupBoxPresentation.Controls.Add(this.trackBarRereadDelay);
            this.groupBoxPresentation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPresentation.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPresentation.Name = "groupBoxPresentation";
            this.groupBoxPresentation.Size = new System.Drawing.Size(288, 256);
            this.groupBoxPresentation.TabIndex = 0;
            this.groupBoxPresentation.TabStop = false;
            this.groupBoxPresentation.Text = "Settings";
            // 
            // checkBoxEnableImageTransfer
            // 
            this.checkBoxEnableImageTransfer.Location = new System.Drawing.Point(24, 40);
            this.checkBoxEnableImageTransfer.Name = "checkBoxEnableImageTransfer";
            this.checkBoxEnableImageTransfer.Size = new System.Drawing.Size(248, 24);
            this.checkBoxEnableImageTransfer.TabIndex = 11;
            this.checkBoxEnableImageTransfer.CheckedChanged += new System.EventHandler(this.checkBoxEnableImageTransfer_CheckedChanged);
            // 
            // labelRereadDelayMax
            // 
            this.labelRereadDelayMax.Location = new System.Drawing.Point(128, 136);
            this.labelRereadDelayMax.Name = "labelRereadDelayMax";
            this.labelRereadDelayMax.Size = new System.Drawing.Size(96, 23);
            this.labelRereadDelayMax.TabIndex = 10;
            this.labelRereadDelayMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRescanDelayMax
            // 
            this.labelRescanDelayMax.Location = new System.Drawing.Point(128, 224);
            this.labelRescanDelayMax.Name = "labelRescanDelayMax";
            this.labelRescanDelayMax.Size = new System.Drawing.Size(96, 23);
            this.labelRescanDelayMax.TabIndex = 9;
            this.labelRescanDelayMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxRescandelayVal
            // 
            this.textBoxRescandelayVal.Location = new System.Drawing.Point(232, 184);
            this.textBoxRescandelayVal.Name = "textBoxRescandelayVal";
            this.textBoxRescandelayVal.ReadOnly = true;
            this.textBoxRescandelayVal.Size = new System.Drawing.Size(48, 20);
            this.textBoxRescandelayVal.TabIndex = 8;
            this.textBoxRescandelayVal.Text = "";
            this.textBoxRescandelayVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxRereadDelayVal
            // 
            this.textBoxRereadDelayVal.Location = new System.Drawing.Point(232, 96);
            this.textBoxRereadDelayVal.Name = "textBoxRereadDelayVal";
            this.textBoxRereadDelayVal.ReadOnly = true;
            this.textBoxRereadDelayVal.Size = new System.Drawing.Size(48, 20);
            this.textBoxRereadDelayVal.TabIndex = 7;
            this.textBoxRereadDelayVal.Text = "";
            this.textBoxRereadDelayVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelRescanDelay
            // 
            this.labelRescanDelay.Location = new System.Drawing.Point(16, 160);
            this.labelRescanDelay.Name = "labelRescanDelay";
            this.labelRescanDelay.Size = new System.Drawing.Size(216, 23);
            this.labelRescanDelay.TabIndex = 6;
            this.labelRescanDelay.Text = "Rescan delay:";
            // 
            // labelRescanDelayMin
            // 
            this.labelRescanDelayMin.Location = new System.Drawing.Point(16, 224);
            this.labelRescanDelayMin.Name = "labelRescanDelayMin";
            this.labelRescanDelayMin.Size = new System.Drawing.Size(104, 23);
            this.labelRescanDelayMin.TabIndex = 5;
            // 
            // trackBarRescanDelay
            // 
            this.helpProvider1.SetHelpString(this.trackBarRescanDelay, "This is just a dummy text");
            this.trackBarRescanDelay.Location = new System.Drawing.Point(16, 184);
            this.trackBarRescanDelay.Name = "trackBarRescanDelay";
            this.helpProvider1.SetShowHelp(this.trackBarRescanDelay, true);
            this.trackBarRescanDelay.Size = new System.Drawing.Size(216, 42);
            this.trackBarRescanDelay.TabIndex = 4;
            this.trackBarRescanDelay.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarRescanDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarRescanDelay_KeyUp);
            this.trackBarRescanDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRescanDelay_MouseUp);
            this.trackBarRescanDelay.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarRescanDelay_MouseWheel);
            this.trackBarRescanDelay.ValueChanged += new System.EventHandler(this.trackBarRescanDelay_ValueChanged);
            // 
            // labelRereadDelay
            // 
            this.labelRereadDelay.Location = new System.Drawing.Point(16, 72);
            this.labelRereadDelay.Name = "labelRereadDelay";
            this.labelRereadDelay.Size = new System.Drawing.Size(216, 23);
            this.labelRereadDelay.TabIndex = 3;
            this.labelRereadDelay.Text = "Code re-read delay:";
            // 
            // checkBoxCodeTwice
            // 
            this.helpProvider1.SetHelpString(this.checkBoxCodeTwice, "This is just a dummy text");
            this.checkBoxCodeTwice.Location = new System.Drawing.Point(24, 16);
            this.checkBoxCodeTwice.Name = "checkBoxCodeTwice";
            this.helpProvider1.SetShowHelp(this.checkBoxCodeTwice, true);
            this.checkBoxCodeTwice.Size = new System.Drawing.Size(248, 24);
            this.checkBoxCodeTwice.TabIndex = 2;
            this.checkBoxCodeTwice.Text = "Never read same code twice";
            this.checkBoxCodeTwice.CheckedChanged += new System.EventHandler(this.checkBoxCodeTwice_CheckedChanged);
            // 
            // labelRereadDelayMin
            // 
            this.labelRereadDelayMin.Location = new System.Drawing.Point(16, 136);
            this.labelRereadDelayMin.Name = "labelRereadDelayMin";
            this.labelRereadDelayMin.Size = new System.Drawing.Size(96, 23);
            this.labelRereadDelayMin.TabIndex = 1;
            // 
            // trackBarRereadDelay
            // 
            this.helpProvider1.SetHelpString(this.trackBarRereadDelay, "This is just a dummy text");
            this.trackBarRereadDelay.Location = new System.Drawing.Point(16, 96);
            this.trackBarRereadDelay.Name = "trackBarRereadDelay";
            this.helpProvider1.SetShowHelp(this.trackBarRereadDelay, true);
            this.trackBarRereadDelay.Size = new System.Drawing.Size(216, 42);
            this.trackBarRereadDelay.TabIndex = 0;
            this.trackBarRereadDelay.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarRereadDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarRereadDelay_KeyUp);
            this.trackBarRereadDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRereadDelay_MouseUp);
            this.trackBarRereadDelay.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarRereadDelay_MouseWheel);
            this.trackBarRereadDelay.ValueChanged += new System.EventHandler(this.trackBarRereadDelay_ValueChanged);
            // 
            // PresentationModeDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "PresentationModeDialog";
            this.Size = new System.Drawing.Size(330, 317);
            this.VisibleChanged += new System.EventHandler(this.PresentationModeDialog_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.groupBoxPresentation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRescanDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRereadDelay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Forms Designer generated code

        #region Public Functions

        /// <summary>
        /// Initialize dialog
        /// Add extra parameters to parameter tree and persistenceData
        /// </summary>
        public void Init()
        {
            // Cleared first so that a second Init, run when the manager is replaced, does not add
            // the same parameters again.
            mContentParameters.Clear();

            //Extra processing for presnetation mode dialog
            presentationModeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[presentationModePathId];

            //Extra processing for never read same code twice dialog
            codeTwiceParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeTwicePathId];
            // Added before the null test, so the list always holds four entries in the order
            // code-twice, image transfer, re-read delay, rescan delay; a null entry stands for a
            // missing setting and is skipped later.
            mContentParameters.Add(codeTwiceParameter);
            if (codeTwiceParameter == null)
            {
                this.checkBoxCodeTwice.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, DebugLevel.TRACE_LEVEL_INFO,
                    "Never read same code twice parameter not present for setup");
            }
            else
            {
                this.checkBoxCodeTwice.Visible = true;
                // Set before the ValueChanged subscription below, so the CheckedChanged write-back
                // this raises does not run back through codeTwiceParameter_ValueChanged.
                this.checkBoxCodeTwice.Checked = codeTwiceParameter.Value;
                // Pushes later changes to the parameter, from this dialog or elsewhere, into the
                // check box.
                codeTwiceParameter.ValueChanged += new ParameterValueChangedHandler(
                    codeTwiceParameter_ValueChanged);

            }

            //Extra processing for enable image transfer dialog
            enableImageTransferParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[enableImageTransferPathId];
            // A lookup is a direct cast, so a parameter of another type at this path throws; only
            // a null result takes the hiding branch.
            mContentParameters.Add(enableImageTransferParameter);
            if (enableImageTransferParameter == null)
            {
                this.checkBoxEnableImageTransfer.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, DebugLevel.TRACE_LEVEL_INFO,
                    "enableImageTransfer Parameter not present for setup");
            }
            else
            {
                this.checkBoxEnableImageTransfer.Visible = true;
                checkBoxEnableImageTransfer.Checked = enableImageTransferParameter.Value;
                enableImageTransferParameter.ValueChanged += new ParameterValueChangedHandler(
                    enableImageTransferParameter_ValueChanged);

            }

            //Extra processing for rereading delay dialog

            codeRereadingDelayParameter = (IntegerParameter)mManager.
                SetupContainer.MainSetup.ContentDataObjects
                [codeRereadingDelayPathId];
            
            // When the setting is absent, all five re-read controls are hidden together so no
            // empty slider or stray label remains.
            mContentParameters.Add(codeRereadingDelayParameter);
            if (codeRereadingDelayParameter == null)
            {
                this.trackBarRereadDelay.Visible = false;
                this.labelRereadDelay.Visible = false;
                this.textBoxRereadDelayVal.Visible = false;
                this.labelRereadDelayMin.Visible = false;
                this.labelRereadDelayMax.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, DebugLevel.TRACE_LEVEL_WARNING,
                    "code rereading delay parameter not present for Setup");
            }
            else
            {
                this.trackBarRereadDelay.Visible = true;
                this.labelRereadDelay.Visible = true;
                this.textBoxRereadDelayVal.Visible = true;
                this.labelRereadDelayMin.Visible = true;
                this.labelRereadDelayMax.Visible = true;
                // The range is set before Value because a TrackBar throws if Value falls outside
                // Minimum..Maximum.
                this.trackBarRereadDelay.Minimum = codeRereadingDelayParameter.Min;
                this.trackBarRereadDelay.Maximum = codeRereadingDelayParameter.Max;
                this.trackBarRereadDelay.Value = codeRereadingDelayParameter.Value;
                this.trackBarRereadDelay.SmallChange = codeRereadingDelayParameter.Step;
                // Page keys move five steps; for example, Step 10 gives SmallChange 10 and
                // LargeChange 50.
                this.trackBarRereadDelay.LargeChange = 5 * (codeRereadingDelayParameter.Step);

                // Formatted as the parameter's value string, a space, then its unit. The slider's
                // own ValueChanged handler later shows only the bare number until the change is
                // committed.
                this.textBoxRereadDelayVal.Text =
                    codeRereadingDelayParameter.ValueString + " " + codeRereadingDelayParameter.Unit;

                // The min and max labels show raw integers, without the unit.
                this.labelRereadDelayMin.Text = codeRereadingDelayParameter.Min.ToString();

                this.labelRereadDelayMax.Text = codeRereadingDelayParameter.Max.ToString();
                codeRereadingDelayParameter.ValueChanged +=
                    new ParameterValueChangedHandler(
                    codeRereadingDelayParameter_ValueChanged);

            }
            // Extra processing for rescan delay dialog

            rescanDelayParameter = (IntegerParameter)mManager.
                SetupContainer.MainSetup.ContentDataObjects
                [rescanDelayPathId];

            // Same handling as the re-read delay, applied to the rescan controls.
            mContentParameters.Add(rescanDelayParameter);
            if (rescanDelayParameter == null)
            {
                this.trackBarRescanDelay.Visible = false;
                this.labelRescanDelay.Visible = false;
                this.textBoxRescandelayVal.Visible = false;
                this.labelRescanDelayMin.Visible = false;
                this.labelRescanDelayMax.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, DebugLevel.TRACE_LEVEL_WARNING,
                    "code rereading delay parameter not present for Setup");
            }
            else
            {
                this.trackBarRescanDelay.Visible = true;
                this.labelRescanDelay.Visible = true;
                this.textBoxRescandelayVal.Visible = true;
                this.labelRescanDelayMin.Visible = true;
                this.labelRescanDelayMax.Visible = true;
                this.trackBarRescanDelay.Minimum = rescanDelayParameter.Min;
                this.trackBarRescanDelay.Maximum = rescanDelayParameter.Max;
                this.trackBarRescanDelay.Value = rescanDelayParameter.Value;
                this.trackBarRescanDelay.SmallChange = rescanDelayParameter.Step;
                this.trackBarRescanDelay.LargeChange = 5 * (rescanDelayParameter.Step);

                this.textBoxRescandelayVal.Text =
                    rescanDelayParameter.ValueString + " " + rescanDelayParameter.Unit;

                this.labelRescanDelayMin.Text = rescanDelayParameter.Min.ToString();

                this.labelRescanDelayMax.Text = rescanDelayParameter.Max.ToString();

                rescanDelayParameter.ValueChanged +=
                    new ParameterValueChangedHandler(
                    rescanDelayParameter_ValueChanged);

            }


            // Must run after all four lookups, because it walks the list filled above.
            SubscribeDependentParams();

        }

        /// <summary>
        /// Subscribes paramToSubscribe_ValueChanged to every parameter that any bound parameter's
        /// Show or State expression depends on, then applies the current visibility and enabled
        /// state once.
        /// </summary>
        private void SubscribeDependentParams()
        {
            ContentParameterCollection dependsOnParams;

            // Null entries stand for settings missing from the setup, so they have no expressions
            // to inspect.
            foreach (ContentParameter cParam in mContentParameters)
            {
                if (cParam != null)
                {
                    dependsOnParams =
                        new ContentParameterCollection();

                    // Show and State dependencies are collected into one collection per parameter,
                    // so a parameter named in both expressions is passed to ExpressionDependsOn
                    // twice.
                    mManager.ExpressionDependsOn(cParam.Show, cParam, dependsOnParams);
                    mManager.ExpressionDependsOn(cParam.State, cParam, dependsOnParams);

                    // Iterates a copy of the collection, so the loop does not walk the collection
                    // directly while handlers are attached.
                    foreach(ContentParameter cp in dependsOnParams.ToArray())
                    {
                        if ( cp != null )
                        {   
                            // show and state depends on someParameterValue
                            cp.ValueChanged +=
                                new ParameterValueChangedHandler(
                                paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Applies Show and State right away so the controls match the setup before any
            // dependency changes; this does nothing while the dialog is hidden, and VisibleChanged
            // repeats the call when it is shown.
            paramToSubscribe_ValueChanged(this,
                new ParameterValueChangedEventArgs(false));

        }

        /// <summary>
        /// UnInitialize dialog
        /// Remove parameters add to parameter manager
        /// </summary>
        public void UnInit()
        {
            // Each removal uses a new delegate; it still detaches the handler Init added, because
            // delegates compare equal by target and method.
            if (codeTwiceParameter != null)
            {
                codeTwiceParameter.ValueChanged -= new ParameterValueChangedHandler(
                    codeTwiceParameter_ValueChanged);
            }
            if ( codeRereadingDelayParameter != null )
            {
                codeRereadingDelayParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    codeRereadingDelayParameter_ValueChanged);
            }
            if ( rescanDelayParameter != null )
            {
                rescanDelayParameter.ValueChanged -=
                    new ParameterValueChangedHandler(
                    rescanDelayParameter_ValueChanged);
            }
            if (enableImageTransferParameter != null)
            {
                enableImageTransferParameter.ValueChanged -= new ParameterValueChangedHandler(
                    enableImageTransferParameter_ValueChanged);
            }

            // Recomputes the dependency sets instead of storing them, so it removes the right
            // handlers only while Show and State still name the same parameters as at Init.
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Mirror image of SubscribeDependentParams: it rebuilds each dependency set from
        /// mContentParameters and detaches paramToSubscribe_ValueChanged from each entry.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection dependsOnParams;

            foreach (ContentParameter cParam in mContentParameters)
            {
                if (cParam != null)
                {
                    dependsOnParams =
                        new ContentParameterCollection();

                    // Same two calls as at subscription, so the same parameters are found.
                    mManager.ExpressionDependsOn(cParam.Show, cParam, dependsOnParams);
                    mManager.ExpressionDependsOn(cParam.State, cParam, dependsOnParams);

                    foreach (ContentParameter cp in dependsOnParams.ToArray())
                    {
                        if (cp != null)
                        {   
                            // show and state depends on someParameterValue
                            cp.ValueChanged -=
                                new ParameterValueChangedHandler(
                                paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
        #endregion Public Functions
		#region Event Handlers

        /// <summary>
        /// Empty handler; both the dialog's and panelBack's Layout events are wired to it.
        /// </summary>
        private void panelBack_Layout(object sender,
            System.Windows.Forms.LayoutEventArgs e)
        {


        }
		
        #endregion
        #region Properties

        /// <summary>
        /// Pointer to the Manager.
        /// </summary>
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            // Returns the manager stored by the setter.
            get
            {
                return mManager;
            }
            set
            {
                // Replacing a manager detaches from the old one before attaching to the new one,
                // so no handler stays on the old setup's parameters.
                if ( value != null )
                {
                    if ( mManager != null ) UnInit();
                    mManager = value;
                    // Without a setup container there are no parameters to look up, so the
                    // controls keep whatever state they had.
                    if ( mManager.SetupContainer != null ) Init();
           
                }
                else
                {
                    // Assigning null detaches the handlers but does not run Init again.
                    if ( mManager != null ) 
                    {
                        UnInit();
                    }
                }
            }
        }

        #endregion Properties

        #region private Event Handlers

        /// <summary>
        /// Pushes a parameter change into the slider and the formatted text; this fires the
        /// slider's ValueChanged, which briefly writes the bare number before the next line
        /// replaces it.
        /// </summary>
        private void codeRereadingDelayParameter_ValueChanged(object sender,
               ParameterValueChangedEventArgs e)
        {
            trackBarRereadDelay.Value = codeRereadingDelayParameter.Value;

            textBoxRereadDelayVal.Text
                = codeRereadingDelayParameter.ValueString + " " +
                codeRereadingDelayParameter.Unit;
        }

        private void codeTwiceParameter_ValueChanged(object sender,
            ParameterValueChangedEventArgs e)
        {
            // Updates the check box only while the dialog is visible; VisibleChanged copies the
            // value again when the dialog is shown.
            if (this.Visible)
            {
                this.checkBoxCodeTwice.Checked = codeTwiceParameter.Value;
            }
        }
        
        /// <summary>
        /// Same as the re-read handler, for the rescan slider and its text box.
        /// </summary>
        private void rescanDelayParameter_ValueChanged
            (object sender, ParameterValueChangedEventArgs e)
        {
            trackBarRescanDelay.Value = rescanDelayParameter.Value;

            textBoxRescandelayVal.Text
                = rescanDelayParameter.ValueString + " " +
                rescanDelayParameter.Unit;
        }

        /// <summary>
        /// Runs on every slider move, including drags, and only shows the number; the parameter
        /// itself is written on key-up, mouse-up or wheel.
        /// </summary>
        private void trackBarRereadDelay_ValueChanged(object sender,
            System.EventArgs e)
        {
            textBoxRereadDelayVal.Text = trackBarRereadDelay.Value.ToString();
        }

        /// <summary>
        /// Commits the slider value to the parameter after arrow or page keys, then shows the
        /// parameter's own formatted text with its unit.
        /// </summary>
        private void trackBarRereadDelay_KeyUp(object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            codeRereadingDelayParameter.Value = trackBarRereadDelay.Value;

            textBoxRereadDelayVal.Text
                = codeRereadingDelayParameter.ValueString + " " +
                codeRereadingDelayParameter.Unit;
        }

        /// <summary>
        /// Commits after a click or drag ends, so a drag writes the parameter once rather than at
        /// each intermediate position.
        /// </summary>
        private void trackBarRereadDelay_MouseUp(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            codeRereadingDelayParameter.Value = trackBarRereadDelay.Value;

            textBoxRereadDelayVal.Text
                = codeRereadingDelayParameter.ValueString + " " +
                codeRereadingDelayParameter.Unit;
        }

        private void trackBarRereadDelay_MouseWheel(object sender, MouseEventArgs e)
        {
            // Posts the mouse-up handler instead of calling it, so it reads Value only after the
            // wheel has moved the slider.
            BeginInvoke(new MouseEventHandler(trackBarRereadDelay_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Number-only preview for the rescan slider, like trackBarRereadDelay_ValueChanged.
        /// </summary>
        private void trackBarRescanDelay_ValueChanged(object sender,
            System.EventArgs e)
        {
            textBoxRescandelayVal.Text = trackBarRescanDelay.Value.ToString();
        }

        /// <summary>
        /// Commits the rescan value after keyboard changes and shows the formatted result.
        /// </summary>
        private void trackBarRescanDelay_KeyUp(object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            rescanDelayParameter.Value = trackBarRescanDelay.Value;

            textBoxRescandelayVal.Text
                = rescanDelayParameter.ValueString + " " +
                rescanDelayParameter.Unit;
        }

        /// <summary>
        /// Commits the rescan value after a mouse release.
        /// </summary>
        private void trackBarRescanDelay_MouseUp(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            rescanDelayParameter.Value = trackBarRescanDelay.Value;

            textBoxRescandelayVal.Text
                = rescanDelayParameter.ValueString + " " +
                rescanDelayParameter.Unit;
        }

        // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
        private void trackBarRescanDelay_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarRescanDelay_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Also raised when code sets Checked from the parameter, which then writes the same value
        /// back.
        /// </summary>
        private void checkBoxCodeTwice_CheckedChanged(object sender,
            System.EventArgs e)
        {
            codeTwiceParameter.Value = this.checkBoxCodeTwice.Checked;
        }

        /// <summary>
        /// Re-evaluates each bound parameter's Show and State expressions and applies them to that
        /// parameter's controls; skipped while hidden.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender,
            ParameterValueChangedEventArgs e)
        {
            // Changes made while the dialog is hidden are applied by VisibleChanged when it is
            // shown again.
            if (!this.Visible) return;

            if (codeTwiceParameter != null)
            {
                this.checkBoxCodeTwice.Visible = mManager.EvaluateExpression(codeTwiceParameter.Show, codeTwiceParameter);

                this.checkBoxCodeTwice.Enabled = mManager.EvaluateExpression(codeTwiceParameter.State, codeTwiceParameter);
            }


            if (enableImageTransferParameter != null)
            {
                this.checkBoxEnableImageTransfer.Visible = mManager.EvaluateExpression(enableImageTransferParameter.Show, enableImageTransferParameter);

                this.checkBoxEnableImageTransfer.Enabled = mManager.EvaluateExpression(enableImageTransferParameter.State, enableImageTransferParameter);
            }

            if (rescanDelayParameter != null)
            {
                // One Show result is assigned to all five rescan controls, so the slider, caption,
                // limits and value box appear and disappear together.
                this.trackBarRescanDelay.Visible =
                    this.labelRescanDelay.Visible =
                    this.labelRescanDelayMin.Visible =
                    this.labelRescanDelayMax.Visible =
                    this.textBoxRescandelayVal.Visible =
                    mManager.EvaluateExpression(
                    rescanDelayParameter.Show, rescanDelayParameter);

                this.trackBarRescanDelay.Enabled =
                    this.labelRescanDelay.Enabled =
                    this.labelRescanDelayMin.Enabled =
                    this.labelRescanDelayMax.Enabled =
                    this.textBoxRescandelayVal.Enabled =
                    mManager.EvaluateExpression(
                    rescanDelayParameter.State, rescanDelayParameter);
            }

            if (codeRereadingDelayParameter != null)
            {
                this.trackBarRereadDelay.Visible =
                    this.labelRereadDelay.Visible =
                    this.labelRereadDelayMin.Visible =
                    this.labelRereadDelayMax.Visible =
                    this.textBoxRereadDelayVal.Visible =
                    mManager.EvaluateExpression(
                    codeRereadingDelayParameter.Show, codeRereadingDelayParameter);

                this.trackBarRereadDelay.Enabled =
                    this.labelRereadDelay.Enabled =
                    this.labelRereadDelayMin.Enabled =
                    this.labelRereadDelayMax.Enabled =
                    this.textBoxRereadDelayVal.Enabled =
                    mManager.EvaluateExpression(
                    codeRereadingDelayParameter.State, codeRereadingDelayParameter);
            }
        }

        /// <summary>
        /// Resynchronizes on becoming visible, making up for the updates
        /// codeTwiceParameter_ValueChanged and paramToSubscribe_ValueChanged skip while the dialog
        /// is hidden.
        /// </summary>
        private void PresentationModeDialog_VisibleChanged(object sender,
            System.EventArgs e)
        {
            if ( this.Visible )
            {
                if ( codeTwiceParameter != null )
                {
                    this.checkBoxCodeTwice.Checked = codeTwiceParameter.Value;
                }
                // Reapplies Show and State, which may have changed while the dialog was hidden.
                paramToSubscribe_ValueChanged(this,
                    new ParameterValueChangedEventArgs(false));

            }
        }

        /// <summary>
        /// Unlike the code-twice handler, updates the check box whether or not the dialog is
        /// visible.
        /// </summary>
        private void enableImageTransferParameter_ValueChanged(object sender,
            ParameterValueChangedEventArgs e)
        {
            this.checkBoxEnableImageTransfer.Checked = enableImageTransferParameter.Value;
        }

        /// <summary>
        /// Writes the check box state to the image-transfer parameter; this also runs when Init or
        /// the parameter handler sets Checked.
        /// </summary>
        private void checkBoxEnableImageTransfer_CheckedChanged(object sender,
            System.EventArgs e)
        {
            enableImageTransferParameter.Value = this.checkBoxEnableImageTransfer.Checked;
        }
        
        #endregion Private Event Handlers

        #region Private Variables
        
        /// <summary>
        /// Parameter references set by Init; each is null when its path was not found in the
        /// current setup.
        /// </summary>
        BooleanParameter enableImageTransferParameter;
        BooleanParameter presentationModeParameter;
        BooleanParameter codeTwiceParameter;
        IntegerParameter codeRereadingDelayParameter;
        IntegerParameter rescanDelayParameter;
        
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.GroupBox groupBoxPresentation;
        private System.Windows.Forms.TrackBar trackBarRereadDelay;
        private System.Windows.Forms.CheckBox checkBoxCodeTwice;
        private System.Windows.Forms.Label labelRereadDelay;
        private System.Windows.Forms.Label labelRescanDelay;
        private System.Windows.Forms.TrackBar trackBarRescanDelay;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Label labelRescanDelayMin;
        private System.Windows.Forms.Label labelRereadDelayMin;
        private System.Windows.Forms.TextBox textBoxRereadDelayVal;
        private System.Windows.Forms.TextBox textBoxRescandelayVal;
        private System.Windows.Forms.Label labelRescanDelayMax;
        private System.Windows.Forms.Label labelRereadDelayMax;
        private System.Windows.Forms.CheckBox checkBoxEnableImageTransfer;
        private System.Windows.Forms.Panel panelBack;

        /// <summary>
        /// Lookup keys into the main setup's ContentDataObjects; each must name a parameter of the
        /// type Init casts to.
        /// </summary>
        private string enableImageTransferPathId =
            @"/Communication/Presentation mode image transfer";
	   
        private string presentationModePathId =
            @"/Communication/Interfaces/Input/Presentation mode";

        private string codeTwicePathId =
            @"/Communication/Interfaces/Output/Never read same code twice in a row";
        
        private string codeRereadingDelayPathId =
            @"/Communication/Interfaces/Output/Code rereading delay [ms]";
        
        private string rescanDelayPathId =
            @"/Communication/Interfaces/Output/Rescan delay [ms]";
 
        /// <summary>
        /// The manager whose setup supplies the parameters and evaluates the Show and State
        /// expressions.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion Private Variables

    }
}
