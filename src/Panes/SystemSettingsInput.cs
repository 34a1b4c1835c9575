/*
 * A WinForms user control that binds seven on/off settings to BooleanParameter objects looked up
 * by path in the manager's main setup: three actions for an input line, three for a three-second
 * button press, and a disable-button flag. Init must be called with a manager before the check
 * boxes do anything. It resolves each path, copies the value into its check box and subscribes to
 * changes in both directions: CheckedChanged writes the parameter, and ValueChanged writes the
 * check box. Visibility and enabled state come from each parameter's Show and State expressions,
 * which are evaluated again whenever a parameter they depend on changes. UnInit removes every
 * subscription that Init added.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Settings pane for input line and button press actions.
	/// </summary>
	public class SystemSettingsInput : System.Windows.Forms.UserControl
	{
		#region Attributes
        /// <summary>
        /// The bound parameters stay null until Init runs, and they remain null afterwards if their
        /// path is absent from the setup; every handler that reads them checks for null first.
        /// </summary>
        BooleanParameter il2TrainCodeParameter = null;
        BooleanParameter il2OptBrightnessParameter = null;
        BooleanParameter il2SetMatchStringParameter = null;
        BooleanParameter tsTrainCodeParameter = null;
        BooleanParameter tsOptBrightnessParameter = null;
        BooleanParameter tsSetMatchStringParameter = null;
        BooleanParameter disableButtonParameter = null;		


		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenuNone;
		private System.Windows.Forms.GroupBox groupBoxBack;
        /// <summary>
        /// Container owning imageList1, so that Dispose releases it along with the control.
        /// </summary>
        System.ComponentModel.IContainer components;
        #endregion

        #region Member Variables   
        /// <summary>
        /// Manager set by Init; it supplies the setup lookup, expression evaluation and dependency
        /// discovery used throughout.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
        /// <summary>
        /// Keys into MainSetup.ContentDataObjects, one per bound parameter; the "3-second button
        /// press" paths feed the TS check boxes and the "Input 1" paths feed the other group.
        /// </summary>
        string il2TrainCodePathId = "/Communication/Interfaces/Input/Input 1/Train code";
        string il2OptBrightnessPathId = "/Communication/Interfaces/Input/Input 1/Optimize brightness";
        string il2SetMatchStringPathId = "/Communication/Interfaces/Input/Input 1/Set match string";
        string tsTrainCodePathId = "/Communication/Interfaces/Input/3-second button press/Train code";
        string tsOptBrightnessPathId = "/Communication/Interfaces/Input/3-second button press/Optimize brightness";
        string tsSetMatchStringPathId = "/Communication/Interfaces/Input/3-second button press/Set match string";
        string disableButtonPathId = "/Communication/Interfaces/Input/Disable button";
        private System.Windows.Forms.Panel panelInputLine2Action;
        private System.Windows.Forms.GroupBox groupBoxInputLine2Action;
        private System.Windows.Forms.CheckBox checkBoxTrainCode;
        private System.Windows.Forms.CheckBox checkBoxOptimizeBrightness;
        private System.Windows.Forms.Panel panelThreeSecondAction;
        private System.Windows.Forms.GroupBox groupBoxThreeSecondAction;
        private System.Windows.Forms.CheckBox checkBoxTSTrainCode;
        private System.Windows.Forms.CheckBox checkBoxTSOptBrightness;
        private System.Windows.Forms.CheckBox checkBoxTSSetMatchString;
        private System.Windows.Forms.CheckBox checkBoxDisableButton;
        private CheckBox checkBoxSetMatchString;
        /// <summary>
        /// Holds all seven lookup results in Init order, nulls included, so that Subscribe and
        /// UnSubscribe can walk the same list; consumers skip null entries.
        /// </summary>
        ArrayList mContentParameters = new ArrayList();
        #endregion

        #region public methods
		/// <summary>
		/// Only builds the controls; no parameter is bound until Init is called.
		/// </summary>
		public SystemSettingsInput()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Replaces the designer placeholder captions with localized strings by resource key; it
        /// can be called at any time because it touches only text, not values or subscriptions.
        /// </summary>
        public void SetLanguage()
        {
            groupBoxInputLine2Action.Text = UIResources.GetString("gbInputLine2Action");
            checkBoxTrainCode.Text = UIResources.GetString("cbIL2TrainCode");
            checkBoxOptimizeBrightness.Text = UIResources.GetString("cbIL2OptimizeBrightness");
            checkBoxSetMatchString.Text = UIResources.GetString("cbIL2SetMatchString");

            groupBoxThreeSecondAction.Text = UIResources.GetString("gbTSButtonPressAction");
            checkBoxTSTrainCode.Text = UIResources.GetString("cbTSTrainCode");
            checkBoxTSOptBrightness.Text = UIResources.GetString("cbTSOptimizeBrightness");
            checkBoxTSSetMatchString.Text = UIResources.GetString("cbTSSetMatchString");

            checkBoxDisableButton.Text = UIResources.GetString("cbDisableButton");
        }
		#endregion

        #region private methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are released only on an explicit dispose, not during finalization.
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
		/// Designer layout: two 200x96 group panels side by side under the disable-button check
		/// box, inside a 456x480 back panel; it also wires every CheckedChanged handler and the
		/// Layout handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxDisableButton = new System.Windows.Forms.CheckBox();
            this.panelThreeSecondAction = new System.Windows.Forms.Panel();
            this.groupBoxThreeSecondAction = new System.Windows.Forms.GroupBox();
            this.checkBoxTSSetMatchString = new System.Windows.Forms.CheckBox();
            this.checkBoxTSOptBrightness = new System.Windows.Forms.CheckBox();
            this.checkBoxTSTrainCode = new System.Windows.Forms.CheckBox();
            this.panelInputLine2Action = new System.Windows.Forms.Panel();
            this.groupBoxInputLine2Action = new System.Windows.Forms.GroupBox();
            this.checkBoxSetMatchString = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeBrightness = new System.Windows.Forms.CheckBox();
            this.checkBoxTrainCode = new System.Windows.Forms.CheckBox();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.panelBack.SuspendLayout();
            this.panelThreeSecondAction.SuspendLayout();
            this.groupBoxThreeSecondAction.SuspendLayout();
            this.panelInputLine2Action.SuspendLayout();
            this.groupBoxInputLine2Action.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxDisableButton);
            this.panelBack.Controls.Add(this.panelThreeSecondAction);
            this.panelBack.Controls.Add(this.panelInputLine2Action);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(456, 480);
            this.panelBack.TabIndex = 6;
            // 
            // checkBoxDisableButton
            // 
            this.checkBoxDisableButton.Location = new System.Drawing.Point(256, 16);
            this.checkBoxDisableButton.Name = "checkBoxDisableButton";
            this.checkBoxDisableButton.Size = new System.Drawing.Size(152, 24);
            this.checkBoxDisableButton.TabIndex = 9;
            this.checkBoxDisableButton.Text = "checkBoxDisableButton";
            this.checkBoxDisableButton.CheckedChanged += new System.EventHandler(this.checkBoxDisableButton_CheckedChanged);
            // 
            // panelThreeSecondAction
            // 
            this.panelThreeSecondAction.Controls.Add(this.groupBoxThreeSecondAction);
            this.panelThreeSecondAction.Location = new System.Drawing.Point(240, 56);
            this.panelThreeSecondAction.Name = "panelThreeSecondAction";
            this.panelThreeSecondAction.Size = new System.Drawing.Size(200, 96);
            this.panelThreeSecondAction.TabIndex = 8;
            // 
            // groupBoxThreeSecondAction
            // 
            this.groupBoxThreeSecondAction.Controls.Add(this.checkBoxTSSetMatchString);
            this.groupBoxThreeSecondAction.Controls.Add(this.checkBoxTSOptBrightness);
            this.groupBoxThreeSecondAction.Controls.Add(this.checkBoxTSTrainCode);
            this.groupBoxThreeSecondAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxThreeSecondAction.Location = new System.Drawing.Point(0, 0);
            this.groupBoxThreeSecondAction.Name = "groupBoxThreeSecondAction";
            this.groupBoxThreeSecondAction.Size = new System.Drawing.Size(200, 96);
            this.groupBoxThreeSecondAction.TabIndex = 0;
            this.groupBoxThreeSecondAction.TabStop = false;
            this.groupBoxThreeSecondAction.Text = "3 Second";
            // 
            // checkBoxTSSetMatchString
            // 
            this.checkBoxTSSetMatchString.Location = new System.Drawing.Point(16, 64);
            this.checkBoxTSSetMatchString.Name = "checkBoxTSSetMatchString";
            this.checkBoxTSSetMatchString.Size = new System.Drawing.Size(136, 24);
            this.checkBoxTSSetMatchString.TabIndex = 2;
            this.checkBoxTSSetMatchString.Text = "checkBox3";
            this.checkBoxTSSetMatchString.CheckedChanged += new System.EventHandler(this.checkBoxTSSetMatchString_CheckedChanged);
            // 
            // checkBoxTSOptBrightness
            // 
            this.checkBoxTSOptBrightness.Location = new System.Drawing.Point(16, 40);
            this.checkBoxTSOptBrightness.Name = "checkBoxTSOptBrightness";
            this.checkBoxTSOptBrightness.Size = new System.Drawing.Size(136, 24);
            this.checkBoxTSOptBrightness.TabIndex = 1;
            this.checkBoxTSOptBrightness.Text = "checkBox2";
            this.checkBoxTSOptBrightness.CheckedChanged += new System.EventHandler(this.checkBoxTSOptBrightness_CheckedChanged);
            // 
            // checkBoxTSTrainCode
            // 
            this.checkBoxTSTrainCode.Location = new System.Drawing.Point(16, 16);
            this.checkBoxTSTrainCode.Name = "checkBoxTSTrainCode";
            this.checkBoxTSTrainCode.Size = new System.Drawing.Size(136, 24);
            this.checkBoxTSTrainCode.TabIndex = 0;
            this.checkBoxTSTrainCode.Text = "checkBox1";
            this.checkBoxTSTrainCode.CheckedChanged += new System.EventHandler(this.checkBoxTSTrainCode_CheckedChanged);
            // 
            // panelInputLine2Action
            // 
            this.panelInputLine2Action.Controls.Add(this.groupBoxInputLine2Action);
            this.panelInputLine2Action.Location = new System.Drawing.Point(16, 56);
            this.panelInputLine2Action.Name = "panelInputLine2Action";
            this.panelInputLine2Action.Size = new System.Drawing.Size(200, 96);
            this.panelInputLine2Action.TabIndex = 7;
            // 
            // groupBoxInputLine2Action
            // 
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxSetMatchString);
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxOptimizeBrightness);
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxTrainCode);
            this.groupBoxInputLine2Action.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInputLine2Action.Location = new System.Drawing.Point(0, 0);
            this.groupBoxInputLine2Action.Name = "groupBoxInputLine2Action";
            this.groupBoxInputLine2Action.Size = new System.Drawing.Size(200, 96);
            this.groupBoxInputLine2Action.TabIndex = 0;
            this.groupBoxInputLine2Action.TabStop = false;
            this.groupBoxInputLine2Action.Text = "Line2";
            // 
            // checkBoxSetMatchString
            // 
            this.checkBoxSetMatchString.Location = new System.Drawing.Point(16, 64);
            this.checkBoxSetMatchString.Name = "checkBoxSetMatchString";
            this.checkBoxSetMatchString.Size = new System.Drawing.Size(128, 24);
            this.checkBoxSetMatchString.TabIndex = 2;
            this.checkBoxSetMatchString.Text = "SetMatchString";
            this.checkBoxSetMatchString.CheckedChanged += new System.EventHandler(this.checkBoxSetMatchString_CheckedChanged);
            // 
            // checkBoxOptimizeBrightness
            // 
            this.checkBoxOptimizeBrightness.Location = new System.Drawing.Point(16, 40);
            this.checkBoxOptimizeBrightness.Name = "checkBoxOptimizeBrightness";
            this.checkBoxOptimizeBrightness.Size = new System.Drawing.Size(128, 24);
            this.checkBoxOptimizeBrightness.TabIndex = 1;
            this.checkBoxOptimizeBrightness.Text = "OptimizeBrightness";
            this.checkBoxOptimizeBrightness.CheckedChanged += new System.EventHandler(this.checkBoxOptimizeBrightness_CheckedChanged);
            // 
            // checkBoxTrainCode
            // 
            this.checkBoxTrainCode.Location = new System.Drawing.Point(16, 16);
            this.checkBoxTrainCode.Name = "checkBoxTrainCode";
            this.checkBoxTrainCode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxTrainCode.TabIndex = 0;
            this.checkBoxTrainCode.Text = "TrainCode";
            this.checkBoxTrainCode.CheckedChanged += new System.EventHandler(this.checkBoxTrainCode_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxBack
            // 
            this.groupBoxBack.Location = new System.Drawing.Point(104, 32);
            this.groupBoxBack.Name = "groupBoxBack";
            this.groupBoxBack.TabIndex = 8;
            this.groupBoxBack.TabStop = false;
            // 
            // SystemSettingsInput
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemSettingsInput";
            this.Size = new System.Drawing.Size(456, 480);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SystemSettingsInput_Layout);
            this.panelBack.ResumeLayout(false);
            this.panelThreeSecondAction.ResumeLayout(false);
            this.groupBoxThreeSecondAction.ResumeLayout(false);
            this.panelInputLine2Action.ResumeLayout(false);
            this.groupBoxInputLine2Action.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Binds each check box to its parameter and decides which group panels show. Init clears
        /// mContentParameters but leaves earlier ValueChanged handlers in place, so a second Init
        /// without an UnInit between them stacks a second set of subscriptions.
        /// </summary>
        public void Init(Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
        {
            mContentParameters.Clear();

            this.mManager = manager;
            bool groupContainsPanelItem = false;

            // Input Line 2 Train Code
            il2TrainCodeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[il2TrainCodePathId];
            // The result is added even when null, which keeps mContentParameters at seven entries
            // in a fixed order.
            mContentParameters.Add(il2TrainCodeParameter);

            // A missing parameter hides its check box permanently, because the later Show
            // evaluation is skipped for null parameters.
            if (il2TrainCodeParameter == null)
            {
                checkBoxTrainCode.Visible = false;
                Debug.print(this, 2, "il2TrainCodeParameter parameter not present for Setup");
            }
            else
            {
                checkBoxTrainCode.Visible = true;
                // Assigning Checked raises CheckedChanged only if the state actually changes, and
                // the handler then writes the same value back to the parameter.
                checkBoxTrainCode.Checked = il2TrainCodeParameter.Value;
                groupContainsPanelItem = true;
                // Keeps the check box in step when the parameter changes from elsewhere.
                il2TrainCodeParameter.ValueChanged += new ParameterValueChangedHandler(il2TrainCodeParameter_ValueChanged);
            }

            // Input Line 2 Optimize Brightness
            il2OptBrightnessParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[il2OptBrightnessPathId];
            mContentParameters.Add(il2OptBrightnessParameter);

            if (il2OptBrightnessParameter == null)
            {
                checkBoxOptimizeBrightness.Visible = false;
                Debug.print(this, 2, "il2OptBrightnessParameter parameter not present for Setup");
            }
            else
            {
                checkBoxOptimizeBrightness.Visible = true;
                checkBoxOptimizeBrightness.Checked = il2OptBrightnessParameter.Value;
                groupContainsPanelItem = true;
                il2OptBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(il2OptBrightnessParameter_ValueChanged);
            }

            // Input Line 2 SetMatchString
            il2SetMatchStringParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[il2SetMatchStringPathId];
            mContentParameters.Add(il2SetMatchStringParameter);

            if (il2SetMatchStringParameter == null)
            {
                checkBoxSetMatchString.Visible = false;
                Debug.print(this, 2, "il2SetMatchStringParameter parameter not present for Setup");
            }
            else
            {
                checkBoxSetMatchString.Visible = true;
                checkBoxSetMatchString.Checked = il2SetMatchStringParameter.Value;
                groupContainsPanelItem = true;
                il2SetMatchStringParameter.ValueChanged += new ParameterValueChangedHandler(il2SetMatchStringParameter_ValueChanged);
            }            

            // The panel is shown if at least one of its three parameters exists. For example, with
            // only the brightness path present, the panel shows one check box and hides two. This
            // is decided only here; later Show results never hide the panel.
            if (groupContainsPanelItem)
            {
                panelInputLine2Action.Visible = true;
            }
            else
            {
                panelInputLine2Action.Visible = false;
            }


            // Reset so the three-second group is judged on its own parameters, not on those of the
            // input group.
            groupContainsPanelItem = false;

            // Three Second Train Code
            tsTrainCodeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[tsTrainCodePathId];
            mContentParameters.Add(tsTrainCodeParameter);

            if (tsTrainCodeParameter == null)
            {
                checkBoxTSTrainCode.Visible = false;
                Debug.print(this, 2, "tsTrainCodeParameter parameter not present for Setup");
            }
            else
            {
                checkBoxTSTrainCode.Visible = true;
                checkBoxTSTrainCode.Checked = tsTrainCodeParameter.Value;
                groupContainsPanelItem = true;
                tsTrainCodeParameter.ValueChanged += new ParameterValueChangedHandler(tsTrainCodeParameter_ValueChanged);
            }

            // Three Second Optimize Brightness
            tsOptBrightnessParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[tsOptBrightnessPathId];
            mContentParameters.Add(tsOptBrightnessParameter);

            if (tsOptBrightnessParameter == null)
            {
                checkBoxTSOptBrightness.Visible = false;
                Debug.print(this, 2, "tsOptBrightnessParameter parameter not present for Setup");
            }
            else
            {
                checkBoxTSOptBrightness.Visible = true;
                checkBoxTSOptBrightness.Checked = tsOptBrightnessParameter.Value;
                groupContainsPanelItem = true;
                tsOptBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(tsOptBrightnessParameter_ValueChanged);
            }

            // Three Second SetMatchString
            tsSetMatchStringParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[tsSetMatchStringPathId];
            mContentParameters.Add(tsSetMatchStringParameter);

            if (tsSetMatchStringParameter == null)
            {
                checkBoxTSSetMatchString.Visible = false;
                Debug.print(this, 2, "tsSetMatchStringParameter parameter not present for Setup");
            }
            else
            {
                checkBoxTSSetMatchString.Visible = true;
                checkBoxTSSetMatchString.Checked = tsSetMatchStringParameter.Value;
                groupContainsPanelItem = true;
                tsSetMatchStringParameter.ValueChanged += new ParameterValueChangedHandler(tsSetMatchStringParameter_ValueChanged);
            }            

            if (groupContainsPanelItem)
            {
                panelThreeSecondAction.Visible = true;
            }
            else
            {
                panelThreeSecondAction.Visible = false;
            }

            // DISABLE_BUTTON
            disableButtonParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[disableButtonPathId];
            // The disable-button check box sits directly on panelBack, so it has no group flag or
            // panel to toggle.
            mContentParameters.Add(disableButtonParameter);
            if (disableButtonParameter == null)
            {
                checkBoxDisableButton.Visible = false;
                Debug.print(this, 2, "disableButtonParameter parameter not present for Setup");
            }
            else
            {
                checkBoxDisableButton.Visible = true;
                checkBoxDisableButton.Checked = disableButtonParameter.Value;
                disableButtonParameter.ValueChanged += new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }

            // Subscribe to all dependent parameters so we can react when a visual state changes
            SubscribeDependentParams();
        }

        /// <summary>
        /// For each bound parameter, collects the parameters that its Show and State expressions
        /// read and subscribes the shared visibility handler to them. A dependency used by two
        /// bound parameters is subscribed twice, so the handler runs once per subscription on each
        /// change.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    // Find the dependent parameters for this content parameter
                    ContentParameterCollection depParams = new ContentParameterCollection();
                    // Show and State dependencies are gathered into one collection, so a parameter
                    // read by both expressions is found through either call.
                    mManager.ExpressionDependsOn(param.Show, param, depParams);
                    mManager.ExpressionDependsOn(param.State, param, depParams);

                    // ToArray gives a snapshot to iterate over while handlers are attached.
                    foreach (ContentParameter paramToSubscribe in depParams.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }

            // Always perform this, we can't tell the difference anyways
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Removes every subscription Init made; null parameters were never subscribed and are
        /// skipped.
        /// </summary>
        public void UnInit()
        {
            if (il2TrainCodeParameter != null)
            {
                // Removal with a freshly created delegate works because delegates compare equal by
                // target and method.
                il2TrainCodeParameter.ValueChanged -= new ParameterValueChangedHandler(il2TrainCodeParameter_ValueChanged);
            }
            if (il2OptBrightnessParameter != null)
            {
                il2OptBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(il2OptBrightnessParameter_ValueChanged);
            }
            if (il2SetMatchStringParameter != null)
            {
                il2SetMatchStringParameter.ValueChanged -= new ParameterValueChangedHandler(il2SetMatchStringParameter_ValueChanged);
            }
            if (tsTrainCodeParameter != null)
            {
                tsTrainCodeParameter.ValueChanged -= new ParameterValueChangedHandler(tsTrainCodeParameter_ValueChanged);
            }
            if (tsOptBrightnessParameter != null)
            {
                tsOptBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(tsOptBrightnessParameter_ValueChanged);
            }
            if (tsSetMatchStringParameter != null)
            {
                tsSetMatchStringParameter.ValueChanged -= new ParameterValueChangedHandler(tsSetMatchStringParameter_ValueChanged);
            }
            if (disableButtonParameter != null)
            {
                disableButtonParameter.ValueChanged -= new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }

            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Instead of storing the dependency set, it is recomputed with the same calls as in
        /// Subscribe, so removals match the additions only if the Show and State expressions still
        /// name the same parameters.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    // Find the dependent parameters for this content parameter
                    ContentParameterCollection depParams = new ContentParameterCollection();
                    // Same gathering order as in Subscribe, so each dependency is removed as many
                    // times as it was added.
                    mManager.ExpressionDependsOn(param.Show, param, depParams);
                    mManager.ExpressionDependsOn(param.State, param, depParams);

                    foreach (ContentParameter paramToSubscribe in depParams.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a parameter change into the check box; the resulting CheckedChanged writes the
        /// same value back.
        /// </summary>
        private void il2TrainCodeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            checkBoxTrainCode.Checked = il2TrainCodeParameter.Value;
        }

        private void il2OptBrightnessParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            checkBoxOptimizeBrightness.Checked = il2OptBrightnessParameter.Value;
        }

        private void il2SetMatchStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) 
        {
            checkBoxSetMatchString.Checked = il2SetMatchStringParameter.Value;
        }

        private void tsTrainCodeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            checkBoxTSTrainCode.Checked = tsTrainCodeParameter.Value;
        }

        private void tsOptBrightnessParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            checkBoxTSOptBrightness.Checked = tsOptBrightnessParameter.Value;
        }

        private void tsSetMatchStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxTSSetMatchString.Checked = tsSetMatchStringParameter.Value;
        }

        private void disableButtonParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            checkBoxDisableButton.Checked = disableButtonParameter.Value;
        }

        /// <summary>
        /// Writes the user's choice to the parameter; it relies on the parameter being non-null, as
        /// Init guarantees for every visible check box.
        /// </summary>
        private void checkBoxTrainCode_CheckedChanged(object sender, System.EventArgs e)
        {
            il2TrainCodeParameter.Value = checkBoxTrainCode.Checked;
        }

        private void checkBoxOptimizeBrightness_CheckedChanged(object sender, System.EventArgs e)
        {
            il2OptBrightnessParameter.Value = checkBoxOptimizeBrightness.Checked;
        }

        private void checkBoxSetMatchString_CheckedChanged(object sender, System.EventArgs e)
        {
            il2SetMatchStringParameter.Value = checkBoxSetMatchString.Checked;
        }

        private void checkBoxTSTrainCode_CheckedChanged(object sender, System.EventArgs e)
        {
            tsTrainCodeParameter.Value = checkBoxTSTrainCode.Checked;
        }

        private void checkBoxTSOptBrightness_CheckedChanged(object sender, System.EventArgs e)
        {
            tsOptBrightnessParameter.Value = checkBoxTSOptBrightness.Checked;
        }

        private void checkBoxTSSetMatchString_CheckedChanged(object sender, System.EventArgs e)
        {
            tsSetMatchStringParameter.Value = checkBoxTSSetMatchString.Checked;
        }

        private void checkBoxDisableButton_CheckedChanged(object sender, System.EventArgs e)
        {
            disableButtonParameter.Value = checkBoxDisableButton.Checked;
        }

        /// <summary>
        /// Pins panelBack to the origin and sizes the control to it, 456x480 with the designer
        /// values, whenever layout runs.
        /// </summary>
        private void SystemSettingsInput_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            panelBack.Location = new System.Drawing.Point(0, 0);
            this.Size = panelBack.Size;
        }

        /// <summary>
        /// Sender and arguments are ignored: every change triggers a re-evaluation of all seven
        /// parameters, so a single dependency change can update any check box.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (il2TrainCodeParameter != null)
            {
                // If Show evaluates false, the check box is hidden even though its parameter
                // exists; if State is false, it stays visible but is greyed out. The two
                // expressions are independent.
                checkBoxTrainCode.Visible = mManager.EvaluateExpression(il2TrainCodeParameter.Show, il2TrainCodeParameter);
                checkBoxTrainCode.Enabled = mManager.EvaluateExpression(il2TrainCodeParameter.State, il2TrainCodeParameter);
            }

            if (il2OptBrightnessParameter != null)
            {
                checkBoxOptimizeBrightness.Visible = mManager.EvaluateExpression(il2OptBrightnessParameter.Show, il2OptBrightnessParameter);
                checkBoxOptimizeBrightness.Enabled = mManager.EvaluateExpression(il2OptBrightnessParameter.State, il2OptBrightnessParameter);
            }

            if (il2SetMatchStringParameter != null)
            {
                checkBoxSetMatchString.Visible = mManager.EvaluateExpression(il2SetMatchStringParameter.Show, il2SetMatchStringParameter);
                checkBoxSetMatchString.Enabled = mManager.EvaluateExpression(il2SetMatchStringParameter.State, il2SetMatchStringParameter);
            }

            if (tsTrainCodeParameter != null)
            {
                checkBoxTSTrainCode.Visible = mManager.EvaluateExpression(tsTrainCodeParameter.Show, tsTrainCodeParameter);
                checkBoxTSTrainCode.Enabled = mManager.EvaluateExpression(tsTrainCodeParameter.State, tsTrainCodeParameter);
            }

            if (tsOptBrightnessParameter != null)
            {
                checkBoxTSOptBrightness.Visible = mManager.EvaluateExpression(tsOptBrightnessParameter.Show, tsOptBrightnessParameter);
                checkBoxTSOptBrightness.Enabled = mManager.EvaluateExpression(tsOptBrightnessParameter.State, tsOptBrightnessParameter);
            }

            if (tsSetMatchStringParameter != null)
            {
                checkBoxTSSetMatchString.Visible = mManager.EvaluateExpression(tsSetMatchStringParameter.Show, tsSetMatchStringParameter);
                checkBoxTSSetMatchString.Enabled = mManager.EvaluateExpression(tsSetMatchStringParameter.State, tsSetMatchStringParameter);
            }

            if (disableButtonParameter != null)
            {
                checkBoxDisableButton.Visible = mManager.EvaluateExpression(disableButtonParameter.Show, disableButtonParameter);
                checkBoxDisableButton.Enabled = mManager.EvaluateExpression(disableButtonParameter.State, disableButtonParameter);
            }
        } 
        #endregion
    }
}
