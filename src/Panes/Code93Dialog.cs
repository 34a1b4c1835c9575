/*
 * A settings pane that binds three setup parameters to controls: a Boolean "Any" flag to a
 * checkbox, and a minimum and a maximum integer code size to two sliders. Assigning a non-null
 * Manager whose SetupContainer exists runs Init, which looks up each parameter by its path in the
 * main setup, hides controls whose parameter is absent, and sizes the sliders from the parameter's
 * Min, Max and Step. Values flow both ways: parameter ValueChanged events update the controls, and
 * the controls write back on key-up, mouse-up, mouse-wheel or a checkbox change. Each parameter's
 * Show and State expressions, evaluated by the manager, decide whether its slider group is visible
 * and enabled. These are re-evaluated when any parameter they depend on changes and whenever the
 * pane becomes visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for Code93Dialog.
	/// </summary>
	public class Code93Dialog : PaneDialogBase
	{
        #region private members

        /// <summary>
        /// Set by Init from the setup's content objects. They stay null when the lookup finds
        /// nothing, and later handlers test them for null before use.
        /// </summary>
        private IntegerParameter codeSizeMinParameter = null;
        private IntegerParameter codeSizeMaxParameter = null;
        private BooleanParameter anyParameter = null;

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
        private System.Windows.Forms.Panel panelBack;

        /// <summary>
        /// Assigned only through the Manager property. Init, the Show/State evaluation and the
        /// dependency lookups all go through it.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// Keys into MainSetup.ContentDataObjects. Init treats a null result for a key as a missing
        /// parameter and hides the matching controls.
        /// </summary>
        private string codeSizeMinPathId = "/1D Barcode/Decoder/Code 93/Code size min";
        private string codeSizeMaxPathId = "/1D Barcode/Decoder/Code 93/Code size max";
        private string anyPathId = "/1D Barcode/Decoder/Code 93/Any";
        
		/// <summary>
		/// InitializeComponent never assigns this, so the null check in Dispose is what keeps
		/// disposal from failing.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
        
		#region constructor/destructor

        /// <summary>
        /// Only builds the controls. No parameter is bound until the Manager property is set.
        /// </summary>
        public Code93Dialog()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Overwrites the designer's placeholder texts with localized strings for the group box,
		/// the checkbox and the two slider captions.
		/// </summary>
		public override void SetLanguage()
		{
            groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
		}

		/// <summary>
		/// Disposes the designer container when disposing is true and then defers to the base
		/// class. Parameter subscriptions are released by UnInit, not here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

		/// <summary>
		/// Builds the control tree and wires the slider, checkbox and visibility events. The range
		/// labels and value boxes start empty until Init fills them, and the value boxes are
		/// read-only, so the sliders are the only numeric input.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Code93Dialog));
            this.panelBack = new System.Windows.Forms.Panel();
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
            this.panelBack.Controls.Add(this.panelCodeSize);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(450, 263);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelCodeSize
            // 
            this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
            this.panelCodeSize.Location = new System.Drawing.Point(24, 24);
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
            // Code93Dialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "Code93Dialog";
            this.Size = new System.Drawing.Size(450, 295);
            this.VisibleChanged += new System.EventHandler(this.Code93Dialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Initialize controls
        /// </summary>
        public void Init()
        {
            // Clearing first means a second Init, after a new manager is assigned, works from this
            // call's parameters only.
            mContentParameters.Clear();
            // Set true as soon as any of the three parameters is found. The whole code size panel
            // is hidden only if none exists.
            bool codeSizeVisible = false;
            
            // any
	        this.anyParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[anyPathId];
            // Added even when null. SubscribeDependentParams and UnSubscribeDependentParams skip
            // null entries.
            mContentParameters.Add(anyParameter);
            if (anyParameter == null)
            {
                this.checkBoxAny.Visible = false;
                Debug.print(this, Debug.LevelId.Conflict, "Code128 Any parameter not present for Setup");
            }
            else
            {
                this.checkBoxAny.Visible = true;
                codeSizeVisible = true;
                // Setting Checked can raise CheckedChanged, which writes the same value back. This
                // works because anyParameter is already assigned at this point.
                this.checkBoxAny.Checked = anyParameter.Value;
                anyParameter.ValueChanged +=new ParameterValueChangedHandler(anyParameter_ValueChanged);
            }

            // code size min
            this.codeSizeMinParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeSizeMinPathId];
            mContentParameters.Add(codeSizeMinParameter);
            if (codeSizeMinParameter == null)
            {
                this.trackBarCodeSizeMin.Visible = false;
                this.labelCodeSizeMin.Visible = false;
                this.labelCodeSizeMinMin.Visible = false;
                this.labelCodeSizeMinMax.Visible = false;
                this.textBoxCodeSizeMinVal.Visible = false;

                Debug.print(this, Debug.LevelId.Conflict, "Code128 codesizemin parameter not present for Setup");
            }
            else
            {
                this.trackBarCodeSizeMin.Visible = true;
                this.labelCodeSizeMin.Visible = true;
                this.labelCodeSizeMinMin.Visible = true;
                this.labelCodeSizeMinMax.Visible = true;
                this.textBoxCodeSizeMinVal.Visible = true;

                codeSizeVisible = true;

                // Minimum and Maximum are set before Value so the parameter's value falls inside
                // the slider's range when assigned. For example, Min 1, Max 50 and Step 1 give
                // SmallChange 1 and LargeChange 5, so an arrow key moves by 1 and Page Up moves by
                // 5.
                this.trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
                this.trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
                this.trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
                this.trackBarCodeSizeMin.LargeChange = 5 * codeSizeMinParameter.Step;
                // Assigning Value raises the slider's ValueChanged, which fills the text box with
                // the number. The next lines then replace that text with the parameter's own
                // ValueString.
                this.trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
                this.labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
                this.labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();
                this.textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;

                // Subscribed only after the controls are configured, so a parameter change cannot
                // reach a slider whose range is not yet set.
                codeSizeMinParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
            }

            // code size max
            this.codeSizeMaxParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeSizeMaxPathId];
            mContentParameters.Add(codeSizeMaxParameter);
            if (codeSizeMaxParameter == null)
            {
                this.trackBarCodeSizeMax.Visible = false;
                this.labelCodeSizeMax.Visible = false;
                this.labelCodeSizeMaxMin.Visible = false;
                this.labelCodeSizeMaxMax.Visible = false;
                this.textBoxCodeSizeMaxVal.Visible = false;
                Debug.print(this, Debug.LevelId.Conflict, "Code128 codesizemax parameter not present for Setup");
            }
            else
            {
                this.trackBarCodeSizeMax.Visible = true;
                this.labelCodeSizeMax.Visible = true;
                this.labelCodeSizeMaxMin.Visible = true;
                this.labelCodeSizeMaxMax.Visible = true;
                this.textBoxCodeSizeMaxVal.Visible = true;
                codeSizeVisible = true;

                this.trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
                this.trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
                this.trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
                this.trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
                this.trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
                this.labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
                this.labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();
                this.textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;

                codeSizeMaxParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);

            }
            // codeSizeVisible also becomes true when only the Any parameter exists, so the panel
            // then shows just the checkbox.
            this.panelCodeSize.Visible = codeSizeVisible;

            // subscribe Show and State for each parameter used in Show and State properties
            SubscribeDependentParams();
        }

        // --------------------------------------------------------------------
        /// <summary>
        /// Subscribe all ValueChanged events needed for the Show and Enable properties
        /// to work.
        /// </summary>
        // --------------------------------------------------------------------
        private void SubscribeDependentParams()
        {
            // For each bound parameter, asks the manager which parameters its Show and State
            // expressions depend on, and collects them into a fresh collection. Each dependency
            // then routes its changes to paramToSubscribe_ValueChanged. A final direct call
            // applies the current visibility and enablement once, without waiting for a change.
            ContentParameterCollection dependentParameters;
            foreach (ContentParameter param in this.mContentParameters)
            {
                if (param != null)
                {
                    dependentParameters = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show, param, dependentParameters);
                    mManager.ExpressionDependsOn(param.State, param, dependentParameters);

                    foreach (ContentParameter dependentParam in dependentParameters.ToArray())
                    {
                        if (dependentParam != null)
                        {
                            dependentParam.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // to make visible/enable right
            this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }


        /// <summary>
        /// UnInitialize controls
        /// </summary>
        public void UnInit()
        {
            // Removing a newly constructed delegate works because delegates compare equal when
            // their target and method match.
            if (this.anyParameter != null)
                this.anyParameter.ValueChanged -= new ParameterValueChangedHandler(anyParameter_ValueChanged);

            if (this.codeSizeMinParameter != null)
                this.codeSizeMinParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);

            if (this.codeSizeMaxParameter != null)
                this.codeSizeMaxParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);

            // Must run before mContentParameters is cleared. It rebuilds the dependency lists from
            // that collection to know which handlers to detach.
            UnSubscribeDependentParams();
        }
        // --------------------------------------------------------------------
        /// <summary>
        /// UnSubscribe all ValueChanged events needed for the Show and Enable properties
        /// to work.
        /// </summary>
        // --------------------------------------------------------------------
        private void UnSubscribeDependentParams()
        {
            // Mirrors SubscribeDependentParams step for step. It relies on ExpressionDependsOn
            // returning the same dependencies it returned at subscribe time.
            ContentParameterCollection dependentParameters;
            foreach (ContentParameter param in this.mContentParameters)
            {
                if (param != null)
                {
                    dependentParameters = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show, param, dependentParameters);
                    mManager.ExpressionDependsOn(param.State, param, dependentParameters);
                    
                    foreach (ContentParameter dependentParam in dependentParameters.ToArray())
                    {
                        if (dependentParam != null)
                        {
                            dependentParam.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Driven by the State expression. It greys out the minimum slider group while leaving it
        /// on screen.
        /// </summary>
        private void EnableCodeSizeTrackBarMin(bool enable)
        {
            this.labelCodeSizeMin.Enabled = enable;
            this.trackBarCodeSizeMin.Enabled = enable;
            this.labelCodeSizeMinMin.Enabled = enable;
            this.labelCodeSizeMinMax.Enabled = enable;
            this.textBoxCodeSizeMinVal.Enabled = enable;
        }

        private void EnableCodeSizeTrackBarMax(bool enable)
        {
            this.labelCodeSizeMax.Enabled = enable;
            this.trackBarCodeSizeMax.Enabled = enable;
            this.labelCodeSizeMaxMin.Enabled = enable;
            this.labelCodeSizeMaxMax.Enabled = enable;
            this.textBoxCodeSizeMaxVal.Enabled = enable;
        }

        /// <summary>
        /// Driven by the Show expression. It hides or shows the minimum slider group as a whole,
        /// independent of whether that group is enabled.
        /// </summary>
        private void EnableCodeSizeTrackBarMinVisibility(bool enable)
        {
            this.labelCodeSizeMin.Visible = enable;
            this.trackBarCodeSizeMin.Visible = enable;
            this.labelCodeSizeMinMin.Visible = enable;
            this.labelCodeSizeMinMax.Visible = enable;
            this.textBoxCodeSizeMinVal.Visible = enable;
        }

        private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
        {
            this.labelCodeSizeMax.Visible = enable;
            this.trackBarCodeSizeMax.Visible = enable;
            this.labelCodeSizeMaxMin.Visible = enable;
            this.labelCodeSizeMaxMax.Visible = enable;
            this.textBoxCodeSizeMaxVal.Visible = enable;
        }


        #region Properties

        /// <summary>
        /// Wired to panelBack's Layout event in InitializeComponent, but it performs no work.
        /// </summary>
        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Gets and sets associated manager
        /// </summary>
        public override ManagerBase Manager
        {
            // Returns whatever manager was last assigned; a later null assignment does not clear
            // it.
            get
            {
                return this.mManager;
            }
            // A non-null value is stored, but Init runs only when it has a SetupContainer. A null
            // value triggers UnInit only if a manager was stored before, and the old manager stays
            // in mManager afterwards.
            set
            {
                if (value != null)
                {
                    this.mManager = value;

                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else
                {
                    if (mManager != null)
                    {
                        UnInit();
                    }
                }
            }
        }

        #endregion

        #region Event processing
        /// <summary>
        /// Skipped while the pane is hidden. Code93Dialog_VisibleChanged copies the value into the
        /// checkbox when the pane is shown again.
        /// </summary>
        private void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.Visible)
            {
                // This can raise CheckedChanged, which writes the same value back to the
                // parameter.
                this.checkBoxAny.Checked = anyParameter.Value;
            }
        }

        /// <summary>
        /// Unlike the Any handler, this runs even while the pane is hidden, so the sliders stay
        /// current. It assumes the new value lies within the slider's Minimum and Maximum set in
        /// Init.
        /// </summary>
        private void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarCodeSizeMin.Value = this.codeSizeMinParameter.Value;
            this.textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
        }

        private void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarCodeSizeMax.Value = this.codeSizeMaxParameter.Value;
            this.textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
        }

        /// <summary>
        /// Runs for every change of Checked, including ones made in code from Init, the parameter
        /// handler or VisibleChanged.
        /// </summary>
        private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
        {
            anyParameter.Value = checkBoxAny.Checked;
        }

        /// <summary>
        /// The parameter is written on key release rather than in ValueChanged. Holding an arrow
        /// key therefore updates only the text box until the key is released.
        /// </summary>
        private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.codeSizeMinParameter.Value = this.trackBarCodeSizeMin.Value;
        }

        /// <summary>
        /// During a drag, ValueChanged updates only the text box. The parameter receives the single
        /// final value when the mouse is released.
        /// </summary>
        private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.codeSizeMinParameter.Value = this.trackBarCodeSizeMin.Value;
        }

        private void trackBarCodeSizeMin_MouseWheel(object sender, MouseEventArgs e)
        {
            // Posting the mouse-up handler through BeginInvoke defers the write until the wheel's
            // own handling has finished, as for the maximum slider.
            BeginInvoke(new MouseEventHandler(trackBarCodeSizeMin_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Same deferred-write pattern as the minimum slider, applied to codeSizeMaxParameter.
        /// </summary>
        private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.codeSizeMaxParameter.Value = this.trackBarCodeSizeMax.Value;
        }

        /// <summary>
        /// Reads the slider's value at release, so intermediate drag positions never reach the
        /// parameter.
        /// </summary>
        private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.codeSizeMaxParameter.Value = this.trackBarCodeSizeMax.Value;
        }

        // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
        private void trackBarCodeSizeMax_MouseWheel(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MouseEventHandler(trackBarCodeSizeMax_MouseUp), new object[] { sender, e });
        }

        /// <summary>
        /// Only mirrors the slider position into the read-only text box. The parameter is written
        /// by the key, mouse and wheel handlers instead.
        /// </summary>
        private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
        {
            this.textBoxCodeSizeMinVal.Text = this.trackBarCodeSizeMin.Value.ToString();
        }

        /// <summary>
        /// For example, dragging the maximum slider to 30 shows "30" here at once. The parameter
        /// stays unchanged until the mouse is released.
        /// </summary>
        private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
        {
            this.textBoxCodeSizeMaxVal.Text = this.trackBarCodeSizeMax.Value.ToString();
        }

        /// <summary>
        /// The sender and event arguments are ignored, so callers pass synthetic arguments. For
        /// each bound slider, it evaluates Show for visibility and then State for enablement. The
        /// Any checkbox is not affected by these expressions.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Evaluation is skipped while the pane is hidden. Code93Dialog_VisibleChanged calls
            // this method again once the pane becomes visible.
            if (!this.Visible)
                return;

            if (this.codeSizeMinParameter != null)
            {
                this.EnableCodeSizeTrackBarMinVisibility(this.mManager.EvaluateExpression(this.codeSizeMinParameter.Show, this.codeSizeMinParameter));
                this.EnableCodeSizeTrackBarMin(this.mManager.EvaluateExpression(this.codeSizeMinParameter.State, this.codeSizeMinParameter));
            }
            if (this.codeSizeMaxParameter != null)
            {
                this.EnableCodeSizeTrackBarMaxVisibility(this.mManager.EvaluateExpression(this.codeSizeMaxParameter.Show, this.codeSizeMaxParameter));
                this.EnableCodeSizeTrackBarMax(this.mManager.EvaluateExpression(this.codeSizeMaxParameter.State, this.codeSizeMaxParameter));
            }
        }

        /// <summary>
        /// On becoming visible, this catches up on what was skipped while hidden: the checkbox
        /// value and the Show/State evaluation. Slider values need no resync because their handlers
        /// also run while the pane is hidden.
        /// </summary>
        private void Code93Dialog_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                if (this.anyParameter != null)
                {
                    this.checkBoxAny.Checked = this.anyParameter.Value;
                }
                this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }
        #endregion
    }
}
