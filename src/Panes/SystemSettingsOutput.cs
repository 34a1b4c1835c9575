/*
 * Declares a Windows Forms user control for editing the output-line settings of eight outputs, OUT
 * 0 through OUT 7, plus a good-read beep count and a raw-protocol error-code string. Each output
 * has nine parameter fields, each paired with a string path ID that names its setting in a
 * slash-separated hierarchy. There is one BooleanParameter for reserving the line for external
 * illumination, seven EnumerationParameter fields for six triggering events and the action, and
 * one IntegerParameter for pulse width. The constructor builds the controls, SetLanguage then
 * fills the shared captions from UIResources, and Dispose releases the component container before
 * the base control.
 */
#region Using directives

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

#endregion

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class SystemSettingsOutput : System.Windows.Forms.UserControl
	{
		// output parameters
		// 0
		private BooleanParameter out0_ResForExtIlluParameter;
		/// <summary>
		/// The six event fields and the action field at 29 share one type, so pairing a field with
		/// the wrong path ID still compiles; check each pairing against the path text.
		/// </summary>
		private EnumerationParameter out0_ReadParameter;
		private EnumerationParameter out0_NoReadParameter;
		private EnumerationParameter out0_ValidationFailureParameter;
		private EnumerationParameter out0_TriggerOverrunParameter;
		private EnumerationParameter out0_BufferOverflowParameter;
		private EnumerationParameter out0_VerificationFailureParameter;
		private EnumerationParameter out0_ActionParameter;
		/// <summary>
		/// This is an integer because the matching path names its unit in brackets, [ms]: a stored
		/// value of 50 means 50 milliseconds.
		/// </summary>
		private IntegerParameter out0_PulseWidthParameter;

        /// <summary>
        /// Only the reserve path sits directly under Output rather than inside an event folder, and
        /// it puts the output name in the middle of the phrase instead of at the end.
        /// </summary>
        private string out0_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 0 for external illumination";

		/// <summary>
		/// The event paths follow the form Output/&lt;event folder&gt;/OUT n, so the folder picks
		/// the event and the last segment picks the line.
		/// </summary>
		private string out0_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 0";
		private string out0_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 0";
		private string out0_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 0";
		private string out0_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 0";
		/// <summary>
		/// The folder here is called "Image buffer overrun" while the fields say BufferOverflow;
		/// when tracing this setting, search by the path text rather than the field name.
		/// </summary>
		private string out0_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 0";
		private string out0_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 0";
        /// <summary>
        /// The action and the pulse width live in the Good read folder beside the good-read event
        /// entry, and the action path only appends " action" to "OUT 0".
        /// </summary>
        private string out0_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 0 action";
		/// <summary>
		/// This path ends in lowercase "out 0", unlike the "OUT 0" in every other path of this
		/// block; keep that casing when copying it.
		/// </summary>
		private string out0_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 0";
        
		// 1
		private BooleanParameter out1_ResForExtIlluParameter;
		/// <summary>
		/// OUT 1 repeats the OUT 0 layout field for field, and each path ID below differs from its
		/// OUT 0 counterpart only in the digit.
		/// </summary>
		private EnumerationParameter out1_ReadParameter;
		private EnumerationParameter out1_NoReadParameter;
		private EnumerationParameter out1_ValidationFailureParameter;
		private EnumerationParameter out1_TriggerOverrunParameter;
		private EnumerationParameter out1_BufferOverflowParameter;
		private EnumerationParameter out1_VerificationFailureParameter;
		private EnumerationParameter out1_ActionParameter;
		private IntegerParameter out1_PulseWidthParameter;

        private string out1_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 1 for external illumination";

		private string out1_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 1";
		private string out1_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 1";
		private string out1_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 1";
		private string out1_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 1";
		private string out1_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 1";
		private string out1_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 1";
        private string out1_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 1 action";
		/// <summary>
		/// When adding an output, the digit must change in three spellings: "Reserve OUT n", "OUT
		/// n" in the event and action paths, and lowercase "out n" here.
		/// </summary>
		private string out1_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 1";
        
		// 2
		private BooleanParameter out2_ResForExtIlluParameter;
		/// <summary>
		/// OUT 2 has the same nine parameters in the same order: one boolean, seven enumerations
		/// and one integer.
		/// </summary>
		private EnumerationParameter out2_ReadParameter;
		private EnumerationParameter out2_NoReadParameter;
		private EnumerationParameter out2_ValidationFailureParameter;
		private EnumerationParameter out2_TriggerOverrunParameter;
		private EnumerationParameter out2_BufferOverflowParameter;
		private EnumerationParameter out2_VerificationFailureParameter;
		private EnumerationParameter out2_ActionParameter;
		private IntegerParameter out2_PulseWidthParameter;

        private string out2_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 2 for external illumination";

		/// <summary>
		/// As for the other lines, OUT 2's good-read event path and its action path both sit in the
		/// Good read folder and differ only by the " action" suffix.
		/// </summary>
		private string out2_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 2";
		private string out2_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 2";
		private string out2_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 2";
		private string out2_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 2";
		private string out2_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 2";
		private string out2_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 2";
        private string out2_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 2 action";
		private string out2_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 2";
        
		// 3
		private BooleanParameter out3_ResForExtIlluParameter;
		/// <summary>
		/// The block for OUT 3 keeps the shared field order, so lining it up against another block
		/// makes a mismatched digit easy to spot.
		/// </summary>
		private EnumerationParameter out3_ReadParameter;
		private EnumerationParameter out3_NoReadParameter;
		private EnumerationParameter out3_ValidationFailureParameter;
		private EnumerationParameter out3_TriggerOverrunParameter;
		private EnumerationParameter out3_BufferOverflowParameter;
		private EnumerationParameter out3_VerificationFailureParameter;
		private EnumerationParameter out3_ActionParameter;
		private IntegerParameter out3_PulseWidthParameter;

        private string out3_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 3 for external illumination";

		private string out3_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 3";
		private string out3_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 3";
		private string out3_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 3";
		private string out3_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 3";
		private string out3_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 3";
		private string out3_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 3";
        private string out3_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 3 action";
		/// <summary>
		/// In the pulse-width path, the unit bracket "[ms]" comes before the output name, so the
		/// output number is the final character of the string.
		/// </summary>
		private string out3_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 3";
        
		// 4
		private BooleanParameter out4_ResForExtIlluParameter;
		/// <summary>
		/// The fields for OUT 4 follow the same nine-field pattern.
		/// </summary>
		private EnumerationParameter out4_ReadParameter;
		private EnumerationParameter out4_NoReadParameter;
		private EnumerationParameter out4_ValidationFailureParameter;
		private EnumerationParameter out4_TriggerOverrunParameter;
		private EnumerationParameter out4_BufferOverflowParameter;
		private EnumerationParameter out4_VerificationFailureParameter;
		private EnumerationParameter out4_ActionParameter;
		private IntegerParameter out4_PulseWidthParameter;
        
        /// <summary>
        /// The reserve path for OUT 4 is built like those of the other outputs, with only the digit
        /// changed.
        /// </summary>
        private string out4_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 4 for external illumination";

        private string out4_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 4";
        private string out4_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 4";
        private string out4_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 4";
        private string out4_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 4";
		private string out4_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 4";
		private string out4_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 4";
        private string out4_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 4 action";
		private string out4_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 4";
        
		// 5
		private BooleanParameter out5_ResForExtIlluParameter;
		/// <summary>
		/// OUT 5 follows the same pattern; the blank line before its action path at 151 does not
		/// change anything.
		/// </summary>
		private EnumerationParameter out5_ReadParameter;
		private EnumerationParameter out5_NoReadParameter;
		private EnumerationParameter out5_ValidationFailureParameter;
		private EnumerationParameter out5_TriggerOverrunParameter;
		private EnumerationParameter out5_BufferOverflowParameter;
		private EnumerationParameter out5_VerificationFailureParameter;
		private EnumerationParameter out5_ActionParameter;
		private IntegerParameter out5_PulseWidthParameter;

        private string out5_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 5 for external illumination";

		private string out5_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 5";
		private string out5_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 5";
		private string out5_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 5";
		private string out5_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 5";
		private string out5_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 5";
		private string out5_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 5";

        private string out5_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 5 action";
		/// <summary>
		/// The pulse-width setting for OUT 5 sits under Good read, like the action and the
		/// good-read event for this line.
		/// </summary>
		private string out5_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 5";
        
		// 6
		private BooleanParameter out6_ResForExtIlluParameter;
		/// <summary>
		/// OUT 6 follows the same nine-field pattern.
		/// </summary>
		private EnumerationParameter out6_ReadParameter;
		private EnumerationParameter out6_NoReadParameter;
		private EnumerationParameter out6_ValidationFailureParameter;
		private EnumerationParameter out6_TriggerOverrunParameter;
		private EnumerationParameter out6_BufferOverflowParameter;
		private EnumerationParameter out6_VerificationFailureParameter;
		private EnumerationParameter out6_ActionParameter;
		private IntegerParameter out6_PulseWidthParameter;
        
        private string out6_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 6 for external illumination";

        private string out6_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 6";
        private string out6_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 6";
        private string out6_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 6";
        private string out6_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 6";
		private string out6_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 6";
		/// <summary>
		/// The "Verification failure" folder is distinct from "Validation failure" at 169, and each
		/// has its own enumeration field per output.
		/// </summary>
		private string out6_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 6";
        private string out6_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 6 action";
		private string out6_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 6";
        
		// 7
		private BooleanParameter out7_ResForExtIlluParameter;
		/// <summary>
		/// OUT 7 is the last block; the path IDs run from OUT 0 to OUT 7, eight outputs in all,
		/// each with nine path IDs.
		/// </summary>
		private EnumerationParameter out7_ReadParameter;
		private EnumerationParameter out7_NoReadParameter;
		private EnumerationParameter out7_ValidationFailureParameter;
		private EnumerationParameter out7_TriggerOverrunParameter;
		private EnumerationParameter out7_BufferOverflowParameter;
		private EnumerationParameter out7_VerificationFailureParameter;
		private EnumerationParameter out7_ActionParameter;
		private IntegerParameter out7_PulseWidthParameter;

        private string out7_ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 7 for external illumination";

		private string out7_ReadPathId = "/Communication/Interfaces/Output/Good read/OUT 7";
		private string out7_NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT 7";
		private string out7_ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT 7";
		private string out7_TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT 7";
		private string out7_BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT 7";
		private string out7_VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT 7";
        private string out7_ActionPathId = "/Communication/Interfaces/Output/Good read/OUT 7 action";
		/// <summary>
		/// This is the last per-output path; the remaining parameters below are not tied to any
		/// single output.
		/// </summary>
		private string out7_PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out 7";
        

		/// <summary>
		/// This is an IntegerParameter whose path names a count of beeps, while the only control
		/// declared for it is the single checkbox at 327.
		/// </summary>
		private IntegerParameter enableBeeperParameter;
		/// <summary>
		/// The beep count is kept in the Good read folder, next to the per-output good-read
		/// settings.
		/// </summary>
		private string enableBeeperPathId = "/Communication/Interfaces/Output/Good read/Number of beeps";

        
		/// <summary>
		/// This text parameter lives under the Protocols branch rather than
		/// Communication/Interfaces/Output, even though this pane groups it with the outputs.
		/// </summary>
		private TextParameter outputStringParameter;
		/// <summary>
		/// The path names an error code in the raw protocol; SetLanguage captions the matching text
		/// box with the no-read output-string label.
		/// </summary>
		private string outputStringPathId = "/Communication/Protocols/raw/Error code";

        /// <summary>
        /// panelBack and groupBoxBack are fields like any others; which control contains which
        /// depends on where each is added to a Controls collection, not on declaration order.
        /// </summary>
        private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenuNone;
		private System.Windows.Forms.GroupBox groupBoxBack;
        private System.Windows.Forms.Panel panelOut0;
        private System.Windows.Forms.Label labelOut0;
        private System.Windows.Forms.GroupBox groupBoxOut0;
		/// <summary>
		/// These labelSys labels are the shared row and column captions; SetLanguage sets their
		/// text once for all eight outputs rather than per output.
		/// </summary>
		private System.Windows.Forms.Label labelSysOutput;
        private System.Windows.Forms.Label labelSysResForExtIllu;
        private System.Windows.Forms.Label labelSysEvents;
        private System.Windows.Forms.Label labelSysRead;
        private System.Windows.Forms.Label labelSysNoRead;
        private System.Windows.Forms.Label labelSysValidationFailure;
		private System.Windows.Forms.Label labelSysTriggerOverrun;
		private System.Windows.Forms.Label labelSysBufferOverflow;
        private System.Windows.Forms.Label labelSysVerificationFailure;
        private System.Windows.Forms.Label labelSysAction;
        private System.Windows.Forms.Label labelSysOpen;
        private System.Windows.Forms.Label labelSysClosed;
		private System.Windows.Forms.Label labelSysPulseWidth;
        /// <summary>
        /// Each output gets seven checkboxes, one for the reserve boolean and one for each of the
        /// six events, plus an Open/Closed radio pair and a pulse-width text box.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxOut0_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut0_Read;
        private System.Windows.Forms.CheckBox checkBoxOut0_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut0_ValidationFailure;
		private System.Windows.Forms.CheckBox checkBoxOut0_TriggerOverrun;
		private System.Windows.Forms.CheckBox checkBoxOut0_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut0_VerificationFailure;
		/// <summary>
		/// WinForms makes radio buttons that share a parent container mutually exclusive, so each
		/// output's Open/Closed pair needs its own container, or it would clear other outputs'
		/// pairs.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonOut0_Open;
		private System.Windows.Forms.RadioButton radioButtonOut0_Closed;
		/// <summary>
		/// This is a plain TextBox, so its Text can hold any string, while the pulse-width
		/// parameter at 30 is an integer in milliseconds.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxOut0_PulseWidth;
        private System.Windows.Forms.Panel panelOut1;
        private System.Windows.Forms.GroupBox groupBoxOut1;
        private System.Windows.Forms.Label labelOut1;
        private System.Windows.Forms.CheckBox checkBoxOut1_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut1_Read;
        private System.Windows.Forms.CheckBox checkBoxOut1_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut1_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut1_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut1_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut1_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut1_Open;
        private System.Windows.Forms.RadioButton radioButtonOut1_Closed;
        private System.Windows.Forms.TextBox textBoxOut1_PulseWidth;
        private System.Windows.Forms.Label labelOut2;
        private System.Windows.Forms.CheckBox checkBoxOut2_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut2_Read;
        private System.Windows.Forms.CheckBox checkBoxOut2_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut2_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut2_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut2_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut2_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut2_Open;
        private System.Windows.Forms.RadioButton radioButtonOut2_Closed;
        private System.Windows.Forms.TextBox textBoxOut2_PulseWidth;
        /// <summary>
        /// panelOut2 and groupBoxOut2 are declared after the OUT 2 controls; declaration order has
        /// no effect on nesting or layout.
        /// </summary>
        private System.Windows.Forms.Panel panelOut2;
        private System.Windows.Forms.GroupBox groupBoxOut2;
        private System.Windows.Forms.Label labelOut3;
        private System.Windows.Forms.CheckBox checkBoxOut3_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut3_Read;
        private System.Windows.Forms.CheckBox checkBoxOut3_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut3_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut3_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut3_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut3_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut3_Open;
        private System.Windows.Forms.RadioButton radioButtonOut3_Closed;
        private System.Windows.Forms.TextBox textBoxOut3_PulseWidth;
        private System.Windows.Forms.Panel panelOut3;
        private System.Windows.Forms.GroupBox groupBoxOut3;
        private System.Windows.Forms.Panel panelOut4;
        /// <summary>
        /// This group box, declared among the OUT 4 controls, does not follow the groupBoxOutN
        /// naming used for the other outputs; search for it by this name.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelOut4;
        private System.Windows.Forms.CheckBox checkBoxOut4_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut4_Read;
        private System.Windows.Forms.CheckBox checkBoxOut4_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut4_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut4_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut4_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut4_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut4_Open;
        private System.Windows.Forms.RadioButton radioButtonOut4_Closed;
        private System.Windows.Forms.TextBox textBoxOut4_PulseWidth;
        private System.Windows.Forms.Panel panelOut5;
        private System.Windows.Forms.GroupBox groupBoxOut5;
        private System.Windows.Forms.Label labelOut5;
        private System.Windows.Forms.CheckBox checkBoxOut5_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut5_Read;
        private System.Windows.Forms.CheckBox checkBoxOut5_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut5_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut5_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut5_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut5_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut5_Open;
        private System.Windows.Forms.RadioButton radioButtonOut5_Closed;
        private System.Windows.Forms.TextBox textBoxOut5_PulseWidth;
        private System.Windows.Forms.Panel panelOut6;
        private System.Windows.Forms.GroupBox groupBoxOut6;
        private System.Windows.Forms.Label labelOut6;
        private System.Windows.Forms.CheckBox checkBoxOut6_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut6_Read;
        private System.Windows.Forms.CheckBox checkBoxOut6_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut6_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut6_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut6_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut6_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut6_Open;
        private System.Windows.Forms.RadioButton radioButtonOut6_Closed;
        private System.Windows.Forms.TextBox textBoxOut6_PulseWidth;
        private System.Windows.Forms.Panel panelOut7;
        private System.Windows.Forms.GroupBox groupBoxOut7;
        private System.Windows.Forms.Label labelOut7;
        private System.Windows.Forms.CheckBox checkBoxOut7_ResForExtIllu;
        private System.Windows.Forms.CheckBox checkBoxOut7_Read;
        private System.Windows.Forms.CheckBox checkBoxOut7_NoRead;
        private System.Windows.Forms.CheckBox checkBoxOut7_ValidationFailure;
        private System.Windows.Forms.CheckBox checkBoxOut7_TriggerOverrun;
        private System.Windows.Forms.CheckBox checkBoxOut7_BufferOverflow;
        private System.Windows.Forms.CheckBox checkBoxOut7_VerificationFailure;
        private System.Windows.Forms.RadioButton radioButtonOut7_Open;
        private System.Windows.Forms.RadioButton radioButtonOut7_Closed;
        private System.Windows.Forms.TextBox textBoxOut7_PulseWidth;
		/// <summary>
		/// The beeper control is a two-state checkbox, while its parameter at 199 holds an integer
		/// count.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxEnableBeeper;
        private System.Windows.Forms.Label labelOutputString;
        /// <summary>
        /// This text box is paired with outputStringParameter and captioned at 365.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxOutputString;

		/// <summary>
		/// This container is the one Dispose releases; it is null unless something assigns it,
		/// which is why Dispose checks it first.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ManagerBase mManager;

        /// <summary>
        /// This list is created empty with each instance; ArrayList is untyped, so anything read
        /// back from it is object and needs a cast.
        /// </summary>
        ArrayList mContentParameters = new ArrayList();

		/// <summary>
		/// The control fields have no initializers and stay null until InitializeComponent assigns
		/// them, so SetLanguage must not run before this constructor returns.
		/// </summary>
		public SystemSettingsOutput()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

        /// <summary>
        /// Sets Language
        /// </summary>
        public void SetLanguage()
        {
            // Each GetString result is assigned directly to Text, so calling SetLanguage again
            // after a language change simply overwrites the previous captions.
            labelSysOutput.Text = UIResources.GetString("lblSysOutput");
            labelSysResForExtIllu.Text = UIResources.GetString("lblSysResForExtIllu");
            labelSysEvents.Text = UIResources.GetString("lblSysEvents");
            labelSysRead.Text = UIResources.GetString("lblSysRead");
            labelSysNoRead.Text = UIResources.GetString("lblSysNoRead");
            labelSysValidationFailure.Text = UIResources.GetString("lblSysValidationFailure");
            labelSysTriggerOverrun.Text = UIResources.GetString("lblSysTriggerOverrun");
            labelSysBufferOverflow.Text = UIResources.GetString("lblSysBufferOverflow");
            labelSysVerificationFailure.Text = UIResources.GetString("lblSysVerificationFailure");
            labelSysAction.Text = UIResources.GetString("lblSysAction");
            labelSysOpen.Text = UIResources.GetString("lblSysOpen");
            labelSysClosed.Text = UIResources.GetString("lblSysClosed");
            // The per-output labelOutN labels and the per-output checkboxes are not given text
            // here; only the shared captions above change with the language.
            labelSysPulseWidth.Text = UIResources.GetString("lblSysPulseWidth");

            // This resource key uses a cb prefix rather than lbl because it captions a checkbox,
            // not a label.
            checkBoxEnableBeeper.Text = UIResources.GetString("cbEnableBeeperOnGoodReads");

            // The key names a no-read output string, and it captions the box for the raw-protocol
            // error-code parameter declared at 203.
            labelOutputString.Text = UIResources.GetString("lblNoReadOutputString");

        }

        #region Dispose
        /// <summary>
        /// Releases used resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, as on the finalizer path, the managed components are left
            // alone, and the null check covers a container that was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whether disposing is true or false, so the control's own
            // resources are released in both cases.
            base.Dispose(disposing);
        }

        #endregion

    }
}
