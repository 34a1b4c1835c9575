/*
 * Copies user edits on a settings pane into parameter objects, and provides clipboard commands and
 * layout sizing for the pane. The handlers are grouped by digital output, Out3 through Out7, plus
 * a general group for the beeper and the output string. Each handler reads one control and writes
 * one parameter field of the partial class, and the handlers share no other state. Check boxes
 * store 1 or 0, or a bool for the external illumination option, and the Open radio button stores
 * action 0 or 1. Pulse-width text boxes are parsed as integers on Enter or when focus leaves the
 * box, and input that fails is not stored: the box is refilled from the parameter's ValueString.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using SWF = System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class SystemSettingsOutput : System.Windows.Forms.UserControl
	{
        #region Out3 events

        /// <summary>
        /// Commits the Out3 pulse width when the user presses Enter, so the value takes effect
        /// without moving focus away; other keys are ignored here and just edit the text.
        /// </summary>
        private void textBoxOut3_PulseWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                try
                {
                    // Int32.Parse throws on empty text, non-digits or values outside the Int32
                    // range, for example "12ab" or "2147483648", and any exception from the
                    // parameter's Value setter lands in the same catch.
                    out3_PulseWidthParameter.Value = Int32.Parse(textBoxOut3_PulseWidth.Text); 
                }
                catch (Exception)
                {
                    // On any failure the box is rewritten with the parameter's current
                    // ValueString, so the shown text falls back to what the parameter holds
                    // instead of the rejected input.
                    textBoxOut3_PulseWidth.Text = out3_PulseWidthParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Runs the same parse-or-revert step as the Enter handler when focus leaves the box; after
        /// an Enter commit, the same text is parsed and assigned a second time on leaving.
        /// </summary>
        private void textBoxOut3_PulseWidth_Leave(object sender, System.EventArgs e)
        {
            try
            {
                out3_PulseWidthParameter.Value = Int32.Parse(textBoxOut3_PulseWidth.Text); 
            }
            catch (Exception)
            {
                textBoxOut3_PulseWidth.Text = out3_PulseWidthParameter.ValueString;
            }
        }

        #endregion

        #region Out4 events

        /// <summary>
        /// Unlike the event check boxes below, this one stores the Checked bool directly rather
        /// than converting it to 1 or 0.
        /// </summary>
        private void checkBoxOut4_ResForExtIllu_CheckedChanged(object sender, System.EventArgs e)
        {
            out4_ResForExtIlluParameter.Value = checkBoxOut4_ResForExtIllu.Checked;
        }

        /// <summary>
        /// Event flags are stored as integers: checked gives 1 and unchecked gives 0. WinForms also
        /// raises CheckedChanged when Checked is set from code, so setting the box programmatically
        /// writes through here as well.
        /// </summary>
        private void checkBoxOut4_Read_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut4_Read.Checked)
            {
                out4_ReadParameter.Value = 1;
            }
            else
            {
                out4_ReadParameter.Value = 0;
            }
        }

        private void checkBoxOut4_NoRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut4_NoRead.Checked)
            {
                out4_NoReadParameter.Value = 1;
            }
            else
            {
                out4_NoReadParameter.Value = 0;
            }
        }

        private void checkBoxOut4_ValidationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut4_ValidationFailure.Checked)
            {
                out4_ValidationFailureParameter.Value = 1;
            }
            else
            {
                out4_ValidationFailureParameter.Value = 0;
            }
        }

        private void checkBoxOut4_TriggerOverrun_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut4_TriggerOverrun.Checked)
            {
                out4_TriggerOverrunParameter.Value = 1;
            }
            else
            {
                out4_TriggerOverrunParameter.Value = 0;
            }
        }

        private void checkBoxOut4_BufferOverflow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut4_BufferOverflow.Checked)
            {
                out4_BufferOverflowParameter.Value = 1;
            }
            else
            {
                out4_BufferOverflowParameter.Value = 0;
            }
        }

        private void checkBoxOut4_VerificationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut4_VerificationFailure.Checked)
            {
                out4_VerificationFailureParameter.Value = 1;
            }
            else
            {
                out4_VerificationFailureParameter.Value = 0;
            }
        }

        /// <summary>
        /// CheckedChanged fires both when Open gains its check and when it loses it. Selecting the
        /// other radio button in its group therefore reaches this handler with Checked false and
        /// stores action 1, while Open itself stores action 0.
        /// </summary>
        private void radioButtonOut4_Open_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonOut4_Open.Checked)
            {
                out4_ActionParameter.Value = 0;
            }
            else
            {
                out4_ActionParameter.Value = 1;
            }

        }

        /// <summary>
        /// The Out4 pulse width follows the Out3 pattern: Enter parses the text and, on any
        /// exception, restores the box from out4_PulseWidthParameter.ValueString.
        /// </summary>
        private void textBoxOut4_PulseWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                try
                {
                    out4_PulseWidthParameter.Value = Int32.Parse(textBoxOut4_PulseWidth.Text); 
                }
                catch (Exception)
                {
                    textBoxOut4_PulseWidth.Text = out4_PulseWidthParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Leave repeats the commit, so a value typed without pressing Enter is still parsed and
        /// stored, or reverted if invalid.
        /// </summary>
        private void textBoxOut4_PulseWidth_Leave(object sender, System.EventArgs e)
        {
            try
            {
                out4_PulseWidthParameter.Value = Int32.Parse(textBoxOut4_PulseWidth.Text); 
            }
            catch (Exception)
            {
                textBoxOut4_PulseWidth.Text = out4_PulseWidthParameter.ValueString;
            }
        }
        #endregion

        #region Out5 events

        /// <summary>
        /// Out5 repeats the Out4 set of handlers against the out5 parameters; this one passes the
        /// bool straight through.
        /// </summary>
        private void checkBoxOut5_ResForExtIllu_CheckedChanged(object sender, System.EventArgs e)
        {
            out5_ResForExtIlluParameter.Value = checkBoxOut5_ResForExtIllu.Checked;
        }

        /// <summary>
        /// Checked maps to 1 and unchecked to 0, the same encoding as the matching Out4 flag.
        /// </summary>
        private void checkBoxOut5_Read_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut5_Read.Checked)
            {
                out5_ReadParameter.Value = 1;
            }
            else
            {
                out5_ReadParameter.Value = 0;
            }
        }

        private void checkBoxOut5_NoRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut5_NoRead.Checked)
            {
                out5_NoReadParameter.Value = 1;
            }
            else
            {
                out5_NoReadParameter.Value = 0;
            }
        }

        private void checkBoxOut5_ValidationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut5_ValidationFailure.Checked)
            {
                out5_ValidationFailureParameter.Value = 1;
            }
            else
            {
                out5_ValidationFailureParameter.Value = 0;
            }
        }

        private void checkBoxOut5_TriggerOverrun_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut5_TriggerOverrun.Checked)
            {
                out5_TriggerOverrunParameter.Value = 1;
            }
            else
            {
                out5_TriggerOverrunParameter.Value = 0;
            }
        }

        private void checkBoxOut5_BufferOverflow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut5_BufferOverflow.Checked)
            {
                out5_BufferOverflowParameter.Value = 1;
            }
            else
            {
                out5_BufferOverflowParameter.Value = 0;
            }
        }

        private void checkBoxOut5_VerificationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut5_VerificationFailure.Checked)
            {
                out5_VerificationFailureParameter.Value = 1;
            }
            else
            {
                out5_VerificationFailureParameter.Value = 0;
            }
        }

        /// <summary>
        /// Selecting Open gives action 0, and any other selection in the group gives 1; the handler
        /// runs for both the check and the uncheck transition.
        /// </summary>
        private void radioButtonOut5_Open_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonOut5_Open.Checked)
            {
                out5_ActionParameter.Value = 0;
            }
            else
            {
                out5_ActionParameter.Value = 1;
            }

        }

        /// <summary>
        /// Only the Enter key triggers the parse; an invalid entry, such as an empty box, is
        /// replaced by the parameter's ValueString.
        /// </summary>
        private void textBoxOut5_PulseWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                try
                {
                    out5_PulseWidthParameter.Value = Int32.Parse(textBoxOut5_PulseWidth.Text); 
                }
                catch (Exception)
                {
                    textBoxOut5_PulseWidth.Text = out5_PulseWidthParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// No range check is made here. A negative number such as "-5" parses and is passed to the
        /// Value setter, and an exception from that setter reverts the box just like a parse
        /// failure.
        /// </summary>
        private void textBoxOut5_PulseWidth_Leave(object sender, System.EventArgs e)
        {
            try
            {
                out5_PulseWidthParameter.Value = Int32.Parse(textBoxOut5_PulseWidth.Text); 
            }
            catch (Exception)
            {
                textBoxOut5_PulseWidth.Text = out5_PulseWidthParameter.ValueString;
            }
        }
        #endregion

        #region Out6 events

        /// <summary>
        /// The Out6 handlers mirror Out4 and Out5, each bound to the out6 controls and parameters.
        /// </summary>
        private void checkBoxOut6_ResForExtIllu_CheckedChanged(object sender, System.EventArgs e)
        {
            out6_ResForExtIlluParameter.Value = checkBoxOut6_ResForExtIllu.Checked;
        }

        private void checkBoxOut6_Read_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut6_Read.Checked)
            {
                out6_ReadParameter.Value = 1;
            }
            else
            {
                out6_ReadParameter.Value = 0;
            }
        }

        private void checkBoxOut6_NoRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut6_NoRead.Checked)
            {
                out6_NoReadParameter.Value = 1;
            }
            else
            {
                out6_NoReadParameter.Value = 0;
            }
        }

        private void checkBoxOut6_ValidationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut6_ValidationFailure.Checked)
            {
                out6_ValidationFailureParameter.Value = 1;
            }
            else
            {
                out6_ValidationFailureParameter.Value = 0;
            }
        }

        private void checkBoxOut6_TriggerOverrun_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut6_TriggerOverrun.Checked)
            {
                out6_TriggerOverrunParameter.Value = 1;
            }
            else
            {
                out6_TriggerOverrunParameter.Value = 0;
            }
        }

        private void checkBoxOut6_BufferOverflow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut6_BufferOverflow.Checked)
            {
                out6_BufferOverflowParameter.Value = 1;
            }
            else
            {
                out6_BufferOverflowParameter.Value = 0;
            }
        }

        private void checkBoxOut6_VerificationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut6_VerificationFailure.Checked)
            {
                out6_VerificationFailureParameter.Value = 1;
            }
            else
            {
                out6_VerificationFailureParameter.Value = 0;
            }
        }

        /// <summary>
        /// Open maps to action 0. Clearing it, which happens when another button in its group is
        /// chosen, maps to 1.
        /// </summary>
        private void radioButtonOut6_Open_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonOut6_Open.Checked)
            {
                out6_ActionParameter.Value = 0;
            }
            else
            {
                out6_ActionParameter.Value = 1;
            }

        }

        /// <summary>
        /// Enter commits the Out6 pulse width; the catch covers both a failed Int32.Parse and an
        /// exception from the Value setter.
        /// </summary>
        private void textBoxOut6_PulseWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                try
                {
                    out6_PulseWidthParameter.Value = Int32.Parse(textBoxOut6_PulseWidth.Text); 
                }
                catch (Exception)
                {
                    textBoxOut6_PulseWidth.Text = out6_PulseWidthParameter.ValueString;
                }
            }
        }

        private void textBoxOut6_PulseWidth_Leave(object sender, System.EventArgs e)
        {
            try
            {
                out6_PulseWidthParameter.Value = Int32.Parse(textBoxOut6_PulseWidth.Text); 
            }
            catch (Exception)
            {
                textBoxOut6_PulseWidth.Text = out6_PulseWidthParameter.ValueString;
            }
        }
        #endregion

        #region Out7 events

        /// <summary>
        /// Out7 is the last output group and uses the same bool, flag and action encodings as Out4
        /// through Out6.
        /// </summary>
        private void checkBoxOut7_ResForExtIllu_CheckedChanged(object sender, System.EventArgs e)
        {
            out7_ResForExtIlluParameter.Value = checkBoxOut7_ResForExtIllu.Checked;
        }

        private void checkBoxOut7_Read_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut7_Read.Checked)
            {
                out7_ReadParameter.Value = 1;
            }
            else
            {
                out7_ReadParameter.Value = 0;
            }
        }

        private void checkBoxOut7_NoRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut7_NoRead.Checked)
            {
                out7_NoReadParameter.Value = 1;
            }
            else
            {
                out7_NoReadParameter.Value = 0;
            }
        }

        private void checkBoxOut7_ValidationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut7_ValidationFailure.Checked)
            {
                out7_ValidationFailureParameter.Value = 1;
            }
            else
            {
                out7_ValidationFailureParameter.Value = 0;
            }
        }

        private void checkBoxOut7_TriggerOverrun_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut7_TriggerOverrun.Checked)
            {
                out7_TriggerOverrunParameter.Value = 1;
            }
            else
            {
                out7_TriggerOverrunParameter.Value = 0;
            }
        }

        private void checkBoxOut7_BufferOverflow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut7_BufferOverflow.Checked)
            {
                out7_BufferOverflowParameter.Value = 1;
            }
            else
            {
                out7_BufferOverflowParameter.Value = 0;
            }
        }

        private void checkBoxOut7_VerificationFailure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOut7_VerificationFailure.Checked)
            {
                out7_VerificationFailureParameter.Value = 1;
            }
            else
            {
                out7_VerificationFailureParameter.Value = 0;
            }
        }

        /// <summary>
        /// For example, choosing the non-Open option clears radioButtonOut7_Open, this handler runs
        /// with Checked false, and out7_ActionParameter becomes 1.
        /// </summary>
        private void radioButtonOut7_Open_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonOut7_Open.Checked)
            {
                out7_ActionParameter.Value = 0;
            }
            else
            {
                out7_ActionParameter.Value = 1;
            }

        }

        /// <summary>
        /// Enter on the Out7 pulse width box parses the text: "250" stores 250, while "abc" leaves
        /// the parameter untouched and puts its ValueString back in the box.
        /// </summary>
        private void textBoxOut7_PulseWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                try
                {
                    out7_PulseWidthParameter.Value = Int32.Parse(textBoxOut7_PulseWidth.Text); 
                }
                catch (Exception)
                {
                    textBoxOut7_PulseWidth.Text = out7_PulseWidthParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// Parses again when focus leaves, so tabbing away commits the same way as Enter.
        /// </summary>
        private void textBoxOut7_PulseWidth_Leave(object sender, System.EventArgs e)
        {
            try
            {
                out7_PulseWidthParameter.Value = Int32.Parse(textBoxOut7_PulseWidth.Text); 
            }
            catch (Exception)
            {
                textBoxOut7_PulseWidth.Text = out7_PulseWidthParameter.ValueString;
            }
        }
        #endregion	

        #region General events

        /// <summary>
        /// The beeper switch is stored as 1 when checked and 0 when not.
        /// </summary>
        private void checkBoxEnableBeeper_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxEnableBeeper.Checked == true)
                enableBeeperParameter.Value = 1;
            else
                enableBeeperParameter.Value = 0;
        }

        /// <summary>
        /// The output string is stored as typed, with no parsing or validation, whenever focus
        /// leaves the box; an empty box stores an empty string.
        /// </summary>
        private void textBoxOutputString_Leave(object sender, System.EventArgs e)
        {
            outputStringParameter.Value = textBoxOutputString.Text;
        }

        #endregion


        /// <summary>
        /// Enter also commits the output string without leaving the box, so together with the Leave
        /// handler the same text can be assigned twice.
        /// </summary>
        private void textBoxOutputString_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                outputStringParameter.Value = textBoxOutputString.Text;
            }
        }

        /// <summary>
        /// Cut and Copy are public entry points that do nothing while the pane is hidden and act
        /// only on the output string text box. They check only whether that box has a selection,
        /// not whether it has focus.
        /// </summary>
        public void Cut()
        {
            if(!Visible)
                return;

            // With nothing selected, the call is skipped and the clipboard keeps its previous
            // contents.
            if(textBoxOutputString.SelectionLength > 0)
                textBoxOutputString.Cut();
        }

        /// <summary>
        /// Uses the same guards as Cut, a visible pane and a non-empty selection in the output
        /// string box, but the text stays in the box.
        /// </summary>
        public void Copy()
        {
            if(!Visible)
                return;

            if(textBoxOutputString.SelectionLength > 0)
                textBoxOutputString.Copy();

        }

        /// <summary>
        /// Paste adds a focus check that Cut and Copy lack, so it inserts only into the output
        /// string box, and only while that box holds keyboard focus.
        /// </summary>
        public void Paste()
        {
            if(!Visible)
                return;

            // The clipboard must hold text-format data; if it holds something else, nothing is
            // pasted.
            if(SWF.Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                if(textBoxOutputString.Focused)
                    textBoxOutputString.Paste();
        }



        /// <summary>
        /// On each layout pass, the background panel is pinned to the top-left corner and the
        /// control is resized to match it.
        /// </summary>
        private void SystemSettingsOutput_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            panelBack.Location = new System.Drawing.Point(0, 0);
            // Taking the control's size from panelBack makes the pane's extent follow the panel's
            // size, rather than the other way round.
            Size = panelBack.Size;
        }

	}
}
