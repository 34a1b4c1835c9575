#region Using directives

using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

#endregion	// Using directives

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class SystemSettingsOutput : System.Windows.Forms.UserControl
	{
        #region Dependency

        /// <summary>
        /// Wires the shared handler paramToSubscribe_ValueChanged to every parameter that some
        /// content parameter's Show or State expression depends on. A change to any such parameter
        /// then re-runs one common refresh, instead of each dependent parameter having its own
        /// handler.
        /// </summary>
        private void SubscribeDependentParams()
        {
            // Entries of mContentParameters that are null are skipped. An empty mContentParameters
            // attaches nothing, but the final direct call below still runs.
            foreach (ContentParameter paramWithDependency in mContentParameters)
            {
                if (paramWithDependency != null)
                {
                    // A fresh collection per content parameter keeps each parameter's dependency
                    // set separate. Both ExpressionDependsOn calls are given this same collection,
                    // and its contents are then treated as the set to subscribe to.
                    ContentParameterCollection paramToSubscribeCollection = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(paramWithDependency.Show, paramWithDependency, paramToSubscribeCollection);
                    mManager.ExpressionDependsOn(paramWithDependency.State, paramWithDependency, paramToSubscribeCollection);

                    // Null entries in the returned set are skipped. If the collection holds the
                    // same parameter twice, it is subscribed twice, and UnSubscribeDependentParams
                    // walks the same loop and removes it the same number of times.
                    foreach (ContentParameter paramToSubscribe in paramToSubscribeCollection.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            // Every dependency shares this one handler, so the handler cannot tell
                            // from the subscription which content parameter caused the call; it
                            // has to refresh from current values.
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Runs the shared handler once by hand, with this control as sender, so the Show and
            // State results are applied right after wiring rather than only after the first value
            // change. Without this call the pane would show its initial state until some
            // dependency changed.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }
        /// <summary>
        /// Detaches every ValueChanged handler this pane attached, so the parameters no longer hold
        /// references to this control or call into it after teardown. Each removal builds a new
        /// delegate from the same method on this instance, which matches the attached one because
        /// C# delegate equality compares target and method. The null checks let UnInit run when
        /// some parameters were never assigned.
        /// </summary>
        public void UnInit()
        {
            // Output 0 block: the same nine handlers follow for each of outputs 0 through 7, in
            // the order external-illumination reservation, read, no-read, validation failure,
            // trigger overrun, buffer overflow, verification failure, action, pulse width.
            if (out0_ResForExtIlluParameter != null)
            {
                out0_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out0_ResForExtIlluParameter_ValueChanged);
            }
            if (out0_ReadParameter != null)
            {
                out0_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out0_ReadParameter_ValueChanged);
            }
            if (out0_NoReadParameter != null)
            {
                out0_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out0_NoReadParameter_ValueChanged);
            }
            if (out0_ValidationFailureParameter != null)
            {
                out0_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out0_ValidationFailureParameter_ValueChanged);
            }
            if (out0_TriggerOverrunParameter != null)
            {
                out0_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out0_TriggerOverrunParameter_ValueChanged);
            }
            if (out0_BufferOverflowParameter != null)
            {
                out0_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out0_BufferOverflowParameter_ValueChanged);
            }
            if (out0_VerificationFailureParameter != null)
            {
                out0_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out0_VerificationFailureParameter_ValueChanged);
            }
            if (out0_ActionParameter != null)
            {
                out0_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out0_ActionParameter_ValueChanged);
            }
            if (out0_PulseWidthParameter != null)
            {
                out0_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out0_PulseWidthParameter_ValueChanged);
            }
            // Output 1, same nine removals as output 0.
            if (out1_ResForExtIlluParameter != null)
            {
                out1_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out1_ResForExtIlluParameter_ValueChanged);
            }
            if (out1_ReadParameter != null)
            {
                out1_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out1_ReadParameter_ValueChanged);
            }
            if (out1_NoReadParameter != null)
            {
                out1_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out1_NoReadParameter_ValueChanged);
            }
            if (out1_ValidationFailureParameter != null)
            {
                out1_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out1_ValidationFailureParameter_ValueChanged);
            }
            if (out1_TriggerOverrunParameter != null)
            {
                out1_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out1_TriggerOverrunParameter_ValueChanged);
            }
            if (out1_BufferOverflowParameter != null)
            {
                out1_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out1_BufferOverflowParameter_ValueChanged);
            }
            if (out1_VerificationFailureParameter != null)
            {
                out1_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out1_VerificationFailureParameter_ValueChanged);
            }
            if (out1_ActionParameter != null)
            {
                out1_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out1_ActionParameter_ValueChanged);
            }
            if (out1_PulseWidthParameter != null)
            {
                out1_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out1_PulseWidthParameter_ValueChanged);
            }
            // Output 2, same nine removals.
            if (out2_ResForExtIlluParameter != null)
            {
                out2_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out2_ResForExtIlluParameter_ValueChanged);
            }
            if (out2_ReadParameter != null)
            {
                out2_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out2_ReadParameter_ValueChanged);
            }
            if (out2_NoReadParameter != null)
            {
                out2_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out2_NoReadParameter_ValueChanged);
            }
            if (out2_ValidationFailureParameter != null)
            {
                out2_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out2_ValidationFailureParameter_ValueChanged);
            }
            if (out2_TriggerOverrunParameter != null)
            {
                out2_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out2_TriggerOverrunParameter_ValueChanged);
            }
            if (out2_BufferOverflowParameter != null)
            {
                out2_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out2_BufferOverflowParameter_ValueChanged);
            }
            if (out2_VerificationFailureParameter != null)
            {
                out2_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out2_VerificationFailureParameter_ValueChanged);
            }
            if (out2_ActionParameter != null)
            {
                out2_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out2_ActionParameter_ValueChanged);
            }
            if (out2_PulseWidthParameter != null)
            {
                out2_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out2_PulseWidthParameter_ValueChanged);
            }
            // Output 3, same nine removals.
            if (out3_ResForExtIlluParameter != null)
            {
                out3_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out3_ResForExtIlluParameter_ValueChanged);
            }
            if (out3_ReadParameter != null)
            {
                out3_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out3_ReadParameter_ValueChanged);
            }
            if (out3_NoReadParameter != null)
            {
                out3_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out3_NoReadParameter_ValueChanged);
            }
            if (out3_ValidationFailureParameter != null)
            {
                out3_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out3_ValidationFailureParameter_ValueChanged);
            }
            if (out3_TriggerOverrunParameter != null)
            {
                out3_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out3_TriggerOverrunParameter_ValueChanged);
            }
            if (out3_BufferOverflowParameter != null)
            {
                out3_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out3_BufferOverflowParameter_ValueChanged);
            }
            if (out3_VerificationFailureParameter != null)
            {
                out3_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out3_VerificationFailureParameter_ValueChanged);
            }
            if (out3_ActionParameter != null)
            {
                out3_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out3_ActionParameter_ValueChanged);
            }
            if (out3_PulseWidthParameter != null)
            {
                out3_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out3_PulseWidthParameter_ValueChanged);
            }
            // Output 4, same nine removals.
            if (out4_ResForExtIlluParameter != null)
            {
                out4_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out4_ResForExtIlluParameter_ValueChanged);
            }
            if (out4_ReadParameter != null)
            {
                out4_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out4_ReadParameter_ValueChanged);
            }
            if (out4_NoReadParameter != null)
            {
                out4_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out4_NoReadParameter_ValueChanged);
            }
            if (out4_ValidationFailureParameter != null)
            {
                out4_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out4_ValidationFailureParameter_ValueChanged);
            }
            if (out4_TriggerOverrunParameter != null)
            {
                out4_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out4_TriggerOverrunParameter_ValueChanged);
            }
            if (out4_BufferOverflowParameter != null)
            {
                out4_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out4_BufferOverflowParameter_ValueChanged);
            }
            if (out4_VerificationFailureParameter != null)
            {
                out4_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out4_VerificationFailureParameter_ValueChanged);
            }
            if (out4_ActionParameter != null)
            {
                out4_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out4_ActionParameter_ValueChanged);
            }
            if (out4_PulseWidthParameter != null)
            {
                out4_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out4_PulseWidthParameter_ValueChanged);
            }
            // Output 5, same nine removals.
            if (out5_ResForExtIlluParameter != null)
            {
                out5_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out5_ResForExtIlluParameter_ValueChanged);
            }
            if (out5_ReadParameter != null)
            {
                out5_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out5_ReadParameter_ValueChanged);
            }
            if (out5_NoReadParameter != null)
            {
                out5_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out5_NoReadParameter_ValueChanged);
            }
            if (out5_ValidationFailureParameter != null)
            {
                out5_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out5_ValidationFailureParameter_ValueChanged);
            }
            if (out5_TriggerOverrunParameter != null)
            {
                out5_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out5_TriggerOverrunParameter_ValueChanged);
            }
            if (out5_BufferOverflowParameter != null)
            {
                out5_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out5_BufferOverflowParameter_ValueChanged);
            }
            if (out5_VerificationFailureParameter != null)
            {
                out5_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out5_VerificationFailureParameter_ValueChanged);
            }
            if (out5_ActionParameter != null)
            {
                out5_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out5_ActionParameter_ValueChanged);
            }
            if (out5_PulseWidthParameter != null)
            {
                out5_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out5_PulseWidthParameter_ValueChanged);
            }
            // Output 6, same nine removals.
            if (out6_ResForExtIlluParameter != null)
            {
                out6_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out6_ResForExtIlluParameter_ValueChanged);
            }
            if (out6_ReadParameter != null)
            {
                out6_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out6_ReadParameter_ValueChanged);
            }
            if (out6_NoReadParameter != null)
            {
                out6_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out6_NoReadParameter_ValueChanged);
            }
            if (out6_ValidationFailureParameter != null)
            {
                out6_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out6_ValidationFailureParameter_ValueChanged);
            }
            if (out6_TriggerOverrunParameter != null)
            {
                out6_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out6_TriggerOverrunParameter_ValueChanged);
            }
            if (out6_BufferOverflowParameter != null)
            {
                out6_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out6_BufferOverflowParameter_ValueChanged);
            }
            if (out6_VerificationFailureParameter != null)
            {
                out6_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out6_VerificationFailureParameter_ValueChanged);
            }
            if (out6_ActionParameter != null)
            {
                out6_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out6_ActionParameter_ValueChanged);
            }
            if (out6_PulseWidthParameter != null)
            {
                out6_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out6_PulseWidthParameter_ValueChanged);
            }
            // Output 7, the last of the per-output blocks.
            if (out7_ResForExtIlluParameter != null)
            {
                out7_ResForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(out7_ResForExtIlluParameter_ValueChanged);
            }
            if (out7_ReadParameter != null)
            {
                out7_ReadParameter.ValueChanged -= new ParameterValueChangedHandler(out7_ReadParameter_ValueChanged);
            }
            if (out7_NoReadParameter != null)
            {
                out7_NoReadParameter.ValueChanged -= new ParameterValueChangedHandler(out7_NoReadParameter_ValueChanged);
            }
            if (out7_ValidationFailureParameter != null)
            {
                out7_ValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out7_ValidationFailureParameter_ValueChanged);
            }
            if (out7_TriggerOverrunParameter != null)
            {
                out7_TriggerOverrunParameter.ValueChanged -= new ParameterValueChangedHandler(out7_TriggerOverrunParameter_ValueChanged);
            }
            if (out7_BufferOverflowParameter != null)
            {
                out7_BufferOverflowParameter.ValueChanged -= new ParameterValueChangedHandler(out7_BufferOverflowParameter_ValueChanged);
            }
            if (out7_VerificationFailureParameter != null)
            {
                out7_VerificationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(out7_VerificationFailureParameter_ValueChanged);
            }
            if (out7_ActionParameter != null)
            {
                out7_ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out7_ActionParameter_ValueChanged);
            }
            if (out7_PulseWidthParameter != null)
            {
                out7_PulseWidthParameter.ValueChanged -= new ParameterValueChangedHandler(out7_PulseWidthParameter_ValueChanged);
            }

            // The beeper and output-string parameters are not per-output, so they are removed
            // once, after the eight output blocks.
            if (enableBeeperParameter != null)
            {
                enableBeeperParameter.ValueChanged -= new ParameterValueChangedHandler(enableBeeperParameter_ValueChanged);
            }
            if (outputStringParameter != null)
            {
                outputStringParameter.ValueChanged -= new ParameterValueChangedHandler(outputStringParameter_ValueChanged);
            }
            // The shared dependency handler is removed last, after all per-parameter handlers are
            // gone.
            UnSubscribeDependentParams();
        }

        /// <summary>
        /// Does not keep the sets found at subscribe time; it asks mManager again with the same
        /// Show and State expressions. A handler is removed only from parameters reported now, so
        /// the removals match the earlier subscription only while mContentParameters and the
        /// expressions still yield the same dependencies.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter paramWithDependency in mContentParameters)
            {
                if (paramWithDependency != null)
                {
                    // Built in the same way as in SubscribeDependentParams, so that for unchanged
                    // inputs the same parameters are visited in the same way.
                    ContentParameterCollection paramToSubscribeCollection = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(paramWithDependency.Show, paramWithDependency, paramToSubscribeCollection);
                    mManager.ExpressionDependsOn(paramWithDependency.State, paramWithDependency, paramToSubscribeCollection);

                    foreach (ContentParameter paramToSubscribe in paramToSubscribeCollection.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            // Removes the shared handler, built again from the same method on this
                            // instance, so it matches the delegate that was attached.
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
        #endregion Dependency

        /// <summary>
        /// Each handler below ignores sender and e and reads the parameter field directly, so the
        /// control always shows the field's current value. This parameter's Value is assigned
        /// straight to Checked, so it is used as a boolean, unlike the read and failure flags
        /// below, which are compared with 1.
        /// </summary>
        private void out0_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_ResForExtIllu.Checked = out0_ResForExtIlluParameter.Value;
        }

        /// <summary>
        /// Read flag for output 0: the box is checked only for a value of exactly 1. A value of 0,
        /// 2 or any other number leaves it unchecked.
        /// </summary>
        private void out0_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_Read.Checked = (out0_ReadParameter.Value == 1);
        }

        /// <summary>
        /// Same rule: exactly 1 checks the box, and any other value unchecks it.
        /// </summary>
        private void out0_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_NoRead.Checked = (out0_NoReadParameter.Value == 1);
        }

        /// <summary>
        /// Validation-failure flag, mapped with the same equals-1 rule.
        /// </summary>
        private void out0_ValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_ValidationFailure.Checked = (out0_ValidationFailureParameter.Value == 1);
        }

        /// <summary>
        /// Trigger-overrun flag, mapped with the same equals-1 rule.
        /// </summary>
        private void out0_TriggerOverrunParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_TriggerOverrun.Checked = (out0_TriggerOverrunParameter.Value == 1);
        }

        /// <summary>
        /// Buffer-overflow flag, mapped with the same equals-1 rule.
        /// </summary>
        private void out0_BufferOverflowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_BufferOverflow.Checked = (out0_BufferOverflowParameter.Value == 1);
        }

        /// <summary>
        /// Verification-failure flag, mapped with the same equals-1 rule.
        /// </summary>
        private void out0_VerificationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut0_VerificationFailure.Checked = (out0_VerificationFailureParameter.Value == 1);
        }

        /// <summary>
        /// Maps the action value onto two radio buttons: 0 selects Open and 1 selects Closed. Each
        /// of those two cases sets only the button being selected and does not clear the other one
        /// itself.
        /// </summary>
        private void out0_ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (out0_ActionParameter.Value == 0)
            {
                radioButtonOut0_Open.Checked = true;
            }
            else if (out0_ActionParameter.Value == 1)
            {
                radioButtonOut0_Closed.Checked = true;
            }
            else
            {
                // For any value other than 0 or 1, for example 2 or -1, the chained assignment
                // sets Closed to false and then Open to false, leaving neither button selected.
                radioButtonOut0_Open.Checked = radioButtonOut0_Closed.Checked = false;
            }
        }

        /// <summary>
        /// Uses ValueString rather than Value, so the text box shows the parameter's own string
        /// form of the pulse width, with no formatting applied here.
        /// </summary>
        private void out0_PulseWidthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxOut0_PulseWidth.Text = out0_PulseWidthParameter.ValueString;
        }

        /// <summary>
        /// Output 1 uses the same mappings as output 0: this boolean value goes straight into the
        /// check box.
        /// </summary>
        private void out1_ResForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut1_ResForExtIllu.Checked = out1_ResForExtIlluParameter.Value;
        }

        /// <summary>
        /// Output 1 read flag: checked only when the value equals 1.
        /// </summary>
        private void out1_ReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut1_Read.Checked = (out1_ReadParameter.Value == 1);
        }

        /// <summary>
        /// Output 1 no-read flag: checked only when the value equals 1; 0 or any other value
        /// unchecks it.
        /// </summary>
        private void out1_NoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOut1_NoRead.Checked = (out1_NoReadParameter.Value == 1);
        }
	}
}
