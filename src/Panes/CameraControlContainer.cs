/*
 * Binds four camera parameters to a pair of radio buttons and three track bars: auto regulation,
 * target brightness, an exposure chosen by enumeration index, and gain. Init looks each one up by
 * path in the setup tree and hides the controls of any that are missing. It copies current values
 * into the controls and subscribes to each parameter's ValueChanged so that outside changes move
 * the controls. Slider edits are written back only on mouse-up, key-up or a queued call after a
 * wheel event. Show and State expressions, re-evaluated whenever a parameter they reference
 * changes, decide visibility and enabled state; UnInit removes the same subscriptions.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using System.Collections;
	using Cognex.GalnoRia.DataMan.UI.Resources;

	/// <summary>
	/// Camera auto regulation, gain and exposure settings.
	/// </summary>
	public class CameraControlContainer: System.Windows.Forms.UserControl
	{
		
	#region Vars
		/// <summary>
		/// Stored by Init and used afterwards for dependency lookup, expression evaluation and the
		/// exposure worker; UnInit also uses this stored manager rather than its own argument.
		/// </summary>
		private ManagerBase mManager;
		private BooleanParameter autoRegulationParameter = null;
		/// <summary>
		/// The path strings are keys into setup.ContentDataObjects and are matched exactly.
		/// </summary>
		private string autoRegulationPathId = "/Camera/Auto regulation";
		private IntegerParameter targetBrightnessParameter = null;
		private string targetBrightnessPathId = "/Camera/Target brightness";
		private EnumerationParameter exposureParameter = null;
		private string exposurePathId = "/Camera/IT5k Exposure [s]";
		private IntegerParameter gainParameter = null;
		private string gainPathId = "/Camera/IT5k Gain";
		/// <summary>
		/// These two flags persist between evaluations so the manual group can combine them; for a
		/// parameter Init did not find, the flag stays false because paramToSubscribe_ValueChanged
		/// never touches it.
		/// </summary>
		private bool gainVisible = false;
		private bool exposureVisible = false;

	#endregion
		
	#region Form Stuff
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.GroupBox groupBoxAuto;
        private System.Windows.Forms.RadioButton radioButtonAuto;
		private System.Windows.Forms.Label labelTargetBrightness;
		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.GroupBox groupBoxManual;
		private System.Windows.Forms.RadioButton radioButtonManual;
		private System.Windows.Forms.Label labelGain;
		private System.Windows.Forms.Label labelExposure;
		private System.Windows.Forms.TrackBar trackBarGain;
		private System.Windows.Forms.TrackBar trackBarExposure;
		private System.Windows.Forms.Label labelTargetBrightnessMin;
		private System.Windows.Forms.Label labelTargetBrightnessMax;
		private System.Windows.Forms.Label labelGainLowest;
		private System.Windows.Forms.Label labelGainHighest;
		private System.Windows.Forms.Label labelExposureLongest;
		private System.Windows.Forms.Label labelExposureShortest;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CameraControlContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the designer placeholder texts; the group box captions serve as the auto/manual
		/// labels because the radio buttons carry no text, and the brightness min/max labels are
		/// filled from the parameter in Init instead.
		/// </summary>
		public void SetLanguage()
		{
			groupBoxAuto.Text = UIResources.GetString("rbAuto");
			labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
			groupBoxManual.Text = UIResources.GetString("rbManual");
			labelGain.Text = UIResources.GetString("lblGain");
			labelExposure.Text = UIResources.GetString("lblExposure");
			labelExposureShortest.Text = UIResources.GetString("lblExposureShortest");
			labelExposureLongest.Text = UIResources.GetString("lblExposureLongest");
			labelGainLowest.Text = UIResources.GetString("lblGainLowest");
			labelGainHighest.Text = UIResources.GetString("lblGainHighest");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxManual = new System.Windows.Forms.GroupBox();
            this.labelExposureShortest = new System.Windows.Forms.Label();
            this.labelExposureLongest = new System.Windows.Forms.Label();
            this.labelGainHighest = new System.Windows.Forms.Label();
            this.labelGainLowest = new System.Windows.Forms.Label();
            this.trackBarExposure = new System.Windows.Forms.TrackBar();
            this.trackBarGain = new System.Windows.Forms.TrackBar();
            this.labelExposure = new System.Windows.Forms.Label();
            this.labelGain = new System.Windows.Forms.Label();
            this.groupBoxAuto = new System.Windows.Forms.GroupBox();
            this.labelTargetBrightnessMax = new System.Windows.Forms.Label();
            this.labelTargetBrightnessMin = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.labelTargetBrightness = new System.Windows.Forms.Label();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.panelBack.SuspendLayout();
            this.groupBoxManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.groupBoxAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBoxManual);
            this.panelBack.Controls.Add(this.groupBoxAuto);
            this.panelBack.Controls.Add(this.radioButtonManual);
            this.panelBack.Controls.Add(this.radioButtonAuto);
            this.panelBack.Location = new System.Drawing.Point(8, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(320, 288);
            this.panelBack.TabIndex = 0;
            // 
            // groupBoxManual
            // 
            this.groupBoxManual.Controls.Add(this.labelExposureShortest);
            this.groupBoxManual.Controls.Add(this.labelExposureLongest);
            this.groupBoxManual.Controls.Add(this.labelGainHighest);
            this.groupBoxManual.Controls.Add(this.labelGainLowest);
            this.groupBoxManual.Controls.Add(this.trackBarExposure);
            this.groupBoxManual.Controls.Add(this.trackBarGain);
            this.groupBoxManual.Controls.Add(this.labelExposure);
            this.groupBoxManual.Controls.Add(this.labelGain);
            this.groupBoxManual.Location = new System.Drawing.Point(24, 136);
            this.groupBoxManual.Name = "groupBoxManual";
            this.groupBoxManual.Size = new System.Drawing.Size(296, 144);
            this.groupBoxManual.TabIndex = 1;
            this.groupBoxManual.TabStop = false;
            // 
            // labelExposureShortest
            // 
            this.labelExposureShortest.Location = new System.Drawing.Point(82, 116);
            this.labelExposureShortest.Name = "labelExposureShortest";
            this.labelExposureShortest.Size = new System.Drawing.Size(108, 13);
            this.labelExposureShortest.TabIndex = 8;
            this.labelExposureShortest.Text = "label4";
            // 
            // labelExposureLongest
            // 
            this.labelExposureLongest.Location = new System.Drawing.Point(177, 116);
            this.labelExposureLongest.Name = "labelExposureLongest";
            this.labelExposureLongest.Size = new System.Drawing.Size(93, 13);
            this.labelExposureLongest.TabIndex = 7;
            this.labelExposureLongest.Text = "label1";
            this.labelExposureLongest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelGainHighest
            // 
            this.labelGainHighest.Location = new System.Drawing.Point(169, 52);
            this.labelGainHighest.Name = "labelGainHighest";
            this.labelGainHighest.Size = new System.Drawing.Size(101, 13);
            this.labelGainHighest.TabIndex = 6;
            this.labelGainHighest.Text = "label1";
            this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelGainLowest
            // 
            this.labelGainLowest.Location = new System.Drawing.Point(82, 52);
            this.labelGainLowest.Name = "labelGainLowest";
            this.labelGainLowest.Size = new System.Drawing.Size(99, 13);
            this.labelGainLowest.TabIndex = 5;
            this.labelGainLowest.Text = "label1";
            // 
            // trackBarExposure
            // 
            this.trackBarExposure.Location = new System.Drawing.Point(74, 80);
            this.trackBarExposure.Name = "trackBarExposure";
            this.trackBarExposure.Size = new System.Drawing.Size(202, 42);
            this.trackBarExposure.TabIndex = 4;
            this.trackBarExposure.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarExposure.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarExposure_KeyUp);
            this.trackBarExposure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarExposure_MouseUp);
            this.trackBarExposure.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarExposure_MouseWheel);
            // 
            // trackBarGain
            // 
            this.trackBarGain.Location = new System.Drawing.Point(74, 16);
            this.trackBarGain.Maximum = 19;
            this.trackBarGain.Minimum = 1;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new System.Drawing.Size(202, 42);
            this.trackBarGain.TabIndex = 3;
            this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarGain.Value = 1;
            this.trackBarGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarGain_KeyUp);
            this.trackBarGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseUp);
            this.trackBarGain.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseWheel);
            // 
            // labelExposure
            // 
            this.labelExposure.Location = new System.Drawing.Point(8, 80);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.TabIndex = 2;
            this.labelExposure.Text = "Exposure:";
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(8, 24);
            this.labelGain.Name = "labelGain";
            this.labelGain.TabIndex = 1;
            this.labelGain.Text = "Gain:";
            // 
            // groupBoxAuto
            // 
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMax);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMin);
            this.groupBoxAuto.Controls.Add(this.trackBarBrightness);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightness);
            this.groupBoxAuto.Location = new System.Drawing.Point(24, 8);
            this.groupBoxAuto.Name = "groupBoxAuto";
            this.groupBoxAuto.Size = new System.Drawing.Size(296, 112);
            this.groupBoxAuto.TabIndex = 0;
            this.groupBoxAuto.TabStop = false;
            // 
            // labelTargetBrightnessMax
            // 
            this.labelTargetBrightnessMax.Location = new System.Drawing.Point(209, 93);
            this.labelTargetBrightnessMax.Name = "labelTargetBrightnessMax";
            this.labelTargetBrightnessMax.Size = new System.Drawing.Size(51, 13);
            this.labelTargetBrightnessMax.TabIndex = 4;
            this.labelTargetBrightnessMax.Text = "label1";
            this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTargetBrightnessMin
            // 
            this.labelTargetBrightnessMin.Location = new System.Drawing.Point(30, 93);
            this.labelTargetBrightnessMin.Name = "labelTargetBrightnessMin";
            this.labelTargetBrightnessMin.Size = new System.Drawing.Size(51, 13);
            this.labelTargetBrightnessMin.TabIndex = 3;
            this.labelTargetBrightnessMin.Text = "label1";
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.LargeChange = 20;
            this.trackBarBrightness.Location = new System.Drawing.Point(24, 56);
            this.trackBarBrightness.Maximum = 255;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(240, 42);
            this.trackBarBrightness.TabIndex = 2;
            this.trackBarBrightness.TickFrequency = 50;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBrightness_KeyUp);
            this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseUp);
            this.trackBarBrightness.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseWheel);
            // 
            // labelTargetBrightness
            // 
            this.labelTargetBrightness.Location = new System.Drawing.Point(27, 28);
            this.labelTargetBrightness.Name = "labelTargetBrightness";
            this.labelTargetBrightness.Size = new System.Drawing.Size(100, 16);
            this.labelTargetBrightness.TabIndex = 1;
            this.labelTargetBrightness.Text = "Target Brightness";
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonManual.Location = new System.Drawing.Point(8, 136);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
            this.radioButtonManual.TabIndex = 0;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonManual_CheckedChanged_1);
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonAuto.Location = new System.Drawing.Point(8, 8);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
            this.radioButtonAuto.TabIndex = 0;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged_1);
            // 
            // CameraControlContainer
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "CameraControlContainer";
            this.Size = new System.Drawing.Size(368, 296);
            this.VisibleChanged += new System.EventHandler(this.CameraControlContainer_VisibleChanged);
            this.panelBack.ResumeLayout(false);
            this.groupBoxManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.groupBoxAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region External Methods
        /// <summary>
        /// The order is fixed (gain, exposure, brightness, auto), and any entry is null if Init has
        /// not run or did not find that path, so callers must skip nulls.
        /// </summary>
        public ArrayList GetParameters()
		{
			ArrayList parameters = new ArrayList();
			parameters.Add(gainParameter);
			parameters.Add(exposureParameter);
			parameters.Add(targetBrightnessParameter);
			parameters.Add(autoRegulationParameter);
			return parameters;
		}

		/// <summary>
		/// Each lookup uses a direct cast, so an object of the wrong type at a path throws
		/// InvalidCastException, while a null result only hides the matching controls.
		/// </summary>
		public void Init(SetupTree setup, ManagerBase manager)
		{
			mManager = manager;
			bool anyVisible = false;

			autoRegulationParameter = (BooleanParameter)setup.ContentDataObjects[autoRegulationPathId];
			if (autoRegulationParameter == null)
			{
				radioButtonAuto.Visible = false;
				radioButtonManual.Visible = false;
				Debug.print(this, Debug.TraceLevels.Level2,"Auto Regulation parameter not present for Setup");
			}
			else
			{
				radioButtonAuto.Visible = true;
				radioButtonManual.Visible = true;
				// Both radio buttons sit in panelBack, so checking one unchecks the other, and
				// radioButtonAuto_CheckedChanged_1 writes back only when the value differs, which
				// prevents a loop.
				bool auto = autoRegulationParameter.Value;
				if (auto)
				{
					radioButtonAuto.Checked = true;
				}
				else
				{
					radioButtonManual.Checked = true;
				}
				anyVisible = true;
				autoRegulationParameter.ValueChanged += new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
			}
			
		
			targetBrightnessParameter = (IntegerParameter)setup.ContentDataObjects[targetBrightnessPathId];
			if (targetBrightnessParameter == null)
			{
				trackBarBrightness.Visible = false;
				Debug.print(this, Debug.TraceLevels.Level2,"Target Brightness parameter not present for Setup");
			}
			else
			{
				trackBarBrightness.Visible = true;
				trackBarBrightness.Value = targetBrightnessParameter.Value;
				trackBarBrightness.Text = targetBrightnessParameter.ValueString;
				// Min and Max of the parameter replace the designer range of 0 to 255 and are
				// shown as the end labels.
				trackBarBrightness.Minimum = targetBrightnessParameter.Min;
				labelTargetBrightnessMin.Text = targetBrightnessParameter.Min.ToString();
				labelTargetBrightnessMax.Text = targetBrightnessParameter.Max.ToString();
				trackBarBrightness.Maximum = targetBrightnessParameter.Max;
				targetBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
			}
			// Only the auto regulation parameter sets anyVisible here, so a present brightness
			// parameter on its own does not show the auto group.
			if (anyVisible)
			{
				groupBoxAuto.Visible = true;
			}
			else
			{
				groupBoxAuto.Visible = false;
			}

			// Reset so that the manual group reflects only exposure and gain.
			anyVisible = false;

			exposureParameter = (EnumerationParameter)setup.ContentDataObjects[exposurePathId];
			if (exposureParameter == null)
			{
				exposureVisible = false;
				trackBarExposure.Visible = false;
				labelExposure.Visible = false;
				Debug.print(this, Debug.TraceLevels.Level2,"Exposure parameter not present for Setup");
			}
			else
			{
				exposureVisible = true;
				trackBarExposure.Visible = true;
				labelExposure.Visible = true;
				// The slider position is the enumeration index, so the range is set before Value;
				// with 5 items the range is 0 to 4.
				trackBarExposure.Minimum = 0;
				trackBarExposure.Maximum = exposureParameter.Items.Count - 1;
				trackBarExposure.Value = exposureParameter.Value;
				anyVisible = true;
				exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
			}
		
			gainParameter = (IntegerParameter)setup.ContentDataObjects[gainPathId];

			if (gainParameter == null)
			{
				gainVisible = false;
				trackBarGain.Visible = false;
				labelGain.Visible = false;
				Debug.print(this, Debug.TraceLevels.Level2,"Setup missing gain parameter");
			}
			else
			{
				gainVisible = true;
				trackBarGain.Visible = true;
				labelGain.Visible = true;
				anyVisible = true;
				// The parameter range replaces the designer range of 1 to 19 before Value is
				// assigned.
				trackBarGain.Minimum = gainParameter.Min;
				trackBarGain.Maximum = gainParameter.Max;
				trackBarGain.Value = gainParameter.Value;
				gainParameter.ValueChanged += new ParameterValueChangedHandler(gainParameter_ValueChanged);
			}

			if (anyVisible)
			{
				groupBoxManual.Visible = true;
			}
			else
			{
				groupBoxManual.Visible = false;
			}
			// Must come last because it reads the four parameter fields through GetParameters.
			SubscribeDependentParams();
		}

		/// <summary>
		/// For each parameter found, collects the parameters referenced by its Show and State
		/// expressions into one collection and hooks the shared handler to each of them, then runs
		/// that handler once so the current expression results are applied straight away.
		/// </summary>
		private void SubscribeDependentParams()
		{
			ArrayList parameters = GetParameters();
			foreach (ContentParameter param in parameters)
			{
				if (param!=null)
				{
					ContentParameterCollection depends = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show,param,depends);
					mManager.ExpressionDependsOn(param.State,param,depends);

					foreach (ContentParameter paramToSubscribe in depends.ToArray())
					{
						if (paramToSubscribe !=null) 
						{
							paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
			paramToSubscribe_ValueChanged(this,new ParameterValueChangedEventArgs(false));
		}

		public void UnInit( SetupTree setup, ManagerBase manager)
		{
			if (autoRegulationParameter !=null)
			{
				autoRegulationParameter.ValueChanged -= new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);			
			}
			if (targetBrightnessParameter !=null)
			{
				targetBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
			}
			if (exposureParameter != null)
			{
				exposureParameter.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_ValueChanged);
			}
			if (gainParameter != null)
			{
				gainParameter.ValueChanged -= new ParameterValueChangedHandler(gainParameter_ValueChanged);
			}
			UnSubscribeDependentParams();
		}

		/// <summary>
		/// The dependency lists are rebuilt the same way, so the removal matches the subscription
		/// only if the expressions still reference the same parameters as they did in Init.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			ArrayList parameters = GetParameters();
			foreach (ContentParameter param in parameters)
			{
				if (param!=null)
				{
					ContentParameterCollection depends = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show,param,depends);
					mManager.ExpressionDependsOn(param.State,param,depends);

					foreach (ContentParameter paramToSubscribe in depends.ToArray())
					{
						if (paramToSubscribe !=null) 
						{
							paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}
	#endregion

	#region Eventhandlers
		private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Updates are dropped while the control is hidden;
			// CameraControlContainer_VisibleChanged re-reads the value when the control is shown
			// again.
			if (!Visible)
			{
				return;
			}
			bool auto = autoRegulationParameter.Value;
			if (auto)
			{
				radioButtonAuto.Checked = true;
			}
			else
			{
				radioButtonManual.Checked = true;
			}
		}

		private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
		    
			// Assigned without a range check, so this relies on the index staying within 0 to
			// Items.Count - 1 as set by Init.
			trackBarExposure.Value = exposureParameter.Value;
			
		}

		private void gainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarGain.Text= gainParameter.ValueString;
			trackBarGain.Value = gainParameter.Value;
		}

		private void targetBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarBrightness.Text= targetBrightnessParameter.ValueString;
			trackBarBrightness.Value = targetBrightnessParameter.Value;
		}

		/// <summary>
		/// This runs on both check and uncheck, so checking Manual unchecks Auto and writes false
		/// here; comparing first stops the echo from autoRegulationParameter_ValueChanged from
		/// writing the value back again.
		/// </summary>
		private void radioButtonAuto_CheckedChanged_1(object sender, System.EventArgs e)
		{

			if (autoRegulationParameter.Value != radioButtonAuto.Checked)
			{
				autoRegulationParameter.Value = radioButtonAuto.Checked;
			}	
		}

		private void radioButtonManual_CheckedChanged_1(object sender, System.EventArgs e)
		{
			// Only the switch into manual mode counts; the worker keyed by the exposure path is
			// started only when an exposure parameter exists.
			if (radioButtonManual.Checked && exposureParameter != null)
			{
				mManager.GetGetOneWorker(exposureParameter.ParameterPathIdentifier).StartWorker();
			}
		}

		/// <summary>
		/// No Scroll handler exists, so dragging writes nothing until release, giving one parameter
		/// write per gesture.
		/// </summary>
		private void trackBarBrightness_MouseUp(object sender, MouseEventArgs e)
		{
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		private void trackBarBrightness_MouseWheel(object sender, MouseEventArgs e)
		{
			// Queues the mouse-up write and passes the wheel event args through unchanged.
			BeginInvoke(new MouseEventHandler(trackBarBrightness_MouseUp), new object[] { sender, e });
		}

		private void trackBarBrightness_KeyUp(object sender, KeyEventArgs e)
		{
			// Covers keyboard moves such as arrow and page keys, written once the key is released.
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		private void trackBarGain_MouseUp(object sender, MouseEventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}

		private void trackBarGain_MouseWheel(object sender, MouseEventArgs e)
		{
			BeginInvoke(new MouseEventHandler(trackBarGain_MouseUp), new object[] { sender, e });
		}

		private void trackBarGain_KeyUp(object sender, KeyEventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}

		private void trackBarExposure_MouseUp(object sender, MouseEventArgs e)
		{
			exposureParameter.Value = trackBarExposure.Value;
		}

		// The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
		private void trackBarExposure_MouseWheel(object sender, MouseEventArgs e)
		{
			BeginInvoke(new MouseEventHandler(trackBarExposure_MouseUp), new object[] { sender, e });
		}

		private void trackBarExposure_KeyUp(object sender, KeyEventArgs e)
		{
			exposureParameter.Value = trackBarExposure.Value;
		}

		/// <summary>
		/// Expression results here override the visibility Init set, and the auto group follows the
		/// brightness Show and State expressions. The manual group is visible if gain or exposure
		/// is shown, and enabled if either is enabled; for example, gain hidden but enabled and
		/// exposure shown but disabled gives a group that is both visible and enabled.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!Visible)
			{
				return;
			}
			if (autoRegulationParameter != null)
			{
				radioButtonManual.Visible = radioButtonAuto.Visible =      mManager.EvaluateExpression(autoRegulationParameter.Show,autoRegulationParameter);
				radioButtonManual.Enabled = radioButtonAuto.Enabled = mManager.EvaluateExpression(autoRegulationParameter.State,autoRegulationParameter);
			}

			if (targetBrightnessParameter != null)
			{
				groupBoxAuto.Visible =  mManager.EvaluateExpression(targetBrightnessParameter.Show,targetBrightnessParameter);
				groupBoxAuto.Enabled = mManager.EvaluateExpression(targetBrightnessParameter.State,targetBrightnessParameter);
			}

			bool gainEnabled = false;
			bool exposureEnabled = false;

			if (gainParameter!= null)
			{
				gainVisible = mManager.EvaluateExpression(gainParameter.Show,gainParameter);
				gainEnabled = mManager.EvaluateExpression(gainParameter.State,gainParameter);
			}

			if (exposureParameter!= null)
			{
				exposureVisible = mManager.EvaluateExpression(exposureParameter.Show,exposureParameter);
				exposureEnabled = mManager.EvaluateExpression(exposureParameter.State,exposureParameter);
			}
			groupBoxManual.Visible = gainVisible || exposureVisible;
			// Equivalent to gainEnabled || exposureEnabled; a parameter that is absent counts as
			// disabled.
			groupBoxManual.Enabled = gainEnabled ? true : exposureEnabled;
		}

		#endregion

		/// <summary>
		/// Both value and dependency handlers ignore changes while hidden, so becoming visible
		/// re-syncs the radio buttons and re-evaluates every expression. This happens only when
		/// auto regulation is present.
		/// </summary>
		private void CameraControlContainer_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible && autoRegulationParameter != null)
			{
				bool auto = autoRegulationParameter.Value;
				if (auto)
				{
					radioButtonAuto.Checked = true;
				}
				else
				{
					radioButtonManual.Checked = true;
				}
				paramToSubscribe_ValueChanged(this,new ParameterValueChangedEventArgs(false));
			}
		}
	}
}
