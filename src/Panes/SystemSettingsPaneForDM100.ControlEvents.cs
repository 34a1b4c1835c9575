/*
 * Keeps the pane's WinForms controls and their device parameters in step in both directions.
 * Control events (combo selection, check state, Return or focus loss in text boxes) write into the
 * matching parameter's Value, and each parameter's ValueChanged handler writes the value back into
 * its control. SubscribeDependentParams finds the parameters that the Show and State expressions
 * of every content parameter depend on, hooks them to one shared refresh handler, and runs that
 * handler once. UnInit detaches the per-parameter handlers and then the dependency hooks. The
 * layout handler sizes the back panel and the pane, and Cut/Copy/Paste act only on the no-read
 * text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PaneBase = Cognex.GalnoRia.DataMan.UI.Panes.PaneBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// System Settings pane used for showing system settings.
	/// </summary>
	public partial class SystemSettingsPaneForDM100 : PaneBase
	{
		#region Private Methods

		/// <summary>
		/// Hooks paramToSubscribe_ValueChanged to every parameter that another parameter's
		/// visibility or enabled state depends on, so a change in one setting refreshes the
		/// controls whose display rules mention it.
		/// </summary>
		void SubscribeDependentParams()
		{
			// Reassigned for each content parameter, so the dependencies of one parameter never
			// carry over into the next.
			ContentParameterCollection dependendentParams;
            foreach (ContentParameter param in this.mContentParameters)
            {
                // Null entries in mContentParameters are skipped instead of being passed to the
                // manager.
                if (param == null)
                    continue;

                dependendentParams = new ContentParameterCollection();
                // Both the Show expression and the State expression are passed with the same
                // collection, so it ends up holding the dependencies of both.
                mManager.ExpressionDependsOn(param.Show, param, dependendentParams);
                mManager.ExpressionDependsOn(param.State, param, dependendentParams);
                // The collection is copied to an array before the loop. A parameter that appears
                // in several expressions is subscribed once per occurrence, and
                // UnSubscribeDependentParams removes it once per occurrence.
                foreach (ContentParameter subsParam in dependendentParams.ToArray())
                {
                    if (subsParam == null) continue;
                    subsParam.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                }
            }

            // Do an initial update to match the initial screen state to the parameter value
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		/// Reverses the event wiring of the pane: each individual parameter handler is detached,
		/// then the dependency hooks made by SubscribeDependentParams are removed.
		/// </summary>
		void UnInit()
		{
			// Each parameter field is checked for null before its handler is removed.
			if (out0ActionParameter != null)
				out0ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out0ActionParameter_ValueChanged);
			if (out1ActionParameter != null)
				out1ActionParameter.ValueChanged -= new ParameterValueChangedHandler(out1ActionParameter_ValueChanged);
			if (pulsWidthOut0Parameter != null)
				pulsWidthOut0Parameter.ValueChanged -= new ParameterValueChangedHandler(pulsWidthOut0Parameter_ValueChanged);
			if (pulsWidthOut1Parameter != null)
				pulsWidthOut1Parameter.ValueChanged -= new ParameterValueChangedHandler(pulsWidthOut1Parameter_ValueChanged);
			if (goodBeepToneParameter != null)
				goodBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(goodBeepToneParameter_ValueChanged);
			if (goodBeepNumParameter != null)
				goodBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(goodBeepNumParameter_ValueChanged);
			if (goodOut0Parameter != null)
				goodOut0Parameter.ValueChanged -= new ParameterValueChangedHandler(goodOut0Parameter_ValueChanged);
			if (goodOut1Parameter != null)
				goodOut1Parameter.ValueChanged -= new ParameterValueChangedHandler(goodOut1Parameter_ValueChanged);
			if (badBeepToneParameter != null)
				badBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(badBeepToneParameter_ValueChanged);
			if (badBeepNumParameter != null)
				badBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(badBeepNumParameter_ValueChanged);
			if (badOut0Parameter != null)
				badOut0Parameter.ValueChanged -= new ParameterValueChangedHandler(badOut0Parameter_ValueChanged);
			if (badOut1Parameter != null)
				badOut1Parameter.ValueChanged -= new ParameterValueChangedHandler(badOut1Parameter_ValueChanged);
			if (errorCodeParameter != null)
				errorCodeParameter.ValueChanged -= new ParameterValueChangedHandler(errorCodeParameter_ValueChanged);
			if (validationBeepToneParameter != null)
				validationBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(validationBeepToneParameter_ValueChanged);
			if (validationBeepNumParameter != null)
				validationBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(validationBeepNumParameter_ValueChanged);
			if (validationOut0Parameter != null)
				validationOut0Parameter.ValueChanged -= new ParameterValueChangedHandler(validationOut0Parameter_ValueChanged);
			if (validationOut1Parameter != null)
				validationOut1Parameter.ValueChanged -= new ParameterValueChangedHandler(validationOut1Parameter_ValueChanged);
			if (triggerOverrunBeepToneParameter != null)
				triggerOverrunBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(triggerOverrunBeepToneParameter_ValueChanged);
			if (triggerOverrunBeepNumParameter != null)
				triggerOverrunBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(triggerOverrunBeepNumParameter_ValueChanged);
			if (triggerOverrunOut0Parameter != null)
				triggerOverrunOut0Parameter.ValueChanged -= new ParameterValueChangedHandler(triggerOverrunOut0Parameter_ValueChanged);
			if (triggerOverrunOut1Parameter != null)
				triggerOverrunOut1Parameter.ValueChanged -= new ParameterValueChangedHandler(triggerOverrunOut1Parameter_ValueChanged);
			if (bufferOverflowBeepToneParameter != null)
				bufferOverflowBeepToneParameter.ValueChanged -= new ParameterValueChangedHandler(bufferOverflowBeepToneParameter_ValueChanged);
			if (bufferOverflowBeepNumParameter != null)
				bufferOverflowBeepNumParameter.ValueChanged -= new ParameterValueChangedHandler(bufferOverflowBeepNumParameter_ValueChanged);
			if (bufferOverflowOut0Parameter != null)
				bufferOverflowOut0Parameter.ValueChanged -= new ParameterValueChangedHandler(bufferOverflowOut0Parameter_ValueChanged);
			if (bufferOverflowOut1Parameter != null)
				bufferOverflowOut1Parameter.ValueChanged -= new ParameterValueChangedHandler(bufferOverflowOut1Parameter_ValueChanged);
            if (reserveForExtIlluParameter != null)
                reserveForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(reserveForExtIlluParameter_ValueChanged);

            // Runs last and does the same dependency search again. It removes only what
            // SubscribeDependentParams added if mContentParameters and the expressions have not
            // changed between the two calls.
            UnSubscribeDependentParams();
		}

        /// <summary>
        /// Mirror of SubscribeDependentParams. Removal works because a new delegate for the same
        /// method on the same instance compares equal to the one that was added.
        /// </summary>
        void UnSubscribeDependentParams()
        {
            ContentParameterCollection dependendentParams;
            foreach (ContentParameter param in this.mContentParameters)
            {
                if (param == null)
                    continue;

                dependendentParams = new ContentParameterCollection();
                mManager.ExpressionDependsOn(param.Show, param, dependendentParams);
                mManager.ExpressionDependsOn(param.State, param, dependendentParams);
                // Each occurrence of a parameter removes one subscription, matching the
                // one-per-occurrence subscriptions made earlier.
                foreach (ContentParameter subsParam in dependendentParams.ToArray())
                {
                    if (subsParam == null) continue;
                    subsParam.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                }
            }
        }
		#endregion // Private Methods	
		#region Control Events
		#region General tab
        private void checkBoxReserveForIllu_CheckedChanged(object sender, EventArgs e)
        {
            // The check state is written straight into the parameter. Its ValueChanged handler
            // writes Checked back, which does not raise CheckedChanged again when the value is the
            // same.
            reserveForExtIlluParameter.Value = checkBoxReserveForIllu.Checked;
        }

        #region Startup action
        private void comboBoxOut0Action_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's position is the stored value itself: item 0 stores 0, item 1 stores 1,
            // so the item order must match the parameter's value order.
            out0ActionParameter.Value = comboBoxOut0Action.SelectedIndex;
        }

        private void comboBoxOut1Action_SelectedIndexChanged(object sender, EventArgs e)
        {
            out1ActionParameter.Value = comboBoxOut1Action.SelectedIndex;
        }

        /// <summary>
        /// Only Return commits typed text here. Other keys just edit the box until the Return key
        /// is pressed or focus leaves the box.
        /// </summary>
        private void textBoxPulseWidthOut0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // int.Parse throws on text such as "", "abc" or "1.5" and on values outside
                    // the int range. The catch also traps anything thrown by the Value assignment.
                    int pulseWidth = int.Parse(textBoxPulseWidthOut0.Text);
                    pulsWidthOut0Parameter.Value = pulseWidth;
                }
                catch (Exception)
                {
                    // On any failure the box is reset to the parameter's current text, so a
                    // rejected entry never remains on screen.
                    textBoxPulseWidthOut0.Text = pulsWidthOut0Parameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Same commit as pressing Return, so leaving the box with edited text also saves it.
        /// Pressing Return and then leaving runs the commit twice with the same number.
        /// </summary>
        private void textBoxPulseWidthOut0_Leave(object sender, EventArgs e)
        {
            try
            {
                int pulseWidth = int.Parse(textBoxPulseWidthOut0.Text);
                pulsWidthOut0Parameter.Value = pulseWidth;
            }
            catch (Exception)
            {
                textBoxPulseWidthOut0.Text = pulsWidthOut0Parameter.ValueString;
            }
        }

        /// <summary>
        /// Output 1 version of the pulse-width commit, with the same parse-or-restore behaviour as
        /// the output 0 box.
        /// </summary>
        private void textBoxPulsWidthOut1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int pulseWidth = int.Parse(textBoxPulsWidthOut1.Text);
                    pulsWidthOut1Parameter.Value = pulseWidth;
                }
                catch (Exception)
                {
                    textBoxPulsWidthOut1.Text = pulsWidthOut1Parameter.ValueString;
                }
            }
        }

        private void textBoxPulsWidthOut1_Leave(object sender, EventArgs e)
        {
            try
            {
                int pulseWidth = int.Parse(textBoxPulsWidthOut1.Text);
                pulsWidthOut1Parameter.Value = pulseWidth;
            }
            catch (Exception)
            {
                textBoxPulsWidthOut1.Text = pulsWidthOut1Parameter.ValueString;
            }
        }
		#endregion
		#endregion

		#region Results tab
        /// <summary>
        /// Beep tone, like the output actions, stores the selected position as the parameter value.
        /// </summary>
        private void comboBoxGoodBeepTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            goodBeepToneParameter.Value = comboBoxGoodBeepTone.SelectedIndex;
        }

        private void comboBoxGoodNumBeeps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Beep counts store the item itself, not its position. Items must be boxed ints for
            // the cast: if the list held 1, 2, 3, choosing the second entry stores 2.
            int i = comboBoxGoodNumBeeps.SelectedIndex;
            goodBeepNumParameter.Value = (int)comboBoxGoodNumBeeps.Items[i];
        }

        private void comboBoxBadBeepTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            badBeepToneParameter.Value = comboBoxBadBeepTone.SelectedIndex;
        }

        private void comboBoxBadNumBeeps_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = comboBoxBadNumBeeps.SelectedIndex;
            badBeepNumParameter.Value = (int)comboBoxBadNumBeeps.Items[i];
        }

        /// <summary>
        /// The no-read text is stored as typed, with no parsing. Losing focus or pressing Return
        /// both commit it.
        /// </summary>
        private void textBoxNoRead_Leave(object sender, EventArgs e)
        {
            errorCodeParameter.Value = textBoxNoRead.Text;
        }

        private void textBoxNoRead_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                errorCodeParameter.Value = textBoxNoRead.Text;
            }
        }
		#endregion

		#region Validation tab
        private void comboBoxValidationBeepTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            validationBeepToneParameter.Value = comboBoxValidationBeepTone.SelectedIndex;
        }

        private void comboBoxValidationBeepNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Validation beep count follows the same rule: the selected item's int is stored, not
            // its index.
            int i = comboBoxValidationBeepNo.SelectedIndex;
            validationBeepNumParameter.Value = (int)comboBoxValidationBeepNo.Items[i];
        }
		#endregion

		#region Trigger Overrun tab
        private void comboBoxTriggerOverrunBeepTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            triggerOverrunBeepToneParameter.Value = comboBoxTriggerOverrunBeepTone.SelectedIndex;
        }

        private void comboBoxTriggerOverrunBeepNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = comboBoxTriggerOverrunBeepNo.SelectedIndex;
            // Trigger overrun beep count stores the selected item's int value.
            triggerOverrunBeepNumParameter.Value = (int)comboBoxTriggerOverrunBeepNo.Items[i];
        }
		#endregion

		#region Buffer Overflow tab
        private void comboBoxBufferOverflowBeepTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            bufferOverflowBeepToneParameter.Value = comboBoxBufferOverflowBeepTone.SelectedIndex;
        }

        private void comboBoxBufferOverflowBeepNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = comboBoxBufferOverflowBeepNo.SelectedIndex;
            // Buffer overflow beep count stores the selected item's int value.
            bufferOverflowBeepNumParameter.Value = (int)comboBoxBufferOverflowBeepNo.Items[i];
        }
		#endregion

		#region Output panels
        /// <summary>
        /// Each output combo on the result panels stores its selected position as the parameter
        /// value, matching how the output handlers below restore it.
        /// </summary>
        private void comboBoxBadOut0_SelectedIndexChanged(object sender, EventArgs e)
        {
            badOut0Parameter.Value = comboBoxBadOut0.SelectedIndex;
        }

        private void comboBoxBadOut1_SelectedIndexChanged(object sender, EventArgs e)
        {
            badOut1Parameter.Value = comboBoxBadOut1.SelectedIndex;
        }

        private void comboBoxGoodOut0_SelectedIndexChanged(object sender, EventArgs e)
        {
            goodOut0Parameter.Value = comboBoxGoodOut0.SelectedIndex;
        }

        private void comboBoxGoodOut1_SelectedIndexChanged(object sender, EventArgs e)
        {
            goodOut1Parameter.Value = comboBoxGoodOut1.SelectedIndex;
        }

        private void comboBoxValidationOut0_SelectedIndexChanged(object sender, EventArgs e)
        {
            validationOut0Parameter.Value = comboBoxValidationOut0.SelectedIndex;
        }

        private void comboBoxValidationOut1_SelectedIndexChanged(object sender, EventArgs e)
        {
            validationOut1Parameter.Value = comboBoxValidationOut1.SelectedIndex;
        }

        private void comboBoxTriggerOverrunOut0_SelectedIndexChanged(object sender, EventArgs e)
        {
            triggerOverrunOut0Parameter.Value = comboBoxTriggerOverrunOut0.SelectedIndex;
        }

        private void comboBoxTriggerOverrunOut1_SelectedIndexChanged(object sender, EventArgs e)
        {
            triggerOverrunOut1Parameter.Value = comboBoxTriggerOverrunOut1.SelectedIndex;
        }

        private void comboBoxBufferOverflowOut0_SelectedIndexChanged(object sender, EventArgs e)
        {
            bufferOverflowOut0Parameter.Value = comboBoxBufferOverflowOut0.SelectedIndex;
        }

        private void comboBoxBufferOverflowOut1_SelectedIndexChanged(object sender, EventArgs e)
        {
            bufferOverflowOut1Parameter.Value = comboBoxBufferOverflowOut1.SelectedIndex;
        }
		#endregion
		#endregion // Control Events

		#region Transaction Based Event Handlers
        /// <summary>
        /// Value Changed event handler for Reserve For External Illumination parameter
        /// </summary>
        private void reserveForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Pushes the parameter's value back into the check box so a change not made through
            // the box still shows on screen.
            checkBoxReserveForIllu.Checked = reserveForExtIlluParameter.Value;
        }

        #region General tab
        /// <summary>
		/// Value Changed event handler for Output 0 Action parameter
		/// </summary>
		private void out0ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Restores the combo from the stored position. Setting a different index raises
			// SelectedIndexChanged, which writes the same position back to the parameter.
			comboBoxOut0Action.SelectedIndex = out0ActionParameter.Value;
		}

		/// <summary>
		/// Value Changed event handler for Output 1 Action parameter
		/// </summary>
		private void out1ActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxOut1Action.SelectedIndex = out1ActionParameter.Value;
		}

		private void pulsWidthOut0Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Shows the parameter's own text form, which is also what the pulse-width text boxes
			// fall back to after bad input.
			textBoxPulseWidthOut0.Text = pulsWidthOut0Parameter.ValueString;
		}

		private void pulsWidthOut1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			textBoxPulsWidthOut1.Text = pulsWidthOut1Parameter.ValueString;
		}
		#endregion

		#region Results tab
		/// <summary>
		/// Sets the tone combo by position, the inverse of
		/// comboBoxGoodBeepTone_SelectedIndexChanged.
		/// </summary>
		private void goodBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxGoodBeepTone.SelectedIndex = goodBeepToneParameter.Value;
		}

		private void goodBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Looks the stored count up among the combo items, the inverse of the Items[i] cast.
			// With items 1, 2, 3, a value of 2 gives index 1.
			int i = comboBoxGoodNumBeeps.Items.IndexOf(goodBeepNumParameter.Value);
			// A count that is not in the list, such as 5 with items 1, 2, 3, gives -1 and falls
			// back to the first entry. That selection change then writes the first item's count
			// into the parameter.
			if (i >= 0)
				comboBoxGoodNumBeeps.SelectedIndex = i;
			else
				comboBoxGoodNumBeeps.SelectedIndex = 0;
		}

		private void goodOut0Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxGoodOut0.SelectedIndex = goodOut0Parameter.Value;
		}

		private void badBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxBadBeepTone.SelectedIndex = badBeepToneParameter.Value;
		}

		private void badBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Same lookup with first-entry fallback as the good-read count.
			int i = comboBoxBadNumBeeps.Items.IndexOf( badBeepNumParameter.Value );
			if (i >= 0)
				comboBoxBadNumBeeps.SelectedIndex = i;
			else
				comboBoxBadNumBeeps.SelectedIndex = 0;
		}

		private void badOut0Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxBadOut0.SelectedIndex = badOut0Parameter.Value;
		}

		private void errorCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Copies the stored no-read text into the box. Focus loss or Return in the box writes
			// it back unchanged.
			textBoxNoRead.Text = errorCodeParameter.Value;
		}
		#endregion

		#region Validation tab
		private void validationBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxValidationBeepTone.SelectedIndex = validationBeepToneParameter.Value;
		}

		private void validationBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Same count lookup with fallback to the first entry as the result counts.
			int i = comboBoxValidationBeepNo.Items.IndexOf( validationBeepNumParameter.Value );
			if (i >= 0)
				comboBoxValidationBeepNo.SelectedIndex = i;
			else
				comboBoxValidationBeepNo.SelectedIndex = 0;
		}

		private void validationOut0Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxValidationOut0.SelectedIndex = validationOut0Parameter.Value;
		}
		#endregion

		#region Output panels
		/// <summary>
		/// The result output combos for output 1 restore by position in the same way as the output
		/// 0 combos.
		/// </summary>
		private void goodOut1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxGoodOut1.SelectedIndex = goodOut1Parameter.Value;
		}

		private void badOut1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxBadOut1.SelectedIndex = badOut1Parameter.Value;
		}


		private void validationOut1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxValidationOut1.SelectedIndex = validationOut1Parameter.Value;
		}
		#endregion

		#region Trigger Overrun tab
		private void triggerOverrunBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxTriggerOverrunBeepTone.SelectedIndex = triggerOverrunBeepToneParameter.Value;
		}

		private void triggerOverrunBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Trigger overrun count is matched by item value, with the first entry used when the
			// value is not listed.
			int i = comboBoxTriggerOverrunBeepNo.Items.IndexOf( triggerOverrunBeepNumParameter.Value );
			if (i >= 0)
				comboBoxTriggerOverrunBeepNo.SelectedIndex = i;
			else
				comboBoxTriggerOverrunBeepNo.SelectedIndex = 0;
		}

		private void triggerOverrunOut0Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxTriggerOverrunOut0.SelectedIndex = triggerOverrunOut0Parameter.Value;
		}

		private void triggerOverrunOut1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxTriggerOverrunOut1.SelectedIndex = triggerOverrunOut1Parameter.Value;
		}
		#endregion

		#region Buffer Overflow tab
		private void bufferOverflowBeepToneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxBufferOverflowBeepTone.SelectedIndex = bufferOverflowBeepToneParameter.Value;
		}

		private void bufferOverflowBeepNumParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Buffer overflow count is matched by item value, with the first entry used when the
			// value is not listed.
			int i = comboBoxBufferOverflowBeepNo.Items.IndexOf( bufferOverflowBeepNumParameter.Value );
			if (i >= 0)
				comboBoxBufferOverflowBeepNo.SelectedIndex = i;
			else
				comboBoxBufferOverflowBeepNo.SelectedIndex = 0;
		}

		private void bufferOverflowOut0Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxBufferOverflowOut0.SelectedIndex = bufferOverflowOut0Parameter.Value;
		}

		private void bufferOverflowOut1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxBufferOverflowOut1.SelectedIndex = bufferOverflowOut1Parameter.Value;
		}
        #endregion
		#endregion

        /// <summary>
        /// Removes space above system settings pane.
        /// </summary>
        private void SystemSettingsPaneForDM100_Layout(object sender, LayoutEventArgs e)
        {
            // Places the back panel 8 pixels below the title. A title bottom of 40 puts the
            // panel's top at y = 48.
            int titleBottom = GetTitleBottom();
            panelBack.Location = new Point(0, titleBottom + 8);

            // The panel is resized to the right and bottom extents of its contents first, so the
            // pane's own extents measured next include the panel's new size.
            int bottom = GetLargestBottomValue(panelBack);
            int right = GetLargestRightValue(panelBack);
            panelBack.Size = new Size(right, bottom);

            //set size of pane based on bottom most control and right most control.
            bottom = GetLargestBottomValue(this);
            right = GetLargestRightValue(this);

            // The pane takes the size of its right-most and bottom-most contents, which includes
            // the resized panel.
            Size = new Size(right, bottom);
        }

        [Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// While the pane is hidden, the edit command does nothing, so a hidden pane never
			// edits its text box.
			if (!Visible)
				return;

			// Cut acts only on the no-read box and only when it has selected text.
			if (textBoxNoRead.SelectionLength > 0)
				textBoxNoRead.Cut();
		}

		[Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Copy()
		{
			if (!Visible)
				return;

			// Copy likewise needs a non-empty selection in the no-read box.
			if (textBoxNoRead.SelectionLength > 0)
				textBoxNoRead.Copy();
		}

		[Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			if (!Visible)
				return;

			// Unlike Cut and Copy, Paste needs the no-read box to have focus and the clipboard to
			// hold text. Both checks must pass before pasting.
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && textBoxNoRead.Focused)
				textBoxNoRead.Paste();
		}
	}
}
