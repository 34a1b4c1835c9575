/*
 * A WinForms pane that binds five UPC/EAN decoder settings to four check boxes and one combo box.
 * Setting Manager to a manager that has a SetupContainer runs Init. Init looks up each parameter
 * by path in the main setup and hides the control of any parameter it doesn't find. It loads each
 * found value into its control and subscribes to the parameter's changes. Control events write
 * back into the parameters, while parameter events update the controls only while the pane is
 * visible. Each parameter's Show and State expressions drive its control's visibility and enabled
 * state. They are re-evaluated when any parameter those expressions depend on changes, and when
 * the pane becomes visible.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.UI.Resources;

	/// <summary>
	/// Pane for the UPC/EAN decoder settings.
	/// </summary>
	public class UPCDialog : Panes.PaneDialogBase
	{
		/// <summary>
		/// Stored by the Manager setter and read through the Manager getter, which Init, the
		/// dependency subscriptions and the expression evaluation all use.
		/// </summary>
		private UIBase.ManagerBase			mManager = null;

		// express paths
		private string						expandedPathId = "/1D Barcode/Decoder/UPC/EAN/Expanded";	
		/// <summary>
		/// Keys into the main setup's ContentDataObjects; Init treats a null result for a key as an
		/// absent parameter.
		/// </summary>
		private string						supplementalsPathId = "/1D Barcode/Decoder/UPC/EAN/Supplementals";
		private string						deleteLeadingZerosPathId = "/1D Barcode/Decoder/UPC/EAN/Delete leading zeros";
		private string						allowSuppPathId = "/1D Barcode/Decoder/UPC/EAN/Allow EAN8 Supplementals";
		private string						UPCE1PathId = "/1D Barcode/Decoder/UPC/EAN/UPCE1 Enabled";

		// express content params
		BooleanParameter					expandedParameter = null;
		/// <summary>
		/// Its integer Value is used directly as the combo box index, so combo items must stay in
		/// the same order as the parameter's Items.
		/// </summary>
		EnumerationParameter				supplementalsParameter = null;
		BooleanParameter					deleteLeadingZerosParameter = null;
		BooleanParameter					allowSuppParameter = null;
		BooleanParameter					upce1Parameter = null;

		//GUI
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox checkBoxExpanded;
		private System.Windows.Forms.Label labelSupplementals;
		private System.Windows.Forms.ComboBox comboBoxSupplementals;
		private System.Windows.Forms.CheckBox checkBoxDeleteLeadingZeros;
		private System.Windows.Forms.CheckBox checkBoxAllowSupp;
		private System.Windows.Forms.CheckBox checkBoxUPCE1;
		private System.Windows.Forms.Panel panelBack;


		/// <summary>
		/// Never assigned by InitializeComponent, so Dispose finds it null unless other code fills
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; no parameter is bound until Manager is set.
		/// </summary>
		public UPCDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		///<summary>
		/// Set language.
		///</summary>		
		public override void SetLanguage()
		{
			// Re-reads every fixed text from UIResources so a language switch takes effect without
			// rebuilding the pane.
			checkBoxExpanded.Text = UIResources.GetString("cbExpanded");
			labelSupplementals.Text = UIResources.GetString("lblSupplementals");
			checkBoxDeleteLeadingZeros.Text = UIResources.GetString("cbDeleteLeadingZeros");
			checkBoxAllowSupp.Text = UIResources.GetString("cbAllowSupp");
			checkBoxUPCE1.Text = UIResources.GetString("cbUPCE1");			
			//****************************
			if (supplementalsParameter != null)
			{
				// The combo is rebuilt rather than relabelled because every item text is
				// translated again; the selection is restored from the parameter below.
				comboBoxSupplementals.Items.Clear();
				string[] supplementals = (string[])supplementalsParameter.Items.ToArray(typeof(string));
				// The pattern matches runs of letters and digits, plus empty matches at every
				// other character, so joining all matches strips everything else. For example,
				// "2-digit" gives "2", "", "digit", "" and so the key "2digit".
				System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach (string item in supplementals)
				{
					System.Text.RegularExpressions.MatchCollection mc = reg.Matches(item);
					string search = "";
					for (int i = 0; i < mc.Count; i++)
						search += mc[i].Value;
					// A null lookup falls back to the raw item text, so the combo always gets one
					// entry per parameter item and the indices stay aligned with the enumeration
					// values.
					string tmp = UIResources.GetString(search);
					if(tmp == null)
						tmp = item;
					comboBoxSupplementals.Items.Add(tmp);		
				}
				// Setting SelectedIndex raises SelectedIndexChanged, whose handler writes the same
				// index back into the parameter; the value must be a valid index or -1.
				comboBoxSupplementals.SelectedIndex = supplementalsParameter.Value;
			}
			//****************************
		}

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UPCDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxUPCE1 = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowSupp = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteLeadingZeros = new System.Windows.Forms.CheckBox();
            this.comboBoxSupplementals = new System.Windows.Forms.ComboBox();
            this.labelSupplementals = new System.Windows.Forms.Label();
            this.checkBoxExpanded = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxUPCE1);
            this.panelBack.Controls.Add(this.checkBoxAllowSupp);
            this.panelBack.Controls.Add(this.checkBoxDeleteLeadingZeros);
            this.panelBack.Controls.Add(this.comboBoxSupplementals);
            this.panelBack.Controls.Add(this.labelSupplementals);
            this.panelBack.Controls.Add(this.checkBoxExpanded);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(258, 287);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // checkBoxUPCE1
            // 
            this.checkBoxUPCE1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxUPCE1.Location = new System.Drawing.Point(24, 216);
            this.checkBoxUPCE1.Name = "checkBoxUPCE1";
            this.checkBoxUPCE1.Size = new System.Drawing.Size(192, 24);
            this.checkBoxUPCE1.TabIndex = 5;
            this.checkBoxUPCE1.CheckedChanged += new System.EventHandler(this.checkBoxUPCE1_CheckedChanged);
            // 
            // checkBoxAllowSupp
            // 
            this.checkBoxAllowSupp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxAllowSupp.Location = new System.Drawing.Point(24, 168);
            this.checkBoxAllowSupp.Name = "checkBoxAllowSupp";
            this.checkBoxAllowSupp.Size = new System.Drawing.Size(192, 32);
            this.checkBoxAllowSupp.TabIndex = 4;
            this.checkBoxAllowSupp.CheckedChanged += new System.EventHandler(this.checkBoxAllowSupp_CheckedChanged);
            // 
            // checkBoxDeleteLeadingZeros
            // 
            this.checkBoxDeleteLeadingZeros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxDeleteLeadingZeros.Location = new System.Drawing.Point(24, 128);
            this.checkBoxDeleteLeadingZeros.Name = "checkBoxDeleteLeadingZeros";
            this.checkBoxDeleteLeadingZeros.Size = new System.Drawing.Size(192, 24);
            this.checkBoxDeleteLeadingZeros.TabIndex = 3;
            this.checkBoxDeleteLeadingZeros.CheckedChanged += new System.EventHandler(this.checkBoxDeleteLeadingZeros_CheckedChanged);
            // 
            // comboBoxSupplementals
            // 
            this.comboBoxSupplementals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSupplementals.Location = new System.Drawing.Point(24, 88);
            this.comboBoxSupplementals.Name = "comboBoxSupplementals";
            this.comboBoxSupplementals.Size = new System.Drawing.Size(104, 21);
            this.comboBoxSupplementals.TabIndex = 2;
            this.comboBoxSupplementals.SelectedIndexChanged += new System.EventHandler(this.comboBoxSupplementals_SelectedIndexChanged);
            // 
            // labelSupplementals
            // 
            this.labelSupplementals.Location = new System.Drawing.Point(24, 64);
            this.labelSupplementals.Name = "labelSupplementals";
            this.labelSupplementals.Size = new System.Drawing.Size(192, 23);
            this.labelSupplementals.TabIndex = 1;
            this.labelSupplementals.Text = "Supplementals";
            // 
            // checkBoxExpanded
            // 
            this.checkBoxExpanded.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxExpanded.Location = new System.Drawing.Point(24, 24);
            this.checkBoxExpanded.Name = "checkBoxExpanded";
            this.checkBoxExpanded.Size = new System.Drawing.Size(192, 24);
            this.checkBoxExpanded.TabIndex = 0;
            this.checkBoxExpanded.CheckedChanged += new System.EventHandler(this.checkBoxExpanded_CheckedChanged);
            // 
            // UPCDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "UPCDialog";
            this.Size = new System.Drawing.Size(258, 319);
            this.VisibleChanged += new System.EventHandler(this.UPCDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


		/// <summary>
		/// looks up the UPC/EAN parameters, fills the controls and subscribes for their changes.
		/// </summary>
		public void Init()
		{
			// Cleared first so that this call's five lookups replace any earlier ones; the list
			// feeds both the subscribe and the unsubscribe passes.
			mContentParameters.Clear();
			// check Expanded parameter
			expandedParameter = (BooleanParameter)((ParameterTree)Manager.SetupContainer.MainSetup).ContentDataObjects[
				expandedPathId];
			// Added even when null so the list mirrors all five lookups; later loops skip the null
			// entries.
			mContentParameters.Add(expandedParameter);
			if (expandedParameter == null)
			{
				checkBoxExpanded.Visible = false;
				Debug.print(this, Debug.level.important, "upc expanded parameter not present for Setup");
			}
			else 
			{
				checkBoxExpanded.Visible = true;
				// Loaded before subscribing, so the CheckedChanged write-back this may cause does
				// not reach this dialog's own ValueChanged handler.
				checkBoxExpanded.Checked = expandedParameter.Value;
				expandedParameter.ValueChanged += 
					new ParameterValueChangedHandler(expandedParameter_ValueChanged);
			}	
			// check Supplementals parameter
			supplementalsParameter = (EnumerationParameter)((ParameterTree)Manager.SetupContainer.MainSetup).ContentDataObjects[
				supplementalsPathId];
			mContentParameters.Add(supplementalsParameter);
			if (supplementalsParameter == null)
			{
				labelSupplementals.Visible = false;
				comboBoxSupplementals.Visible = false;
				Debug.print(this, Debug.level.important, "supplementals parameter not present for Setup");
			}
			else 
			{
				labelSupplementals.Visible = true;
				comboBoxSupplementals.Visible = true;
				//****************************
				comboBoxSupplementals.Items.Clear();
				// Fills the combo with the same translate-or-fallback loop as SetLanguage.
				string[] supplementals = (string[])supplementalsParameter.Items.ToArray(typeof(string));
				System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach (string item in supplementals)
				{
					System.Text.RegularExpressions.MatchCollection mc = reg.Matches(item);
					string search = "";
					for (int i = 0; i < mc.Count; i++)
						search += mc[i].Value;
					string tmp = UIResources.GetString(search);
					if(tmp == null)
						tmp = item;
					comboBoxSupplementals.Items.Add(tmp);		
				}
				// Set before the ValueChanged subscription, for the same write-back reason as the
				// check boxes.
				comboBoxSupplementals.SelectedIndex = supplementalsParameter.Value;
				//****************************
				supplementalsParameter.ValueChanged += 
					new ParameterValueChangedHandler(supplementalsParameter_ValueChanged);
			}	
			// check Delete leading zeros parameter
			deleteLeadingZerosParameter = (BooleanParameter)((ParameterTree)Manager.SetupContainer.MainSetup).ContentDataObjects[
				deleteLeadingZerosPathId];
			mContentParameters.Add(deleteLeadingZerosParameter);
			if (deleteLeadingZerosParameter == null)
			{
				checkBoxDeleteLeadingZeros.Visible = false;
				Debug.print(this, Debug.level.important, "upc delete leading zeros parameter not present for Setup");
			}
			else 
			{
				checkBoxDeleteLeadingZeros.Visible = true;
				checkBoxDeleteLeadingZeros.Checked = deleteLeadingZerosParameter.Value;
				deleteLeadingZerosParameter.ValueChanged += 
					new ParameterValueChangedHandler(deleteLeadingZerosParameter_ValueChanged);
			}	
			// check Allow Supp parameter
			allowSuppParameter = (BooleanParameter)((ParameterTree)Manager.SetupContainer.MainSetup).ContentDataObjects[
				allowSuppPathId];
			mContentParameters.Add(allowSuppParameter);
			if (allowSuppParameter == null)
			{
				checkBoxAllowSupp.Visible = false;
				Debug.print(this, Debug.level.important, "upc allow supplementals parameter not present for Setup");
			}
			else 
			{
				checkBoxAllowSupp.Visible = true;
				checkBoxAllowSupp.Checked = allowSuppParameter.Value;
				allowSuppParameter.ValueChanged += 
					new ParameterValueChangedHandler(allowSuppParameter_ValueChanged);
			}		
			// check UPCE1 parameter
			upce1Parameter = (BooleanParameter)((ParameterTree)Manager.SetupContainer.MainSetup).ContentDataObjects[
				UPCE1PathId];
			mContentParameters.Add(upce1Parameter);
			if (upce1Parameter == null)
			{
				checkBoxUPCE1.Visible = false;
				Debug.print(this, Debug.level.important, "upce1 enabled parameter not present for Setup");
			}
			else 
			{
				checkBoxUPCE1.Visible = true;
				checkBoxUPCE1.Checked = upce1Parameter.Value;
				upce1Parameter.ValueChanged += 
					new ParameterValueChangedHandler(upce1Parameter_ValueChanged);
			}

			// Subscribe for the params that trigger updates of dialog interface
			SubscribeDependentParams();
		}

		/// <summary>
		/// For each bound parameter, collects every parameter that its Show and State expressions
		/// reference and hooks paramToSubscribe_ValueChanged to each of them. It then runs that
		/// handler once to apply the current visibility and enabled state. A parameter referenced
		/// by several expressions gets several subscriptions; each run recomputes all controls, so
		/// repeats give the same result.
		/// </summary>
		private void SubscribeDependentParams()
		{
			// get params this parameter Show or State properties rely on
			foreach(ContentParameter cp in mContentParameters)
				if (cp != null)
				{
					// A fresh collection per parameter, filled by both ExpressionDependsOn calls
					// so that Show and State dependencies are subscribed together.
					ContentParameterCollection tmpParams = new ContentParameterCollection();
					// Get all parameters related to Show property
					this.Manager.ExpressionDependsOn(cp.Show, cp, tmpParams);
					// Get all parameters related to State property
					this.Manager.ExpressionDependsOn(cp.State, cp, tmpParams);
					// Subscribe for all of them
					foreach(ContentParameter param in tmpParams.ToArray())
					{
						if (param != null)
						{
							param.ValueChanged += 
								new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			// Update dialog state
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}
		
		/// <summary>
		/// unsubscribes from the parameter changes.
		/// </summary>
		public void UnInit()
		{
			// Only parameters that Init found were subscribed, hence the null checks; -= with a
			// new delegate removes the matching handler because delegates compare by target and
			// method.
			if (expandedParameter != null)
				expandedParameter.ValueChanged -= 
					new ParameterValueChangedHandler(expandedParameter_ValueChanged);
			if (supplementalsParameter != null)
				supplementalsParameter.ValueChanged -= 
					new ParameterValueChangedHandler(supplementalsParameter_ValueChanged);
			if (deleteLeadingZerosParameter != null)
				deleteLeadingZerosParameter.ValueChanged -= 
					new ParameterValueChangedHandler(deleteLeadingZerosParameter_ValueChanged);
			if (allowSuppParameter != null)
				allowSuppParameter.ValueChanged -= 
					new ParameterValueChangedHandler(allowSuppParameter_ValueChanged);
			if (upce1Parameter != null)
				upce1Parameter.ValueChanged -= 
					new ParameterValueChangedHandler(upce1Parameter_ValueChanged);
			// Unsubscribe other params
			UnSubscribeDependentParams();
		}
		/// <summary>
		/// Recomputes the dependency sets instead of storing them, so it removes the right handlers
		/// only if the Show and State expressions and the parameter list are unchanged since
		/// SubscribeDependentParams ran.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			// get params this parameter Show or State properties rely on
			foreach(ContentParameter cp in mContentParameters)
				if (cp != null)
				{
					ContentParameterCollection tmpParams = new ContentParameterCollection();
					// Get all parameters related to Show property
					this.Manager.ExpressionDependsOn(cp.Show, cp, tmpParams);
					// Get all parameters related to State property
					this.Manager.ExpressionDependsOn(cp.State, cp, tmpParams);
					// Unsubscribe from all of them
					foreach(ContentParameter param in tmpParams.ToArray())
					{
						if (param != null)
						{
							param.ValueChanged -= 
								new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
		}

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		
		}

		/// <summary>
		/// A non-null manager is stored and bound only when it already has a SetupContainer;
		/// otherwise it is just stored. Null runs UnInit but leaves mManager as it was. UnInit
		/// needs that old manager to recompute the dependency sets it unsubscribes.
		/// </summary>
		public override ManagerBase Manager 
		{
			set 
			{
				if (value != null)
				{
					mManager = value;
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
			get
			{
				return mManager;
			}
		}

		#region Params Value Changed eventhandlers -  to update Dialog state on Params state changes
		/// <summary>
		/// Control updates are skipped while the pane is hidden; UPCDialog_VisibleChanged reloads
		/// every value when it is shown. Setting Checked raises CheckedChanged, which writes the
		/// same value back.
		/// </summary>
		private void expandedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.Visible)
				checkBoxExpanded.Checked = expandedParameter.Value;
		}

		/// <summary>
		/// Uses the enumeration value as the combo index, so it must be within the item range or
		/// -1.
		/// </summary>
		private void supplementalsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.Visible)
				comboBoxSupplementals.SelectedIndex = supplementalsParameter.Value;
		}

		private void deleteLeadingZerosParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.Visible)
				checkBoxDeleteLeadingZeros.Checked = deleteLeadingZerosParameter.Value;
		}

		private void allowSuppParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.Visible)
				checkBoxAllowSupp.Checked = allowSuppParameter.Value;
		}
	
		private void upce1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (this.Visible)
				checkBoxUPCE1.Checked = upce1Parameter.Value;
		}


		#endregion

		#region Controls event handlers
		/// <summary>
		/// Writes whatever the pane's visibility and assumes the parameter is bound; Init hides
		/// this control when the lookup fails.
		/// </summary>
		private void checkBoxExpanded_CheckedChanged(object sender, System.EventArgs e)
		{
			expandedParameter.Value = checkBoxExpanded.Checked;
		}

		/// <summary>
		/// Stores the combo position as the enumeration value, so with no selection the stored
		/// value is -1.
		/// </summary>
		private void comboBoxSupplementals_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			supplementalsParameter.Value = comboBoxSupplementals.SelectedIndex;
		}

		private void checkBoxDeleteLeadingZeros_CheckedChanged(object sender, System.EventArgs e)
		{
			deleteLeadingZerosParameter.Value = checkBoxDeleteLeadingZeros.Checked;
		}

		private void checkBoxAllowSupp_CheckedChanged(object sender, System.EventArgs e)
		{
			allowSuppParameter.Value = checkBoxAllowSupp.Checked;
		}
		
		private void checkBoxUPCE1_CheckedChanged(object sender, System.EventArgs e)
		{
			upce1Parameter.Value = checkBoxUPCE1.Checked;
		}
		#endregion

		#region Params Value Changed eventhandler -  to update Dialog state on related Params state changes
		/// <summary>
		/// Recomputes visibility and enabled state for every bound control from its parameter's
		/// Show and State expressions, no matter which parameter changed. The label follows the
		/// combo's results. A control whose Show expression evaluates false is hidden even though
		/// its parameter exists. Nothing runs while the pane is hidden; showing the pane calls this
		/// again.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object o, ParameterValueChangedEventArgs e)
		{
			if (this.Visible == false)
				return;

			if (this.expandedParameter != null)
			{
				checkBoxExpanded.Visible = Manager.EvaluateExpression(
					this.expandedParameter.Show, this.expandedParameter);
				checkBoxExpanded.Enabled = Manager.EvaluateExpression(
					this.expandedParameter.State, this.expandedParameter);			
			}

			if (this.supplementalsParameter != null)
			{
				comboBoxSupplementals.Visible = labelSupplementals.Visible = Manager.EvaluateExpression(
					this.supplementalsParameter.Show, this.supplementalsParameter);
				comboBoxSupplementals.Enabled = labelSupplementals.Enabled = Manager.EvaluateExpression(
					this.supplementalsParameter.State, this.supplementalsParameter);		
			}

			if (this.deleteLeadingZerosParameter != null)
			{
				checkBoxDeleteLeadingZeros.Visible = Manager.EvaluateExpression(
					this.deleteLeadingZerosParameter.Show, this.deleteLeadingZerosParameter);
				checkBoxDeleteLeadingZeros.Enabled = Manager.EvaluateExpression(
					this.deleteLeadingZerosParameter.State, this.deleteLeadingZerosParameter);			
			}

			if (this.allowSuppParameter != null)
			{
				checkBoxAllowSupp.Visible = Manager.EvaluateExpression(
					this.allowSuppParameter.Show, this.allowSuppParameter);
				checkBoxAllowSupp.Enabled = Manager.EvaluateExpression(
					this.allowSuppParameter.State, this.allowSuppParameter);			
			}

			if (this.upce1Parameter != null)
			{
				checkBoxUPCE1.Visible = Manager.EvaluateExpression(
					this.upce1Parameter.Show, this.upce1Parameter);
				checkBoxUPCE1.Enabled = Manager.EvaluateExpression(
					this.upce1Parameter.State, this.upce1Parameter);			
			}
		}
		#endregion

		/// <summary>
		/// Only the hidden-to-shown transition does work: it pulls values the parameter handlers
		/// skipped while hidden, then reapplies the Show and State results.
		/// </summary>
		private void UPCDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible) 
			{
				// Update all dialog for current state of params
				if (this.expandedParameter != null)
				{
					checkBoxExpanded.Checked = expandedParameter.Value;
				}
				if (this.supplementalsParameter != null)
				{
					comboBoxSupplementals.SelectedIndex = supplementalsParameter.Value;
				}
				if (this.deleteLeadingZerosParameter != null)
				{
					checkBoxDeleteLeadingZeros.Checked = deleteLeadingZerosParameter.Value;
				}
				if (this.allowSuppParameter != null)
				{
					checkBoxAllowSupp.Checked = allowSuppParameter.Value;
				}
				if (this.upce1Parameter != null)
				{
					checkBoxUPCE1.Checked = upce1Parameter.Value;
				}
				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}
		}
	}
}
