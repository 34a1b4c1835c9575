/*
 * Applies the current language to the DM100 system settings pane and rebuilds the lists whose
 * contents depend on it. SetLanguage first retitles the pane. It then asks each of the four known
 * dialog kinds to localize itself and registers them again in Dialogs and DialogNamesOrdered under
 * their new translated Text. Next it sets every group box and label from resource keys, and for
 * each non-null parameter it refills the matching combo box with translated item names and
 * reselects the parameter's current value. Dispose releases the designer components container
 * before handing off to the base class.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class SystemSettingsPaneForDM100 : PaneBase
    {
        #region public

        #region Methods

        /// <summary>
        /// Set the language specific text of this panebase.
        /// </summary>
        public override void SetLanguage()
        {
            // The localized pane name is read once and shared by the menu entry and the window
            // caption, so both show the same string.
            string paneName = UIResources.GetString(@"SystemSettingsPaneName");
            mMenuItemName = paneName;
            Text = paneName;
            // Name comes from a different resource key than Text, so translating the displayed
            // title does not change Name.
            Name = UIResources.GetString(@"SystemSettingsPaneNameEnglishForDM100");

            // Each local holds the dialog of its kind found in Dialogs. If a kind is absent, its
            // local stays null and the registration below dereferences it, so all four kinds must
            // be in Dialogs before this method runs.
            TimeoutsDialog timeoutsDialog = null;
            PresentationModeDialog presentationModeDialog = null;
            StartupMessageDialog startupMessageDialog = null;
            ResultsLoggingDialog resultsLoggingDialog = null;

            // Each dialog localizes itself before the registry is rebuilt. Its Text changes with
            // the language, and the new Text is what becomes its key below.
            foreach (PaneDialogBase paneDialog in Dialogs.Values)
            {
                // The type checks run in order and only the first match is taken for each dialog.
                // A dialog of any other type is not captured, so it is gone from Dialogs once the
                // collection is cleared.
                if (paneDialog is TimeoutsDialog)
                {
                    timeoutsDialog = paneDialog as TimeoutsDialog;
                    timeoutsDialog.SetLanguage();
                }
                else if (paneDialog is PresentationModeDialog)
                {
                    presentationModeDialog = paneDialog as PresentationModeDialog;
                    presentationModeDialog.SetLanguage();
                }
                else if (paneDialog is StartupMessageDialog)
                {
                    startupMessageDialog = paneDialog as StartupMessageDialog;
                    startupMessageDialog.SetLanguage();
                }
                else if (paneDialog is ResultsLoggingDialog)
                {
                    resultsLoggingDialog = paneDialog as ResultsLoggingDialog;
                    resultsLoggingDialog.SetLanguage();
                }
            }

            // Both collections are emptied because their entries are keyed by the previous titles.
            // Keeping them would leave stale entries under the old language's names.
            Dialogs.Clear();
            DialogNamesOrdered.Clear();

            // Registering under the fresh Text keys fixes the order in DialogNamesOrdered as
            // timeouts, presentation mode, startup message, results logging. This order does not
            // depend on how Dialogs enumerated its values.
            Dialogs.Add(timeoutsDialog.Text, timeoutsDialog);
            DialogNamesOrdered.Add(timeoutsDialog.Text);
            Dialogs.Add(presentationModeDialog.Text, presentationModeDialog);
            DialogNamesOrdered.Add(presentationModeDialog.Text);
            Dialogs.Add(startupMessageDialog.Text, startupMessageDialog);
            DialogNamesOrdered.Add(startupMessageDialog.Text);
            Dialogs.Add(resultsLoggingDialog.Text, resultsLoggingDialog);
            DialogNamesOrdered.Add(resultsLoggingDialog.Text);

            //
            // Read Result Indicator group box
            //
            groupBoxBadReadIndicators.Text = UIResources.GetString("gbBadReadAction");
            // The bad-read beep tone and beep count keys are reused by the validation, trigger
            // overrun and buffer overflow groups, so one translation change shows in all four
            // groups.
            labelBadBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelBadBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            // lblOut0 and lblOut1 are shared by every indicator group, good read included, so the
            // output labels read the same in each group.
            labelBadOut0.Text = UIResources.GetString("lblOut0");
            labelBadOut1.Text = UIResources.GetString("lblOut1");
            // Within this method only the bad-read group gets a no-read label.
            labelNoRead.Text = UIResources.GetString("lblNoRead");

            // Good read uses its own beep tone and beep count keys, unlike the other four
            // indicator groups.
            groupBoxGoodReadIndicators.Text = UIResources.GetString("gbGoodReadAction");
            labelGoodBeepTone.Text = UIResources.GetString("lblGoodBeepTone");
            labelGoodBeepNo.Text = UIResources.GetString("lblGoodBeepNo");
            labelGoodOut0.Text = UIResources.GetString("lblOut0");
            labelGoodOut1.Text = UIResources.GetString("lblOut1");

            // Validation failure has its own caption key but borrows the bad-read keys for its
            // beep labels.
            groupBoxValidationFailureAction.Text = UIResources.GetString("gbValidationFailureAction");
            labelValidationBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelValidationBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            labelValidationOut0.Text = UIResources.GetString("lblOut0");
            labelValidationOut1.Text = UIResources.GetString("lblOut1");

            // Trigger overrun follows the validation pattern: its own caption key, shared label
            // keys.
            groupBoxTriggerOverrun.Text = UIResources.GetString("gbTriggerOverrun");
            labelTriggerOverrunBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelTriggerOverrunBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            labelTriggerOverrunOut0.Text = UIResources.GetString("lblOut0");
            labelTriggerOverrunOut1.Text = UIResources.GetString("lblOut1");

            // Buffer overflow likewise gets only its caption from a dedicated key.
            groupBoxBufferOverflow.Text = UIResources.GetString("gbBufferOverflow");
            labelBufferOverflowBeepTone.Text = UIResources.GetString("lblBadBeepTone");
            labelBufferOverflowBeepNo.Text = UIResources.GetString("lblBadBeepNo");
            labelBufferOverflowOut0.Text = UIResources.GetString("lblOut0");
            labelBufferOverflowOut1.Text = UIResources.GetString("lblOut1");

            //
            // Output group box
            //
            groupBoxOut0.Text = UIResources.GetString("gbOut0");
            // Out0 and Out1 use separate keys for their group boxes and action labels, so each can
            // be translated independently.
            groupBoxOut1.Text = UIResources.GetString("gbOut1");

            // action combo box
            labelOut0Action.Text = UIResources.GetString("lblOut0Action");
            labelOut1Action.Text = UIResources.GetString("lblOut1Action");

            // Out0
            labelPulsWidthOut0.Text = UIResources.GetString("lblPulsWidthOut0");

            // Out1
            labelPulsWidthOut1.Text = UIResources.GetString("lblPulsWidthOut1");

            // RESERVE ILLU
            checkBoxReserveForIllu.Text = UIResources.GetString(@"cbReserveForExtIllu");

            // Each parameter-backed combo box is rebuilt only when its parameter exists. A null
            // parameter leaves that combo box with whatever items and selection it already had.
            if (out0ActionParameter != null)
            {
                // Clearing first means a repeated call to SetLanguage does not append a second
                // copy of the list in the new language.
                comboBoxOut0Action.Items.Clear();
                // The parameter's items are copied into a string array in their stored order. That
                // order matters because the selection below is restored by index.
                string[] actionStrings = (string[])out0ActionParameter.Items.ToArray(typeof(string));
                // The pattern matches runs of ASCII letters and digits, including zero-length
                // matches at other characters, so joining all matches strips everything else. For
                // example, "Read, 2x!" becomes the key "Read2x". Accented letters are also outside
                // the class and are dropped.
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    // Matches gathers every match in the item string at once; the empty ones add
                    // nothing to the joined key.
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        // Match values are appended in the order found, so the key keeps the
                        // remaining characters in their original sequence.
                        text += m0[m0_index].Value;
                    }
                    // The stripped text is the resource key, so translations must be stored under
                    // names with no spaces or punctuation.
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    // A null result means no translation exists for the key. The raw item string
                    // is then shown unchanged, so the option still appears and keeps its position
                    // in the list.
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxOut0Action.Items.Add(translated);
                }
                // Value is used as an index into the list just filled. In WinForms, -1 clears the
                // selection and any other value outside 0 to Count-1 throws
                // ArgumentOutOfRangeException. Because the list was cleared, this assignment also
                // raises SelectedIndexChanged whenever Value is not -1.
                comboBoxOut0Action.SelectedIndex = out0ActionParameter.Value;
            }

            // Out1's action list is built the same way as Out0's, with the same key stripping and
            // raw-text fallback, from its own parameter.
            if (out1ActionParameter != null)
            {
                comboBoxOut1Action.Items.Clear();
                string[] actionStrings = (string[])out1ActionParameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxOut1Action.Items.Add(translated);
                }
                // The stored action is reselected, so switching language does not change which
                // Out1 action is chosen.
                comboBoxOut1Action.SelectedIndex = out1ActionParameter.Value;
            }

            // good read indicators
            if (goodBeepToneParameter != null)
            {
                // Good-read tone options are refilled in the current language; a tone item such as
                // "Tone 2" is looked up under "Tone2".
                comboBoxGoodBeepTone.Items.Clear();
                string[] actionStrings = (string[])goodBeepToneParameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxGoodBeepTone.Items.Add(translated);
                }
                // The stored tone index only lines up with the right entry because the items were
                // added in the parameter's order with no filtering.
                comboBoxGoodBeepTone.SelectedIndex = goodBeepToneParameter.Value;
            }

            // Good-read Out0 and Out1 draw their options from separate parameters, so the two
            // lists may hold different entries.
            if (goodOut0Parameter != null)
            {
                comboBoxGoodOut0.Items.Clear();
                string[] actionStrings = (string[])goodOut0Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxGoodOut0.Items.Add(translated);
                }
                // Reselection happens after the list is complete, because an index past the
                // current item count would throw.
                comboBoxGoodOut0.SelectedIndex = goodOut0Parameter.Value;
            }

            if (goodOut1Parameter != null)
            {
                comboBoxGoodOut1.Items.Clear();
                string[] actionStrings = (string[])goodOut1Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxGoodOut1.Items.Add(translated);
                }
                // Same restore step for the good-read Out1 list.
                comboBoxGoodOut1.SelectedIndex = goodOut1Parameter.Value;
            }

            // bad read indicators
            if (badBeepToneParameter != null)
            {
                // The bad-read tone list comes from its own parameter, separate from the good-read
                // tone, although both are built identically.
                comboBoxBadBeepTone.Items.Clear();
                string[] actionStrings = (string[])badBeepToneParameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxBadBeepTone.Items.Add(translated);
                }
                comboBoxBadBeepTone.SelectedIndex = badBeepToneParameter.Value;
            }

            // Each combo box is tied to exactly one parameter field, so a null badOut0Parameter
            // leaves only comboBoxBadOut0 untouched and does not affect the Out1 list.
            if (badOut0Parameter != null)
            {
                comboBoxBadOut0.Items.Clear();
                string[] actionStrings = (string[])badOut0Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxBadOut0.Items.Add(translated);
                }
                comboBoxBadOut0.SelectedIndex = badOut0Parameter.Value;
            }

            if (badOut1Parameter != null)
            {
                comboBoxBadOut1.Items.Clear();
                string[] actionStrings = (string[])badOut1Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxBadOut1.Items.Add(translated);
                }
                // After this point the bad-read group shows translated options and its stored
                // selections.
                comboBoxBadOut1.SelectedIndex = badOut1Parameter.Value;
            }

            // validationParameter
            if (validationBeepToneParameter != null)
            {
                // The validation combo boxes share label keys with bad read, but their items come
                // from their own validation parameters.
                comboBoxValidationBeepTone.Items.Clear();
                string[] actionStrings = (string[])validationBeepToneParameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxValidationBeepTone.Items.Add(translated);
                }
                comboBoxValidationBeepTone.SelectedIndex = validationBeepToneParameter.Value;
            }

            // Validation Out0 falls back to the raw item text for any option whose stripped key
            // has no resource.
            if (validationOut0Parameter != null)
            {
                comboBoxValidationOut0.Items.Clear();
                string[] actionStrings = (string[])validationOut0Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxValidationOut0.Items.Add(translated);
                }
                comboBoxValidationOut0.SelectedIndex = validationOut0Parameter.Value;
            }

            // Validation Out1 is rebuilt independently of Out0; either may be skipped if its
            // parameter is null.
            if (validationOut1Parameter != null)
            {
                comboBoxValidationOut1.Items.Clear();
                string[] actionStrings = (string[])validationOut1Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxValidationOut1.Items.Add(translated);
                }
                comboBoxValidationOut1.SelectedIndex = validationOut1Parameter.Value;
            }

            // trigger overrun
            if (triggerOverrunBeepToneParameter != null)
            {
                // Trigger overrun tone options follow the same clear, translate, add and reselect
                // sequence.
                comboBoxTriggerOverrunBeepTone.Items.Clear();
                string[] actionStrings = (string[])triggerOverrunBeepToneParameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxTriggerOverrunBeepTone.Items.Add(translated);
                }
                comboBoxTriggerOverrunBeepTone.SelectedIndex = triggerOverrunBeepToneParameter.Value;
            }

            // Trigger overrun Out0 uses the shared stripping rule, so identical option strings
            // across groups resolve to the same translation.
            if (triggerOverrunOut0Parameter != null)
            {
                comboBoxTriggerOverrunOut0.Items.Clear();
                string[] actionStrings = (string[])triggerOverrunOut0Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxTriggerOverrunOut0.Items.Add(translated);
                }
                comboBoxTriggerOverrunOut0.SelectedIndex = triggerOverrunOut0Parameter.Value;
            }

            // Trigger overrun Out1 completes the trigger overrun group.
            if (triggerOverrunOut1Parameter != null)
            {
                comboBoxTriggerOverrunOut1.Items.Clear();
                string[] actionStrings = (string[])triggerOverrunOut1Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxTriggerOverrunOut1.Items.Add(translated);
                }
                comboBoxTriggerOverrunOut1.SelectedIndex = triggerOverrunOut1Parameter.Value;
            }

            // buffer overflow
            if (bufferOverflowBeepToneParameter != null)
            {
                // The buffer overflow group is localized last. After it, every combo box with a
                // parameter shows translated entries and its stored selection.
                comboBoxBufferOverflowBeepTone.Items.Clear();
                string[] actionStrings = (string[])bufferOverflowBeepToneParameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxBufferOverflowBeepTone.Items.Add(translated);
                }
                comboBoxBufferOverflowBeepTone.SelectedIndex = bufferOverflowBeepToneParameter.Value;
            }

            // Buffer overflow Out0 list rebuilt from its parameter's items.
            if (bufferOverflowOut0Parameter != null)
            {
                comboBoxBufferOverflowOut0.Items.Clear();
                string[] actionStrings = (string[])bufferOverflowOut0Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxBufferOverflowOut0.Items.Add(translated);
                }
                comboBoxBufferOverflowOut0.SelectedIndex = bufferOverflowOut0Parameter.Value;
            }

            // Buffer overflow Out1 list rebuilt the same way. It is the final combo box handled by
            // SetLanguage.
            if (bufferOverflowOut1Parameter != null)
            {
                comboBoxBufferOverflowOut1.Items.Clear();
                string[] actionStrings = (string[])bufferOverflowOut1Parameter.Items.ToArray(typeof(string));
                Regex r0 = new Regex("[A-Za-z0-9]*"); // match alphanumerical
                foreach (string actionString in actionStrings)
                {
                    MatchCollection m0 = r0.Matches(actionString);
                    string text = "";
                    for (int m0_index = 0; m0_index < m0.Count; m0_index++)
                    {
                        text += m0[m0_index].Value;
                    }
                    string translated = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(text);
                    if (translated == null)
                    {
                        translated = actionString;
                    }
                    comboBoxBufferOverflowOut1.Items.Add(translated);
                }
                comboBoxBufferOverflowOut1.SelectedIndex = bufferOverflowOut1Parameter.Value;
            }
        }

        #endregion

        #endregion

        #region protected

        #region Methods

        /// <summary>
        /// Release unmanaged resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created objects. It is disposed only when disposing is
            // true, meaning an explicit Dispose call, and is skipped on the finalizer path where
            // other managed objects may already be finalized. The null check covers a pane that
            // has no components container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs in both cases, so the base control releases its own resources
            // whether or not components existed.
            base.Dispose(disposing);
        }
        #endregion Methods

        #endregion
    }
}
