/*
 * A settings pane that binds two enumeration parameters from the manager's main setup, found by
 * path strings, to two pairs of radio buttons, where value 0 is the first button and 1 the second.
 * Setting Manager to a manager that has a SetupContainer runs Init. Init looks up the parameters,
 * hides the panel of any that is missing, checks the matching buttons and subscribes to value
 * changes. Setting Manager to null runs UnInit, which detaches those handlers. Checking a button
 * writes its value to the parameter, and parameter changes re-check the buttons. Each parameter's
 * Show and State expressions set its group box's visibility and enabled state, and they are
 * re-evaluated whenever a parameter they depend on changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class DataMatrixDialog : PaneDialogBase
	{
		/// <summary>
		/// Set in Init and null when the setup has no entry at decodeStrategyPathId; every handler
		/// that reads it is reached only through events wired up in InitializeComponent or Init.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter decodeStrategyParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter idMaxUsageTypeParameter;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.GroupBox groupBoxIDMaxUsageType;
		private System.Windows.Forms.RadioButton radioButtonHighSpeedInkjetMode;
		private System.Windows.Forms.RadioButton radioButtonDefault;
		private System.Windows.Forms.Panel panelIDMaxUsageType;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelDecodeStrategy;
		private System.Windows.Forms.GroupBox groupBoxDecodeStrategy;
		private RadioButton radioButtonStandard;
		private RadioButton radioButtonExtended;
		/// <summary>
		/// Assigned only through the Manager property; Init, both subscription helpers and the
		/// expression handler all read it.
		/// </summary>
		private ManagerBase mManager;

		/// <summary>
		/// These keys must match entries in MainSetup.ContentDataObjects exactly, or Init gets null
		/// and hides the matching panel.
		/// </summary>
		private string decodeStrategyPathId = "/Data Matrix/Decoder/Decoding strategy";
		private string idMaxUsageTypePathId = "/Data Matrix/Decoder/IDMax usage type";

		private System.ComponentModel.Container components = null;

		public DataMatrixDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the designer's fixed captions with localized strings looked up by resource key;
		/// the help strings are left as set in InitializeComponent.
		/// </summary>
		public override void SetLanguage()
		{
			this.groupBoxDecodeStrategy.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbDecodeStrategy");
			this.radioButtonStandard.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbStandard");
			this.radioButtonExtended.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbExtended");
			this.groupBoxIDMaxUsageType.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbIDMaxUsageType");
			this.radioButtonDefault.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblDefault");
			this.radioButtonHighSpeedInkjetMode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblHighSpeedInkjetMode");
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataMatrixDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelDecodeStrategy = new System.Windows.Forms.Panel();
			this.groupBoxDecodeStrategy = new System.Windows.Forms.GroupBox();
			this.radioButtonExtended = new System.Windows.Forms.RadioButton();
			this.radioButtonStandard = new System.Windows.Forms.RadioButton();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelIDMaxUsageType = new System.Windows.Forms.Panel();
			this.groupBoxIDMaxUsageType = new System.Windows.Forms.GroupBox();
			this.radioButtonHighSpeedInkjetMode = new System.Windows.Forms.RadioButton();
			this.radioButtonDefault = new System.Windows.Forms.RadioButton();
			this.panelBack.SuspendLayout();
			this.panelDecodeStrategy.SuspendLayout();
			this.groupBoxDecodeStrategy.SuspendLayout();
			this.panelIDMaxUsageType.SuspendLayout();
			this.groupBoxIDMaxUsageType.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelIDMaxUsageType);
			this.panelBack.Controls.Add(this.panelDecodeStrategy);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(338, 176);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// panelDecodeStrategy
			// 
			this.panelDecodeStrategy.Controls.Add(this.groupBoxDecodeStrategy);
			this.panelDecodeStrategy.Location = new System.Drawing.Point(48, 24);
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
			// panelIDMaxUsageType
			// 
			this.panelIDMaxUsageType.Controls.Add(this.groupBoxIDMaxUsageType);
			this.panelIDMaxUsageType.Location = new System.Drawing.Point(48, 96);
			this.panelIDMaxUsageType.Name = "panelIDMaxUsageType";
			this.panelIDMaxUsageType.Size = new System.Drawing.Size(248, 72);
			this.panelIDMaxUsageType.TabIndex = 1;
			// 
			// groupBoxIDMaxUsageType
			// 
			this.groupBoxIDMaxUsageType.Controls.Add(this.radioButtonHighSpeedInkjetMode);
			this.groupBoxIDMaxUsageType.Controls.Add(this.radioButtonDefault);
			this.groupBoxIDMaxUsageType.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxIDMaxUsageType.Location = new System.Drawing.Point(0, 0);
			this.groupBoxIDMaxUsageType.Name = "groupBoxIDMaxUsageType";
			this.groupBoxIDMaxUsageType.Size = new System.Drawing.Size(248, 72);
			this.groupBoxIDMaxUsageType.TabIndex = 0;
			this.groupBoxIDMaxUsageType.TabStop = false;
			this.groupBoxIDMaxUsageType.Text = "IDMax Usage Type";
			// 
			// radioButtonHighSpeedInkjetMode
			// 
			this.radioButtonHighSpeedInkjetMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonHighSpeedInkjetMode, "This is just a dummy text");
			this.radioButtonHighSpeedInkjetMode.Location = new System.Drawing.Point(24, 40);
			this.radioButtonHighSpeedInkjetMode.Name = "radioButtonHighSpeedInkjetMode";
			this.helpProvider1.SetShowHelp(this.radioButtonHighSpeedInkjetMode, true);
			this.radioButtonHighSpeedInkjetMode.Size = new System.Drawing.Size(208, 24);
			this.radioButtonHighSpeedInkjetMode.TabIndex = 1;
			this.radioButtonHighSpeedInkjetMode.Text = "High Speed";
			this.radioButtonHighSpeedInkjetMode.CheckedChanged += new System.EventHandler(this.radioButtonHighSpeedInkjetMode_CheckedChanged);
			// 
			// radioButtonDefault
			// 
			this.radioButtonDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonDefault, "This is just a dummy text");
			this.radioButtonDefault.Location = new System.Drawing.Point(24, 16);
			this.radioButtonDefault.Name = "radioButtonDefault";
			this.helpProvider1.SetShowHelp(this.radioButtonDefault, true);
			this.radioButtonDefault.Size = new System.Drawing.Size(208, 24);
			this.radioButtonDefault.TabIndex = 0;
			this.radioButtonDefault.Text = "Default";
			this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefault_CheckedChanged);
			// 
			// DataMatrixDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "DataMatrixDialog";
			this.Size = new System.Drawing.Size(338, 208);
			this.VisibleChanged += new System.EventHandler(this.DataMatrixDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelDecodeStrategy.ResumeLayout(false);
			this.groupBoxDecodeStrategy.ResumeLayout(false);
			this.panelIDMaxUsageType.ResumeLayout(false);
			this.groupBoxIDMaxUsageType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clearing mContentParameters first keeps repeated Init calls from piling up entries. Each
		/// parameter is added before its null check, so the collection can hold nulls, which the
		/// subscription helpers skip.
		/// </summary>
		public void Init()
		{
			
			mContentParameters.Clear();

			decodeStrategyParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[decodeStrategyPathId];
			mContentParameters.Add(decodeStrategyParameter);

			if (decodeStrategyParameter == null)
			{
				panelDecodeStrategy.Visible = false;
				Debug.print(this, 2, "DataMatrix Decode Strategy parameter not present for Setup");
			}
			else
			{
				panelDecodeStrategy.Visible = true;

				#region Stacked Radio Buttons
				// A value other than 0 or 1 leaves both buttons as they were. Checking a button
				// that was not already checked raises its CheckedChanged handler, which writes the
				// same value back to the parameter.
				if (decodeStrategyParameter.Value == 0)
				{
					radioButtonStandard.Checked = true;
				}
				else if (decodeStrategyParameter.Value == 1)
				{
					radioButtonExtended.Checked = true;
				}
				#endregion
				decodeStrategyParameter.ValueChanged += new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}

			idMaxUsageTypeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[idMaxUsageTypePathId];
			mContentParameters.Add(idMaxUsageTypeParameter);

			if (idMaxUsageTypeParameter == null)
			{
				panelIDMaxUsageType.Visible = false;
				Debug.print(this, 2, "idMaxUsageTypeParameter not present for Setup");
			}
			else
			{
				panelIDMaxUsageType.Visible = true;

				#region Stacked Radio Buttons
				if (idMaxUsageTypeParameter.Value == 0)
				{
					radioButtonDefault.Checked = true;
				}
				else if (idMaxUsageTypeParameter.Value == 1)
				{
					radioButtonHighSpeedInkjetMode.Checked = true;
				}
				#endregion
				idMaxUsageTypeParameter.ValueChanged += new ParameterValueChangedHandler(idMaxUsageTypeParameter_ValueChanged);
			}

			// This must run after both lookups, because it walks mContentParameters and ends by
			// evaluating the expressions of both parameters.
			SubscribeDependentParams();
		}

		/// <summary>
		/// For each non-null parameter, asks the manager which parameters its Show and State
		/// expressions depend on, gathering them into a new collection, and attaches the shared
		/// expression handler to each one.
		/// </summary>
		private void SubscribeDependentParams()
		{
			ContentParameterCollection paramsToSubscribe;

			foreach (ContentParameter contentParameter in mContentParameters)
			{
				if(contentParameter != null)
				{
					paramsToSubscribe = new ContentParameterCollection();
					mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, paramsToSubscribe);
					mManager.ExpressionDependsOn(contentParameter.State, contentParameter, paramsToSubscribe);

					foreach (ContentParameter contentParamToSubscribe in paramsToSubscribe.ToArray())
					{
						if(contentParamToSubscribe != null)
						{
							contentParamToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
			// The direct call sets the group boxes from the current expressions before any change
			// arrives; the handler ignores its arguments.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false)); //set the initial state
		}

		/// <summary>
		/// Removing with a new delegate works because delegates compare equal by target and method.
		/// mContentParameters is not cleared here; the next Init clears it.
		/// </summary>
		public void UnInit()
		{
			if (decodeStrategyParameter != null)
			{
				decodeStrategyParameter.ValueChanged -= new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}

			if (idMaxUsageTypeParameter != null)
			{
				idMaxUsageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(idMaxUsageTypeParameter_ValueChanged);
			}
			UnSubscribeDependentParams();
		}

		/// <summary>
		/// Rebuilds the dependency sets the same way SubscribeDependentParams did, so it removes
		/// the same handlers as long as the expressions still resolve to the same parameters.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			ContentParameterCollection paramsToSubscribe;

			foreach (ContentParameter contentParameter in mContentParameters)
			{
				if(contentParameter != null)
				{
					paramsToSubscribe = new ContentParameterCollection();
					mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, paramsToSubscribe);
					mManager.ExpressionDependsOn(contentParameter.State, contentParameter, paramsToSubscribe);
				
					foreach (ContentParameter contentParamToSubscribe in paramsToSubscribe.ToArray())
					{
						if(contentParamToSubscribe != null)
						{
							contentParamToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}


		#region Properties

		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			// A manager without a SetupContainer is stored, but Init does not run. Setting null
			// runs UnInit while mManager still holds the previous manager.
			set
			{
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
						Init();
				}
				else // set to NULL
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
		/// Values other than 0 or 1 are logged at level 5, and the buttons stay as they were.
		/// </summary>
		private void decodeStrategyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// While the pane is hidden, device-side changes are not shown on the buttons.
			// DataMatrixDialog_VisibleChanged shows them when the pane is shown again.
			if (Visible == false)
				return;

			#region Stacked Radio Buttons
			if (decodeStrategyParameter.Value == 0)
			{
				radioButtonStandard.Checked = true;
			}
			else if (decodeStrategyParameter.Value == 1)
			{
				radioButtonExtended.Checked = true;
			}
			else
			{
				Debug.print(this, 5, "Unexpected value in decodeStrategyParameter");
			}
			#endregion
		}

		/// <summary>
		/// Both buttons in the group raise CheckedChanged, but only the one being checked writes.
		/// If the setter throws, the exception is logged at level 3 and swallowed, so the button
		/// stays checked while the parameter keeps its old value.
		/// </summary>
		private void radioButtonStandard_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioButtonStandard.Checked)
					decodeStrategyParameter.Value = 0;
			}
			catch (System.Exception exc)
			{
				Debug.print(this, 3, exc);
			}
		}

		/// <summary>
		/// Writes 1 when checked, with the same logging and swallowing of exceptions as the
		/// Standard handler.
		/// </summary>
		private void radioButtonExtended_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioButtonExtended.Checked)
					decodeStrategyParameter.Value = 1;
			}
			catch (System.Exception exc)
			{
				Debug.print(this, 3, exc);
			}
		}

		/// <summary>
		/// Unlike the decode strategy handler, this one does not check Visible, so it updates the
		/// buttons even while the pane is hidden.
		/// </summary>
		private void idMaxUsageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			#region Stacked Radio Buttons
			if (idMaxUsageTypeParameter.Value == 0)
			{
				radioButtonDefault.Checked = true;
			}
			else if (idMaxUsageTypeParameter.Value == 1)
			{
				radioButtonHighSpeedInkjetMode.Checked = true;
			}
			else
			{
				Debug.print(this, 5, "Unexpected value in idMaxUsageTypeParameter");
			}
			#endregion
		}

		/// <summary>
		/// Writes 0 to the usage type when checked; exceptions are logged at level 3 and not
		/// rethrown.
		/// </summary>
		private void radioButtonDefault_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioButtonDefault.Checked)
					idMaxUsageTypeParameter.Value = 0;
			}
			catch (System.Exception exc)
			{
				Debug.print(this, 3, exc);
			}
		}

		/// <summary>
		/// Writes 1 to the usage type when checked, handling exceptions the same way.
		/// </summary>
		private void radioButtonHighSpeedInkjetMode_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioButtonHighSpeedInkjetMode.Checked)
					idMaxUsageTypeParameter.Value = 1;
			}
			catch (System.Exception exc)
			{
				Debug.print(this, 3, exc);
			}
		}

		/// <summary>
		/// Re-evaluates both group boxes whichever parameter changed. It acts on the group boxes
		/// inside the panels, separately from the panel visibility Init sets for a missing
		/// parameter.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (decodeStrategyParameter != null)
			{
				groupBoxDecodeStrategy.Visible = mManager.EvaluateExpression(decodeStrategyParameter.Show, decodeStrategyParameter);
				groupBoxDecodeStrategy.Enabled = mManager.EvaluateExpression(decodeStrategyParameter.State, decodeStrategyParameter);
			}

			if (idMaxUsageTypeParameter != null)
			{
				groupBoxIDMaxUsageType.Visible = mManager.EvaluateExpression(idMaxUsageTypeParameter.Show, idMaxUsageTypeParameter);
				groupBoxIDMaxUsageType.Enabled = mManager.EvaluateExpression(idMaxUsageTypeParameter.State, idMaxUsageTypeParameter);
			}
		}

        /// <summary>
        /// Only the decode strategy is resynced here, because only its handler skips updates while
        /// hidden; the null event args are never read.
        /// </summary>
        private void DataMatrixDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && decodeStrategyParameter != null)
                decodeStrategyParameter_ValueChanged(this, null);
        }
	}
}
