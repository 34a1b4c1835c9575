/*
 * Keeps the output settings pane and its parameter objects in step in both directions. The
 * handlers that react to a parameter's ValueChanged copy its current value into a checkbox, a
 * radio pair or a text box. The CheckedChanged, KeyDown and Leave handlers write control state
 * back to the matching parameter. Most flags travel as the integers 1 and 0, while the
 * ResForExtIllu flags are booleans. An output's action is 0 for open and 1 for closed, and pulse
 * widths are shown as text and parsed as Int32 only on Enter or when focus leaves the box. Setting
 * Checked from a parameter handler raises CheckedChanged whenever the box's state actually flips,
 * so an incoming value flows straight on into the opposite handler and is written back to the same
 * parameter. Each output number repeats the same set of handlers, so a change to one mapping rule
 * has to be made on every output to keep them consistent.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.Windows.Forms;

    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Genghis;
    using Microsoft.Win32;

    public partial class SystemSettingsOutput : UserControl
    {
    /// <summary>
    /// Only a value of exactly 1 checks the box, so 0 and any other value, such as 2 or -1, leave
    /// it unchecked. The value is read from the parameter field, not from the event arguments.
    /// </summary>
    private void out1_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut1_ValidationFailure.Checked = out1_ValidationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same 1-means-checked rule. If the state flips, checkBoxOut1_TriggerOverrun_CheckedChanged
    /// runs next and stores 1 or 0 in this parameter.
    /// </summary>
    private void out1_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut1_TriggerOverrun.Checked = out1_TriggerOverrunParameter.Value == 1;
    }

    /// <summary>
    /// Same rule for the buffer overflow flag of output 1.
    /// </summary>
    private void out1_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut1_BufferOverflow.Checked = out1_BufferOverflowParameter.Value == 1;
    }

    /// <summary>
    /// Same rule for the verification failure flag of output 1.
    /// </summary>
    private void out1_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut1_VerificationFailure.Checked = out1_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Three-way mapping of the action value: 0 selects Open, 1 selects Closed, and any other value
    /// selects neither. The first two branches set only the chosen button and do not touch the
    /// other one.
    /// </summary>
    private void out1_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out1_ActionParameter.Value == 0)
      {
        radioButtonOut1_Open.Checked = true;
      }
      else
      {
        if (out1_ActionParameter.Value == 1)
        {
          radioButtonOut1_Closed.Checked = true;
        }
        else
        {
          // For an action value outside 0 and 1, such as 2, both buttons end up unchecked. The
          // chained assignment clears Closed first and then Open.
          radioButtonOut1_Open.Checked = radioButtonOut1_Closed.Checked = false;
        }
      }
    }

    /// <summary>
    /// Shows the parameter's own ValueString rather than formatting Value here. This is the same
    /// text the pulse width commit handlers put back when input cannot be parsed.
    /// </summary>
    private void out1_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut1_PulseWidth.Text = out1_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// ResForExtIllu carries a boolean, so it is copied directly to Checked with no == 1 test.
    /// </summary>
    private void out2_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_ResForExtIllu.Checked = out2_ResForExtIlluParameter.Value;
    }

    /// <summary>
    /// Output 2 begins another copy of the output 1 block, with the same 1-means-checked rule.
    /// </summary>
    private void out2_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_Read.Checked = out2_ReadParameter.Value == 1;
    }

    /// <summary>
    /// A value of 1 checks the no-read box; 0 or anything else clears it.
    /// </summary>
    private void out2_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_NoRead.Checked = out2_NoReadParameter.Value == 1;
    }

    /// <summary>
    /// Same integer-to-checkbox rule for output 2's validation failure flag.
    /// </summary>
    private void out2_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_ValidationFailure.Checked = out2_ValidationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same rule. A state flip writes the value back through
    /// checkBoxOut2_TriggerOverrun_CheckedChanged.
    /// </summary>
    private void out2_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_TriggerOverrun.Checked = out2_TriggerOverrunParameter.Value == 1;
    }

    /// <summary>
    /// Same rule for output 2's buffer overflow flag.
    /// </summary>
    private void out2_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_BufferOverflow.Checked = out2_BufferOverflowParameter.Value == 1;
    }

    /// <summary>
    /// Same rule for output 2's verification failure flag.
    /// </summary>
    private void out2_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut2_VerificationFailure.Checked = out2_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same 0 = Open, 1 = Closed, otherwise-neither mapping as output 1.
    /// </summary>
    private void out2_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out2_ActionParameter.Value == 0)
      {
        radioButtonOut2_Open.Checked = true;
      }
      else
      {
        if (out2_ActionParameter.Value == 1)
        {
          radioButtonOut2_Closed.Checked = true;
        }
        else
        {
          // Any action value other than 0 or 1 clears both of output 2's buttons.
          radioButtonOut2_Open.Checked = radioButtonOut2_Closed.Checked = false;
        }
      }
    }

    /// <summary>
    /// Copies the parameter's text form into output 2's pulse width box.
    /// </summary>
    private void out2_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut2_PulseWidth.Text = out2_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// Boolean flag copied directly, as for the other outputs.
    /// </summary>
    private void out3_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_ResForExtIllu.Checked = out3_ResForExtIlluParameter.Value;
    }

    /// <summary>
    /// Output 3 repeats the block again: exactly 1 checks the box.
    /// </summary>
    private void out3_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_Read.Checked = out3_ReadParameter.Value == 1;
    }

    /// <summary>
    /// 1 checks the box, every other value clears it.
    /// </summary>
    private void out3_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_NoRead.Checked = out3_NoReadParameter.Value == 1;
    }

    /// <summary>
    /// Same integer flag rule for output 3.
    /// </summary>
    private void out3_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_ValidationFailure.Checked = out3_ValidationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same integer flag rule; a flip is written back by the matching CheckedChanged handler.
    /// </summary>
    private void out3_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_TriggerOverrun.Checked = out3_TriggerOverrunParameter.Value == 1;
    }

    /// <summary>
    /// Same rule for output 3's buffer overflow flag.
    /// </summary>
    private void out3_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_BufferOverflow.Checked = out3_BufferOverflowParameter.Value == 1;
    }

    /// <summary>
    /// Same rule for output 3's verification failure flag.
    /// </summary>
    private void out3_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut3_VerificationFailure.Checked = out3_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// 0 selects Open, 1 selects Closed, and other values fall through to clearing both buttons.
    /// </summary>
    private void out3_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out3_ActionParameter.Value == 0)
      {
        radioButtonOut3_Open.Checked = true;
      }
      else
      {
        if (out3_ActionParameter.Value == 1)
        {
          radioButtonOut3_Closed.Checked = true;
        }
        else
        {
          radioButtonOut3_Open.Checked = radioButtonOut3_Closed.Checked = false;
        }
      }
    }

    /// <summary>
    /// Text form of output 3's pulse width, as produced by the parameter.
    /// </summary>
    private void out3_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut3_PulseWidth.Text = out3_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// Output 4 block starts with the boolean flag, copied without conversion.
    /// </summary>
    private void out4_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut4_ResForExtIllu.Checked = out4_ResForExtIlluParameter.Value;
    }

    /// <summary>
    /// Exactly 1 checks output 4's read box.
    /// </summary>
    private void out4_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut4_Read.Checked = out4_ReadParameter.Value == 1;
    }

    private void out4_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut4_NoRead.Checked = out4_NoReadParameter.Value == 1;
    }

    private void out4_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Same integer flag rule for output 4.
      checkBoxOut4_ValidationFailure.Checked = out4_ValidationFailureParameter.Value == 1;
    }

    private void out4_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut4_TriggerOverrun.Checked = out4_TriggerOverrunParameter.Value == 1;
    }

    private void out4_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut4_BufferOverflow.Checked = out4_BufferOverflowParameter.Value == 1;
    }

    private void out4_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut4_VerificationFailure.Checked = out4_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same three-way action mapping for output 4.
    /// </summary>
    private void out4_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out4_ActionParameter.Value == 0)
      {
        radioButtonOut4_Open.Checked = true;
      }
      else
      {
        if (out4_ActionParameter.Value == 1)
        {
          radioButtonOut4_Closed.Checked = true;
        }
        else
        {
          radioButtonOut4_Open.Checked = radioButtonOut4_Closed.Checked = false;
        }
      }
    }

    /// <summary>
    /// Pulse width text for output 4, taken from ValueString.
    /// </summary>
    private void out4_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut4_PulseWidth.Text = out4_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// Output 5 block: boolean flag copied directly.
    /// </summary>
    private void out5_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_ResForExtIllu.Checked = out5_ResForExtIlluParameter.Value;
    }

    /// <summary>
    /// Exactly 1 checks output 5's read box; for example, a value of 0 unchecks it.
    /// </summary>
    private void out5_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_Read.Checked = out5_ReadParameter.Value == 1;
    }

    private void out5_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_NoRead.Checked = out5_NoReadParameter.Value == 1;
    }

    private void out5_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_ValidationFailure.Checked = out5_ValidationFailureParameter.Value == 1;
    }

    private void out5_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_TriggerOverrun.Checked = out5_TriggerOverrunParameter.Value == 1;
    }

    private void out5_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_BufferOverflow.Checked = out5_BufferOverflowParameter.Value == 1;
    }

    private void out5_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut5_VerificationFailure.Checked = out5_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same three-way action mapping for output 5.
    /// </summary>
    private void out5_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out5_ActionParameter.Value == 0)
      {
        radioButtonOut5_Open.Checked = true;
      }
      else
      {
        if (out5_ActionParameter.Value == 1)
        {
          radioButtonOut5_Closed.Checked = true;
        }
        else
        {
          radioButtonOut5_Open.Checked = radioButtonOut5_Closed.Checked = false;
        }
      }
    }

    private void out5_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut5_PulseWidth.Text = out5_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// Output 6 block: boolean flag copied directly.
    /// </summary>
    private void out6_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_ResForExtIllu.Checked = out6_ResForExtIlluParameter.Value;
    }

    private void out6_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_Read.Checked = out6_ReadParameter.Value == 1;
    }

    private void out6_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_NoRead.Checked = out6_NoReadParameter.Value == 1;
    }

    private void out6_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_ValidationFailure.Checked = out6_ValidationFailureParameter.Value == 1;
    }

    private void out6_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_TriggerOverrun.Checked = out6_TriggerOverrunParameter.Value == 1;
    }

    private void out6_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_BufferOverflow.Checked = out6_BufferOverflowParameter.Value == 1;
    }

    private void out6_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut6_VerificationFailure.Checked = out6_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same three-way action mapping for output 6; values other than 0 and 1 clear both buttons.
    /// </summary>
    private void out6_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out6_ActionParameter.Value == 0)
      {
        radioButtonOut6_Open.Checked = true;
      }
      else
      {
        if (out6_ActionParameter.Value == 1)
        {
          radioButtonOut6_Closed.Checked = true;
        }
        else
        {
          radioButtonOut6_Open.Checked = radioButtonOut6_Closed.Checked = false;
        }
      }
    }

    private void out6_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut6_PulseWidth.Text = out6_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// Output 7 is the last repeated block and follows the same rules.
    /// </summary>
    private void out7_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_ResForExtIllu.Checked = out7_ResForExtIlluParameter.Value;
    }

    private void out7_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_Read.Checked = out7_ReadParameter.Value == 1;
    }

    private void out7_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_NoRead.Checked = out7_NoReadParameter.Value == 1;
    }

    private void out7_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_ValidationFailure.Checked = out7_ValidationFailureParameter.Value == 1;
    }

    private void out7_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_TriggerOverrun.Checked = out7_TriggerOverrunParameter.Value == 1;
    }

    private void out7_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_BufferOverflow.Checked = out7_BufferOverflowParameter.Value == 1;
    }

    private void out7_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxOut7_VerificationFailure.Checked = out7_VerificationFailureParameter.Value == 1;
    }

    /// <summary>
    /// Same three-way action mapping for output 7.
    /// </summary>
    private void out7_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (out7_ActionParameter.Value == 0)
      {
        radioButtonOut7_Open.Checked = true;
      }
      else
      {
        if (out7_ActionParameter.Value == 1)
        {
          radioButtonOut7_Closed.Checked = true;
        }
        else
        {
          radioButtonOut7_Open.Checked = radioButtonOut7_Closed.Checked = false;
        }
      }
    }

    private void out7_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOut7_PulseWidth.Text = out7_PulseWidthParameter.ValueString;
    }

    /// <summary>
    /// Unlike the output flags, this uses Value &gt; 0. Any positive value, such as 2, checks the
    /// beeper box, while 0 or a negative value leaves it unchecked.
    /// </summary>
    private void enableBeeperParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      checkBoxEnableBeeper.Checked = enableBeeperParameter.Value > 0;
    }

    /// <summary>
    /// The parameter's Value is a string here, so it is assigned to the text box as-is with no
    /// formatting or parsing.
    /// </summary>
    private void outputStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxOutputString.Text = outputStringParameter.Value;
    }

    /// <summary>
    /// The reverse direction starts here, from controls to parameters. The boolean Checked state is
    /// stored directly in the ResForExtIllu parameter.
    /// </summary>
    private void checkBoxOut0_ResForExtIllu_CheckedChanged(object sender, EventArgs e)
    {
      out0_ResForExtIlluParameter.Value = checkBoxOut0_ResForExtIllu.Checked;
    }

    /// <summary>
    /// Checked stores 1 and unchecked stores 0, the inverse of the == 1 display rule. A parameter
    /// holding 1 or 0 therefore survives a round trip through the checkbox unchanged.
    /// </summary>
    private void checkBoxOut0_Read_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut0_Read.Checked)
      {
        out0_ReadParameter.Value = 1;
      }
      else
      {
        out0_ReadParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 0's no-read flag.
    /// </summary>
    private void checkBoxOut0_NoRead_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut0_NoRead.Checked)
      {
        out0_NoReadParameter.Value = 1;
      }
      else
      {
        out0_NoReadParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 0's validation failure flag.
    /// </summary>
    private void checkBoxOut0_ValidationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut0_ValidationFailure.Checked)
      {
        out0_ValidationFailureParameter.Value = 1;
      }
      else
      {
        out0_ValidationFailureParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 0's trigger overrun flag.
    /// </summary>
    private void checkBoxOut0_TriggerOverrun_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut0_TriggerOverrun.Checked)
      {
        out0_TriggerOverrunParameter.Value = 1;
      }
      else
      {
        out0_TriggerOverrunParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 0's buffer overflow flag.
    /// </summary>
    private void checkBoxOut0_BufferOverflow_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut0_BufferOverflow.Checked)
      {
        out0_BufferOverflowParameter.Value = 1;
      }
      else
      {
        out0_BufferOverflowParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 0's verification failure flag.
    /// </summary>
    private void checkBoxOut0_VerificationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut0_VerificationFailure.Checked)
      {
        out0_VerificationFailureParameter.Value = 1;
      }
      else
      {
        out0_VerificationFailureParameter.Value = 0;
      }
    }

    /// <summary>
    /// Only the Open button's state change is handled here. Becoming checked stores 0 (open), and
    /// becoming unchecked stores 1 (closed), so a closed setting is recorded through this handler
    /// when Open loses its check.
    /// </summary>
    private void radioButtonOut0_Open_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonOut0_Open.Checked)
      {
        out0_ActionParameter.Value = 0;
      }
      else
      {
        out0_ActionParameter.Value = 1;
      }
    }

    /// <summary>
    /// Commits only on Enter; other keys just edit the text. Int32.Parse uses the current culture
    /// and accepts surrounding whitespace, so " 25 " stores 25. An empty string or "2.5" throws
    /// FormatException, and "3000000000" throws OverflowException.
    /// </summary>
    private void textBoxOut0_PulseWidth_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          out0_PulseWidthParameter.Value = Int32.Parse(textBoxOut0_PulseWidth.Text);
        }
        catch (Exception)
        {
          // Any exception, whether from parsing or from the Value setter, discards the user's edit
          // and refills the box from the parameter. For example, typing "abc" and pressing Enter
          // restores the last stored width.
          textBoxOut0_PulseWidth.Text = out0_PulseWidthParameter.ValueString;
          return;
        }
      }
    }

    /// <summary>
    /// Runs the same commit whenever focus leaves the box, so an edit is applied even without
    /// Enter. After Enter followed by Tab, the same number is parsed and assigned a second time.
    /// </summary>
    private void textBoxOut0_PulseWidth_Leave(object sender, EventArgs e)
    {
      try
      {
        out0_PulseWidthParameter.Value = Int32.Parse(textBoxOut0_PulseWidth.Text);
      }
      catch (Exception)
      {
        // Resetting Text does not raise Leave, so restoring the old value cannot trigger another
        // commit attempt.
        textBoxOut0_PulseWidth.Text = out0_PulseWidthParameter.ValueString;
        return;
      }
    }

    /// <summary>
    /// Output 1 controls back to parameters: the boolean is stored as-is.
    /// </summary>
    private void checkBoxOut1_ResForExtIllu_CheckedChanged(object sender, EventArgs e)
    {
      out1_ResForExtIlluParameter.Value = checkBoxOut1_ResForExtIllu.Checked;
    }

    /// <summary>
    /// Checked stores 1, unchecked stores 0. This matches out1_ReadParameter_ValueChanged, which
    /// checks the box only for 1.
    /// </summary>
    private void checkBoxOut1_Read_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut1_Read.Checked)
      {
        out1_ReadParameter.Value = 1;
      }
      else
      {
        out1_ReadParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 1's no-read flag.
    /// </summary>
    private void checkBoxOut1_NoRead_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut1_NoRead.Checked)
      {
        out1_NoReadParameter.Value = 1;
      }
      else
      {
        out1_NoReadParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding. When out1_ValidationFailureParameter_ValueChanged flips the box, this
    /// handler writes that same value straight back.
    /// </summary>
    private void checkBoxOut1_ValidationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut1_ValidationFailure.Checked)
      {
        out1_ValidationFailureParameter.Value = 1;
      }
      else
      {
        out1_ValidationFailureParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 1's trigger overrun flag.
    /// </summary>
    private void checkBoxOut1_TriggerOverrun_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut1_TriggerOverrun.Checked)
      {
        out1_TriggerOverrunParameter.Value = 1;
      }
      else
      {
        out1_TriggerOverrunParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 1's buffer overflow flag.
    /// </summary>
    private void checkBoxOut1_BufferOverflow_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut1_BufferOverflow.Checked)
      {
        out1_BufferOverflowParameter.Value = 1;
      }
      else
      {
        out1_BufferOverflowParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 1's verification failure flag.
    /// </summary>
    private void checkBoxOut1_VerificationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut1_VerificationFailure.Checked)
      {
        out1_VerificationFailureParameter.Value = 1;
      }
      else
      {
        out1_VerificationFailureParameter.Value = 0;
      }
    }

    /// <summary>
    /// Checked Open stores 0, and unchecked Open stores 1. When out1_ActionParameter_ValueChanged
    /// changes Open's state, the resulting action value arrives here too.
    /// </summary>
    private void radioButtonOut1_Open_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonOut1_Open.Checked)
      {
        out1_ActionParameter.Value = 0;
      }
      else
      {
        out1_ActionParameter.Value = 1;
      }
    }

    /// <summary>
    /// Enter commits the typed width to output 1's parameter using the same parse rules as output
    /// 0.
    /// </summary>
    private void textBoxOut1_PulseWidth_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          out1_PulseWidthParameter.Value = Int32.Parse(textBoxOut1_PulseWidth.Text);
        }
        catch (Exception)
        {
          // On a failed parse or assignment, output 1's box reverts to the stored width.
          textBoxOut1_PulseWidth.Text = out1_PulseWidthParameter.ValueString;
          return;
        }
      }
    }

    /// <summary>
    /// Focus leaving output 1's box commits the width exactly as Enter does.
    /// </summary>
    private void textBoxOut1_PulseWidth_Leave(object sender, EventArgs e)
    {
      try
      {
        out1_PulseWidthParameter.Value = Int32.Parse(textBoxOut1_PulseWidth.Text);
      }
      catch (Exception)
      {
        textBoxOut1_PulseWidth.Text = out1_PulseWidthParameter.ValueString;
        return;
      }
    }

    /// <summary>
    /// Output 2 controls back to parameters: the boolean is stored directly.
    /// </summary>
    private void checkBoxOut2_ResForExtIllu_CheckedChanged(object sender, EventArgs e)
    {
      out2_ResForExtIlluParameter.Value = checkBoxOut2_ResForExtIllu.Checked;
    }

    /// <summary>
    /// Same 1/0 encoding for output 2's read flag.
    /// </summary>
    private void checkBoxOut2_Read_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut2_Read.Checked)
      {
        out2_ReadParameter.Value = 1;
      }
      else
      {
        out2_ReadParameter.Value = 0;
      }
    }

    private void checkBoxOut2_NoRead_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut2_NoRead.Checked)
      {
        out2_NoReadParameter.Value = 1;
      }
      else
      {
        out2_NoReadParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 2's validation failure flag.
    /// </summary>
    private void checkBoxOut2_ValidationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut2_ValidationFailure.Checked)
      {
        out2_ValidationFailureParameter.Value = 1;
      }
      else
      {
        out2_ValidationFailureParameter.Value = 0;
      }
    }

    private void checkBoxOut2_TriggerOverrun_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut2_TriggerOverrun.Checked)
      {
        out2_TriggerOverrunParameter.Value = 1;
      }
      else
      {
        out2_TriggerOverrunParameter.Value = 0;
      }
    }

    private void checkBoxOut2_BufferOverflow_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut2_BufferOverflow.Checked)
      {
        out2_BufferOverflowParameter.Value = 1;
      }
      else
      {
        out2_BufferOverflowParameter.Value = 0;
      }
    }

    private void checkBoxOut2_VerificationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut2_VerificationFailure.Checked)
      {
        out2_VerificationFailureParameter.Value = 1;
      }
      else
      {
        out2_VerificationFailureParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same Open-driven encoding: checked stores 0, unchecked stores 1.
    /// </summary>
    private void radioButtonOut2_Open_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonOut2_Open.Checked)
      {
        out2_ActionParameter.Value = 0;
      }
      else
      {
        out2_ActionParameter.Value = 1;
      }
    }

    /// <summary>
    /// Enter commits output 2's width; non-numeric or out-of-range text is rejected.
    /// </summary>
    private void textBoxOut2_PulseWidth_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        try
        {
          out2_PulseWidthParameter.Value = Int32.Parse(textBoxOut2_PulseWidth.Text);
        }
        catch (Exception)
        {
          // Restores the stored width text after any failure.
          textBoxOut2_PulseWidth.Text = out2_PulseWidthParameter.ValueString;
          return;
        }
      }
    }

    /// <summary>
    /// Commit on leaving focus, with the same reset on failure.
    /// </summary>
    private void textBoxOut2_PulseWidth_Leave(object sender, EventArgs e)
    {
      try
      {
        out2_PulseWidthParameter.Value = Int32.Parse(textBoxOut2_PulseWidth.Text);
      }
      catch (Exception)
      {
        textBoxOut2_PulseWidth.Text = out2_PulseWidthParameter.ValueString;
        return;
      }
    }

    /// <summary>
    /// Output 3 controls back to parameters, starting with the boolean flag.
    /// </summary>
    private void checkBoxOut3_ResForExtIllu_CheckedChanged(object sender, EventArgs e)
    {
      out3_ResForExtIlluParameter.Value = checkBoxOut3_ResForExtIllu.Checked;
    }

    /// <summary>
    /// Same 1/0 encoding for output 3's read flag.
    /// </summary>
    private void checkBoxOut3_Read_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut3_Read.Checked)
      {
        out3_ReadParameter.Value = 1;
      }
      else
      {
        out3_ReadParameter.Value = 0;
      }
    }

    private void checkBoxOut3_NoRead_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut3_NoRead.Checked)
      {
        out3_NoReadParameter.Value = 1;
      }
      else
      {
        out3_NoReadParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 3's validation failure flag.
    /// </summary>
    private void checkBoxOut3_ValidationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut3_ValidationFailure.Checked)
      {
        out3_ValidationFailureParameter.Value = 1;
      }
      else
      {
        out3_ValidationFailureParameter.Value = 0;
      }
    }

    private void checkBoxOut3_TriggerOverrun_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut3_TriggerOverrun.Checked)
      {
        out3_TriggerOverrunParameter.Value = 1;
      }
      else
      {
        out3_TriggerOverrunParameter.Value = 0;
      }
    }

    private void checkBoxOut3_BufferOverflow_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut3_BufferOverflow.Checked)
      {
        out3_BufferOverflowParameter.Value = 1;
      }
      else
      {
        out3_BufferOverflowParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same 1/0 encoding for output 3's verification failure flag.
    /// </summary>
    private void checkBoxOut3_VerificationFailure_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOut3_VerificationFailure.Checked)
      {
        out3_VerificationFailureParameter.Value = 1;
      }
      else
      {
        out3_VerificationFailureParameter.Value = 0;
      }
    }

    /// <summary>
    /// Same Open-driven encoding for output 3: checked stores 0, and otherwise 1 is stored.
    /// </summary>
    private void radioButtonOut3_Open_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonOut3_Open.Checked)
      {
        out3_ActionParameter.Value = 0;
      }
      else
      {
        out3_ActionParameter.Value = 1;
      }
    }
  }
}
