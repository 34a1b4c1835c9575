/*
 * Recomputes the visibility and editability of every control on the discrete-output pane from the
 * display rules attached to each bound parameter. For each parameter field that is set,
 * mManager.EvaluateExpression is called twice: once with the parameter's Show expression to set
 * the control's Visible, and once with its State expression to set Enabled. The parameter itself
 * is passed as the second argument each time. The handler ignores sender and e and re-evaluates
 * all eight output groups (out0 to out7), then the beeper and output-string controls. As a result,
 * a change to any one subscribed parameter refreshes the whole pane in a single pass.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Editor for manipulating discrete IO settings on the DataMan reader.
	/// </summary>
	/// <seealso cref="Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsEditor"/>
	public partial class SystemSettingsOutput : UserControl
	{
		/// <summary>
		/// Handle for the case when one of the parameters we're invisible must be evaluated for changes.
		/// </summary>
		/// <param name="sender">The originator of the event.</param>
		/// <param name="e">Event argument.</param>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// A null parameter field makes the block skip its control entirely, so that control
			// keeps whatever Visible and Enabled values it already had. Those come from the
			// designer or from an earlier run of this handler; nothing here resets them. The same
			// guard-then-evaluate shape repeats for every parameter below.
			if (out0_ResForExtIlluParameter != null)
			{
				// The Show expression drives Visible. EvaluateExpression returns a bool that is
				// assigned directly, so if the Show rule is true, the check box is laid out and
				// drawn; if false, it is hidden.
				checkBoxOut0_ResForExtIllu.Visible = mManager.EvaluateExpression(out0_ResForExtIlluParameter.Show, out0_ResForExtIlluParameter);
				// The State expression is evaluated separately from Show, so the two results are
				// independent. A control can end up visible but greyed out, for example Show true
				// and State false. It can also be hidden yet enabled, in which case the Enabled
				// value has no visible effect until Show turns true.
				checkBoxOut0_ResForExtIllu.Enabled = mManager.EvaluateExpression(out0_ResForExtIlluParameter.State, out0_ResForExtIlluParameter);
			}
			// This block follows the same pattern as the one above but for the Read flag of output
			// 0. Each flag check box has its own parameter, so the visibility and editability of
			// one flag never depend on another flag's block here.
			if (out0_ReadParameter != null)
			{
				checkBoxOut0_Read.Visible = mManager.EvaluateExpression(out0_ReadParameter.Show, out0_ReadParameter);
				checkBoxOut0_Read.Enabled = mManager.EvaluateExpression(out0_ReadParameter.State, out0_ReadParameter);
			}
			if (out0_NoReadParameter != null)
			{
				checkBoxOut0_NoRead.Visible = mManager.EvaluateExpression(out0_NoReadParameter.Show, out0_NoReadParameter);
				checkBoxOut0_NoRead.Enabled = mManager.EvaluateExpression(out0_NoReadParameter.State, out0_NoReadParameter);
			}
			// The validation-failure flag of output 0 is handled in its own block. If its
			// parameter is null, this check box keeps its prior state while its siblings are still
			// updated.
			if (out0_ValidationFailureParameter != null)
			{
				checkBoxOut0_ValidationFailure.Visible = mManager.EvaluateExpression(out0_ValidationFailureParameter.Show, out0_ValidationFailureParameter);
				checkBoxOut0_ValidationFailure.Enabled = mManager.EvaluateExpression(out0_ValidationFailureParameter.State, out0_ValidationFailureParameter);
			}
			// This is the trigger-overrun flag for output 0. The order of blocks within a group
			// has no effect on the outcome, because each assignment touches only its own control's
			// properties.
			if (out0_TriggerOverrunParameter != null)
			{
				checkBoxOut0_TriggerOverrun.Visible = mManager.EvaluateExpression(out0_TriggerOverrunParameter.Show, out0_TriggerOverrunParameter);
				checkBoxOut0_TriggerOverrun.Enabled = mManager.EvaluateExpression(out0_TriggerOverrunParameter.State, out0_TriggerOverrunParameter);
			}
			// This block handles the buffer-overflow flag for output 0, using the same
			// Show/Visible and State/Enabled pairing as the other flag check boxes.
			if (out0_BufferOverflowParameter != null)
			{
				checkBoxOut0_BufferOverflow.Visible = mManager.EvaluateExpression(out0_BufferOverflowParameter.Show, out0_BufferOverflowParameter);
				checkBoxOut0_BufferOverflow.Enabled = mManager.EvaluateExpression(out0_BufferOverflowParameter.State, out0_BufferOverflowParameter);
			}
			// The verification-failure block is the last of the seven check-box flags for output
			// 0. The Action and PulseWidth parameters that follow drive different kinds of
			// control.
			if (out0_VerificationFailureParameter != null)
			{
				checkBoxOut0_VerificationFailure.Visible = mManager.EvaluateExpression(out0_VerificationFailureParameter.Show, out0_VerificationFailureParameter);
				checkBoxOut0_VerificationFailure.Enabled = mManager.EvaluateExpression(out0_VerificationFailureParameter.State, out0_VerificationFailureParameter);
			}
			// The Action parameter controls a pair of radio buttons (Open and Closed) rather than
			// a single control. Both buttons are therefore governed by one Show rule and one State
			// rule.
			if (out0_ActionParameter != null)
			{
				// In a chained C# assignment, the value of the inner assignment is the value
				// assigned, not the value read back from radioButtonOut0_Closed.Visible. So both
				// buttons receive the exact bool from EvaluateExpression, even if reading Visible
				// back would report something else, such as when a parent container is hidden.
				radioButtonOut0_Open.Visible = radioButtonOut0_Closed.Visible = mManager.EvaluateExpression(out0_ActionParameter.Show, out0_ActionParameter);
				// The chained Enabled assignment keeps the pair in step: either both buttons
				// accept clicks or neither does. The user therefore cannot change one side of the
				// Open/Closed choice while the other side is locked.
				radioButtonOut0_Open.Enabled = radioButtonOut0_Closed.Enabled = mManager.EvaluateExpression(out0_ActionParameter.State, out0_ActionParameter);
			}
			// The pulse-width text box is shown and enabled by its own parameter, separate from
			// Action. For example, if Show is true and State is false, the box stays visible with
			// its value but the user cannot type into it.
			if (out0_PulseWidthParameter != null)
			{
				textBoxOut0_PulseWidth.Visible = mManager.EvaluateExpression(out0_PulseWidthParameter.Show, out0_PulseWidthParameter);
				textBoxOut0_PulseWidth.Enabled = mManager.EvaluateExpression(out0_PulseWidthParameter.State, out0_PulseWidthParameter);
			}
			// Output 1 begins here. It repeats the nine-parameter layout of output 0: seven flag
			// check boxes, then the Open/Closed pair, then the pulse width. Each control is tied
			// only to its own out1_ field.
			if (out1_ResForExtIlluParameter != null)
			{
				checkBoxOut1_ResForExtIllu.Visible = mManager.EvaluateExpression(out1_ResForExtIlluParameter.Show, out1_ResForExtIlluParameter);
				checkBoxOut1_ResForExtIllu.Enabled = mManager.EvaluateExpression(out1_ResForExtIlluParameter.State, out1_ResForExtIlluParameter);
			}
			if (out1_ReadParameter != null)
			{
				checkBoxOut1_Read.Visible = mManager.EvaluateExpression(out1_ReadParameter.Show, out1_ReadParameter);
				checkBoxOut1_Read.Enabled = mManager.EvaluateExpression(out1_ReadParameter.State, out1_ReadParameter);
			}
			if (out1_NoReadParameter != null)
			{
				checkBoxOut1_NoRead.Visible = mManager.EvaluateExpression(out1_NoReadParameter.Show, out1_NoReadParameter);
				checkBoxOut1_NoRead.Enabled = mManager.EvaluateExpression(out1_NoReadParameter.State, out1_NoReadParameter);
			}
			if (out1_ValidationFailureParameter != null)
			{
				checkBoxOut1_ValidationFailure.Visible = mManager.EvaluateExpression(out1_ValidationFailureParameter.Show, out1_ValidationFailureParameter);
				checkBoxOut1_ValidationFailure.Enabled = mManager.EvaluateExpression(out1_ValidationFailureParameter.State, out1_ValidationFailureParameter);
			}
			if (out1_TriggerOverrunParameter != null)
			{
				checkBoxOut1_TriggerOverrun.Visible = mManager.EvaluateExpression(out1_TriggerOverrunParameter.Show, out1_TriggerOverrunParameter);
				checkBoxOut1_TriggerOverrun.Enabled = mManager.EvaluateExpression(out1_TriggerOverrunParameter.State, out1_TriggerOverrunParameter);
			}
			if (out1_BufferOverflowParameter != null)
			{
				checkBoxOut1_BufferOverflow.Visible = mManager.EvaluateExpression(out1_BufferOverflowParameter.Show, out1_BufferOverflowParameter);
				checkBoxOut1_BufferOverflow.Enabled = mManager.EvaluateExpression(out1_BufferOverflowParameter.State, out1_BufferOverflowParameter);
			}
			if (out1_VerificationFailureParameter != null)
			{
				checkBoxOut1_VerificationFailure.Visible = mManager.EvaluateExpression(out1_VerificationFailureParameter.Show, out1_VerificationFailureParameter);
				checkBoxOut1_VerificationFailure.Enabled = mManager.EvaluateExpression(out1_VerificationFailureParameter.State, out1_VerificationFailureParameter);
			}
			// The Open/Closed pair for output 1 uses the same chained assignments as output 0.
			// Both buttons are read from out1_ActionParameter alone, never from another output's
			// action.
			if (out1_ActionParameter != null)
			{
				// Both radio buttons of output 1 take the single Show result, so the pair always
				// appears or disappears together.
				radioButtonOut1_Open.Visible = radioButtonOut1_Closed.Visible = mManager.EvaluateExpression(out1_ActionParameter.Show, out1_ActionParameter);
				radioButtonOut1_Open.Enabled = radioButtonOut1_Closed.Enabled = mManager.EvaluateExpression(out1_ActionParameter.State, out1_ActionParameter);
			}
			// The output 1 pulse-width box closes this group. A null out1_PulseWidthParameter
			// leaves textBoxOut1_PulseWidth untouched while the rest of output 1 has already been
			// refreshed.
			if (out1_PulseWidthParameter != null)
			{
				textBoxOut1_PulseWidth.Visible = mManager.EvaluateExpression(out1_PulseWidthParameter.Show, out1_PulseWidthParameter);
				textBoxOut1_PulseWidth.Enabled = mManager.EvaluateExpression(out1_PulseWidthParameter.State, out1_PulseWidthParameter);
			}
			// Output 2 starts here. Each group is self-contained: a missing parameter in one
			// output does not stop the later outputs, the beeper or the output string from being
			// evaluated.
			if (out2_ResForExtIlluParameter != null)
			{
				checkBoxOut2_ResForExtIllu.Visible = mManager.EvaluateExpression(out2_ResForExtIlluParameter.Show, out2_ResForExtIlluParameter);
				checkBoxOut2_ResForExtIllu.Enabled = mManager.EvaluateExpression(out2_ResForExtIlluParameter.State, out2_ResForExtIlluParameter);
			}
			if (out2_ReadParameter != null)
			{
				checkBoxOut2_Read.Visible = mManager.EvaluateExpression(out2_ReadParameter.Show, out2_ReadParameter);
				checkBoxOut2_Read.Enabled = mManager.EvaluateExpression(out2_ReadParameter.State, out2_ReadParameter);
			}
			if (out2_NoReadParameter != null)
			{
				checkBoxOut2_NoRead.Visible = mManager.EvaluateExpression(out2_NoReadParameter.Show, out2_NoReadParameter);
				checkBoxOut2_NoRead.Enabled = mManager.EvaluateExpression(out2_NoReadParameter.State, out2_NoReadParameter);
			}
			if (out2_ValidationFailureParameter != null)
			{
				checkBoxOut2_ValidationFailure.Visible = mManager.EvaluateExpression(out2_ValidationFailureParameter.Show, out2_ValidationFailureParameter);
				checkBoxOut2_ValidationFailure.Enabled = mManager.EvaluateExpression(out2_ValidationFailureParameter.State, out2_ValidationFailureParameter);
			}
			if (out2_TriggerOverrunParameter != null)
			{
				checkBoxOut2_TriggerOverrun.Visible = mManager.EvaluateExpression(out2_TriggerOverrunParameter.Show, out2_TriggerOverrunParameter);
				checkBoxOut2_TriggerOverrun.Enabled = mManager.EvaluateExpression(out2_TriggerOverrunParameter.State, out2_TriggerOverrunParameter);
			}
			if (out2_BufferOverflowParameter != null)
			{
				checkBoxOut2_BufferOverflow.Visible = mManager.EvaluateExpression(out2_BufferOverflowParameter.Show, out2_BufferOverflowParameter);
				checkBoxOut2_BufferOverflow.Enabled = mManager.EvaluateExpression(out2_BufferOverflowParameter.State, out2_BufferOverflowParameter);
			}
			if (out2_VerificationFailureParameter != null)
			{
				checkBoxOut2_VerificationFailure.Visible = mManager.EvaluateExpression(out2_VerificationFailureParameter.Show, out2_VerificationFailureParameter);
				checkBoxOut2_VerificationFailure.Enabled = mManager.EvaluateExpression(out2_VerificationFailureParameter.State, out2_VerificationFailureParameter);
			}
			// The Action block for output 2 is evaluated after its seven flags and before its
			// pulse width. It follows the same two-button pattern as the earlier outputs.
			if (out2_ActionParameter != null)
			{
				radioButtonOut2_Open.Visible = radioButtonOut2_Closed.Visible = mManager.EvaluateExpression(out2_ActionParameter.Show, out2_ActionParameter);
				radioButtonOut2_Open.Enabled = radioButtonOut2_Closed.Enabled = mManager.EvaluateExpression(out2_ActionParameter.State, out2_ActionParameter);
			}
			// This is the pulse width for output 2. As in every block, Show is evaluated before
			// State, which gives two EvaluateExpression calls per non-null parameter.
			if (out2_PulseWidthParameter != null)
			{
				textBoxOut2_PulseWidth.Visible = mManager.EvaluateExpression(out2_PulseWidthParameter.Show, out2_PulseWidthParameter);
				textBoxOut2_PulseWidth.Enabled = mManager.EvaluateExpression(out2_PulseWidthParameter.State, out2_PulseWidthParameter);
			}
			// Output 3 starts here. To add a control to an output group, add a matching guarded
			// block in this handler; otherwise the new control's Visible and Enabled will not
			// follow parameter changes.
			if (out3_ResForExtIlluParameter != null)
			{
				checkBoxOut3_ResForExtIllu.Visible = mManager.EvaluateExpression(out3_ResForExtIlluParameter.Show, out3_ResForExtIlluParameter);
				checkBoxOut3_ResForExtIllu.Enabled = mManager.EvaluateExpression(out3_ResForExtIlluParameter.State, out3_ResForExtIlluParameter);
			}
			if (out3_ReadParameter != null)
			{
				checkBoxOut3_Read.Visible = mManager.EvaluateExpression(out3_ReadParameter.Show, out3_ReadParameter);
				checkBoxOut3_Read.Enabled = mManager.EvaluateExpression(out3_ReadParameter.State, out3_ReadParameter);
			}
			if (out3_NoReadParameter != null)
			{
				checkBoxOut3_NoRead.Visible = mManager.EvaluateExpression(out3_NoReadParameter.Show, out3_NoReadParameter);
				checkBoxOut3_NoRead.Enabled = mManager.EvaluateExpression(out3_NoReadParameter.State, out3_NoReadParameter);
			}
			if (out3_ValidationFailureParameter != null)
			{
				checkBoxOut3_ValidationFailure.Visible = mManager.EvaluateExpression(out3_ValidationFailureParameter.Show, out3_ValidationFailureParameter);
				checkBoxOut3_ValidationFailure.Enabled = mManager.EvaluateExpression(out3_ValidationFailureParameter.State, out3_ValidationFailureParameter);
			}
			if (out3_TriggerOverrunParameter != null)
			{
				checkBoxOut3_TriggerOverrun.Visible = mManager.EvaluateExpression(out3_TriggerOverrunParameter.Show, out3_TriggerOverrunParameter);
				checkBoxOut3_TriggerOverrun.Enabled = mManager.EvaluateExpression(out3_TriggerOverrunParameter.State, out3_TriggerOverrunParameter);
			}
			if (out3_BufferOverflowParameter != null)
			{
				checkBoxOut3_BufferOverflow.Visible = mManager.EvaluateExpression(out3_BufferOverflowParameter.Show, out3_BufferOverflowParameter);
				checkBoxOut3_BufferOverflow.Enabled = mManager.EvaluateExpression(out3_BufferOverflowParameter.State, out3_BufferOverflowParameter);
			}
			if (out3_VerificationFailureParameter != null)
			{
				checkBoxOut3_VerificationFailure.Visible = mManager.EvaluateExpression(out3_VerificationFailureParameter.Show, out3_VerificationFailureParameter);
				checkBoxOut3_VerificationFailure.Enabled = mManager.EvaluateExpression(out3_VerificationFailureParameter.State, out3_VerificationFailureParameter);
			}
			// The Action pair for output 3 is guarded by out3_ActionParameter, so both radio
			// buttons are skipped together when it is null.
			if (out3_ActionParameter != null)
			{
				radioButtonOut3_Open.Visible = radioButtonOut3_Closed.Visible = mManager.EvaluateExpression(out3_ActionParameter.Show, out3_ActionParameter);
				radioButtonOut3_Open.Enabled = radioButtonOut3_Closed.Enabled = mManager.EvaluateExpression(out3_ActionParameter.State, out3_ActionParameter);
			}
			// This block handles the pulse width for output 3. Renaming a designer control
			// requires updating the matching line here, because the controls are referenced by
			// field name.
			if (out3_PulseWidthParameter != null)
			{
				textBoxOut3_PulseWidth.Visible = mManager.EvaluateExpression(out3_PulseWidthParameter.Show, out3_PulseWidthParameter);
				textBoxOut3_PulseWidth.Enabled = mManager.EvaluateExpression(out3_PulseWidthParameter.State, out3_PulseWidthParameter);
			}
			// Output 4 starts here. Its checks run in the same fixed sequence as outputs 0 to 3,
			// so the evaluation cost grows with the number of non-null parameters.
			if (out4_ResForExtIlluParameter != null)
			{
				checkBoxOut4_ResForExtIllu.Visible = mManager.EvaluateExpression(out4_ResForExtIlluParameter.Show, out4_ResForExtIlluParameter);
				checkBoxOut4_ResForExtIllu.Enabled = mManager.EvaluateExpression(out4_ResForExtIlluParameter.State, out4_ResForExtIlluParameter);
			}
			if (out4_ReadParameter != null)
			{
				checkBoxOut4_Read.Visible = mManager.EvaluateExpression(out4_ReadParameter.Show, out4_ReadParameter);
				checkBoxOut4_Read.Enabled = mManager.EvaluateExpression(out4_ReadParameter.State, out4_ReadParameter);
			}
			if (out4_NoReadParameter != null)
			{
				checkBoxOut4_NoRead.Visible = mManager.EvaluateExpression(out4_NoReadParameter.Show, out4_NoReadParameter);
				checkBoxOut4_NoRead.Enabled = mManager.EvaluateExpression(out4_NoReadParameter.State, out4_NoReadParameter);
			}
			if (out4_ValidationFailureParameter != null)
			{
				checkBoxOut4_ValidationFailure.Visible = mManager.EvaluateExpression(out4_ValidationFailureParameter.Show, out4_ValidationFailureParameter);
				checkBoxOut4_ValidationFailure.Enabled = mManager.EvaluateExpression(out4_ValidationFailureParameter.State, out4_ValidationFailureParameter);
			}
			if (out4_TriggerOverrunParameter != null)
			{
				checkBoxOut4_TriggerOverrun.Visible = mManager.EvaluateExpression(out4_TriggerOverrunParameter.Show, out4_TriggerOverrunParameter);
				checkBoxOut4_TriggerOverrun.Enabled = mManager.EvaluateExpression(out4_TriggerOverrunParameter.State, out4_TriggerOverrunParameter);
			}
			if (out4_BufferOverflowParameter != null)
			{
				checkBoxOut4_BufferOverflow.Visible = mManager.EvaluateExpression(out4_BufferOverflowParameter.Show, out4_BufferOverflowParameter);
				checkBoxOut4_BufferOverflow.Enabled = mManager.EvaluateExpression(out4_BufferOverflowParameter.State, out4_BufferOverflowParameter);
			}
			if (out4_VerificationFailureParameter != null)
			{
				checkBoxOut4_VerificationFailure.Visible = mManager.EvaluateExpression(out4_VerificationFailureParameter.Show, out4_VerificationFailureParameter);
				checkBoxOut4_VerificationFailure.Enabled = mManager.EvaluateExpression(out4_VerificationFailureParameter.State, out4_VerificationFailureParameter);
			}
			// The Open/Closed pair for output 4 shares one visibility result and one enabled
			// result from out4_ActionParameter.
			if (out4_ActionParameter != null)
			{
				radioButtonOut4_Open.Visible = radioButtonOut4_Closed.Visible = mManager.EvaluateExpression(out4_ActionParameter.Show, out4_ActionParameter);
				radioButtonOut4_Open.Enabled = radioButtonOut4_Closed.Enabled = mManager.EvaluateExpression(out4_ActionParameter.State, out4_ActionParameter);
			}
			if (out4_PulseWidthParameter != null)
			{
				textBoxOut4_PulseWidth.Visible = mManager.EvaluateExpression(out4_PulseWidthParameter.Show, out4_PulseWidthParameter);
				textBoxOut4_PulseWidth.Enabled = mManager.EvaluateExpression(out4_PulseWidthParameter.State, out4_PulseWidthParameter);
			}
			// Output 5 starts here. All nine of its blocks read only out5_ fields and write only
			// Out5 controls.
			if (out5_ResForExtIlluParameter != null)
			{
				checkBoxOut5_ResForExtIllu.Visible = mManager.EvaluateExpression(out5_ResForExtIlluParameter.Show, out5_ResForExtIlluParameter);
				checkBoxOut5_ResForExtIllu.Enabled = mManager.EvaluateExpression(out5_ResForExtIlluParameter.State, out5_ResForExtIlluParameter);
			}
			if (out5_ReadParameter != null)
			{
				checkBoxOut5_Read.Visible = mManager.EvaluateExpression(out5_ReadParameter.Show, out5_ReadParameter);
				checkBoxOut5_Read.Enabled = mManager.EvaluateExpression(out5_ReadParameter.State, out5_ReadParameter);
			}
			if (out5_NoReadParameter != null)
			{
				checkBoxOut5_NoRead.Visible = mManager.EvaluateExpression(out5_NoReadParameter.Show, out5_NoReadParameter);
				checkBoxOut5_NoRead.Enabled = mManager.EvaluateExpression(out5_NoReadParameter.State, out5_NoReadParameter);
			}
			if (out5_ValidationFailureParameter != null)
			{
				checkBoxOut5_ValidationFailure.Visible = mManager.EvaluateExpression(out5_ValidationFailureParameter.Show, out5_ValidationFailureParameter);
				checkBoxOut5_ValidationFailure.Enabled = mManager.EvaluateExpression(out5_ValidationFailureParameter.State, out5_ValidationFailureParameter);
			}
			if (out5_TriggerOverrunParameter != null)
			{
				checkBoxOut5_TriggerOverrun.Visible = mManager.EvaluateExpression(out5_TriggerOverrunParameter.Show, out5_TriggerOverrunParameter);
				checkBoxOut5_TriggerOverrun.Enabled = mManager.EvaluateExpression(out5_TriggerOverrunParameter.State, out5_TriggerOverrunParameter);
			}
			if (out5_BufferOverflowParameter != null)
			{
				checkBoxOut5_BufferOverflow.Visible = mManager.EvaluateExpression(out5_BufferOverflowParameter.Show, out5_BufferOverflowParameter);
				checkBoxOut5_BufferOverflow.Enabled = mManager.EvaluateExpression(out5_BufferOverflowParameter.State, out5_BufferOverflowParameter);
			}
			if (out5_VerificationFailureParameter != null)
			{
				checkBoxOut5_VerificationFailure.Visible = mManager.EvaluateExpression(out5_VerificationFailureParameter.Show, out5_VerificationFailureParameter);
				checkBoxOut5_VerificationFailure.Enabled = mManager.EvaluateExpression(out5_VerificationFailureParameter.State, out5_VerificationFailureParameter);
			}
			// The Action pair for output 5 uses the same chained-assignment pattern as the earlier
			// outputs.
			if (out5_ActionParameter != null)
			{
				radioButtonOut5_Open.Visible = radioButtonOut5_Closed.Visible = mManager.EvaluateExpression(out5_ActionParameter.Show, out5_ActionParameter);
				radioButtonOut5_Open.Enabled = radioButtonOut5_Closed.Enabled = mManager.EvaluateExpression(out5_ActionParameter.State, out5_ActionParameter);
			}
			if (out5_PulseWidthParameter != null)
			{
				textBoxOut5_PulseWidth.Visible = mManager.EvaluateExpression(out5_PulseWidthParameter.Show, out5_PulseWidthParameter);
				textBoxOut5_PulseWidth.Enabled = mManager.EvaluateExpression(out5_PulseWidthParameter.State, out5_PulseWidthParameter);
			}
			// Output 6 starts here. Like every group, it depends on mManager being set whenever
			// any of its parameter fields is non-null, since EvaluateExpression is called on it
			// directly.
			if (out6_ResForExtIlluParameter != null)
			{
				checkBoxOut6_ResForExtIllu.Visible = mManager.EvaluateExpression(out6_ResForExtIlluParameter.Show, out6_ResForExtIlluParameter);
				checkBoxOut6_ResForExtIllu.Enabled = mManager.EvaluateExpression(out6_ResForExtIlluParameter.State, out6_ResForExtIlluParameter);
			}
			if (out6_ReadParameter != null)
			{
				checkBoxOut6_Read.Visible = mManager.EvaluateExpression(out6_ReadParameter.Show, out6_ReadParameter);
				checkBoxOut6_Read.Enabled = mManager.EvaluateExpression(out6_ReadParameter.State, out6_ReadParameter);
			}
			if (out6_NoReadParameter != null)
			{
				checkBoxOut6_NoRead.Visible = mManager.EvaluateExpression(out6_NoReadParameter.Show, out6_NoReadParameter);
				checkBoxOut6_NoRead.Enabled = mManager.EvaluateExpression(out6_NoReadParameter.State, out6_NoReadParameter);
			}
			if (out6_ValidationFailureParameter != null)
			{
				checkBoxOut6_ValidationFailure.Visible = mManager.EvaluateExpression(out6_ValidationFailureParameter.Show, out6_ValidationFailureParameter);
				checkBoxOut6_ValidationFailure.Enabled = mManager.EvaluateExpression(out6_ValidationFailureParameter.State, out6_ValidationFailureParameter);
			}
			if (out6_TriggerOverrunParameter != null)
			{
				checkBoxOut6_TriggerOverrun.Visible = mManager.EvaluateExpression(out6_TriggerOverrunParameter.Show, out6_TriggerOverrunParameter);
				checkBoxOut6_TriggerOverrun.Enabled = mManager.EvaluateExpression(out6_TriggerOverrunParameter.State, out6_TriggerOverrunParameter);
			}
			if (out6_BufferOverflowParameter != null)
			{
				checkBoxOut6_BufferOverflow.Visible = mManager.EvaluateExpression(out6_BufferOverflowParameter.Show, out6_BufferOverflowParameter);
				checkBoxOut6_BufferOverflow.Enabled = mManager.EvaluateExpression(out6_BufferOverflowParameter.State, out6_BufferOverflowParameter);
			}
			if (out6_VerificationFailureParameter != null)
			{
				checkBoxOut6_VerificationFailure.Visible = mManager.EvaluateExpression(out6_VerificationFailureParameter.Show, out6_VerificationFailureParameter);
				checkBoxOut6_VerificationFailure.Enabled = mManager.EvaluateExpression(out6_VerificationFailureParameter.State, out6_VerificationFailureParameter);
			}
			// The Action pair for output 6 is refreshed here; both buttons follow
			// out6_ActionParameter.
			if (out6_ActionParameter != null)
			{
				radioButtonOut6_Open.Visible = radioButtonOut6_Closed.Visible = mManager.EvaluateExpression(out6_ActionParameter.Show, out6_ActionParameter);
				radioButtonOut6_Open.Enabled = radioButtonOut6_Closed.Enabled = mManager.EvaluateExpression(out6_ActionParameter.State, out6_ActionParameter);
			}
			if (out6_PulseWidthParameter != null)
			{
				textBoxOut6_PulseWidth.Visible = mManager.EvaluateExpression(out6_PulseWidthParameter.Show, out6_PulseWidthParameter);
				textBoxOut6_PulseWidth.Enabled = mManager.EvaluateExpression(out6_PulseWidthParameter.State, out6_PulseWidthParameter);
			}
			// Output 7 is the last output group handled, giving eight groups of nine parameters
			// each before the two general settings.
			if (out7_ResForExtIlluParameter != null)
			{
				checkBoxOut7_ResForExtIllu.Visible = mManager.EvaluateExpression(out7_ResForExtIlluParameter.Show, out7_ResForExtIlluParameter);
				checkBoxOut7_ResForExtIllu.Enabled = mManager.EvaluateExpression(out7_ResForExtIlluParameter.State, out7_ResForExtIlluParameter);
			}
			if (out7_ReadParameter != null)
			{
				checkBoxOut7_Read.Visible = mManager.EvaluateExpression(out7_ReadParameter.Show, out7_ReadParameter);
				checkBoxOut7_Read.Enabled = mManager.EvaluateExpression(out7_ReadParameter.State, out7_ReadParameter);
			}
			if (out7_NoReadParameter != null)
			{
				checkBoxOut7_NoRead.Visible = mManager.EvaluateExpression(out7_NoReadParameter.Show, out7_NoReadParameter);
				checkBoxOut7_NoRead.Enabled = mManager.EvaluateExpression(out7_NoReadParameter.State, out7_NoReadParameter);
			}
			if (out7_ValidationFailureParameter != null)
			{
				checkBoxOut7_ValidationFailure.Visible = mManager.EvaluateExpression(out7_ValidationFailureParameter.Show, out7_ValidationFailureParameter);
				checkBoxOut7_ValidationFailure.Enabled = mManager.EvaluateExpression(out7_ValidationFailureParameter.State, out7_ValidationFailureParameter);
			}
			if (out7_TriggerOverrunParameter != null)
			{
				checkBoxOut7_TriggerOverrun.Visible = mManager.EvaluateExpression(out7_TriggerOverrunParameter.Show, out7_TriggerOverrunParameter);
				checkBoxOut7_TriggerOverrun.Enabled = mManager.EvaluateExpression(out7_TriggerOverrunParameter.State, out7_TriggerOverrunParameter);
			}
			if (out7_BufferOverflowParameter != null)
			{
				checkBoxOut7_BufferOverflow.Visible = mManager.EvaluateExpression(out7_BufferOverflowParameter.Show, out7_BufferOverflowParameter);
				checkBoxOut7_BufferOverflow.Enabled = mManager.EvaluateExpression(out7_BufferOverflowParameter.State, out7_BufferOverflowParameter);
			}
			if (out7_VerificationFailureParameter != null)
			{
				checkBoxOut7_VerificationFailure.Visible = mManager.EvaluateExpression(out7_VerificationFailureParameter.Show, out7_VerificationFailureParameter);
				checkBoxOut7_VerificationFailure.Enabled = mManager.EvaluateExpression(out7_VerificationFailureParameter.State, out7_VerificationFailureParameter);
			}
			// The Action pair for output 7 follows the same two-button pattern, driven by
			// out7_ActionParameter.
			if (out7_ActionParameter != null)
			{
				radioButtonOut7_Open.Visible = radioButtonOut7_Closed.Visible = mManager.EvaluateExpression(out7_ActionParameter.Show, out7_ActionParameter);
				radioButtonOut7_Open.Enabled = radioButtonOut7_Closed.Enabled = mManager.EvaluateExpression(out7_ActionParameter.State, out7_ActionParameter);
			}
			// This is the pulse width for output 7, the final per-output block, after which only
			// the beeper and output-string settings remain.
			if (out7_PulseWidthParameter != null)
			{
				textBoxOut7_PulseWidth.Visible = mManager.EvaluateExpression(out7_PulseWidthParameter.Show, out7_PulseWidthParameter);
				textBoxOut7_PulseWidth.Enabled = mManager.EvaluateExpression(out7_PulseWidthParameter.State, out7_PulseWidthParameter);
			}
			// The beeper setting is not tied to any output number. It is refreshed on every call,
			// just like the per-output controls.
			if (enableBeeperParameter != null)
			{
				// The beeper check box follows the same Show-to-Visible rule as the flag check
				// boxes.
				checkBoxEnableBeeper.Visible = mManager.EvaluateExpression(enableBeeperParameter.Show, enableBeeperParameter);
				checkBoxEnableBeeper.Enabled = mManager.EvaluateExpression(enableBeeperParameter.State, enableBeeperParameter);
			}
			// The output string is rendered as a label plus a text box, both driven by one
			// parameter, so the caption and its field never drift apart in visibility or enabled
			// state.
			if (outputStringParameter != null)
			{
				// The chained assignment gives the label and the text box the same Show result.
				// Hiding the field therefore also hides its caption instead of leaving an orphaned
				// label.
				labelOutputString.Visible = textBoxOutputString.Visible = mManager.EvaluateExpression(outputStringParameter.Show, outputStringParameter);
				// The label is enabled or disabled together with the text box, so the caption
				// greys out whenever the State rule locks the field.
				labelOutputString.Enabled = textBoxOutputString.Enabled = mManager.EvaluateExpression(outputStringParameter.State, outputStringParameter);
			}
		}
	}
}
