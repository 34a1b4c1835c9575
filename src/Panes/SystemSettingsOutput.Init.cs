/*
 * Fills the output settings pane from the current setup: for each of eight outputs, numbered 0 to
 * 7, Init looks up the same nine parameters by path id in the main setup's parameter tree, then
 * does the same for a beeper value and an output text. Every lookup result is passed to
 * mContentParameters.Add, and a null result hides the matching control and logs a level-2 debug
 * message. A present parameter makes its control visible, copies its value into the control and
 * subscribes a ValueChanged handler. Each output's panel is shown only when at least one of its
 * nine parameters was found, and SubscribeDependentParams runs last, after every parameter field
 * is assigned.
 */
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;


#pragma warning disable 1591					// disable warnings on XML comments

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane for the System Settings Output.  
	/// </summary>
	public partial class SystemSettingsOutput : System.Windows.Forms.UserControl
	{
		//PUBLIC METHODS ***************************************************************************

		#region Initialization

		public void Init(ManagerBase manager)
		{
			// contentParameters must be cleared before they are assigned their values
			mContentParameters.Clear();

			// Stored before any lookup because every lookup below reads
			// mManager.SetupContainer.MainSetup. A null manager makes the first lookup throw
			// NullReferenceException, and a MainSetup object that is not a ParameterTree makes the
			// cast throw InvalidCastException, in both cases before any control has been touched.
			mManager = manager;

			// Starts true and stays true only if all nine lookups for output 0 come back null; any
			// present parameter clears it. The panel visibility set after the ninth lookup of this
			// output is the only reader of this flag.
			bool isempty0 = true;

			// The indexer result is cast straight to BooleanParameter. A null entry casts to null
			// and falls into the hiding branch, while an entry of another type throws
			// InvalidCastException and stops Init partway, leaving every later control and panel
			// as it was before the call.
			out0_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_ResForExtIlluPathId];				
			// Added before the null test, so the list gets one Add call per lookup whether or not
			// the parameter exists; over the whole method that is 74 calls in lookup order, eight
			// outputs of nine parameters each plus the beeper and the output string.
			mContentParameters.Add(out0_ResForExtIlluParameter);
			// A missing parameter hides its control instead of leaving an old value on screen, and
			// leaves isempty0 untouched, so a missing parameter never by itself makes the panel
			// visible.
			if(out0_ResForExtIlluParameter == null) 
			{
				checkBoxOut0_ResForExtIllu.Visible = false;
				// The message carries the field name, which is what tells apart the 74 otherwise
				// identical messages this method can log; level 2 is passed through unchanged to
				// Debug.print.
				Debug.print(this, 2, "out0_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				// Visible is set back to true explicitly because Init is public and can run more
				// than once; without this, a control hidden by an earlier call against a setup
				// that lacked the parameter would stay hidden even after the parameter appears.
				checkBoxOut0_ResForExtIllu.Visible = true;
				// BooleanParameter.Value maps straight onto Checked, unlike the enumeration-backed
				// check boxes of this output, which compare their value against 1.
				checkBoxOut0_ResForExtIllu.Checked = out0_ResForExtIlluParameter.Value;
				// One present parameter is enough to keep panelOut0 visible, even if the other
				// eight lookups of output 0 return null.
				isempty0 = false;
				// Subscribed only in the present branch and only after the control is filled, so
				// the check box starts from the value read here; the handler is then called on
				// later value changes of this parameter object.
				out0_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out0_ResForExtIlluParameter_ValueChanged);
			}
			
			// From here on the output-0 flags are EnumerationParameter objects read as integers;
			// each of the next six blocks follows the same look up, add, test for null, fill and
			// subscribe sequence.
			out0_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_ReadPathId];				
			mContentParameters.Add(out0_ReadParameter);
			// Same null rule as the block above: a hidden check box, a debug message and no change
			// to isempty0.
			if(out0_ReadParameter == null) 
			{
				checkBoxOut0_Read.Visible = false;
				Debug.print(this, 2, "out0_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut0_Read.Visible = true;
				// Only the value 1 counts as on. Worked case: Value 1 gives Checked true, Value 0
				// gives false, and any other value such as 2 also gives false, so the check box
				// never shows a third state.
				checkBoxOut0_Read.Checked = (out0_ReadParameter.Value == 1);
				isempty0 = false;
				// Each of the nine parameters gets its own handler, so a change to one flag only
				// reaches the code tied to that flag.
				out0_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out0_ReadParameter_ValueChanged);
			}
			
			// Looked up with its own path id field; a wrong id just returns a different entry or
			// null, and a different entry of a non-enumeration type throws on this cast.
			out0_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_NoReadPathId];				
			mContentParameters.Add(out0_NoReadParameter);
			if(out0_NoReadParameter == null) 
			{
				checkBoxOut0_NoRead.Visible = false;
				Debug.print(this, 2, "out0_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut0_NoRead.Visible = true;
				// Same comparison against 1 as the read flag above; a stored 0 and a stored
				// out-of-range value are shown identically as unchecked.
				checkBoxOut0_NoRead.Checked = (out0_NoReadParameter.Value == 1);
				isempty0 = false;
				out0_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out0_NoReadParameter_ValueChanged);
			}
			
			// The validation failure flag follows the enumeration pattern; its position in the
			// sequence only matters in that an exception here would leave the later output-0
			// controls unfilled.
			out0_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_ValidationFailurePathId];				
			mContentParameters.Add(out0_ValidationFailureParameter);
			if(out0_ValidationFailureParameter == null) 
			{
				checkBoxOut0_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out0_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut0_ValidationFailure.Visible = true;
				// Setting Checked on a Windows Forms check box raises its CheckedChanged event
				// when the state actually changes, so any CheckedChanged handling on this control
				// also runs during Init.
				checkBoxOut0_ValidationFailure.Checked = (out0_ValidationFailureParameter.Value == 1);
				isempty0 = false;
				out0_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out0_ValidationFailureParameter_ValueChanged);
			}
			
			// Trigger overrun flag for output 0, read and shown with the same value == 1 rule.
			out0_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_TriggerOverrunPathId];				
			mContentParameters.Add(out0_TriggerOverrunParameter);
			if(out0_TriggerOverrunParameter == null) 
			{
				checkBoxOut0_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out0_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut0_TriggerOverrun.Visible = true;
				checkBoxOut0_TriggerOverrun.Checked = (out0_TriggerOverrunParameter.Value == 1);
				// Clearing the flag here is redundant only when an earlier output-0 lookup already
				// succeeded; when this is the first present parameter of the group, it is what
				// makes the panel appear.
				isempty0 = false;
				out0_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out0_TriggerOverrunParameter_ValueChanged);
			}
			
			// Buffer overflow flag for output 0, again an EnumerationParameter shown on a check
			// box.
			out0_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_BufferOverflowPathId];				
			mContentParameters.Add(out0_BufferOverflowParameter);
			if(out0_BufferOverflowParameter == null) 
			{
				checkBoxOut0_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out0_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut0_BufferOverflow.Visible = true;
				// Worked case: a stored value of 1 checks the box, a stored 3 leaves it unchecked,
				// because the test is equality with 1 rather than a test for nonzero.
				checkBoxOut0_BufferOverflow.Checked = (out0_BufferOverflowParameter.Value == 1);
				isempty0 = false;
				out0_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out0_BufferOverflowParameter_ValueChanged);
			}
			
			// Last of the six enumeration flags of output 0; after it come the two parameters that
			// use other controls.
			out0_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_VerificationFailurePathId];				
			mContentParameters.Add(out0_VerificationFailureParameter);
			if(out0_VerificationFailureParameter == null) 
			{
				checkBoxOut0_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out0_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut0_VerificationFailure.Visible = true;
				checkBoxOut0_VerificationFailure.Checked = (out0_VerificationFailureParameter.Value == 1);
				isempty0 = false;
				out0_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out0_VerificationFailureParameter_ValueChanged);
			}
			
			// The action parameter drives a pair of radio buttons rather than a check box, so both
			// buttons are shown or hidden together.
			out0_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_ActionPathId];				
			mContentParameters.Add(out0_ActionParameter);
			if(out0_ActionParameter == null) 
			{
				// Chained assignment: Closed.Visible is set to false first and the result of that
				// assignment, false, is then written to Open.Visible, so the pair always ends with
				// the same visibility.
				radioButtonOut0_Open.Visible = radioButtonOut0_Closed.Visible = false;
				Debug.print(this, 2, "out0_ActionParameter parameter not present for Setup" );
			}
			else
			{
				// Both buttons become visible together even when the value below matches neither
				// of them.
				radioButtonOut0_Open.Visible = radioButtonOut0_Closed.Visible = true;
				// Worked case: Value 0 checks Open, Value 1 checks Closed, and any other value
				// such as 2 or -1 falls through to the last branch, where neither button is
				// checked.
				if(out0_ActionParameter.Value == 0)
				{
					// Only the matching button is set; the other one is not written in this
					// branch.
					radioButtonOut0_Open.Checked = true;
				}
				else if(out0_ActionParameter.Value == 1)
				{
					radioButtonOut0_Closed.Checked = true;
				}
				else
				{
					// For an action value outside 0 and 1, both buttons are cleared so the pane
					// shows no choice instead of picking one; the right-hand assignment clears
					// Closed first, then its result clears Open.
					radioButtonOut0_Open.Checked = radioButtonOut0_Closed.Checked = false;
				}
				// Set after the value branches, so every value of the action parameter, including
				// an unmatched one, counts as present for the panel.
				isempty0 = false;
				// Subscribed after the radio buttons are set, so the starting selection comes from
				// the value read above.
				out0_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out0_ActionParameter_ValueChanged);
			}
			
			// Pulse width is read as an IntegerParameter; a stored object of another parameter
			// type makes this cast throw.
			out0_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out0_PulseWidthPathId];				
			mContentParameters.Add(out0_PulseWidthParameter);
			if(out0_PulseWidthParameter == null) 
			{
				// Hides only the text box; no label is hidden alongside it in this block.
				textBoxOut0_PulseWidth.Visible = false;
				Debug.print(this, 2, "out0_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut0_PulseWidth.Visible = true;
				// The text comes from ValueString, so the box shows the parameter's own string
				// form rather than a number formatted here.
				textBoxOut0_PulseWidth.Text = out0_PulseWidthParameter.ValueString;
				isempty0 = false;
				out0_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out0_PulseWidthParameter_ValueChanged);
			}

			// Worked case: if only the output-0 pulse width lookup succeeds, isempty0 is false and
			// panelOut0 shows with only that text box visible; if all nine lookups return null,
			// the whole panel is hidden instead of showing an empty frame.
			panelOut0.Visible = !isempty0;

			// Output 1 gets its own flag, so the panel of output 0 and the panel of output 1 are
			// decided independently.
			bool isempty1 = true;

			// Output 1 repeats the nine-lookup sequence of output 0 with its own path id fields,
			// its own controls and its own handlers.
			out1_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_ResForExtIlluPathId];				
			mContentParameters.Add(out1_ResForExtIlluParameter);
			// When the output-1 illumination parameter is missing, only its check box is hidden;
			// the rest of output 1 is still read.
			if(out1_ResForExtIlluParameter == null) 
			{
				checkBoxOut1_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out1_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_ResForExtIllu.Visible = true;
				// The boolean value is copied as is: true checks the box, false clears it.
				checkBoxOut1_ResForExtIllu.Checked = out1_ResForExtIlluParameter.Value;
				isempty1 = false;
				out1_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out1_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-1 read flag, an EnumerationParameter with the same value == 1 rule as the
			// matching output-0 flag.
			out1_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_ReadPathId];				
			mContentParameters.Add(out1_ReadParameter);
			if(out1_ReadParameter == null) 
			{
				checkBoxOut1_Read.Visible = false;
				Debug.print(this, 2, "out1_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_Read.Visible = true;
				// Worked case: Value 1 checks checkBoxOut1_Read; Value 0 or 4 leaves it unchecked.
				checkBoxOut1_Read.Checked = (out1_ReadParameter.Value == 1);
				isempty1 = false;
				out1_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out1_ReadParameter_ValueChanged);
			}
			
			// Output-1 no-read flag; a null result here still adds its entry to mContentParameters
			// before the test.
			out1_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_NoReadPathId];				
			mContentParameters.Add(out1_NoReadParameter);
			if(out1_NoReadParameter == null) 
			{
				checkBoxOut1_NoRead.Visible = false;
				Debug.print(this, 2, "out1_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_NoRead.Visible = true;
				checkBoxOut1_NoRead.Checked = (out1_NoReadParameter.Value == 1);
				isempty1 = false;
				out1_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out1_NoReadParameter_ValueChanged);
			}
			
			// Output-1 validation failure flag, read through the same parameter tree lookup.
			out1_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_ValidationFailurePathId];				
			mContentParameters.Add(out1_ValidationFailureParameter);
			if(out1_ValidationFailureParameter == null) 
			{
				checkBoxOut1_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out1_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_ValidationFailure.Visible = true;
				checkBoxOut1_ValidationFailure.Checked = (out1_ValidationFailureParameter.Value == 1);
				isempty1 = false;
				out1_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out1_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-1 trigger overrun flag.
			out1_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_TriggerOverrunPathId];				
			mContentParameters.Add(out1_TriggerOverrunParameter);
			if(out1_TriggerOverrunParameter == null) 
			{
				checkBoxOut1_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out1_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_TriggerOverrun.Visible = true;
				checkBoxOut1_TriggerOverrun.Checked = (out1_TriggerOverrunParameter.Value == 1);
				isempty1 = false;
				out1_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out1_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-1 buffer overflow flag.
			out1_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_BufferOverflowPathId];				
			mContentParameters.Add(out1_BufferOverflowParameter);
			if(out1_BufferOverflowParameter == null) 
			{
				checkBoxOut1_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out1_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_BufferOverflow.Visible = true;
				checkBoxOut1_BufferOverflow.Checked = (out1_BufferOverflowParameter.Value == 1);
				isempty1 = false;
				out1_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out1_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-1 verification failure flag, the last check box of output 1.
			out1_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_VerificationFailurePathId];				
			mContentParameters.Add(out1_VerificationFailureParameter);
			if(out1_VerificationFailureParameter == null) 
			{
				checkBoxOut1_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out1_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut1_VerificationFailure.Visible = true;
				checkBoxOut1_VerificationFailure.Checked = (out1_VerificationFailureParameter.Value == 1);
				isempty1 = false;
				out1_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out1_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-1 action parameter, again mapped onto a pair of radio buttons.
			out1_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_ActionPathId];				
			mContentParameters.Add(out1_ActionParameter);
			if(out1_ActionParameter == null) 
			{
				radioButtonOut1_Open.Visible = radioButtonOut1_Closed.Visible = false;
				Debug.print(this, 2, "out1_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut1_Open.Visible = radioButtonOut1_Closed.Visible = true;
				// Worked case: Value 1 skips this test and checks radioButtonOut1_Closed in the
				// next one.
				if(out1_ActionParameter.Value == 0)
				{
					radioButtonOut1_Open.Checked = true;
				}
				else if(out1_ActionParameter.Value == 1)
				{
					radioButtonOut1_Closed.Checked = true;
				}
				else
				{
					// Any other action value leaves both output-1 buttons unchecked.
					radioButtonOut1_Open.Checked = radioButtonOut1_Closed.Checked = false;
				}
				isempty1 = false;
				out1_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out1_ActionParameter_ValueChanged);
			}
			
			// Output-1 pulse width, shown as text.
			out1_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out1_PulseWidthPathId];				
			mContentParameters.Add(out1_PulseWidthParameter);
			if(out1_PulseWidthParameter == null) 
			{
				textBoxOut1_PulseWidth.Visible = false;
				Debug.print(this, 2, "out1_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut1_PulseWidth.Visible = true;
				textBoxOut1_PulseWidth.Text = out1_PulseWidthParameter.ValueString;
				isempty1 = false;
				out1_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out1_PulseWidthParameter_ValueChanged);
			}

			// Worked case: output 1 with only its action parameter present shows panelOut1 with
			// just the two radio buttons visible and the eight other controls hidden.
			panelOut1.Visible = !isempty1;

			// Output 2 starts with its own flag set to true, independent of what outputs 0 and 1
			// found.
			bool isempty2 = true;

			// Output 2 repeats the same nine lookups; an exception in any of them leaves outputs 2
			// to 7, the beeper and the output string as they were.
			out2_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_ResForExtIlluPathId];				
			mContentParameters.Add(out2_ResForExtIlluParameter);
			if(out2_ResForExtIlluParameter == null) 
			{
				checkBoxOut2_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out2_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_ResForExtIllu.Visible = true;
				// The illumination value of output 2 goes straight into Checked.
				checkBoxOut2_ResForExtIllu.Checked = out2_ResForExtIlluParameter.Value;
				isempty2 = false;
				out2_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out2_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-2 read flag; values are compared with 1 as for the other outputs.
			out2_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_ReadPathId];				
			mContentParameters.Add(out2_ReadParameter);
			if(out2_ReadParameter == null) 
			{
				checkBoxOut2_Read.Visible = false;
				Debug.print(this, 2, "out2_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_Read.Visible = true;
				// Worked case: Value 1 checks the box; Value 0 clears it.
				checkBoxOut2_Read.Checked = (out2_ReadParameter.Value == 1);
				isempty2 = false;
				out2_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out2_ReadParameter_ValueChanged);
			}
			
			// Output-2 no-read flag.
			out2_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_NoReadPathId];				
			mContentParameters.Add(out2_NoReadParameter);
			if(out2_NoReadParameter == null) 
			{
				checkBoxOut2_NoRead.Visible = false;
				Debug.print(this, 2, "out2_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_NoRead.Visible = true;
				checkBoxOut2_NoRead.Checked = (out2_NoReadParameter.Value == 1);
				isempty2 = false;
				out2_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out2_NoReadParameter_ValueChanged);
			}
			
			// Output-2 validation failure flag.
			out2_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_ValidationFailurePathId];				
			mContentParameters.Add(out2_ValidationFailureParameter);
			if(out2_ValidationFailureParameter == null) 
			{
				checkBoxOut2_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out2_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_ValidationFailure.Visible = true;
				checkBoxOut2_ValidationFailure.Checked = (out2_ValidationFailureParameter.Value == 1);
				isempty2 = false;
				out2_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out2_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-2 trigger overrun flag.
			out2_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_TriggerOverrunPathId];				
			mContentParameters.Add(out2_TriggerOverrunParameter);
			if(out2_TriggerOverrunParameter == null) 
			{
				checkBoxOut2_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out2_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_TriggerOverrun.Visible = true;
				checkBoxOut2_TriggerOverrun.Checked = (out2_TriggerOverrunParameter.Value == 1);
				isempty2 = false;
				out2_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out2_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-2 buffer overflow flag.
			out2_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_BufferOverflowPathId];				
			mContentParameters.Add(out2_BufferOverflowParameter);
			if(out2_BufferOverflowParameter == null) 
			{
				checkBoxOut2_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out2_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_BufferOverflow.Visible = true;
				checkBoxOut2_BufferOverflow.Checked = (out2_BufferOverflowParameter.Value == 1);
				isempty2 = false;
				out2_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out2_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-2 verification failure flag.
			out2_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_VerificationFailurePathId];				
			mContentParameters.Add(out2_VerificationFailureParameter);
			if(out2_VerificationFailureParameter == null) 
			{
				checkBoxOut2_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out2_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut2_VerificationFailure.Visible = true;
				checkBoxOut2_VerificationFailure.Checked = (out2_VerificationFailureParameter.Value == 1);
				isempty2 = false;
				out2_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out2_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-2 action parameter for the Open and Closed radio buttons.
			out2_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_ActionPathId];				
			mContentParameters.Add(out2_ActionParameter);
			if(out2_ActionParameter == null) 
			{
				radioButtonOut2_Open.Visible = radioButtonOut2_Closed.Visible = false;
				Debug.print(this, 2, "out2_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut2_Open.Visible = radioButtonOut2_Closed.Visible = true;
				// Worked case: Value 0 checks radioButtonOut2_Open and leaves the Closed button
				// unwritten.
				if(out2_ActionParameter.Value == 0)
				{
					radioButtonOut2_Open.Checked = true;
				}
				else if(out2_ActionParameter.Value == 1)
				{
					radioButtonOut2_Closed.Checked = true;
				}
				else
				{
					// Both output-2 buttons are cleared for values other than 0 and 1.
					radioButtonOut2_Open.Checked = radioButtonOut2_Closed.Checked = false;
				}
				isempty2 = false;
				out2_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out2_ActionParameter_ValueChanged);
			}
			
			// Output-2 pulse width as an IntegerParameter.
			out2_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out2_PulseWidthPathId];				
			mContentParameters.Add(out2_PulseWidthParameter);
			if(out2_PulseWidthParameter == null) 
			{
				textBoxOut2_PulseWidth.Visible = false;
				Debug.print(this, 2, "out2_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut2_PulseWidth.Visible = true;
				// The text box shows ValueString of the output-2 pulse width.
				textBoxOut2_PulseWidth.Text = out2_PulseWidthParameter.ValueString;
				isempty2 = false;
				out2_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out2_PulseWidthParameter_ValueChanged);
			}

			// Worked case: if none of the nine output-2 parameters exist in this setup, isempty2
			// is still true and panelOut2 is hidden as a whole.
			panelOut2.Visible = !isempty2;

			// Fresh flag for output 3.
			bool isempty3 = true;

			// Output 3 follows the same sequence; the illumination entry is cast to
			// BooleanParameter.
			out3_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_ResForExtIlluPathId];				
			mContentParameters.Add(out3_ResForExtIlluParameter);
			if(out3_ResForExtIlluParameter == null) 
			{
				checkBoxOut3_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out3_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_ResForExtIllu.Visible = true;
				checkBoxOut3_ResForExtIllu.Checked = out3_ResForExtIlluParameter.Value;
				isempty3 = false;
				out3_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out3_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-3 read flag.
			out3_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_ReadPathId];				
			mContentParameters.Add(out3_ReadParameter);
			if(out3_ReadParameter == null) 
			{
				checkBoxOut3_Read.Visible = false;
				Debug.print(this, 2, "out3_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_Read.Visible = true;
				// Worked case: a stored 2 leaves checkBoxOut3_Read unchecked, since only 1 counts
				// as on.
				checkBoxOut3_Read.Checked = (out3_ReadParameter.Value == 1);
				isempty3 = false;
				out3_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out3_ReadParameter_ValueChanged);
			}
			
			// Output-3 no-read flag.
			out3_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_NoReadPathId];				
			mContentParameters.Add(out3_NoReadParameter);
			if(out3_NoReadParameter == null) 
			{
				checkBoxOut3_NoRead.Visible = false;
				Debug.print(this, 2, "out3_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_NoRead.Visible = true;
				checkBoxOut3_NoRead.Checked = (out3_NoReadParameter.Value == 1);
				isempty3 = false;
				out3_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out3_NoReadParameter_ValueChanged);
			}
			
			// Output-3 validation failure flag.
			out3_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_ValidationFailurePathId];				
			mContentParameters.Add(out3_ValidationFailureParameter);
			if(out3_ValidationFailureParameter == null) 
			{
				checkBoxOut3_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out3_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_ValidationFailure.Visible = true;
				checkBoxOut3_ValidationFailure.Checked = (out3_ValidationFailureParameter.Value == 1);
				isempty3 = false;
				out3_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out3_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-3 trigger overrun flag.
			out3_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_TriggerOverrunPathId];				
			mContentParameters.Add(out3_TriggerOverrunParameter);
			if(out3_TriggerOverrunParameter == null) 
			{
				checkBoxOut3_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out3_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_TriggerOverrun.Visible = true;
				checkBoxOut3_TriggerOverrun.Checked = (out3_TriggerOverrunParameter.Value == 1);
				isempty3 = false;
				out3_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out3_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-3 buffer overflow flag.
			out3_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_BufferOverflowPathId];				
			mContentParameters.Add(out3_BufferOverflowParameter);
			if(out3_BufferOverflowParameter == null) 
			{
				checkBoxOut3_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out3_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_BufferOverflow.Visible = true;
				checkBoxOut3_BufferOverflow.Checked = (out3_BufferOverflowParameter.Value == 1);
				isempty3 = false;
				out3_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out3_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-3 verification failure flag.
			out3_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_VerificationFailurePathId];				
			mContentParameters.Add(out3_VerificationFailureParameter);
			if(out3_VerificationFailureParameter == null) 
			{
				checkBoxOut3_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out3_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut3_VerificationFailure.Visible = true;
				checkBoxOut3_VerificationFailure.Checked = (out3_VerificationFailureParameter.Value == 1);
				isempty3 = false;
				out3_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out3_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-3 action parameter.
			out3_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_ActionPathId];				
			mContentParameters.Add(out3_ActionParameter);
			if(out3_ActionParameter == null) 
			{
				radioButtonOut3_Open.Visible = radioButtonOut3_Closed.Visible = false;
				Debug.print(this, 2, "out3_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut3_Open.Visible = radioButtonOut3_Closed.Visible = true;
				// Worked case: Value 3 fails both tests and reaches the branch that clears both
				// output-3 buttons.
				if(out3_ActionParameter.Value == 0)
				{
					radioButtonOut3_Open.Checked = true;
				}
				else if(out3_ActionParameter.Value == 1)
				{
					radioButtonOut3_Closed.Checked = true;
				}
				else
				{
					radioButtonOut3_Open.Checked = radioButtonOut3_Closed.Checked = false;
				}
				isempty3 = false;
				out3_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out3_ActionParameter_ValueChanged);
			}
			
			// Output-3 pulse width.
			out3_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out3_PulseWidthPathId];				
			mContentParameters.Add(out3_PulseWidthParameter);
			if(out3_PulseWidthParameter == null) 
			{
				textBoxOut3_PulseWidth.Visible = false;
				Debug.print(this, 2, "out3_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut3_PulseWidth.Visible = true;
				textBoxOut3_PulseWidth.Text = out3_PulseWidthParameter.ValueString;
				isempty3 = false;
				out3_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out3_PulseWidthParameter_ValueChanged);
			}

			// Worked case: any one of the nine output-3 lookups succeeding is enough for panelOut3
			// to show.
			panelOut3.Visible = !isempty3;

			// Fresh flag for output 4.
			bool isempty4 = true;

			// Output 4 begins the same nine lookups with its own path id fields.
			out4_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_ResForExtIlluPathId];				
			mContentParameters.Add(out4_ResForExtIlluParameter);
			if(out4_ResForExtIlluParameter == null) 
			{
				checkBoxOut4_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out4_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_ResForExtIllu.Visible = true;
				checkBoxOut4_ResForExtIllu.Checked = out4_ResForExtIlluParameter.Value;
				isempty4 = false;
				out4_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out4_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-4 read flag.
			out4_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_ReadPathId];				
			mContentParameters.Add(out4_ReadParameter);
			if(out4_ReadParameter == null) 
			{
				checkBoxOut4_Read.Visible = false;
				Debug.print(this, 2, "out4_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_Read.Visible = true;
				checkBoxOut4_Read.Checked = (out4_ReadParameter.Value == 1);
				isempty4 = false;
				out4_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out4_ReadParameter_ValueChanged);
			}
			
			// Output-4 no-read flag.
			out4_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_NoReadPathId];				
			mContentParameters.Add(out4_NoReadParameter);
			if(out4_NoReadParameter == null) 
			{
				checkBoxOut4_NoRead.Visible = false;
				Debug.print(this, 2, "out4_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_NoRead.Visible = true;
				checkBoxOut4_NoRead.Checked = (out4_NoReadParameter.Value == 1);
				isempty4 = false;
				out4_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out4_NoReadParameter_ValueChanged);
			}
			
			// Output-4 validation failure flag.
			out4_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_ValidationFailurePathId];				
			mContentParameters.Add(out4_ValidationFailureParameter);
			if(out4_ValidationFailureParameter == null) 
			{
				checkBoxOut4_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out4_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_ValidationFailure.Visible = true;
				checkBoxOut4_ValidationFailure.Checked = (out4_ValidationFailureParameter.Value == 1);
				isempty4 = false;
				out4_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out4_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-4 trigger overrun flag.
			out4_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_TriggerOverrunPathId];				
			mContentParameters.Add(out4_TriggerOverrunParameter);
			if(out4_TriggerOverrunParameter == null) 
			{
				checkBoxOut4_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out4_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_TriggerOverrun.Visible = true;
				checkBoxOut4_TriggerOverrun.Checked = (out4_TriggerOverrunParameter.Value == 1);
				isempty4 = false;
				out4_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out4_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-4 buffer overflow flag.
			out4_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_BufferOverflowPathId];				
			mContentParameters.Add(out4_BufferOverflowParameter);
			if(out4_BufferOverflowParameter == null) 
			{
				checkBoxOut4_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out4_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_BufferOverflow.Visible = true;
				checkBoxOut4_BufferOverflow.Checked = (out4_BufferOverflowParameter.Value == 1);
				isempty4 = false;
				out4_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out4_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-4 verification failure flag.
			out4_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_VerificationFailurePathId];				
			mContentParameters.Add(out4_VerificationFailureParameter);
			if(out4_VerificationFailureParameter == null) 
			{
				checkBoxOut4_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out4_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut4_VerificationFailure.Visible = true;
				checkBoxOut4_VerificationFailure.Checked = (out4_VerificationFailureParameter.Value == 1);
				isempty4 = false;
				out4_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out4_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-4 action parameter.
			out4_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_ActionPathId];				
			mContentParameters.Add(out4_ActionParameter);
			if(out4_ActionParameter == null) 
			{
				radioButtonOut4_Open.Visible = radioButtonOut4_Closed.Visible = false;
				Debug.print(this, 2, "out4_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut4_Open.Visible = radioButtonOut4_Closed.Visible = true;
				// Worked case: Value 0 checks radioButtonOut4_Open; Value 1 checks
				// radioButtonOut4_Closed instead.
				if(out4_ActionParameter.Value == 0)
				{
					radioButtonOut4_Open.Checked = true;
				}
				else if(out4_ActionParameter.Value == 1)
				{
					radioButtonOut4_Closed.Checked = true;
				}
				else
				{
					radioButtonOut4_Open.Checked = radioButtonOut4_Closed.Checked = false;
				}
				isempty4 = false;
				out4_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out4_ActionParameter_ValueChanged);
			}
			
			// Output-4 pulse width.
			out4_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out4_PulseWidthPathId];				
			mContentParameters.Add(out4_PulseWidthParameter);
			if(out4_PulseWidthParameter == null) 
			{
				textBoxOut4_PulseWidth.Visible = false;
				Debug.print(this, 2, "out4_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut4_PulseWidth.Visible = true;
				textBoxOut4_PulseWidth.Text = out4_PulseWidthParameter.ValueString;
				isempty4 = false;
				out4_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out4_PulseWidthParameter_ValueChanged);
			}

			// panelOut4 is shown only if at least one of the nine output-4 parameters was found.
			panelOut4.Visible = !isempty4;

			// Fresh flag for output 5.
			bool isempty5 = true;

			// Output 5 begins the same nine lookups.
			out5_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_ResForExtIlluPathId];				
			mContentParameters.Add(out5_ResForExtIlluParameter);
			if(out5_ResForExtIlluParameter == null) 
			{
				checkBoxOut5_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out5_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_ResForExtIllu.Visible = true;
				checkBoxOut5_ResForExtIllu.Checked = out5_ResForExtIlluParameter.Value;
				isempty5 = false;
				out5_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out5_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-5 read flag.
			out5_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_ReadPathId];				
			mContentParameters.Add(out5_ReadParameter);
			if(out5_ReadParameter == null) 
			{
				checkBoxOut5_Read.Visible = false;
				Debug.print(this, 2, "out5_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_Read.Visible = true;
				checkBoxOut5_Read.Checked = (out5_ReadParameter.Value == 1);
				isempty5 = false;
				out5_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out5_ReadParameter_ValueChanged);
			}
			
			// Output-5 no-read flag.
			out5_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_NoReadPathId];				
			mContentParameters.Add(out5_NoReadParameter);
			if(out5_NoReadParameter == null) 
			{
				checkBoxOut5_NoRead.Visible = false;
				Debug.print(this, 2, "out5_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_NoRead.Visible = true;
				checkBoxOut5_NoRead.Checked = (out5_NoReadParameter.Value == 1);
				isempty5 = false;
				out5_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out5_NoReadParameter_ValueChanged);
			}
			
			// Output-5 validation failure flag.
			out5_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_ValidationFailurePathId];				
			mContentParameters.Add(out5_ValidationFailureParameter);
			if(out5_ValidationFailureParameter == null) 
			{
				checkBoxOut5_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out5_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_ValidationFailure.Visible = true;
				checkBoxOut5_ValidationFailure.Checked = (out5_ValidationFailureParameter.Value == 1);
				isempty5 = false;
				out5_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out5_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-5 trigger overrun flag.
			out5_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_TriggerOverrunPathId];				
			mContentParameters.Add(out5_TriggerOverrunParameter);
			if(out5_TriggerOverrunParameter == null) 
			{
				checkBoxOut5_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out5_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_TriggerOverrun.Visible = true;
				checkBoxOut5_TriggerOverrun.Checked = (out5_TriggerOverrunParameter.Value == 1);
				isempty5 = false;
				out5_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out5_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-5 buffer overflow flag.
			out5_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_BufferOverflowPathId];				
			mContentParameters.Add(out5_BufferOverflowParameter);
			if(out5_BufferOverflowParameter == null) 
			{
				checkBoxOut5_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out5_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_BufferOverflow.Visible = true;
				checkBoxOut5_BufferOverflow.Checked = (out5_BufferOverflowParameter.Value == 1);
				isempty5 = false;
				out5_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out5_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-5 verification failure flag.
			out5_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_VerificationFailurePathId];				
			mContentParameters.Add(out5_VerificationFailureParameter);
			if(out5_VerificationFailureParameter == null) 
			{
				checkBoxOut5_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out5_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut5_VerificationFailure.Visible = true;
				checkBoxOut5_VerificationFailure.Checked = (out5_VerificationFailureParameter.Value == 1);
				isempty5 = false;
				out5_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out5_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-5 action parameter.
			out5_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_ActionPathId];				
			mContentParameters.Add(out5_ActionParameter);
			if(out5_ActionParameter == null) 
			{
				radioButtonOut5_Open.Visible = radioButtonOut5_Closed.Visible = false;
				Debug.print(this, 2, "out5_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut5_Open.Visible = radioButtonOut5_Closed.Visible = true;
				// Same three-way choice as the other outputs: 0 means Open, 1 means Closed,
				// anything else means neither.
				if(out5_ActionParameter.Value == 0)
				{
					radioButtonOut5_Open.Checked = true;
				}
				else if(out5_ActionParameter.Value == 1)
				{
					radioButtonOut5_Closed.Checked = true;
				}
				else
				{
					radioButtonOut5_Open.Checked = radioButtonOut5_Closed.Checked = false;
				}
				isempty5 = false;
				out5_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out5_ActionParameter_ValueChanged);
			}
			
			// Output-5 pulse width.
			out5_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out5_PulseWidthPathId];				
			mContentParameters.Add(out5_PulseWidthParameter);
			if(out5_PulseWidthParameter == null) 
			{
				textBoxOut5_PulseWidth.Visible = false;
				Debug.print(this, 2, "out5_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut5_PulseWidth.Visible = true;
				textBoxOut5_PulseWidth.Text = out5_PulseWidthParameter.ValueString;
				isempty5 = false;
				out5_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out5_PulseWidthParameter_ValueChanged);
			}

			// panelOut5 follows the same rule: hidden only when all nine output-5 lookups returned
			// null.
			panelOut5.Visible = !isempty5;

			// Fresh flag for output 6.
			bool isempty6 = true;

			// Output 6 begins the same nine lookups.
			out6_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_ResForExtIlluPathId];				
			mContentParameters.Add(out6_ResForExtIlluParameter);
			if(out6_ResForExtIlluParameter == null) 
			{
				checkBoxOut6_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out6_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_ResForExtIllu.Visible = true;
				checkBoxOut6_ResForExtIllu.Checked = out6_ResForExtIlluParameter.Value;
				isempty6 = false;
				out6_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out6_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-6 read flag.
			out6_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_ReadPathId];				
			mContentParameters.Add(out6_ReadParameter);
			if(out6_ReadParameter == null) 
			{
				checkBoxOut6_Read.Visible = false;
				Debug.print(this, 2, "out6_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_Read.Visible = true;
				checkBoxOut6_Read.Checked = (out6_ReadParameter.Value == 1);
				isempty6 = false;
				out6_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out6_ReadParameter_ValueChanged);
			}
			
			// Output-6 no-read flag.
			out6_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_NoReadPathId];				
			mContentParameters.Add(out6_NoReadParameter);
			if(out6_NoReadParameter == null) 
			{
				checkBoxOut6_NoRead.Visible = false;
				Debug.print(this, 2, "out6_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_NoRead.Visible = true;
				checkBoxOut6_NoRead.Checked = (out6_NoReadParameter.Value == 1);
				isempty6 = false;
				out6_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out6_NoReadParameter_ValueChanged);
			}
			
			// Output-6 validation failure flag.
			out6_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_ValidationFailurePathId];				
			mContentParameters.Add(out6_ValidationFailureParameter);
			if(out6_ValidationFailureParameter == null) 
			{
				checkBoxOut6_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out6_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_ValidationFailure.Visible = true;
				checkBoxOut6_ValidationFailure.Checked = (out6_ValidationFailureParameter.Value == 1);
				isempty6 = false;
				out6_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out6_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-6 trigger overrun flag.
			out6_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_TriggerOverrunPathId];				
			mContentParameters.Add(out6_TriggerOverrunParameter);
			if(out6_TriggerOverrunParameter == null) 
			{
				checkBoxOut6_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out6_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_TriggerOverrun.Visible = true;
				checkBoxOut6_TriggerOverrun.Checked = (out6_TriggerOverrunParameter.Value == 1);
				isempty6 = false;
				out6_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out6_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-6 buffer overflow flag.
			out6_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_BufferOverflowPathId];				
			mContentParameters.Add(out6_BufferOverflowParameter);
			if(out6_BufferOverflowParameter == null) 
			{
				checkBoxOut6_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out6_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_BufferOverflow.Visible = true;
				checkBoxOut6_BufferOverflow.Checked = (out6_BufferOverflowParameter.Value == 1);
				isempty6 = false;
				out6_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out6_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-6 verification failure flag.
			out6_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_VerificationFailurePathId];				
			mContentParameters.Add(out6_VerificationFailureParameter);
			if(out6_VerificationFailureParameter == null) 
			{
				checkBoxOut6_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out6_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut6_VerificationFailure.Visible = true;
				checkBoxOut6_VerificationFailure.Checked = (out6_VerificationFailureParameter.Value == 1);
				isempty6 = false;
				out6_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out6_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-6 action parameter.
			out6_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_ActionPathId];				
			mContentParameters.Add(out6_ActionParameter);
			if(out6_ActionParameter == null) 
			{
				radioButtonOut6_Open.Visible = radioButtonOut6_Closed.Visible = false;
				Debug.print(this, 2, "out6_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut6_Open.Visible = radioButtonOut6_Closed.Visible = true;
				if(out6_ActionParameter.Value == 0)
				{
					radioButtonOut6_Open.Checked = true;
				}
				else if(out6_ActionParameter.Value == 1)
				{
					radioButtonOut6_Closed.Checked = true;
				}
				else
				{
					// Both output-6 buttons are cleared when the value matches neither 0 nor 1.
					radioButtonOut6_Open.Checked = radioButtonOut6_Closed.Checked = false;
				}
				isempty6 = false;
				out6_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out6_ActionParameter_ValueChanged);
			}
			
			// Output-6 pulse width.
			out6_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out6_PulseWidthPathId];				
			mContentParameters.Add(out6_PulseWidthParameter);
			if(out6_PulseWidthParameter == null) 
			{
				textBoxOut6_PulseWidth.Visible = false;
				Debug.print(this, 2, "out6_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut6_PulseWidth.Visible = true;
				textBoxOut6_PulseWidth.Text = out6_PulseWidthParameter.ValueString;
				isempty6 = false;
				out6_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out6_PulseWidthParameter_ValueChanged);
			}

			// panelOut6 is shown when any output-6 parameter was found.
			panelOut6.Visible = !isempty6;

			// Fresh flag for output 7, the last of the eight outputs.
			bool isempty7 = true;

			// Output 7 begins the last set of nine lookups.
			out7_ResForExtIlluParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_ResForExtIlluPathId];				
			mContentParameters.Add(out7_ResForExtIlluParameter);
			if(out7_ResForExtIlluParameter == null) 
			{
				checkBoxOut7_ResForExtIllu.Visible = false;
				Debug.print(this, 2, "out7_ResForExtIlluParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_ResForExtIllu.Visible = true;
				checkBoxOut7_ResForExtIllu.Checked = out7_ResForExtIlluParameter.Value;
				isempty7 = false;
				out7_ResForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(out7_ResForExtIlluParameter_ValueChanged);
			}
			
			// Output-7 read flag.
			out7_ReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_ReadPathId];				
			mContentParameters.Add(out7_ReadParameter);
			if(out7_ReadParameter == null) 
			{
				checkBoxOut7_Read.Visible = false;
				Debug.print(this, 2, "out7_ReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_Read.Visible = true;
				checkBoxOut7_Read.Checked = (out7_ReadParameter.Value == 1);
				isempty7 = false;
				out7_ReadParameter.ValueChanged += new ParameterValueChangedHandler(out7_ReadParameter_ValueChanged);
			}
			
			// Output-7 no-read flag.
			out7_NoReadParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_NoReadPathId];				
			mContentParameters.Add(out7_NoReadParameter);
			if(out7_NoReadParameter == null) 
			{
				checkBoxOut7_NoRead.Visible = false;
				Debug.print(this, 2, "out7_NoReadParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_NoRead.Visible = true;
				checkBoxOut7_NoRead.Checked = (out7_NoReadParameter.Value == 1);
				isempty7 = false;
				out7_NoReadParameter.ValueChanged += new ParameterValueChangedHandler(out7_NoReadParameter_ValueChanged);
			}
			
			// Output-7 validation failure flag.
			out7_ValidationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_ValidationFailurePathId];				
			mContentParameters.Add(out7_ValidationFailureParameter);
			if(out7_ValidationFailureParameter == null) 
			{
				checkBoxOut7_ValidationFailure.Visible = false;
				Debug.print(this, 2, "out7_ValidationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_ValidationFailure.Visible = true;
				checkBoxOut7_ValidationFailure.Checked = (out7_ValidationFailureParameter.Value == 1);
				isempty7 = false;
				out7_ValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out7_ValidationFailureParameter_ValueChanged);
			}
			
			// Output-7 trigger overrun flag.
			out7_TriggerOverrunParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_TriggerOverrunPathId];				
			mContentParameters.Add(out7_TriggerOverrunParameter);
			if(out7_TriggerOverrunParameter == null) 
			{
				checkBoxOut7_TriggerOverrun.Visible = false;
				Debug.print(this, 2, "out7_TriggerOverrunParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_TriggerOverrun.Visible = true;
				checkBoxOut7_TriggerOverrun.Checked = (out7_TriggerOverrunParameter.Value == 1);
				isempty7 = false;
				out7_TriggerOverrunParameter.ValueChanged += new ParameterValueChangedHandler(out7_TriggerOverrunParameter_ValueChanged);
			}
			
			// Output-7 buffer overflow flag.
			out7_BufferOverflowParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_BufferOverflowPathId];				
			mContentParameters.Add(out7_BufferOverflowParameter);
			if(out7_BufferOverflowParameter == null) 
			{
				checkBoxOut7_BufferOverflow.Visible = false;
				Debug.print(this, 2, "out7_BufferOverflowParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_BufferOverflow.Visible = true;
				checkBoxOut7_BufferOverflow.Checked = (out7_BufferOverflowParameter.Value == 1);
				isempty7 = false;
				out7_BufferOverflowParameter.ValueChanged += new ParameterValueChangedHandler(out7_BufferOverflowParameter_ValueChanged);
			}
			
			// Output-7 verification failure flag.
			out7_VerificationFailureParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_VerificationFailurePathId];				
			mContentParameters.Add(out7_VerificationFailureParameter);
			if(out7_VerificationFailureParameter == null) 
			{
				checkBoxOut7_VerificationFailure.Visible = false;
				Debug.print(this, 2, "out7_VerificationFailureParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxOut7_VerificationFailure.Visible = true;
				checkBoxOut7_VerificationFailure.Checked = (out7_VerificationFailureParameter.Value == 1);
				isempty7 = false;
				out7_VerificationFailureParameter.ValueChanged += new ParameterValueChangedHandler(out7_VerificationFailureParameter_ValueChanged);
			}
			
			// Output-7 action parameter.
			out7_ActionParameter = (EnumerationParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_ActionPathId];				
			mContentParameters.Add(out7_ActionParameter);
			if(out7_ActionParameter == null) 
			{
				radioButtonOut7_Open.Visible = radioButtonOut7_Closed.Visible = false;
				Debug.print(this, 2, "out7_ActionParameter parameter not present for Setup" );
			}
			else
			{
				radioButtonOut7_Open.Visible = radioButtonOut7_Closed.Visible = true;
				// Worked case: Value 1 checks radioButtonOut7_Closed; Value 7 leaves both output-7
				// buttons cleared.
				if(out7_ActionParameter.Value == 0)
				{
					radioButtonOut7_Open.Checked = true;
				}
				else if(out7_ActionParameter.Value == 1)
				{
					radioButtonOut7_Closed.Checked = true;
				}
				else
				{
					radioButtonOut7_Open.Checked = radioButtonOut7_Closed.Checked = false;
				}
				isempty7 = false;
				out7_ActionParameter.ValueChanged += new ParameterValueChangedHandler(out7_ActionParameter_ValueChanged);
			}
			
			// Output-7 pulse width.
			out7_PulseWidthParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[out7_PulseWidthPathId];				
			mContentParameters.Add(out7_PulseWidthParameter);
			if(out7_PulseWidthParameter == null) 
			{
				textBoxOut7_PulseWidth.Visible = false;
				Debug.print(this, 2, "out7_PulseWidthParameter parameter not present for Setup" );
			}
			else
			{
				textBoxOut7_PulseWidth.Visible = true;
				textBoxOut7_PulseWidth.Text = out7_PulseWidthParameter.ValueString;
				isempty7 = false;
				out7_PulseWidthParameter.ValueChanged += new ParameterValueChangedHandler(out7_PulseWidthParameter_ValueChanged);
			}

			// Last panel decision; the two settings below sit outside the output panels and do not
			// touch any of the eight flags.
			panelOut7.Visible = !isempty7;

			// The beeper value is read as an IntegerParameter, not an enumeration or boolean, and
			// its absence hides only its own check box.
			enableBeeperParameter = (IntegerParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[enableBeeperPathId];				
			mContentParameters.Add(enableBeeperParameter);
			if(enableBeeperParameter == null) 
			{
				// No panel depends on the beeper, so a missing beeper parameter changes nothing
				// else on the pane.
				checkBoxEnableBeeper.Visible = false;
				Debug.print(this, 2, "enableBeeperParameter parameter not present for Setup" );
			}
			else
			{
				checkBoxEnableBeeper.Visible = true;
				// Uses a greater-than-zero test rather than equality with 1. Worked case: Value 1
				// or 3 checks the box, Value 0 or -1 leaves it unchecked.
				checkBoxEnableBeeper.Checked = (enableBeeperParameter.Value > 0);
				// Subscribed after the check box is filled, as for every other parameter in this
				// method.
				enableBeeperParameter.ValueChanged += new ParameterValueChangedHandler(enableBeeperParameter_ValueChanged);
			}
			
			// The output string is a TextParameter cast with fully qualified type names; an entry
			// of another type throws here.
			outputStringParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter)((Cognex.GalnoRia.DataMan.DataObjects.ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[outputStringPathId];				
			mContentParameters.Add(outputStringParameter);
			if(outputStringParameter == null) 
			{
				// The label and text box are hidden together through a chained assignment, so the
				// label never shows without its text box.
				labelOutputString.Visible = textBoxOutputString.Visible = false;
				Debug.print(this, 2, "outputStringParameter parameter not present for Setup" );
			}
			else
			{
				// Both are shown again together when the parameter exists, restoring a state an
				// earlier Init call may have hidden.
				labelOutputString.Visible = textBoxOutputString.Visible = true;
				// The text parameter's Value is copied as is into the text box.
				textBoxOutputString.Text = outputStringParameter.Value;
				outputStringParameter.ValueChanged += new ParameterValueChangedHandler(outputStringParameter_ValueChanged);
			}

			// Called last, once every parameter field has been assigned by this call, so whatever
			// it does with those fields works on the objects of the current setup rather than on
			// those of an earlier call.
			SubscribeDependentParams();
		}
		#endregion
	}
}
