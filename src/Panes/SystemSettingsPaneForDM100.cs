/*
 * Declares the WinForms pane class SystemSettingsPaneForDM100 and the fields behind it: controls
 * for five output events (good read, bad read, validation failure, trigger overrun, image buffer
 * overrun), the slash-separated setting paths for each of them, and typed parameter fields. Each
 * event has the same four settings: number of beeps, beep tone, OUT 0 and OUT 1. The constructor
 * builds the designer controls, sets the pane's localized title and its Name, and registers four
 * dialogs by title in a lookup table and, in the same order, in a list.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// User Interface for viewing and editing System Settings
    /// </summary>
    public partial class SystemSettingsPaneForDM100 : PaneBase
    {
        /// <summary>
        /// Designer-created controls; each event group pairs a beep-count and beep-tone combo box
        /// with two output combo boxes, each with its own label.
        /// </summary>
        private Panel panelBack;
        private GroupBox groupBoxGoodReadIndicators;
        private ComboBox comboBoxGoodNumBeeps;
        private ComboBox comboBoxGoodBeepTone;
        private GroupBox groupBoxBadReadIndicators;
        private ComboBox comboBoxBadNumBeeps;
        private ComboBox comboBoxBadBeepTone;
        private Label labelGoodBeepTone;
        private Label labelGoodBeepNo;
        private Label labelBadBeepTone;
        private Label labelBadBeepNo;
        private Panel panelAction;
        private Panel panelVVAction;
        private GroupBox groupBoxValidationFailureAction;
        private Label labelValidationBeepNo;
        private Label labelValidationBeepTone;
        private ComboBox comboBoxValidationBeepNo;
        private ComboBox comboBoxValidationBeepTone;
        private Panel panelFixedMountAction;
        private GroupBox groupBoxTriggerOverrun;
        private Label labelTriggerOverrunBeepNo;
        private Label labelTriggerOverrunBeepTone;
        private ComboBox comboBoxTriggerOverrunBeepNo;
        private ComboBox comboBoxTriggerOverrunBeepTone;
        private GroupBox groupBoxBufferOverflow;
        private Label labelBufferOverflowBeepNo;
        private Label labelBufferOverflowBeepTone;
        private ComboBox comboBoxBufferOverflowBeepNo;
        private ComboBox comboBoxBufferOverflowBeepTone;
        /// <summary>
        /// Per-event choices for output lines OUT 0 and OUT 1, one combo box and label per event
        /// and line.
        /// </summary>
        private ComboBox comboBoxBadOut0;
        private Label labelBadOut0;
        private ComboBox comboBoxBadOut1;
        private Label labelBadOut1;
        private Label labelGoodOut1;
        private ComboBox comboBoxGoodOut1;
        private Label labelGoodOut0;
        private ComboBox comboBoxGoodOut0;
        private Label labelValidationOut1;
        private ComboBox comboBoxValidationOut1;
        private Label labelValidationOut0;
        private ComboBox comboBoxValidationOut0;
        private Label labelTriggerOverrunOut1;
        private ComboBox comboBoxTriggerOverrunOut1;
        private Label labelTriggerOverrunOut0;
        private ComboBox comboBoxTriggerOverrunOut0;
        private Label labelBufferOverflowOut1;
        private ComboBox comboBoxBufferOverflowOut1;
        private Label labelBufferOverflowOut0;
        private ComboBox comboBoxBufferOverflowOut0;
        /// <summary>
        /// Text box for the no-read text, shown apart from the event groups.
        /// </summary>
        private Label labelNoRead;
        private TextBox textBoxNoRead;
        /// <summary>
        /// Per-output action and pulse-width fields for OUT 0 and OUT 1, and the checkbox that
        /// reserves OUT 1 for external illumination.
        /// </summary>
        private GroupBox groupBoxOut0;
        private Label labelOut0Action;
        private ComboBox comboBoxOut0Action;
        private Label labelPulsWidthOut0;
        private TextBox textBoxPulseWidthOut0;
        private GroupBox groupBoxOut1;
        private TextBox textBoxPulsWidthOut1;
        private Label labelPulsWidthOut1;
        private Label labelOut1Action;
        private ComboBox comboBoxOut1Action;
        private CheckBox checkBoxReserveForIllu;
        private Panel panelOuts;


        /// <summary>
        /// Setting paths under /Communication/Interfaces/Output, one branch per event; the last
        /// segment names the setting, so each event uses the same four suffixes.
        /// </summary>
        private string goodReadBeepNumberPathId = "/Communication/Interfaces/Output/Good read/Number of beeps";
        private string goodReadBeepTonePathId = "/Communication/Interfaces/Output/Good read/Beep tone";

        private string goodReadOut0PathId = "/Communication/Interfaces/Output/Good read/OUT 0";
        private string goodReadOut1PathId = "/Communication/Interfaces/Output/Good read/OUT 1";

        private string badReadBeepNumberPathId = "/Communication/Interfaces/Output/Bad read/Number of beeps";
        private string badReadBeepTonePathId = "/Communication/Interfaces/Output/Bad read/Beep tone";

        private string badReadOut0PathId = "/Communication/Interfaces/Output/Bad read/OUT 0";
        private string badReadOut1PathId = "/Communication/Interfaces/Output/Bad read/OUT 1";

        private string validationBeepNumberPathId = "/Communication/Interfaces/Output/Validation failure/Number of beeps";
        private string validationBeepTonePathId = "/Communication/Interfaces/Output/Validation failure/Beep tone";

        private string validationOut0PathId = "/Communication/Interfaces/Output/Validation failure/OUT 0";
        private string validationOut1PathId = "/Communication/Interfaces/Output/Validation failure/OUT 1";

        private string triggerOverrunBeepNumberPathId = "/Communication/Interfaces/Output/Trigger overrun/Number of beeps";
        private string triggerOverrunBeepTonePathId = "/Communication/Interfaces/Output/Trigger overrun/Beep tone";

        private string triggerOverrunOut0PathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 0";
        private string triggerOverrunOut1PathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 1";

        /// <summary>
        /// The path text says "Image buffer overrun" while the field and control names say
        /// bufferOverflow, so a search by one wording will not find the other.
        /// </summary>
        private string bufferOverflowBeepNumberPathId = "/Communication/Interfaces/Output/Image buffer overrun/Number of beeps";
        private string bufferOverflowBeepTonePathId = "/Communication/Interfaces/Output/Image buffer overrun/Beep tone";

        private string bufferOverflowOut0PathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 0";
        private string bufferOverflowOut1PathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 1";

        /// <summary>
        /// This path sits under the raw protocol branch, not the Output branch like the others.
        /// </summary>
        private string errorCodePathId = "/Communication/Protocols/raw/Error code";
        /// <summary>
        /// Both OUT action paths sit under the "Good read" branch, even though their controls are
        /// grouped per output rather than per event.
        /// </summary>
        private string out0ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 0 action";
        private string out1ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 1 action";
        /// <summary>
        /// The "[ms]" in the path gives the pulse width unit as milliseconds.
        /// </summary>
        private string pulsWidthOut0PathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 0";
        private string pulsWidthOut1PathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 1";
        /// <summary>
        /// One boolean path for the whole Output branch, not tied to any event.
        /// </summary>
        private string reserveForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 1 for external illumination";


        /// <summary>
        /// Parameter fields typed to match their paths: beep counts are integers, while tones and
        /// OUT choices are enumerations.
        /// </summary>
        private IntegerParameter goodBeepNumParameter;
        private EnumerationParameter goodBeepToneParameter;
        private EnumerationParameter goodOut0Parameter;
        private EnumerationParameter goodOut1Parameter;

        private IntegerParameter badBeepNumParameter;
        private EnumerationParameter badBeepToneParameter;
        private EnumerationParameter badOut0Parameter;
        private EnumerationParameter badOut1Parameter;

        private IntegerParameter validationBeepNumParameter;
        private EnumerationParameter validationBeepToneParameter;
        private EnumerationParameter validationOut0Parameter;
        private EnumerationParameter validationOut1Parameter;

        private IntegerParameter triggerOverrunBeepNumParameter;
        private EnumerationParameter triggerOverrunBeepToneParameter;
        private EnumerationParameter triggerOverrunOut0Parameter;
        private EnumerationParameter triggerOverrunOut1Parameter;

        private IntegerParameter bufferOverflowBeepNumParameter;
        private EnumerationParameter bufferOverflowBeepToneParameter;
        private EnumerationParameter bufferOverflowOut0Parameter;
        private EnumerationParameter bufferOverflowOut1Parameter;

        /// <summary>
        /// The error code is held as text rather than as a number.
        /// </summary>
        private TextParameter errorCodeParameter;

        private EnumerationParameter out0ActionParameter;
        private EnumerationParameter out1ActionParameter;

        /// <summary>
        /// Pulse widths are integers, matching the millisecond paths above.
        /// </summary>
        private IntegerParameter pulsWidthOut0Parameter;
        private IntegerParameter pulsWidthOut1Parameter;
        private BooleanParameter reserveForExtIlluParameter;


        /// <summary>
        /// Holds the same localized string that the constructor assigns to Text.
        /// </summary>
        private string mMenuItemName;

        private ManagerBase mManager;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool mAdvanced = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemSettingsPaneForDM100()
        {
            // Builds the designer controls before the constructor sets Text and Name on the pane.
            InitializeComponent();
            
            // Text uses the localized pane name, so the visible title follows the resource
            // language.
            string localizedName = UIResources.GetString("SystemSettingsPaneName");                       
            mMenuItemName = localizedName;
            this.Text = localizedName;
            // Name comes from a different resource entry than Text, so the two can differ.
            this.Name = UIResources.GetString("SystemSettingsPaneNameEnglishForDM100");


			// Dialogs maps each dialog's title to its instance, and DialogNamesOrdered keeps the
			// titles in insertion order, because a Hashtable does not keep the order in which keys
			// were added.
			Dialogs = new Hashtable();
			DialogNamesOrdered = new ArrayList();

			// The dialog's title is read after construction; Hashtable.Add throws
			// ArgumentException if two dialogs share a title, which would abort this constructor.
			TimeoutsDialog dialog1 = new TimeoutsDialog();
			Dialogs.Add(dialog1.Text, dialog1);
			DialogNamesOrdered.Add(dialog1.Text);

			// Same pattern as the first dialog, so it lands second in the ordered list.
			PresentationModeDialog dialog2 = new PresentationModeDialog();
			Dialogs.Add(dialog2.Text, dialog2);
			DialogNamesOrdered.Add(dialog2.Text);

			// Third entry, registered by its own title in both collections.
			StartupMessageDialog dialog3 = new StartupMessageDialog();
			Dialogs.Add(dialog3.Text, dialog3);
			DialogNamesOrdered.Add(dialog3.Text);

			// Fourth and last entry; the ordered list ends with these four titles in this order.
			ResultsLoggingDialog dialog4 = new ResultsLoggingDialog();
			Dialogs.Add(dialog4.Text, dialog4);
			DialogNamesOrdered.Add(dialog4.Text);            
        }
    }
}
