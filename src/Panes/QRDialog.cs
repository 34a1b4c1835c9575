using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane dialog for the QR code decoder settings.
	/// </summary>
	public class QRDialog : Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase
	{
		// some parameter objects that are used to ease data transfer
		EnumerationParameter decodeStrategyParameter = null;
		BooleanParameter model1Parameter = null;
		BooleanParameter model2Parameter = null;
		BooleanParameter microQRParameter = null;
		
		//controls
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox checkBoxModel1;
		private System.Windows.Forms.CheckBox checkBoxMicroQR;
		private System.Windows.Forms.CheckBox checkBoxModel2;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelDecodeStrategy;
		private System.Windows.Forms.GroupBox groupBoxDecodeStrategy;
		private System.Windows.Forms.RadioButton radioButtonStandard;
		private System.Windows.Forms.RadioButton radioButtonExtended;
		
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

		//pathIds of different parameters
		private string decodeStrategyPathId = "/QR/Decoder/Decoding strategy";
		private string model1PathId = "/QR/Decoder/Model-1 enabled";
		private string model2PathId = "/QR/Decoder/Model-2 enabled";
		private string microQRPathId = "/QR/Decoder/Micro QR enabled";

		private System.ComponentModel.Container components = null;


		public QRDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void SetLanguage()
		{
			groupBoxDecodeStrategy.Text = UIResources.GetString("gbDecodeStrategy");
			radioButtonStandard.Text = UIResources.GetString("rbStandard");
			radioButtonExtended.Text = UIResources.GetString("rbExtended");
			checkBoxModel1.Text = UIResources.GetString("cbModel1");
			checkBoxModel2.Text = UIResources.GetString("cbModel2");
			checkBoxMicroQR.Text = UIResources.GetString("cbMicroQRCode");

		}
#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QRDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelDecodeStrategy = new System.Windows.Forms.Panel();
			this.groupBoxDecodeStrategy = new System.Windows.Forms.GroupBox();
			this.radioButtonExtended = new System.Windows.Forms.RadioButton();
			this.radioButtonStandard = new System.Windows.Forms.RadioButton();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.checkBoxModel1 = new System.Windows.Forms.CheckBox();
			this.checkBoxMicroQR = new System.Windows.Forms.CheckBox();
			this.checkBoxModel2 = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.panelDecodeStrategy.SuspendLayout();
			this.groupBoxDecodeStrategy.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.checkBoxModel2);
			this.panelBack.Controls.Add(this.checkBoxMicroQR);
			this.panelBack.Controls.Add(this.checkBoxModel1);
			this.panelBack.Controls.Add(this.panelDecodeStrategy);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(338, 216);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// panelDecodeStrategy
			// 
			this.panelDecodeStrategy.Controls.Add(this.groupBoxDecodeStrategy);
			this.panelDecodeStrategy.Location = new System.Drawing.Point(48, 128);
			this.panelDecodeStrategy.Name = "panelDecodeStrategy";
			this.panelDecodeStrategy.Size = new System.Drawing.Size(248, 72);
			this.panelDecodeStrategy.TabIndex = 0;
			// 
			// groupBoxDecodeStrategy
			// 
			this.groupBoxDecodeStrategy.Controls.Add(this.radioButtonExtended);
			this.groupBoxDecodeStrategy.Controls.Add(this.radioButtonStandard);
			this.groupBoxDecodeStrategy.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxDecodeStrategy.Location = new System.Drawing.Point(0, 0);
			this.groupBoxDecodeStrategy.Name = "groupBoxDecodeStrategy";
			this.groupBoxDecodeStrategy.Size = new System.Drawing.Size(248, 72);
			this.groupBoxDecodeStrategy.TabIndex = 0;
			this.groupBoxDecodeStrategy.TabStop = false;
			this.groupBoxDecodeStrategy.Text = "Decode Strategy";
			// 
			// radioButtonExtended
			// 
			this.radioButtonExtended.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonExtended, "This is just a dummy text");
			this.radioButtonExtended.Location = new System.Drawing.Point(24, 40);
			this.radioButtonExtended.Name = "radioButtonExtended";
			this.helpProvider1.SetShowHelp(this.radioButtonExtended, true);
			this.radioButtonExtended.TabIndex = 1;
			this.radioButtonExtended.Text = "Extended";
			this.radioButtonExtended.CheckedChanged += new System.EventHandler(this.radioButtonExtended_CheckedChanged);
			// 
			// radioButtonStandard
			// 
			this.radioButtonStandard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonStandard, "This is just a dummy text");
			this.radioButtonStandard.Location = new System.Drawing.Point(24, 16);
			this.radioButtonStandard.Name = "radioButtonStandard";
			this.helpProvider1.SetShowHelp(this.radioButtonStandard, true);
			this.radioButtonStandard.TabIndex = 0;
			this.radioButtonStandard.Text = "Standard";
			this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButtonStandard_CheckedChanged);
			// 
			// checkBoxModel1
			// 
			this.checkBoxModel1.Location = new System.Drawing.Point(72, 24);
			this.checkBoxModel1.Name = "checkBoxModel1";
			this.checkBoxModel1.Size = new System.Drawing.Size(128, 24);
			this.checkBoxModel1.TabIndex = 1;
			this.checkBoxModel1.Text = "M1";
			this.checkBoxModel1.CheckedChanged += new System.EventHandler(this.checkBoxModel1_CheckedChanged);
			// 
			// checkBoxMicroQR
			// 
			this.checkBoxMicroQR.Location = new System.Drawing.Point(72, 88);
			this.checkBoxMicroQR.Name = "checkBoxMicroQR";
			this.checkBoxMicroQR.Size = new System.Drawing.Size(128, 24);
			this.checkBoxMicroQR.TabIndex = 2;
			this.checkBoxMicroQR.Text = "MicroQR";
			this.checkBoxMicroQR.CheckedChanged += new System.EventHandler(this.checkBoxMicroQR_CheckedChanged);
			// 
			// checkBoxModel2
			// 
			this.checkBoxModel2.Location = new System.Drawing.Point(72, 56);
			this.checkBoxModel2.Name = "checkBoxModel2";
			this.checkBoxModel2.Size = new System.Drawing.Size(128, 24);
			this.checkBoxModel2.TabIndex = 3;
			this.checkBoxModel2.Text = "M2";
			this.checkBoxModel2.CheckedChanged += new System.EventHandler(this.checkBoxModel2_CheckedChanged);
			// 
			// QRDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "QRDialog";
			this.Size = new System.Drawing.Size(338, 248);
			this.VisibleChanged += new System.EventHandler(this.QRDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelDecodeStrategy.ResumeLayout(false);
			this.groupBoxDecodeStrategy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// initialisation that is called when the dialog is rebuilt, for instance to change languages.
		/// </summary>
		public void Init()
		{
			// Init can run again when the dialog is rebuilt, so the list is cleared first.
			// Otherwise SubscribeDependentParams would subscribe the same dependees twice.
			mContentParameters.Clear();

			decodeStrategyParameter = (EnumerationParameter) mManager.SetupContainer.MainSetup.ContentDataObjects[decodeStrategyPathId];
			// A null entry is added on purpose so the list always holds the four slots.
			// SubscribeDependentParams and UnSubscribeDependentParams skip the nulls.
			mContentParameters.Add(decodeStrategyParameter);
			if (decodeStrategyParameter == null)
			{
				panelDecodeStrategy.Visible = false;
				Debug.print(this, 2, "DataMatrix Decode Strategy parameter not present for Setup");
			}
			else
			{
				panelDecodeStrategy.Visible = true;
				// Only 0 (standard) and 1 (extended) are mapped. For any other value neither radio
				// button is touched and nothing is logged here, unlike the handlers further down.
				switch (decodeStrategyParameter.Value)
				{
					case 0:
						// Setting Checked fires the radio button's CheckedChanged handler, which
						// writes the same value back to the parameter. The round trip leaves the
						// value unchanged.
						radioButtonStandard.Checked = true;
						break;
					case 1:
						radioButtonExtended.Checked = true;
						break;
				}
				decodeStrategyParameter.ValueChanged += new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}

			model1Parameter = (BooleanParameter)  mManager.SetupContainer.MainSetup.ContentDataObjects[model1PathId];
			mContentParameters.Add(model1Parameter);
			if (model1Parameter == null)
			{
				checkBoxModel1.Visible = false;
				Debug.print(this, 2, "model1Parameter not present for Setup");
			}
			else
			{
				checkBoxModel1.Visible = true;
				// Setting Checked raises checkBoxModel1_CheckedChanged only when the state
				// actually changes, which writes the same value back to model1Parameter.
				checkBoxModel1.Checked = model1Parameter.Value;
				model1Parameter.ValueChanged += new ParameterValueChangedHandler(model1Parameter_ValueChanged);
			}

			model2Parameter = (BooleanParameter)  mManager.SetupContainer.MainSetup.ContentDataObjects[model2PathId];
			mContentParameters.Add(model2Parameter);
			if (model2Parameter == null)
			{
				checkBoxModel2.Visible = false;
				Debug.print(this, 2, "model2Parameter not present for Setup");
			}
			else
			{
				checkBoxModel2.Visible = true;
				checkBoxModel2.Checked = model2Parameter.Value;
				model2Parameter.ValueChanged += new ParameterValueChangedHandler(model2Parameter_ValueChanged);
			}

			microQRParameter = (BooleanParameter)  mManager.SetupContainer.MainSetup.ContentDataObjects[microQRPathId];
			mContentParameters.Add(microQRParameter);
			if (microQRParameter == null)
			{
				checkBoxMicroQR.Visible = false;
				Debug.print(this, 2, "microQRParameter not present for Setup");
			}
			else
			{
				checkBoxMicroQR.Visible = true;
				checkBoxMicroQR.Checked = microQRParameter.Value;
				microQRParameter.ValueChanged += new ParameterValueChangedHandler(microQRParameter_ValueChanged);
			}

			// This must run after all four parameters are fetched, because it walks
			// mContentParameters to find what their Show and State expressions depend on.
			SubscribeDependentParams();			
		}

		/// <summary>
		/// this method subscribes to the ValueChanged event of those parameters that need change after the change in values of any of the primary parameters
		/// </summary>
		private void SubscribeDependentParams()
		{
			ContentParameterCollection dependsOnSet;
			foreach(ContentParameter cp in mContentParameters)
			{
				if(cp != null)
				{
					dependsOnSet = new ContentParameterCollection();
					//find the parameters on which the show and state expressions of itself depend
					mManager.ExpressionDependsOn(cp.Show, cp, dependsOnSet);
					mManager.ExpressionDependsOn(cp.State, cp, dependsOnSet);
					
					//subscribe to the Value changed event of those parameters
					foreach(ContentParameter dependeeParameter in dependsOnSet.ToArray())
					{
						if(dependeeParameter != null)
						{
							dependeeParameter.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}

			//change the state/visibility of the parameters now
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}


		/// <summary>
		/// de-init: unsubscribes from the parameter events
		/// </summary>
		public void UnInit()
		{
			if (decodeStrategyParameter != null)
			{
				// Removing the handler with a new delegate works because delegates to the same
				// method on the same instance compare equal.
				decodeStrategyParameter.ValueChanged -= new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}
			if (model1Parameter != null)
			{
				model1Parameter.ValueChanged -= new ParameterValueChangedHandler(model1Parameter_ValueChanged);
			}
			if (model2Parameter != null)
			{
				model2Parameter.ValueChanged -= new ParameterValueChangedHandler(model2Parameter_ValueChanged);
			}
			if (microQRParameter != null)
			{
				microQRParameter.ValueChanged -= new ParameterValueChangedHandler(microQRParameter_ValueChanged);
			}

			// The dependency walk has to match the one in SubscribeDependentParams so that exactly
			// the same handlers are removed.
			UnSubscribeDependentParams();
		}


		/// <summary>
		/// de-init counterpart of SubscribeDependentParams
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			ContentParameterCollection dependsOnSet;
			foreach(ContentParameter cp in mContentParameters)
			{
				if(cp != null)
				{
					dependsOnSet = new ContentParameterCollection();
					//find the parameters on which the show and state expressions of itself depend
					mManager.ExpressionDependsOn(cp.Show, cp, dependsOnSet);
					mManager.ExpressionDependsOn(cp.State, cp, dependsOnSet);
					
					//unsubscribe from the Value changed event of those parameters
					foreach(ContentParameter dependeeParameter in dependsOnSet.ToArray())
					{
						if(dependeeParameter != null)
						{
							// This is removed once per match, mirroring the subscribe loop, so
							// duplicate subscriptions added there are all taken off.
							dependeeParameter.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		
		}

		
		#region DialogBase methods and overrides
		/// <summary>
		/// overridden to define the manager object for <see cref="Cognex.GalnoRia.DataMan.UIBase.DialogBase">DialogBase</see>
		/// </summary>
		public override ManagerBase Manager 
		{ 
			get
			{
				return mManager; 
			}

			set
			{
				if(value!=null)
				{
					// The manager is stored before Init because Init reads
					// mManager.SetupContainer. Without a SetupContainer, no parameters are fetched
					// and all fields stay as they were.
					mManager=value;
					if(mManager.SetupContainer !=null)
						Init();
				}
				else	//scan de-init done
				{
					// A null manager means de-init. UnInit runs only if a manager was set before,
					// and mManager itself is kept.
					if (mManager != null)
						UnInit();
				}
			}
		}
		#endregion DialogBase methods and overrides



		#region QR Parameter Event Handlers
		/// <summary>
		/// data massaging function for Value changed of the <c>decodeStrategyParameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The parameter event</param>
		private void decodeStrategyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Changes made while the pane is hidden are skipped here and picked up by
			// QRDialog_VisibleChanged when the pane is shown again.
			if(!this.Visible)
			{
				return;
			}
			switch (decodeStrategyParameter.Value)
			{
				case 0:
					radioButtonStandard.Checked = true;
					break;
				case 1:
					radioButtonExtended.Checked = true;
					break;
				default:
					Debug.print(this, 5, "Unexpected value in decodeStrategyParameter");
					break;
			}
		}

		/// <summary>
		/// data massaging function for Value changed of the <c>model1Parameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The parameter event</param>
		private void model1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxModel1.Checked = model1Parameter.Value;
		}

		/// <summary>
		/// data massaging function for Value changed of the <c>model2Parameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The parameter event</param>
		private void model2Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxModel2.Checked = model2Parameter.Value;
		}

		/// <summary>
		/// data massaging function for Value changed of the <c>microQRParameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The parameter event</param>
		private void microQRParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxMicroQR.Checked = microQRParameter.Value;
		}

		/// <summary>
		/// data massaging function for Check Changed of the <c>decodeStrategyParameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event parameter</param>
		private void radioButtonStandard_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(radioButtonStandard.Checked)
				{
					// The guard exists because CheckedChanged also fires on the button being
					// cleared. Without it, unchecking Standard when Extended is chosen would not
					// write anything here. The catch covers a missing decodeStrategyParameter,
					// whose panel is hidden in that case.
					decodeStrategyParameter.Value=0;
				}
			}
			catch(Exception ex)
			{
				Debug.print(this, 3, ex);
			}
		}

		/// <summary>
		/// data massaging function for Check Changed of the <c>model1Parameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event parameter</param>
		private void checkBoxModel1_CheckedChanged(object sender, System.EventArgs e)
		{
			// There is no null check here, unlike the radio buttons. This relies on the checkbox
			// being hidden whenever model1Parameter is null.
			model1Parameter.Value = checkBoxModel1.Checked;
		}

		/// <summary>
		/// data massaging function for Check Changed of the <c>model2Parameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event parameter</param>
		private void checkBoxModel2_CheckedChanged(object sender, System.EventArgs e)
		{
			// This relies on checkBoxModel2 being hidden when model2Parameter is null.
			model2Parameter.Value = checkBoxModel2.Checked;
		}

		/// <summary>
		/// data massaging function for Check Changed of the <c>microQRParameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event parameter</param>
		private void checkBoxMicroQR_CheckedChanged(object sender, System.EventArgs e)
		{
			// This relies on checkBoxMicroQR being hidden when microQRParameter is null.
			microQRParameter.Value = checkBoxMicroQR.Checked;
		}

		/// <summary>
		/// data massaging function for Check Changed of the <c>decodeStrategyParameter</c> parameter
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">The event parameter</param>
		private void radioButtonExtended_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(radioButtonExtended.Checked)
				{
					// Only the button that becomes checked writes the value. 1 means extended and
					// 0 means standard, matching the switch in Init.
					decodeStrategyParameter.Value=1;
				}
			}
			catch(Exception ex)
			{
				Debug.print(this, 3, ex);
			}
		}

		/// <summary>
		/// handles the change of value of the parameter getting subscribed.
		/// <para> Subscription is typically done if the <see cref="Cognex.GalnoRia.DataMan.DataObjects.Parameters.ElementParameter.Show">Show</see> or
		/// <see cref="Cognex.GalnoRia.DataMan.DataObjects.Parameters.ElementParameter.State">State</see> of a parameter depends on the scalar value of the primary parameter</para>
		/// <para>typically a data massaging routine will go here, which makes the state or show visibility change</para>
		/// </summary>
		/// <param name="sender">The sender that raised this event</param>
		/// <param name="e">The event parameter that triggered this event</param>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(!this.Visible)
			{
				return;
			}
			if (decodeStrategyParameter != null)
			{
  				// Runs on every change of any parameter that a Show or State expression depends
  				// on, and also from SubscribeDependentParams and on becoming visible. While hidden
  				// it returns early, so QRDialog_VisibleChanged must call it again when the pane is
  				// shown, or the visibility and enabled state would be stale.
  				this.panelDecodeStrategy.Visible = mManager.EvaluateExpression(decodeStrategyParameter.Show, decodeStrategyParameter);
				this.panelDecodeStrategy.Enabled = mManager.EvaluateExpression(decodeStrategyParameter.State, decodeStrategyParameter);
			}
			if (model1Parameter != null)
			{
				this.checkBoxModel1.Visible = mManager.EvaluateExpression(model1Parameter.Show, model1Parameter);
				this.checkBoxModel1.Enabled = mManager.EvaluateExpression(model1Parameter.State, model1Parameter);
			}
			if (model2Parameter != null)
			{
				this.checkBoxModel2.Visible = mManager.EvaluateExpression(model2Parameter.Show, model2Parameter);
				this.checkBoxModel2.Enabled = mManager.EvaluateExpression(model2Parameter.State, model2Parameter);
			}
			if (microQRParameter != null)
			{
				this.checkBoxMicroQR.Visible = mManager.EvaluateExpression(microQRParameter.Show, microQRParameter);
				this.checkBoxMicroQR.Enabled = mManager.EvaluateExpression(microQRParameter.State, microQRParameter);
			}
		}
		#endregion QR parameter event handlers

		/// <summary>
		/// Event handler for change in visibility of this dialog
		/// </summary>
		/// <param name="sender">The sender that raised this event</param>
		/// <param name="e">The event that was raised</param>
		private void QRDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			// Re-reads the strategy on becoming visible because
			// decodeStrategyParameter_ValueChanged ignores changes while the pane is hidden.
			// Without this resync the radio buttons could show an old value.
			if(this.Visible && decodeStrategyParameter!=null)
			{
				switch (decodeStrategyParameter.Value)
				{
					case 0:
						radioButtonStandard.Checked = true;
						break;
					case 1:
						radioButtonExtended.Checked = true;
						break;
					default:
						Debug.print(this, 5, "Unexpected value in decodeStrategyParameter");
						break;
				}
			}
			// The visibility of each control is evaluated again here because changes to
			// dependees while the pane was hidden were ignored.
			if(this.Visible)
			{
				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}

		}

	}//end class QRDialog
}
