/*
 * Edits the code-parsing settings of one symbology: a choice between basic and regular-expression
 * formatting, a match pattern, an output pattern and a discard-unmatched-data flag. Init finds
 * each setting in the SetupTree by a path built from the symbology name, copies its value into a
 * control and subscribes to its ValueChanged event, so values flow both ways between controls and
 * parameters. Each parameter's Show and State expressions, evaluated through the manager, decide
 * which controls are visible and enabled. These are re-evaluated whenever a parameter they depend
 * on changes. UnInit removes the subscriptions and relies on the fields Init filled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for PSREContainer.
	/// </summary>
	public class PSREContainer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Values of the "Code parsing/Mode" enumeration (0 is off, as DataFormattingSettings reads it).
		/// </summary>
		private class Enums
		{
			/// <summary>
			/// Init and the handlers treat only 2 (REGEXP) as regular-expression mode, so any other
			/// stored value, including one outside this enum, shows as basic.
			/// </summary>
			public enum CodeParsingMode { BASIC = 1, REGEXP = 2 }
		}

		#region private variables

		/// <summary>
		/// Set by Init and used to evaluate Show and State expressions and to find which parameters
		/// those expressions depend on.
		/// </summary>
		private ManagerBase mManager = null;
		private SetupTree mSetup = null;

		/// <summary>
		/// All path ids are built in Init by appending a fixed suffix to the symbology name. With
		/// symbology "X" this one becomes "X/Code parsing/Mode".
		/// </summary>
		private string codeParsingModePathId;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter codeParsingModeParameter = null;

		/// <summary>
		/// regexpPathId is only a fallback lookup for the match pattern when the "Match pattern"
		/// path is absent.
		/// </summary>
		private string matchPatternPathId, regexpPathId;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter matchPatternParameter = null;

		private string substitutePatternPathId;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter substitutePatternParameter = null;

		private string discardUnmatchedDataPathId;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter discardUnmatchedDataParameter = null;

		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.GroupBox groupBoxPSRE;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxMatchPattern;
		private System.Windows.Forms.RadioButton radioButtonBasic;
		private System.Windows.Forms.RadioButton radioButtonPSRE;
		private System.Windows.Forms.TextBox textBoxSubstitutePattern;
		private CheckBox checkBoxDiscardUnmatchedData;
		private System.ComponentModel.Container components = null;

		#endregion

		#region constructor

		/// <summary>
		/// Controls start empty and parameter fields null until Init binds them to a setup tree.
		/// </summary>
		public PSREContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Sets the language for all strings
		/// </summary>
		public void SetLanguage()
		{
			// Keeps the six leading spaces that the designer text for this radio button also has.
			radioButtonBasic.Text = "      " + UIResources.GetString ("rbBasicFormatting");
			groupBoxPSRE.Text = UIResources.GetString ("rbPSREFormatting");;
			label1.Text = UIResources.GetString ("lblMatchPattern");;
			label2.Text = UIResources.GetString ("lblOutputString");;
			checkBoxDiscardUnmatchedData.Text = UIResources.GetString("cbDiscardUnmatchedData");
		}

		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing; base.Dispose still runs in both
			// cases.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBack = new System.Windows.Forms.Panel();
			this.radioButtonBasic = new System.Windows.Forms.RadioButton();
			this.groupBoxPSRE = new System.Windows.Forms.GroupBox();
			this.checkBoxDiscardUnmatchedData = new System.Windows.Forms.CheckBox();
			this.textBoxSubstitutePattern = new System.Windows.Forms.TextBox();
			this.textBoxMatchPattern = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonPSRE = new System.Windows.Forms.RadioButton();
			this.panelBack.SuspendLayout();
			this.groupBoxPSRE.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.radioButtonBasic);
			this.panelBack.Controls.Add(this.groupBoxPSRE);
			this.panelBack.Controls.Add(this.radioButtonPSRE);
			this.panelBack.Location = new System.Drawing.Point(8, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(328, 200);
			this.panelBack.TabIndex = 0;
			// 
			// radioButtonBasic
			// 
			this.radioButtonBasic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBasic.Location = new System.Drawing.Point(8, 8);
			this.radioButtonBasic.Name = "radioButtonBasic";
			this.radioButtonBasic.Size = new System.Drawing.Size(312, 16);
			this.radioButtonBasic.TabIndex = 1;
			this.radioButtonBasic.Text = "      Use basic formatting";
			this.radioButtonBasic.CheckedChanged += new System.EventHandler(this.radioButtonBasic_CheckedChanged);
			// 
			// groupBoxPSRE
			// 
			this.groupBoxPSRE.Controls.Add(this.checkBoxDiscardUnmatchedData);
			this.groupBoxPSRE.Controls.Add(this.textBoxSubstitutePattern);
			this.groupBoxPSRE.Controls.Add(this.textBoxMatchPattern);
			this.groupBoxPSRE.Controls.Add(this.label2);
			this.groupBoxPSRE.Controls.Add(this.label1);
			this.groupBoxPSRE.Location = new System.Drawing.Point(32, 40);
			this.groupBoxPSRE.Name = "groupBoxPSRE";
			this.groupBoxPSRE.Size = new System.Drawing.Size(288, 152);
			this.groupBoxPSRE.TabIndex = 0;
			this.groupBoxPSRE.TabStop = false;
			this.groupBoxPSRE.Text = "Use regular expression formatting";
			// 
			// checkBoxDiscardUnmatchedData
			// 
			this.checkBoxDiscardUnmatchedData.Location = new System.Drawing.Point(16, 128);
			this.checkBoxDiscardUnmatchedData.Name = "checkBoxDiscardUnmatchedData";
			this.checkBoxDiscardUnmatchedData.Size = new System.Drawing.Size(256, 20);
			this.checkBoxDiscardUnmatchedData.TabIndex = 5;
			this.checkBoxDiscardUnmatchedData.CheckedChanged += new System.EventHandler(this.checkBoxDiscardUnmatchedData_CheckedChanged);
			// 
			// textBoxSubstitutePattern
			// 
			this.textBoxSubstitutePattern.Location = new System.Drawing.Point(16, 104);
			this.textBoxSubstitutePattern.Name = "textBoxSubstitutePattern";
			this.textBoxSubstitutePattern.Size = new System.Drawing.Size(256, 20);
			this.textBoxSubstitutePattern.TabIndex = 4;
			this.textBoxSubstitutePattern.Text = "";
			this.textBoxSubstitutePattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSubstitutePattern_KeyDown);
			this.textBoxSubstitutePattern.Leave += new System.EventHandler(this.textBoxSubstitutePattern_Leave);
			// 
			// textBoxMatchPattern
			// 
			this.textBoxMatchPattern.Location = new System.Drawing.Point(16, 56);
			this.textBoxMatchPattern.Name = "textBoxMatchPattern";
			this.textBoxMatchPattern.Size = new System.Drawing.Size(256, 20);
			this.textBoxMatchPattern.TabIndex = 3;
			this.textBoxMatchPattern.Text = "";
			this.textBoxMatchPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMatchPattern_KeyDown);
			this.textBoxMatchPattern.Leave += new System.EventHandler(this.textBoxMatchPattern_Leave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(256, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Output string:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Match pattern:";
			// 
			// radioButtonPSRE
			// 
			this.radioButtonPSRE.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPSRE.Location = new System.Drawing.Point(8, 40);
			this.radioButtonPSRE.Name = "radioButtonPSRE";
			this.radioButtonPSRE.Size = new System.Drawing.Size(16, 16);
			this.radioButtonPSRE.TabIndex = 2;
			this.radioButtonPSRE.CheckedChanged += new System.EventHandler(this.radioButtonPSRE_CheckedChanged);
			// 
			// PSREContainer
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "PSREContainer";
			this.Size = new System.Drawing.Size(344, 208);
			this.VisibleChanged += new System.EventHandler(this.PSREContainer_VisibleChanged);
			this.panelBack.ResumeLayout(false);
			this.groupBoxPSRE.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns all params in this container.
		/// </summary>
		public ArrayList GetParameter ()
		{
			// Always holds four entries in this fixed order. An entry is null when Init did not
			// find that parameter, and all four are null before Init.
			ArrayList arrayList = new ArrayList();

			arrayList.Add (codeParsingModeParameter);
			arrayList.Add (matchPatternParameter);
			arrayList.Add (substitutePatternParameter);
			arrayList.Add (discardUnmatchedDataParameter);

			return (arrayList);
		}

		/// <summary>
		/// initapplies default values to controls in this tab
		/// </summary>
		public bool Init(SetupTree setup, string symbology, ManagerBase manager)
		{
			this.mManager = manager;
			// Each id is the symbology name plus a fixed "/Code parsing/..." suffix, so the same
			// control serves any symbology whose setup tree has these paths.
			this.codeParsingModePathId = symbology + "/Code parsing/Mode";
			this.matchPatternPathId = symbology + "/Code parsing/Match pattern";
			this.regexpPathId = symbology + "/Code parsing/Regexp";
			this.substitutePatternPathId = symbology + "/Code parsing/Substitute pattern";
			this.discardUnmatchedDataPathId = symbology + "/Code parsing/Discard unmatched data";

			mSetup = setup;

			// A missing path yields null here, and each block below hides the matching controls
			// instead of binding them.
			codeParsingModeParameter = (EnumerationParameter) mSetup.ContentDataObjects [codeParsingModePathId];

			if (codeParsingModeParameter == null)
			{
				radioButtonBasic.Visible = false;
				radioButtonPSRE.Visible = false;
				Debug.print (this, 1, "code parsing mode parameter not present in Setup!!");
			}
			else
			{
				radioButtonBasic.Visible = true;
				radioButtonPSRE.Visible = true;

				// Only value 2 checks the regular-expression button. For example, a stored 0 or 1
				// both check Basic.
				if (codeParsingModeParameter.Value == (int) Enums.CodeParsingMode.REGEXP)
				{
					this.radioButtonPSRE.Checked = true;	
					this.radioButtonBasic.Checked = false;	
				}
				else
				{
					this.radioButtonBasic.Checked = true;
					this.radioButtonPSRE.Checked = false;
				}

				codeParsingModeParameter.ValueChanged += 
					new ParameterValueChangedHandler (codeParsingModeParameter_ValueChanged);
			}

			// If the "Match pattern" path is missing, the parameter is taken from the "Regexp"
			// path instead, and the same text box edits it.
			matchPatternParameter = (TextParameter) mSetup.ContentDataObjects [matchPatternPathId];
			if (matchPatternParameter == null)
				matchPatternParameter = (TextParameter) mSetup.ContentDataObjects [regexpPathId];
			
			if (matchPatternParameter == null)
			{
				this.textBoxMatchPattern.Visible = false;
				Debug.print (this, 2, "match pattern parameter not present for Setup");
			}
			else
			{
				this.textBoxMatchPattern.Visible = true;
				this.textBoxMatchPattern.Text = matchPatternParameter.Value;

				matchPatternParameter.ValueChanged += 
					new ParameterValueChangedHandler (matchPatternParameter_ValueChanged);
			}

			substitutePatternParameter = (TextParameter) mSetup.ContentDataObjects [substitutePatternPathId];
			if (substitutePatternParameter == null)
			{
				// The label is hidden together with its text box, so an absent output pattern
				// leaves no caption behind.
				this.label2.Visible = this.textBoxSubstitutePattern.Visible = false;
				Debug.print (this, 2, "substitute pattern parameter not present for Setup");
			}
			else
			{
                this.label2.Visible = this.textBoxSubstitutePattern.Visible = true;
				this.textBoxSubstitutePattern.Text = substitutePatternParameter.Value;

				substitutePatternParameter.ValueChanged += 
					new ParameterValueChangedHandler (substitutePatternParameter_ValueChanged);
			}

			discardUnmatchedDataParameter = (BooleanParameter)mSetup.ContentDataObjects[discardUnmatchedDataPathId];

			if (discardUnmatchedDataParameter == null)
			{
				this.checkBoxDiscardUnmatchedData.Visible = false;
				Debug.print(this, 2, "discardUnmatchedData parameter not present for Setup");
			}
			else
			{
				this.checkBoxDiscardUnmatchedData.Visible = true;
				this.checkBoxDiscardUnmatchedData.Checked = discardUnmatchedDataParameter.Value;

				discardUnmatchedDataParameter.ValueChanged
					+= new ParameterValueChangedHandler(discardUnmatchedDataParameter_ValueChanged);
			}

			// Runs after all four fields are set, because it walks GetParameter to find the
			// parameters whose Show or State expressions they depend on. Its final call sets the
			// initial visibility and enabled state of every bound control.
			this.SubscribeDependentParams();

			// Returns true on every path, including when no parameter was found.
			return (true);
		}

		private void SubscribeDependentParams ()
		{
			ArrayList paramsArray = this.GetParameter ();
			ContentParameterCollection exprPathsInvolved;

			foreach (ContentParameter cp in paramsArray)
			{
				if ( cp != null )
				{
					exprPathsInvolved = new ContentParameterCollection ();
					// Both the Show and the State expression add their dependencies to the same
					// collection, so one handler covers visibility and enabling.
					mManager.ExpressionDependsOn (cp.Show,  cp, exprPathsInvolved);
					mManager.ExpressionDependsOn (cp.State, cp, exprPathsInvolved);
					foreach (ContentParameter dependantParam in exprPathsInvolved.ToArray())
					{
						if ( dependantParam != null )
							dependantParam.ValueChanged += 
								new ParameterValueChangedHandler (paramToSubscribe_ValueChanged);
					}
				}
			}
			// let the event handler know to evaluate all params that depend on others
			paramToSubscribe_ValueChanged (this, new ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		///  uninits the controls on this tab
		/// </summary>
		public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
		{
			// Removal with a new delegate instance works because delegates compare equal when they
			// share target and method.
			if (codeParsingModeParameter != null)
				codeParsingModeParameter.ValueChanged -= new ParameterValueChangedHandler (codeParsingModeParameter_ValueChanged);
			if (matchPatternParameter != null)
				matchPatternParameter.ValueChanged -= new ParameterValueChangedHandler (matchPatternParameter_ValueChanged);
			if (substitutePatternParameter != null)
				substitutePatternParameter.ValueChanged -= new ParameterValueChangedHandler (substitutePatternParameter_ValueChanged);
            if (discardUnmatchedDataParameter != null)
                discardUnmatchedDataParameter.ValueChanged -= new ParameterValueChangedHandler(discardUnmatchedDataParameter_ValueChanged);
			
			// Rebuilds the dependency sets through the manager, so it needs the manager and
			// parameter fields left by Init.
			this.UnSubscribeDependentParams ();
			return (true);
		}

		private void UnSubscribeDependentParams ()
		{
			ArrayList paramsArray = this.GetParameter ();
			ContentParameterCollection exprPathsInvolved;

			foreach (ContentParameter cp in paramsArray)
			{
				if ( cp != null )
				{
					// Recomputes the dependency set the same way SubscribeDependentParams does, so
					// the same handlers are removed that were added.
					exprPathsInvolved = new ContentParameterCollection ();
					mManager.ExpressionDependsOn (cp.Show,  cp, exprPathsInvolved);
					mManager.ExpressionDependsOn (cp.State, cp, exprPathsInvolved);
					foreach (ContentParameter dependantParam in exprPathsInvolved.ToArray())
					{
						if ( dependantParam != null )
							dependantParam.ValueChanged -= 
								new ParameterValueChangedHandler (paramToSubscribe_ValueChanged);
					}
				}
			}
		}



		#endregion

		#region Event handling

		/// <summary>
		/// Event handler for change in param value for codeParsingModeParameter
		/// </summary>
		private void codeParsingModeParameter_ValueChanged (object sender, ParameterValueChangedEventArgs e)
		{
			// While hidden the radio buttons are left untouched. PSREContainer_VisibleChanged
			// reads the mode again when the control is shown.
			if (!this.Visible) // this tab is not visible
				return;

			// Same rule as in Init: only value 2 selects the regular-expression button.
			if (codeParsingModeParameter.Value == (int) Enums.CodeParsingMode.REGEXP)
			{
				this.radioButtonPSRE.Checked = true;	
				this.radioButtonBasic.Checked = false;	
			}
			else
			{
				this.radioButtonBasic.Checked = true;
				this.radioButtonPSRE.Checked = false;
			}
		}

		/// <summary>
		/// Event handler for change in param value matchPatternParameter
		/// </summary>
		private void matchPatternParameter_ValueChanged (object sender, ParameterValueChangedEventArgs e)
		{
            // Copies the parameter's current value into the box, replacing any unsaved typing.
            this.textBoxMatchPattern.Text = matchPatternParameter.Value;
		}

		/// <summary>
		/// Event handler for change in param value substitutePatternParameter
		/// </summary>
		private void substitutePatternParameter_ValueChanged (object sender, ParameterValueChangedEventArgs e)
		{
            this.textBoxSubstitutePattern.Text = substitutePatternParameter.Value;
		}

		/// <summary>
		/// Checks whether editbox text values have been changed and updates the params
		/// </summary>
		private void textBoxMatchPattern_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter commits the text at once. Setting Handled stops the key from being processed
			// further by the text box.
			if (e.KeyCode == Keys.Enter)
			{
				matchPatternParameter.Value = this.textBoxMatchPattern.Text;
				e.Handled = true;
			}	
		}

		/// <summary>
		/// Checks whether editbox text values have been changed and updates the params
		/// </summary>
		private void textBoxMatchPattern_Leave(object sender, System.EventArgs e)
		{
			// Leaving the box commits its text even if Enter was never pressed.
			matchPatternParameter.Value = this.textBoxMatchPattern.Text;
		}

		private void textBoxSubstitutePattern_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				substitutePatternParameter.Value = this.textBoxSubstitutePattern.Text;
				e.Handled = true;
			}		
		}

		private void textBoxSubstitutePattern_Leave(object sender, System.EventArgs e)
		{
			substitutePatternParameter.Value = this.textBoxSubstitutePattern.Text;
		}

		/// <summary>
		/// Updates the param for codeParsingMode
		/// </summary>
		private void radioButtonPSRE_CheckedChanged(object sender, System.EventArgs e)
		{
			// Selecting this button writes 2. Clearing it writes 1 only if the value was 2, so a
			// value outside the enum is kept. For example, a stored 0 stays 0 when the user picks
			// Basic.
			if (radioButtonPSRE.Checked)
			{
				codeParsingModeParameter.Value = (int) Enums.CodeParsingMode.REGEXP;
			}
			else
			{
				if (codeParsingModeParameter.Value == (int) Enums.CodeParsingMode.REGEXP)
					codeParsingModeParameter.Value = (int) Enums.CodeParsingMode.BASIC;
			}

			// Setting the other button raises its CheckedChanged only if its state actually
			// changes, so the two handlers stop after one round.
			this.radioButtonBasic.Checked = !this.radioButtonPSRE.Checked;
		}

		/// <summary>
		/// Updates the param for codeParsingMode
		/// </summary>
		private void radioButtonBasic_CheckedChanged(object sender, System.EventArgs e)
		{
			// Decides the mode from the regular-expression button, not from Basic, so both radio
			// handlers apply the same rule whichever one fired.
			if (radioButtonPSRE.Checked)
			{
				codeParsingModeParameter.Value = (int) Enums.CodeParsingMode.REGEXP;
			}
			else
			{
				if (codeParsingModeParameter.Value == (int) Enums.CodeParsingMode.REGEXP)
					codeParsingModeParameter.Value = (int) Enums.CodeParsingMode.BASIC;
			}

			// Mirrors radioButtonPSRE_CheckedChanged so the two buttons stay opposite even though
			// they sit in different containers.
			this.radioButtonPSRE.Checked = !this.radioButtonBasic.Checked;
		}
		#endregion

		#region Clipboard functions

		/// <summary>
		/// This function is a callback from the parent tab page,that is used to 
		/// invoke Cut, Copy, Paste functionality.
		/// </summary>
		public void Cut ()
		{
			// The clipboard calls do nothing while the control is hidden.
			if (!this.Visible) 
				return;

			// process cut for only that pattern text box that has a selection
			if (this.textBoxMatchPattern.SelectionLength > 0)
				this.textBoxMatchPattern.Cut ();
			// Only one box is cut, so the clipboard holds the text that was removed.
			else if (this.textBoxSubstitutePattern.SelectionLength > 0)
				this.textBoxSubstitutePattern.Cut ();
		}

		/// <summary>
		/// This function is a callback from the parent tab page,that is used to 
		/// invoke Cut, Copy, Paste functionality.
		/// </summary>
		public void Copy ()
		{
			if (!this.Visible) 
				return;

			// process copy for only that pattern text box that has a selection
			if (this.textBoxMatchPattern.SelectionLength > 0)
				this.textBoxMatchPattern.Copy ();
			// Each box is checked separately here, unlike Cut, which stops at the first box with a
			// selection.
			if (this.textBoxSubstitutePattern.SelectionLength > 0)
				this.textBoxSubstitutePattern.Copy ();
		}

		/// <summary>
		/// This function is a callback from the parent tab page,that is used to 
		/// invoke Cut, Copy, Paste functionality.
		/// </summary>
		public void Paste ()
		{
			if (!this.Visible) 
				return;

			// process paste for only that pattern text box that has focus
			// and only when the clipboard contains text
			IDataObject data = Clipboard.GetDataObject ();

			// Pasting happens only when the clipboard offers text. Only the focused box receives
			// it.
			if (data.GetDataPresent (DataFormats.Text))
			{
				if (this.textBoxMatchPattern.Focused)
				{
					this.textBoxMatchPattern.Paste ();
				}

				if (this.textBoxSubstitutePattern.Focused)
				{
					this.textBoxSubstitutePattern.Paste ();
				}
			}
		}
		#endregion

		/// <summary>
		/// Writes both text boxes to their parameters without waiting for Enter or Leave. Each
		/// write is skipped when Init found no parameter for it.
		/// </summary>
		public void EnsureTransmitParams ()
		{
			// send the parameters in edit boxes just before leaving

			if (matchPatternParameter != null)
				matchPatternParameter.Value = this.textBoxMatchPattern.Text;

			if (substitutePatternParameter != null)
				substitutePatternParameter.Value = this.textBoxSubstitutePattern.Text;
		}

		private void paramToSubscribe_ValueChanged (object sender, ParameterValueChangedEventArgs e)
		{
			// Show sets visibility and State sets enabling, each evaluated against its own
			// parameter. Labels follow their text boxes, and both radio buttons share one result.
			if (codeParsingModeParameter != null)
			{
				this.radioButtonPSRE.Visible = this.radioButtonBasic.Visible = mManager.EvaluateExpression (codeParsingModeParameter.Show, codeParsingModeParameter);
				this.radioButtonBasic.Enabled = this.radioButtonPSRE.Enabled = mManager.EvaluateExpression (codeParsingModeParameter.State, codeParsingModeParameter);
			}
			
			if (matchPatternParameter != null)
			{
				this.textBoxMatchPattern.Visible = this.label1.Visible = mManager.EvaluateExpression (matchPatternParameter.Show, matchPatternParameter);
				this.textBoxMatchPattern.Enabled = this.label1.Enabled = mManager.EvaluateExpression (matchPatternParameter.State, matchPatternParameter);
			}
			
			if (substitutePatternParameter != null)
			{
				this.textBoxSubstitutePattern.Visible = this.label2.Visible = mManager.EvaluateExpression (substitutePatternParameter.Show, substitutePatternParameter);
				this.textBoxSubstitutePattern.Enabled = this.label2.Enabled = mManager.EvaluateExpression (substitutePatternParameter.State, substitutePatternParameter);
			}

			if (discardUnmatchedDataParameter != null)
			{
	            this.checkBoxDiscardUnmatchedData.Visible = mManager.EvaluateExpression(discardUnmatchedDataParameter.Show, discardUnmatchedDataParameter);
	            this.checkBoxDiscardUnmatchedData.Enabled = mManager.EvaluateExpression(discardUnmatchedDataParameter.State, discardUnmatchedDataParameter);
			}
		}

		/// <summary>
		/// Showing the control re-reads the mode and re-evaluates all Show and State expressions,
		/// covering changes skipped while it was hidden.
		/// </summary>
		private void PSREContainer_VisibleChanged(object sender, System.EventArgs e)
		{
			if (!Visible)
				return; // pointless to do the checking as control is not visible

			// When the mode parameter is missing, nothing here is refreshed, including the other
			// controls.
			if (codeParsingModeParameter != null)
			{
				// the query can be made to Setup tree safely as all the params updates,etc. 
				// would have been processed by the time this event handler is called
				if (codeParsingModeParameter.Value == (int) Enums.CodeParsingMode.REGEXP)
				{
					this.radioButtonPSRE.Checked = true;	
					this.radioButtonBasic.Checked = false;	
				}
				else
				{
					this.radioButtonBasic.Checked = true;
					this.radioButtonPSRE.Checked = false;
				}

				this.paramToSubscribe_ValueChanged (this, new ParameterValueChangedEventArgs (false));
			}
		}

		#region Discard unmatched data
		/// <summary>
		/// Checking the box with the value it already shows raises no CheckedChanged, so this
		/// two-way sync does not loop.
		/// </summary>
		private void discardUnmatchedDataParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxDiscardUnmatchedData.Checked = discardUnmatchedDataParameter.Value;
		}

		private void checkBoxDiscardUnmatchedData_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every change to the check box, from the user or from the parameter handler above,
			// writes straight to the parameter.
			discardUnmatchedDataParameter.Value = this.checkBoxDiscardUnmatchedData.Checked;
		}
		#endregion
	}
}
