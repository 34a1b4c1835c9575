/*
 * Binds the settings controls to the main setup's parameter objects. Each parameter is looked up
 * by its path id in the setup's content data objects and recorded in mContentParameters. When it
 * is found, its label and control are shown, filled with the current value, and subscribed to its
 * ValueChanged event; when it is missing, they are hidden. Enumeration parameters fill combo boxes
 * with entries whose resource key is the raw entry with punctuation removed. Integer beep counts
 * fill combo boxes with their Min..Max range. A group box is hidden when none of its parameters
 * exist, and SubscribeDependentParams runs only after every parameter field has been assigned.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class SystemSettingsPaneForDM100 : PaneBase
    {
        /// <summary>
        /// Initiate all parameters
        /// </summary>
        private void Init()
        {
            // Emptying the list first means a repeated Init rebuilds it from this pass's lookups
            // only, rather than appending a second copy of every parameter.
            mContentParameters.Clear();

            // Each blank flag starts true and is cleared by any parameter of its group that
            // exists. The group box's visibility is the flag's negation, so a group shows when at
            // least one of its parameters was found.
            bool blankOut0 = true;

            // Besides the Out1 action and pulse width, the external-illumination checkbox below
            // also clears this flag, so the Out1 group shows even if only that checkbox's
            // parameter exists.
            bool blankOut1 = true;

            // The indexer result is cast with an explicit cast. A missing entry gives null and the
            // cast passes it through. An object of another parameter type would throw
            // InvalidCastException here, not reach the null check.
            this.out0ActionParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[out0ActionPathId];
            // The list gets the result of every lookup in the same order as the lookups in this
            // method.
            mContentParameters.Add(this.out0ActionParameter);

            // A missing parameter only hides its own label and combo box. The group flag stays as
            // it was, so other parameters still decide the group's visibility.
            if (this.out0ActionParameter == null)
            {
                this.labelOut0Action.Visible = false;
                this.comboBoxOut0Action.Visible = false;
            }
            else
            {
                this.labelOut0Action.Visible = true;
                this.comboBoxOut0Action.Visible = true;

                // Clearing before filling keeps the list from growing with duplicate entries when
                // Init runs again on the same controls.
                this.comboBoxOut0Action.Items.Clear();

                // The enumeration's entries are copied in stored order. That order becomes the
                // combo box order, so a combo index equals the parameter's enumeration index.
                string[] enumValues = (string[])this.out0ActionParameter.Items.ToArray(typeof(string));
                // The pattern matches runs of ASCII letters and digits, and because of the star it
                // also matches the empty string. Concatenating all matches therefore yields the
                // entry with every other character removed. For example, "Low Tone" gives the
                // matches "Low", "", "Tone" and "", which join to "LowTone".
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    // Matches scans the whole entry, so alphanumeric runs after punctuation or
                    // spaces are kept and not just the first run.
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    // Empty matches add nothing, so only the alphanumeric runs contribute, in
                    // their original order.
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    // The stripped text is the resource key, and the raw entry is kept for display
                    // fallback.
                    string localizedString = UIResources.GetString(source);
                    // A null lookup result means no translation was found, and the raw entry text
                    // is shown as it is.
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    // Exactly one combo item is added per enumeration entry, even when a
                    // translation is missing, which keeps the index mapping intact.
                    this.comboBoxOut0Action.Items.Add(localizedString);
                }
                // The parameter's value is used directly as a combo index. It must lie between
                // zero and the entry count minus one, or the ComboBox throws
                // ArgumentOutOfRangeException.
                this.comboBoxOut0Action.SelectedIndex = this.out0ActionParameter.Value;

                // Having a visible control is enough to make the Out0 group visible.
                blankOut0 = false;
                // The handler is attached only after the combo reflects the current value. Later
                // changes on the parameter side then reach the UI through
                // out0ActionParameter_ValueChanged.
                this.out0ActionParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.out0ActionParameter_ValueChanged);
            }

            // The Out1 action mirrors the Out0 action step for step but uses its own path id,
            // combo and handler, and clears blankOut1 instead.
            this.out1ActionParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[out1ActionPathId];
            mContentParameters.Add(this.out1ActionParameter);

            if (this.out1ActionParameter == null)
            {
                this.labelOut1Action.Visible = false;
                this.comboBoxOut1Action.Visible = false;
            }
            else
            {
                this.labelOut1Action.Visible = true;
                this.comboBoxOut1Action.Visible = true;

                // Items from an earlier Init are dropped before the Out1 entries are added.
                this.comboBoxOut1Action.Items.Clear();

                string[] enumValues = (string[])this.out1ActionParameter.Items.ToArray(typeof(string));
                // Each enumeration block builds its own Regex with the same pattern, so the
                // stripping rule is identical for every combo in this method.
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        // For example, "Pulse-On" produces the matches "Pulse", "", "On" and "",
                        // and the key becomes "PulseOn".
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        // Falling back to the raw entry keeps an untranslated entry readable,
                        // punctuation included.
                        localizedString = item;
                    }

                    this.comboBoxOut1Action.Items.Add(localizedString);
                }
                // As with Out0, the enumeration value doubles as the combo index and must be
                // within the item count.
                this.comboBoxOut1Action.SelectedIndex = this.out1ActionParameter.Value;

                blankOut1 = false;
                // Subscription happens after the selection is set, so the initial assignment is
                // made before this handler is attached.
                this.out1ActionParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.out1ActionParameter_ValueChanged);
            }

            // The pulse width is an integer parameter and is shown as text rather than in a combo
            // box.
            this.pulsWidthOut0Parameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[pulsWidthOut0PathId];
            mContentParameters.Add(this.pulsWidthOut0Parameter);

            if (this.pulsWidthOut0Parameter == null)
            {
                this.labelPulsWidthOut0.Visible = false;
                this.textBoxPulseWidthOut0.Visible = false;
            }
            else
            {
                this.labelPulsWidthOut0.Visible = true;
                this.textBoxPulseWidthOut0.Visible = true;

                // The text box is filled from the parameter's ValueString, so the parameter
                // decides the displayed text format and not this pane.
                this.textBoxPulseWidthOut0.Text = this.pulsWidthOut0Parameter.ValueString;

                // A pulse width alone is enough to keep the Out0 group visible even when the Out0
                // action is missing.
                blankOut0 = false;
                // The handler is attached after the initial text is written, so that write is made
                // before the parameter's own change notification is hooked.
                this.pulsWidthOut0Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.pulsWidthOut0Parameter_ValueChanged);
            }

            // This is the Out1 counterpart of the pulse width lookup. Its text box field is
            // spelled differently from the Out0 one, so names must be copied exactly.
            this.pulsWidthOut1Parameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[pulsWidthOut1PathId];
            mContentParameters.Add(this.pulsWidthOut1Parameter);

            if (this.pulsWidthOut1Parameter == null)
            {
                this.labelPulsWidthOut1.Visible = false;
                this.textBoxPulsWidthOut1.Visible = false;
            }
            else
            {
                this.labelPulsWidthOut1.Visible = true;
                this.textBoxPulsWidthOut1.Visible = true;

                // The Out1 pulse width is shown through ValueString in the same way as Out0.
                this.textBoxPulsWidthOut1.Text = this.pulsWidthOut1Parameter.ValueString;

                // This clears the Out1 flag, not the Out0 one, so each pulse width affects only
                // its own output's group.
                blankOut1 = false;
                this.pulsWidthOut1Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.pulsWidthOut1Parameter_ValueChanged);
            }

            // The external-illumination reservation is a boolean parameter shown as a single
            // checkbox with no separate label.
            this.reserveForExtIlluParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[reserveForExtIlluPathId];
            mContentParameters.Add(this.reserveForExtIlluParameter);

            if (this.reserveForExtIlluParameter == null)
            {
                this.checkBoxReserveForIllu.Visible = false;
                // Unlike most parameters here, a missing reservation flag is written to the debug
                // log at level 3 before moving on.
                Debug.print(this, 3, "reserveForExtIlluParameter not available for setup");
            }
            else
            {
                this.checkBoxReserveForIllu.Visible = true;

                // The checkbox belongs to the Out1 group, so its presence keeps that group
                // visible.
                blankOut1 = false;
                // The checkbox's state is copied from the parameter's boolean value before the
                // change handler is attached.
                this.checkBoxReserveForIllu.Checked = this.reserveForExtIlluParameter.Value;
                this.reserveForExtIlluParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.reserveForExtIlluParameter_ValueChanged);
            }

            // The group boxes are set only after every parameter of both output groups has been
            // examined. Setting them earlier would miss parameters found later.
            this.groupBoxOut0.Visible = !blankOut0;
            this.groupBoxOut1.Visible = !blankOut1;

            // Five more flags track the indicator groups that follow, namely good read, bad read,
            // validation failure, trigger overrun and buffer overflow. They use the same
            // start-true, clear-on-found rule.
            bool blankGoodParams = true;

            bool blankBadParams = true;

            bool blankValidationParams = true;

            bool blankTriggerOverrunParams = true;

            bool blankBufferOverflowParams = true;

            // The good-read group has four parameters: beep tone, beep count, and the Out0 and
            // Out1 actions.
            this.goodBeepToneParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[goodReadBeepTonePathId];
            mContentParameters.Add(this.goodBeepToneParameter);

            if (this.goodBeepToneParameter == null)
            {
                this.labelGoodBeepTone.Visible = false;
                this.comboBoxGoodBeepTone.Visible = false;
            }
            else
            {
                this.labelGoodBeepTone.Visible = true;
                this.comboBoxGoodBeepTone.Visible = true;

                this.comboBoxGoodBeepTone.Items.Clear();

                // The tone entries go through the same strip-and-translate step, so their resource
                // keys are the alphanumeric-only forms.
                string[] enumValues = (string[])this.goodBeepToneParameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxGoodBeepTone.Items.Add(localizedString);
                }
                // The tone value selects the combo entry by position.
                this.comboBoxGoodBeepTone.SelectedIndex = this.goodBeepToneParameter.Value;

                blankGoodParams = false;
                this.goodBeepToneParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.goodBeepToneParameter_ValueChanged);
            }

            // The beep count is an integer parameter, but it is offered as a fixed list of values
            // in a combo box rather than as free text.
            this.goodBeepNumParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[goodReadBeepNumberPathId];
            mContentParameters.Add(this.goodBeepNumParameter);

            if (this.goodBeepNumParameter == null)
            {
                this.labelGoodBeepNo.Visible = false;
                this.comboBoxGoodNumBeeps.Visible = false;
            }
            else
            {
                this.labelGoodBeepNo.Visible = true;
                this.comboBoxGoodNumBeeps.Visible = true;

                this.comboBoxGoodNumBeeps.Items.Clear();
                // Every integer from Min to Max inclusive becomes one boxed int item. For example,
                // with Min 1 and Max 5 the items are 1 to 5 at indexes 0 to 4. The range must hold
                // at least one value, because index 0 is the fallback selection.
                for (int i = this.goodBeepNumParameter.Min; i <= this.goodBeepNumParameter.Max; i++)
                {
                    this.comboBoxGoodNumBeeps.Items.Add(i);
                }
                // IndexOf compares items with Equals, so the current value must equal one of the
                // boxed ints. In the 1 to 5 example, a value of 3 is found at index 2.
                int textIndex = this.comboBoxGoodNumBeeps.Items.IndexOf(this.goodBeepNumParameter.Value);
                if (textIndex >= 0)
                {
                    this.comboBoxGoodNumBeeps.SelectedIndex = textIndex;
                }
                else
                {
                    // When the value is outside Min..Max and IndexOf returns -1, the first item
                    // (Min) is shown instead. The parameter itself is not changed here.
                    this.comboBoxGoodNumBeeps.SelectedIndex = 0;
                }

                blankGoodParams = false;
                // The count handler is attached after the selection is made, so the initial
                // selection, fallback included, is done before this handler is attached.
                this.goodBeepNumParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.goodBeepNumParameter_ValueChanged);
            }

            // The good-read Out0 action is another enumeration, and its entries are translated in
            // the same way.
            this.goodOut0Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[goodReadOut0PathId];
            mContentParameters.Add(this.goodOut0Parameter);

            if (this.goodOut0Parameter == null)
            {
                this.labelGoodOut0.Visible = false;
                this.comboBoxGoodOut0.Visible = false;
            }
            else
            {
                this.labelGoodOut0.Visible = true;
                this.comboBoxGoodOut0.Visible = true;

                this.comboBoxGoodOut0.Items.Clear();

                string[] enumValues = (string[])this.goodOut0Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxGoodOut0.Items.Add(localizedString);
                }
                // The stored enumeration value selects the combo entry directly by index.
                this.comboBoxGoodOut0.SelectedIndex = this.goodOut0Parameter.Value;

                blankGoodParams = false;
                this.goodOut0Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.goodOut0Parameter_ValueChanged);
            }

            // The good-read Out1 action completes the good-read group.
            this.goodOut1Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[goodReadOut1PathId];
            mContentParameters.Add(this.goodOut1Parameter);

            if (this.goodOut1Parameter == null)
            {
                this.labelGoodOut1.Visible = false;
                this.comboBoxGoodOut1.Visible = false;
            }
            else
            {
                this.labelGoodOut1.Visible = true;
                this.comboBoxGoodOut1.Visible = true;

                this.comboBoxGoodOut1.Items.Clear();

                // The Out1 action entries are gathered in enumeration order so that index and
                // value stay aligned.
                string[] enumValues = (string[])this.goodOut1Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxGoodOut1.Items.Add(localizedString);
                }
                // The Out1 action selection uses the raw enumeration value as the index.
                this.comboBoxGoodOut1.SelectedIndex = this.goodOut1Parameter.Value;

                blankGoodParams = false;
                this.goodOut1Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.goodOut1Parameter_ValueChanged);
            }

            // The good-read group box is hidden only when all four of its parameters were missing.
            if (blankGoodParams)
            {
                this.groupBoxGoodReadIndicators.Visible = false;
            }
            else
            {
                this.groupBoxGoodReadIndicators.Visible = true;
            }

            // The bad-read group reuses the good-read layout and adds the error code text field,
            // five parameters in all.
            this.badBeepToneParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[badReadBeepTonePathId];
            mContentParameters.Add(this.badBeepToneParameter);

            if (this.badBeepToneParameter == null)
            {
                this.labelBadBeepTone.Visible = false;
                this.comboBoxBadBeepTone.Visible = false;
            }
            else
            {
                this.labelBadBeepTone.Visible = true;
                this.comboBoxBadBeepTone.Visible = true;

                this.comboBoxBadBeepTone.Items.Clear();

                // The bad tone entries come from the bad tone parameter, so they may differ from
                // the good tone's entries.
                string[] enumValues = (string[])this.badBeepToneParameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxBadBeepTone.Items.Add(localizedString);
                }
                // The bad tone value is used as a position in the freshly filled combo.
                this.comboBoxBadBeepTone.SelectedIndex = this.badBeepToneParameter.Value;

                blankBadParams = false;
                this.badBeepToneParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.badBeepToneParameter_ValueChanged);
            }

            // The bad-read beep count is built from its own Min and Max, independent of the
            // good-read count's range.
            this.badBeepNumParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[badReadBeepNumberPathId];
            mContentParameters.Add(this.badBeepNumParameter);

            if (this.badBeepNumParameter == null)
            {
                this.labelBadBeepNo.Visible = false;
                this.comboBoxBadNumBeeps.Visible = false;
            }
            else
            {
                this.labelBadBeepNo.Visible = true;
                this.comboBoxBadNumBeeps.Visible = true;

                this.comboBoxBadNumBeeps.Items.Clear();
                // The range is inclusive at both ends, so Min 0 and Max 3 give four items, 0 to 3.
                for (int i = this.badBeepNumParameter.Min; i <= this.badBeepNumParameter.Max; i++)
                {
                    this.comboBoxBadNumBeeps.Items.Add(i);
                }
                // The lookup matches by value, so the selected index is the value's offset from
                // Min whenever the value lies in range.
                int textIndex = this.comboBoxBadNumBeeps.Items.IndexOf(this.badBeepNumParameter.Value);
                if (textIndex >= 0)
                {
                    this.comboBoxBadNumBeeps.SelectedIndex = textIndex;
                }
                else
                {
                    // An out-of-range value falls back to the first listed count.
                    this.comboBoxBadNumBeeps.SelectedIndex = 0;
                }

                blankBadParams = false;
                this.badBeepNumParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.badBeepNumParameter_ValueChanged);
            }

            // The bad-read Out0 action follows the enumeration pattern with its own combo and
            // handler.
            this.badOut0Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[badReadOut0PathId];
            mContentParameters.Add(this.badOut0Parameter);

            if (this.badOut0Parameter == null)
            {
                this.labelBadOut0.Visible = false;
                this.comboBoxBadOut0.Visible = false;
            }
            else
            {
                this.labelBadOut0.Visible = true;
                this.comboBoxBadOut0.Visible = true;

                this.comboBoxBadOut0.Items.Clear();

                string[] enumValues = (string[])this.badOut0Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxBadOut0.Items.Add(localizedString);
                }
                // The Out0 action's value is used as the combo index.
                this.comboBoxBadOut0.SelectedIndex = this.badOut0Parameter.Value;

                blankBadParams = false;
                this.badOut0Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.badOut0Parameter_ValueChanged);
            }

            // The bad-read Out1 action is the last enumeration before the error code text.
            this.badOut1Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[badReadOut1PathId];
            mContentParameters.Add(this.badOut1Parameter);

            if (this.badOut1Parameter == null)
            {
                this.labelBadOut1.Visible = false;
                this.comboBoxBadOut1.Visible = false;
            }
            else
            {
                this.labelBadOut1.Visible = true;
                this.comboBoxBadOut1.Visible = true;

                this.comboBoxBadOut1.Items.Clear();

                string[] enumValues = (string[])this.badOut1Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxBadOut1.Items.Add(localizedString);
                }
                // The Out1 action's value selects the translated entry at the same position.
                this.comboBoxBadOut1.SelectedIndex = this.badOut1Parameter.Value;

                blankBadParams = false;
                this.badOut1Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.badOut1Parameter_ValueChanged);
            }

            // The text shown on a failed read is a text parameter, and a missing one is logged.
            this.errorCodeParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[errorCodePathId];
            mContentParameters.Add(this.errorCodeParameter);

            if (this.errorCodeParameter == null)
            {
                this.labelNoRead.Visible = false;
                this.textBoxNoRead.Visible = false;
                // This is logged at level 2, a different level than the illumination flag's level
                // 3.
                Debug.print(this, 2, "Error Code parameter not present for Setup");
            }
            else
            {
                this.labelNoRead.Visible = true;
                this.textBoxNoRead.Visible = true;

                // MaxLength is taken from the parameter's Length, so users cannot type more
                // characters than the parameter allows. It limits typing only, not the Text
                // assigned on the next line.
                this.textBoxNoRead.MaxLength = this.errorCodeParameter.Length;
                // The text box starts with the parameter's current string value.
                this.textBoxNoRead.Text = this.errorCodeParameter.Value;

                // The error code text alone is enough to show the bad-read group even if the four
                // indicator parameters are missing.
                blankBadParams = false;
                this.errorCodeParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.errorCodeParameter_ValueChanged);
            }

            // The bad-read group box is hidden only when none of its five parameters were found.
            if (blankBadParams)
            {
                this.groupBoxBadReadIndicators.Visible = false;
            }
            else
            {
                this.groupBoxBadReadIndicators.Visible = true;
            }

            // The validation-failure group has the same four-parameter shape as the good-read
            // group.
            this.validationBeepToneParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[validationBeepTonePathId];
            mContentParameters.Add(this.validationBeepToneParameter);

            if (this.validationBeepToneParameter == null)
            {
                this.labelValidationBeepTone.Visible = false;
                this.comboBoxValidationBeepTone.Visible = false;
            }
            else
            {
                this.labelValidationBeepTone.Visible = true;
                this.comboBoxValidationBeepTone.Visible = true;

                this.comboBoxValidationBeepTone.Items.Clear();

                // Validation tone entries are stripped and translated with the same rule as the
                // other tone lists.
                string[] enumValues = (string[])this.validationBeepToneParameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxValidationBeepTone.Items.Add(localizedString);
                }
                // The enumeration value maps directly to the combo position.
                this.comboBoxValidationBeepTone.SelectedIndex = this.validationBeepToneParameter.Value;

                blankValidationParams = false;
                this.validationBeepToneParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.validationBeepToneParameter_ValueChanged);
            }

            // The validation beep count lists its own Min..Max range.
            this.validationBeepNumParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[validationBeepNumberPathId];
            mContentParameters.Add(this.validationBeepNumParameter);

            if (this.validationBeepNumParameter == null)
            {
                this.labelValidationBeepNo.Visible = false;
                this.comboBoxValidationBeepNo.Visible = false;
            }
            else
            {
                this.labelValidationBeepNo.Visible = true;
                this.comboBoxValidationBeepNo.Visible = true;

                this.comboBoxValidationBeepNo.Items.Clear();
                // For example, Min 1 and Max 3 give the items 1, 2 and 3.
                for (int i = this.validationBeepNumParameter.Min; i <= this.validationBeepNumParameter.Max; i++)
                {
                    this.comboBoxValidationBeepNo.Items.Add(i);
                }
                // If the current value is not in the list, index 0 is selected below.
                int textIndex = this.comboBoxValidationBeepNo.Items.IndexOf(this.validationBeepNumParameter.Value);
                if (textIndex >= 0)
                {
                    this.comboBoxValidationBeepNo.SelectedIndex = textIndex;
                }
                else
                {
                    this.comboBoxValidationBeepNo.SelectedIndex = 0;
                }

                blankValidationParams = false;
                this.validationBeepNumParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.validationBeepNumParameter_ValueChanged);
            }

            // The validation Out0 action uses its own path id and handler.
            this.validationOut0Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[validationOut0PathId];
            mContentParameters.Add(this.validationOut0Parameter);

            if (this.validationOut0Parameter == null)
            {
                this.labelValidationOut0.Visible = false;
                this.comboBoxValidationOut0.Visible = false;
            }
            else
            {
                this.labelValidationOut0.Visible = true;
                this.comboBoxValidationOut0.Visible = true;

                this.comboBoxValidationOut0.Items.Clear();

                // The order of this list must match the enumeration's indexes because the
                // selection is positional.
                string[] enumValues = (string[])this.validationOut0Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxValidationOut0.Items.Add(localizedString);
                }
                // The raw value is used as the selection index.
                this.comboBoxValidationOut0.SelectedIndex = this.validationOut0Parameter.Value;

                blankValidationParams = false;
                this.validationOut0Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.validationOut0Parameter_ValueChanged);
            }

            // The validation Out1 action completes the validation-failure group.
            this.validationOut1Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[validationOut1PathId];
            mContentParameters.Add(this.validationOut1Parameter);

            if (this.validationOut1Parameter == null)
            {
                this.labelValidationOut1.Visible = false;
                this.comboBoxValidationOut1.Visible = false;
            }
            else
            {
                this.labelValidationOut1.Visible = true;
                this.comboBoxValidationOut1.Visible = true;

                this.comboBoxValidationOut1.Items.Clear();

                string[] enumValues = (string[])this.validationOut1Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxValidationOut1.Items.Add(localizedString);
                }
                // The value must index an existing entry of the list built above.
                this.comboBoxValidationOut1.SelectedIndex = this.validationOut1Parameter.Value;

                blankValidationParams = false;
                this.validationOut1Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.validationOut1Parameter_ValueChanged);
            }

            // The validation group is shown when at least one of its four parameters exists.
            if (blankValidationParams)
            {
                this.groupBoxValidationFailureAction.Visible = false;
            }
            else
            {
                this.groupBoxValidationFailureAction.Visible = true;
            }

            // The trigger-overrun group has the same four-parameter layout: tone, count, Out0 and
            // Out1.
            this.triggerOverrunBeepToneParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[triggerOverrunBeepTonePathId];
            mContentParameters.Add(this.triggerOverrunBeepToneParameter);

            if (this.triggerOverrunBeepToneParameter == null)
            {
                this.labelTriggerOverrunBeepTone.Visible = false;
                this.comboBoxTriggerOverrunBeepTone.Visible = false;
            }
            else
            {
                this.labelTriggerOverrunBeepTone.Visible = true;
                this.comboBoxTriggerOverrunBeepTone.Visible = true;

                this.comboBoxTriggerOverrunBeepTone.Items.Clear();

                // Trigger-overrun tone entries are translated by their alphanumeric-only keys.
                string[] enumValues = (string[])this.triggerOverrunBeepToneParameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxTriggerOverrunBeepTone.Items.Add(localizedString);
                }
                // The tone value selects by index.
                this.comboBoxTriggerOverrunBeepTone.SelectedIndex = this.triggerOverrunBeepToneParameter.Value;

                blankTriggerOverrunParams = false;
                this.triggerOverrunBeepToneParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.triggerOverrunBeepToneParameter_ValueChanged);
            }

            // The trigger-overrun beep count is offered as its inclusive Min..Max list.
            this.triggerOverrunBeepNumParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[triggerOverrunBeepNumberPathId];
            mContentParameters.Add(this.triggerOverrunBeepNumParameter);

            if (this.triggerOverrunBeepNumParameter == null)
            {
                this.labelTriggerOverrunBeepNo.Visible = false;
                this.comboBoxTriggerOverrunBeepNo.Visible = false;
            }
            else
            {
                this.labelTriggerOverrunBeepNo.Visible = true;
                this.comboBoxTriggerOverrunBeepNo.Visible = true;

                this.comboBoxTriggerOverrunBeepNo.Items.Clear();
                for (int i = this.triggerOverrunBeepNumParameter.Min; i <= this.triggerOverrunBeepNumParameter.Max; i++)
                {
                    this.comboBoxTriggerOverrunBeepNo.Items.Add(i);
                }
                // Matching uses boxed-int equality against the listed items, and a miss (-1) leads
                // to selecting index 0.
                int textIndex = this.comboBoxTriggerOverrunBeepNo.Items.IndexOf(this.triggerOverrunBeepNumParameter.Value);
                if (textIndex >= 0)
                {
                    this.comboBoxTriggerOverrunBeepNo.SelectedIndex = textIndex;
                }
                else
                {
                    this.comboBoxTriggerOverrunBeepNo.SelectedIndex = 0;
                }

                blankTriggerOverrunParams = false;
                this.triggerOverrunBeepNumParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.triggerOverrunBeepNumParameter_ValueChanged);
            }

            // The trigger-overrun Out0 action uses the enumeration pattern.
            this.triggerOverrunOut0Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[triggerOverrunOut0PathId];
            mContentParameters.Add(this.triggerOverrunOut0Parameter);

            if (this.triggerOverrunOut0Parameter == null)
            {
                this.labelTriggerOverrunOut0.Visible = false;
                this.comboBoxTriggerOverrunOut0.Visible = false;
            }
            else
            {
                this.labelTriggerOverrunOut0.Visible = true;
                this.comboBoxTriggerOverrunOut0.Visible = true;

                this.comboBoxTriggerOverrunOut0.Items.Clear();

                string[] enumValues = (string[])this.triggerOverrunOut0Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxTriggerOverrunOut0.Items.Add(localizedString);
                }
                // The value indexes the translated list.
                this.comboBoxTriggerOverrunOut0.SelectedIndex = this.triggerOverrunOut0Parameter.Value;

                blankTriggerOverrunParams = false;
                this.triggerOverrunOut0Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.triggerOverrunOut0Parameter_ValueChanged);
            }

            // The trigger-overrun Out1 action completes the group.
            this.triggerOverrunOut1Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[triggerOverrunOut1PathId];
            mContentParameters.Add(this.triggerOverrunOut1Parameter);

            if (this.triggerOverrunOut1Parameter == null)
            {
                this.labelTriggerOverrunOut1.Visible = false;
                this.comboBoxTriggerOverrunOut1.Visible = false;
            }
            else
            {
                this.labelTriggerOverrunOut1.Visible = true;
                this.comboBoxTriggerOverrunOut1.Visible = true;

                this.comboBoxTriggerOverrunOut1.Items.Clear();

                string[] enumValues = (string[])this.triggerOverrunOut1Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxTriggerOverrunOut1.Items.Add(localizedString);
                }
                // This positional selection depends on the list order built just above.
                this.comboBoxTriggerOverrunOut1.SelectedIndex = this.triggerOverrunOut1Parameter.Value;

                blankTriggerOverrunParams = false;
                this.triggerOverrunOut1Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.triggerOverrunOut1Parameter_ValueChanged);
            }

            // The trigger-overrun group box is hidden only if all four of its parameters were
            // missing.
            if (blankTriggerOverrunParams)
            {
                this.groupBoxTriggerOverrun.Visible = false;
            }
            else
            {
                this.groupBoxTriggerOverrun.Visible = true;
            }

            // The buffer-overflow group is the last indicator group and has the same four
            // parameters.
            this.bufferOverflowBeepToneParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[bufferOverflowBeepTonePathId];
            mContentParameters.Add(this.bufferOverflowBeepToneParameter);

            if (this.bufferOverflowBeepToneParameter == null)
            {
                this.labelBufferOverflowBeepTone.Visible = false;
                this.comboBoxBufferOverflowBeepTone.Visible = false;
            }
            else
            {
                this.labelBufferOverflowBeepTone.Visible = true;
                this.comboBoxBufferOverflowBeepTone.Visible = true;

                this.comboBoxBufferOverflowBeepTone.Items.Clear();

                // Buffer-overflow tone entries go through the same key-stripping and translation
                // as the other tone lists.
                string[] enumValues = (string[])this.bufferOverflowBeepToneParameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxBufferOverflowBeepTone.Items.Add(localizedString);
                }
                // The tone value is used as the combo index.
                this.comboBoxBufferOverflowBeepTone.SelectedIndex = this.bufferOverflowBeepToneParameter.Value;

                blankBufferOverflowParams = false;
                this.bufferOverflowBeepToneParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.bufferOverflowBeepToneParameter_ValueChanged);
            }

            // The buffer-overflow beep count lists every integer from its Min to its Max.
            this.bufferOverflowBeepNumParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[bufferOverflowBeepNumberPathId];
            mContentParameters.Add(this.bufferOverflowBeepNumParameter);

            if (this.bufferOverflowBeepNumParameter == null)
            {
                this.labelBufferOverflowBeepNo.Visible = false;
                this.comboBoxBufferOverflowBeepNo.Visible = false;
            }
            else
            {
                this.labelBufferOverflowBeepNo.Visible = true;
                this.comboBoxBufferOverflowBeepNo.Visible = true;

                this.comboBoxBufferOverflowBeepNo.Items.Clear();
                // Each value becomes one item, so Max minus Min plus one items are added.
                for (int i = this.bufferOverflowBeepNumParameter.Min; i <= this.bufferOverflowBeepNumParameter.Max; i++)
                {
                    this.comboBoxBufferOverflowBeepNo.Items.Add(i);
                }
                // An exact match selects that item; otherwise index 0 is used.
                int textIndex = this.comboBoxBufferOverflowBeepNo.Items.IndexOf(this.bufferOverflowBeepNumParameter.Value);
                if (textIndex >= 0)
                {
                    this.comboBoxBufferOverflowBeepNo.SelectedIndex = textIndex;
                }
                else
                {
                    this.comboBoxBufferOverflowBeepNo.SelectedIndex = 0;
                }

                blankBufferOverflowParams = false;
                this.bufferOverflowBeepNumParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.bufferOverflowBeepNumParameter_ValueChanged);
            }

            // The buffer-overflow Out0 action is another enumeration combo.
            this.bufferOverflowOut0Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[bufferOverflowOut0PathId];
            mContentParameters.Add(this.bufferOverflowOut0Parameter);

            if (this.bufferOverflowOut0Parameter == null)
            {
                this.labelBufferOverflowOut0.Visible = false;
                this.comboBoxBufferOverflowOut0.Visible = false;
            }
            else
            {
                this.labelBufferOverflowOut0.Visible = true;
                this.comboBoxBufferOverflowOut0.Visible = true;

                this.comboBoxBufferOverflowOut0.Items.Clear();

                string[] enumValues = (string[])this.bufferOverflowOut0Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxBufferOverflowOut0.Items.Add(localizedString);
                }
                // The value selects the entry at the same position.
                this.comboBoxBufferOverflowOut0.SelectedIndex = this.bufferOverflowOut0Parameter.Value;

                blankBufferOverflowParams = false;
                this.bufferOverflowOut0Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.bufferOverflowOut0Parameter_ValueChanged);
            }

            // The buffer-overflow Out1 action is the last parameter looked up in this method.
            this.bufferOverflowOut1Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[bufferOverflowOut1PathId];
            mContentParameters.Add(this.bufferOverflowOut1Parameter);

            if (this.bufferOverflowOut1Parameter == null)
            {
                this.labelBufferOverflowOut1.Visible = false;
                this.comboBoxBufferOverflowOut1.Visible = false;
            }
            else
            {
                this.labelBufferOverflowOut1.Visible = true;
                this.comboBoxBufferOverflowOut1.Visible = true;

                this.comboBoxBufferOverflowOut1.Items.Clear();

                string[] enumValues = (string[])this.bufferOverflowOut1Parameter.Items.ToArray(typeof(string));
                Regex regEx = new Regex("[A-Za-z0-9]*");
                foreach (string item in enumValues)
                {
                    MatchCollection matchCol = regEx.Matches(item);
                    string source = "";
                    for (int i = 0; i < matchCol.Count; i++)
                    {
                        source += matchCol[i].Value;
                    }

                    string localizedString = UIResources.GetString(source);
                    if (localizedString == null)
                    {
                        localizedString = item;
                    }

                    this.comboBoxBufferOverflowOut1.Items.Add(localizedString);
                }
                // The value indexes the list built just above.
                this.comboBoxBufferOverflowOut1.SelectedIndex = this.bufferOverflowOut1Parameter.Value;

                blankBufferOverflowParams = false;
                this.bufferOverflowOut1Parameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.bufferOverflowOut1Parameter_ValueChanged);
            }

            // The buffer-overflow group box follows the same hide-when-all-missing rule as the
            // other groups.
            if (blankBufferOverflowParams)
            {
                this.groupBoxBufferOverflow.Visible = false;
            }
            else
            {
                this.groupBoxBufferOverflow.Visible = true;
            }

            // This call comes after every parameter field has been assigned in this pass, whether
            // found or null, so it sees the current lookup results.
            SubscribeDependentParams();
        }
    }
}
