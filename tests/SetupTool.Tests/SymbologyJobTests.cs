/*
 * Drives the symbology, data validation, pattern match and data formatting controls the way a user
 * would, and checks what reaches the simulated reader. Set finds a control by field name through
 * ProgramFixture.Get. For sliders and text boxes it also calls the owner's MouseUp or Leave
 * handler, because setting the value alone raises neither event. Reader runs a get-one worker and
 * then reads the parameter's ValueString from the Manager's setup container, and Read listens to
 * the code-read or formatting-test event while the serial trigger is on. The fixture is shared by
 * every test of a class, so the constructor restores the reader's defaults first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Xunit;

/// <summary>
/// The symbology pane and its dialogs, data validation and pattern match formatting, used through the
/// controls of the panes FormMain holds, against the simulated reader (which reads a Code 128 code).
/// </summary>
public class SymbologyJobTests : IClassFixture<ProgramFixture>
{
	/// <summary>
	/// One fixture instance serves all tests of this class, so the program, its connection and the
	/// reader's settings carry over from one test to the next.
	/// </summary>
	private readonly ProgramFixture mProgram;

	/// <summary>
	/// xUnit builds a new instance of this class for each test, so the reset runs before every
	/// test, and a result other than Completed fails the test before it starts.
	/// </summary>
	public SymbologyJobTests(ProgramFixture program)
	{
		mProgram = program;
		// Every test starts from the reader's defaults, taken over by the program.
		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetDefaultWorker("")));
	}

	[Fact]
	public void SymbologyPaneSwitchesWhatTheTriggerReads()
	{
		SymbologyPane pane = Pane<SymbologyPane>();
		Show(pane, null);
		Set(pane, "checkBoxCode128", false);
		// With Code 128 switched off, the simulated reader has nothing it may decode, so the
		// trigger's result reports Failed instead of a symbology.
		Assert.Equal(DataManResultAvailability.Failed, Read().GeneralStatus);
		Set(pane, "checkBoxCode128", true);
		// Reading Code 128 again after switching it back on shows that the check box wrote through
		// to the reader, not only to the control.
		Assert.Equal("Code 128", Read().Symbology);

		Set(pane, "checkBoxPDF417", true);
		Set(pane, "checkBoxJapanPost", true);
		Set(pane, "checkBoxOrientation1D", true);
		// Each Reader call fetches the parameter with a get-one round trip, so these checks see
		// what the check boxes wrote.
		Assert.Equal("true", Reader("/1D Barcode/Decoder/PDF417/Enabled"));
		Assert.Equal("true", Reader("/1D Barcode/Decoder/4 State/Japan Post"));
		Assert.Equal("true", Reader("/1D Barcode/Learning/Learn Orientation"));
		// The algorithm choice belongs to device 14 only.
		Assert.False(mProgram.OnUi(delegate { return ProgramFixture.Get<GroupBox>(pane, "groupBoxAlgorithm").Visible; }));
	}

	[Fact]
	public void SymbologyDialogsWriteTheirSettingsAndShowTheReadersValuesAfterAReconnect()
	{
		// Each row holds the dialog type, the control field, the value handed to Set, the reader
		// parameter path and the string the reader should then hold. Radio buttons and combo
		// indices come back as numbers such as "1" or "2".
		object[][] rows = new object[][]
		{
			new object[] { typeof(SymbologySettingsDialog1D), "checkBoxLaserScanning", true, "/1D Barcode/Decoder/Target decoding", "true" },
			new object[] { typeof(SymbologySettingsDialog1D), "radioButtonExtended", true, "/1D Barcode/Decoder/Usage type", "1" },
			new object[] { typeof(Code128Dialog), "checkBoxAny", false, "/1D Barcode/Decoder/Code 128/Any", "false" },
			new object[] { typeof(Code128Dialog), "trackBarCodeSizeMax", 30, "/1D Barcode/Decoder/Code 128/Code size max", "30" },
			new object[] { typeof(Code128Dialog), "trackBarCodeSizeMin", 3, "/1D Barcode/Decoder/Code 128/Code size min", "3" },
			new object[] { typeof(Code39Dialog), "checkBoxCheckChar", true, "/1D Barcode/Decoder/Code 39/Check character", "true" },
			new object[] { typeof(Code39Dialog), "checkBoxTransmitCheckChar", true, "/1D Barcode/Decoder/Code 39/Transmit check character", "true" },
			new object[] { typeof(Code39Dialog), "checkBoxFullAscii", true, "/1D Barcode/Decoder/Code 39/Full ASCII", "true" },
			new object[] { typeof(Code39Dialog), "trackBarCodeSizeMin", 5, "/1D Barcode/Decoder/Code 39/Code size min", "5" },
			new object[] { typeof(Code39Dialog), "trackBarCodeSizeMax", 50, "/1D Barcode/Decoder/Code 39/Code size max", "50" },
			new object[] { typeof(Code39Dialog), "checkBoxAny", false, "/1D Barcode/Decoder/Code 39/Any", "false" },
			new object[] { typeof(Code93Dialog), "trackBarCodeSizeMin", 7, "/1D Barcode/Decoder/Code 93/Code size min", "7" },
			new object[] { typeof(Code93Dialog), "trackBarCodeSizeMax", 60, "/1D Barcode/Decoder/Code 93/Code size max", "60" },
			new object[] { typeof(Code93Dialog), "checkBoxAny", false, "/1D Barcode/Decoder/Code 93/Any", "false" },
			new object[] { typeof(CodabarDialog), "checkBoxCheckChar", true, "/1D Barcode/Decoder/Codabar/Check character", "true" },
			new object[] { typeof(CodabarDialog), "trackBarCodeSizeMax", 40, "/1D Barcode/Decoder/Codabar/Code size max", "40" },
			new object[] { typeof(CodabarDialog), "trackBarCodeSizeMin", 2, "/1D Barcode/Decoder/Codabar/Code size min", "2" },
			new object[] { typeof(CodabarDialog), "checkBoxTransmitCheckChar", true, "/1D Barcode/Decoder/Codabar/Transmit check character", "true" },
			new object[] { typeof(CodabarDialog), "checkBoxAny", false, "/1D Barcode/Decoder/Codabar/Any", "false" },
			new object[] { typeof(Interleaved2of5Dialog), "checkBoxTransmitCheckChar", true, "/1D Barcode/Decoder/Interleaved 2 of 5/Transmit check character", "true" },
			new object[] { typeof(Interleaved2of5Dialog), "trackBarCodeSizeMin", 6, "/1D Barcode/Decoder/Interleaved 2 of 5/Code size min", "6" },
			new object[] { typeof(Interleaved2of5Dialog), "trackBarCodeSizeMax", 20, "/1D Barcode/Decoder/Interleaved 2 of 5/Code size max", "20" },
			new object[] { typeof(Interleaved2of5Dialog), "checkBoxCheckChar", true, "/1D Barcode/Decoder/Interleaved 2 of 5/Check character", "true" },
			new object[] { typeof(Interleaved2of5Dialog), "checkBoxAny", false, "/1D Barcode/Decoder/Interleaved 2 of 5/Any", "false" },
			new object[] { typeof(UPCDialog), "checkBoxUPCE1", true, "/1D Barcode/Decoder/UPC/EAN/UPCE1 Enabled", "true" },
			new object[] { typeof(UPCDialog), "comboBoxSupplementals", 2, "/1D Barcode/Decoder/UPC/EAN/Supplementals", "2" },
			new object[] { typeof(UPCDialog), "checkBoxExpanded", true, "/1D Barcode/Decoder/UPC/EAN/Expanded", "true" },
			new object[] { typeof(UPCDialog), "checkBoxDeleteLeadingZeros", true, "/1D Barcode/Decoder/UPC/EAN/Delete leading zeros", "true" },
			new object[] { typeof(UPCDialog), "checkBoxAllowSupp", true, "/1D Barcode/Decoder/UPC/EAN/Allow EAN8 Supplementals", "true" },
			new object[] { typeof(EANUCCDialog), "radioButtonExtended", true, "/1D Barcode/Decoder/EAN.UCC Composite/Data Transmission Mode", "1" },
			new object[] { typeof(RSSDialog), "checkBoxRSSLimited", true, "/1D Barcode/Decoder/RSS/RSS Limited", "true" },
			new object[] { typeof(RSSDialog), "checkBoxRSS14Group", true, "/1D Barcode/Decoder/RSS/RSS-14 Group", "true" },
			new object[] { typeof(PostalDialog), "checkBoxPlanet", true, "/1D Barcode/Decoder/PLANET/Transmit check character", "true" },
			new object[] { typeof(PostalDialog), "checkBoxPostnet", true, "/1D Barcode/Decoder/POSTNET/Transmit check character", "true" },
			new object[] { typeof(QRDialog), "checkBoxModel1", true, "/QR/Decoder/Model-1 enabled", "true" },
			new object[] { typeof(QRDialog), "checkBoxModel2", false, "/QR/Decoder/Model-2 enabled", "false" },
			new object[] { typeof(QRDialog), "checkBoxMicroQR", false, "/QR/Decoder/Micro QR enabled", "false" },
			new object[] { typeof(QRDialog), "radioButtonExtended", true, "/QR/Decoder/Decoding strategy", "1" },
			new object[] { typeof(DataMatrixDialog), "radioButtonExtended", true, "/Data Matrix/Decoder/Decoding strategy", "1" },
			new object[] { typeof(DataMatrixDialog), "radioButtonHighSpeedInkjetMode", true, "/Data Matrix/Decoder/IDMax usage type", "1" },
		};
		// Every row is written before any row is checked, so the second loop also shows that no
		// later write, in the same dialog or another, undid an earlier one.
		foreach (object[] row in rows)
		{
			Set(Dialog((Type)row[0]), (string)row[1], row[2]);
		}
		foreach (object[] row in rows)
		{
			Assert.Equal((string)row[4], Reader((string)row[3]));
		}

		// AnyParameterChanges is cleared before the disconnect click runs, so the click handler
		// sees no edits flagged as pending.
		mProgram.OnUi(delegate
		{
			mProgram.Manager.AnyParameterChanges = false;
			ProgramFixture.Get<ConnectionPane>(mProgram.Form, "connectionPane").buttonConnectDisconnect_Click(this, EventArgs.Empty);
		});
		// Connect is called only after the Manager reports the link as down, so the checks below
		// run on a fresh connection.
		mProgram.WaitFor(delegate { return !mProgram.Manager.Connected; });
		mProgram.Connect();
		foreach (object[] row in rows)
		{
			// Value hands back the same kinds that Set took: a bool for boxes and buttons, and an
			// int for combos and sliders. The boxed row value therefore compares equal, for
			// example 30 with 30.
			Assert.Equal(row[2], Value(Dialog((Type)row[0]), (string)row[1]));
		}
	}

	[Fact]
	public void CodeSizeSlidersGreyOutWhileAnyLengthIsOn()
	{
		Code128Dialog dialog = (Code128Dialog)Dialog(typeof(Code128Dialog));
		Show(Pane<SymbologyPane>(), dialog);
		// Both states are set explicitly, so the test does not depend on whether the reset leaves
		// Any on or off.
		Set(dialog, "checkBoxAny", false);
		Assert.True(mProgram.OnUi(delegate { return ProgramFixture.Get<TrackBar>(dialog, "trackBarCodeSizeMin").Enabled; }));
		Set(dialog, "checkBoxAny", true);
		Assert.False(mProgram.OnUi(delegate { return ProgramFixture.Get<TrackBar>(dialog, "trackBarCodeSizeMin").Enabled; }));
	}

	[Fact]
	public void HiddenDataMatrixDialogShowsTheReadersStrategyOnceShown()
	{
		DataMatrixDialog dialog = (DataMatrixDialog)Dialog(typeof(DataMatrixDialog));
		Show(Pane<SymbologyPane>(), null);
		// The radio button is changed while only the pane is current, which leaves the dialog
		// hidden.
		Set(dialog, "radioButtonExtended", true);
		// The reader's defaults come back while the dialog is hidden.
		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetDefaultWorker("")));
		Show(Pane<SymbologyPane>(), dialog);
		// Standard being checked means the dialog, once shown, took the reset strategy from the
		// reader and did not keep the Extended choice made before the reset.
		Assert.Equal(true, Value(dialog, "radioButtonStandard"));
	}

	[Fact]
	public void DataValidationWritesEachSymbologysChoiceAndItsFields()
	{
		DataValidationPane pane = Pane<DataValidationPane>();
		// The array order matches combo indices 0, 1 and 2 and the keys of indexToControl. Index 2
		// is therefore the 1D Barcode page, and settings still holds that page after the loop,
		// which the path below relies on.
		string[] symbologies = { "/Data Matrix", "/QR", "/1D Barcode" };
		ValidationSettings settings = null;
		for (int i = 0; i < symbologies.Length; i++)
		{
			// OnUi returns the delegate's result, so each delegate has run before the next step
			// and reads i at its current value.
			mProgram.OnUi(delegate { ProgramFixture.Get<ComboBox>(pane, "comboBoxCodeType").SelectedIndex = i; });
			settings = mProgram.OnUi(delegate { return (ValidationSettings)ProgramFixture.Get<Hashtable>(pane, "indexToControl")[i]; });
			Set(settings, "radioButtonPattern", true);
			Set(settings, "textBoxPattern", "SIM.*");
			Assert.Equal("true", Reader(symbologies[i] + "/Data Validation/Pattern match"));
			Assert.Equal("SIM.*", Reader(symbologies[i] + "/Data Validation/Match pattern"));
		}

		string path = "/1D Barcode/Data Validation/";
		// Choosing DoD turns pattern matching off on the reader, as the first assertion below
		// shows, so only one validation mode is on at a time.
		Set(settings, "radioButtonDod", true);
		Set(settings, "comboBoxDod", 1);
		Set(settings, "checkBoxExpectedDodEid", true);
		Set(settings, "textBoxExpectedDodEid", "0CVA5");
		Assert.Equal("false", Reader(path + "Pattern match"));
		Assert.Equal("true", Reader(path + "DoD UID"));
		Assert.Equal("1", Reader(path + "DoD UID type"));
		Assert.Equal("true", Reader(path + "Check EID"));
		Assert.Equal("0CVA5", Reader(path + "Expected EID"));

		// ISO in turn clears DoD UID while it writes its own type.
		Set(settings, "radioButtonIso", true);
		Set(settings, "comboBoxIso", 1);
		Assert.Equal("false", Reader(path + "DoD UID"));
		Assert.Equal("1", Reader(path + "ISO validation type"));

		Set(settings, "radioButtonMSV", true);
		Set(settings, "textBoxMSVMatchString", "ABC0001");
		// The start position goes in as text and reaches the reader through the box's Leave
		// handler, which Set calls.
		Set(settings, "textBoxMSVStartPosition", "4");
		// The step size control is a NumericUpDown, so Set assigns the int, which converts
		// implicitly to decimal, and calls no extra handler.
		Set(settings, "numericUpDownStepSize", 5);
		Assert.Equal("false", Reader(path + "ISO validation"));
		Assert.Equal("true", Reader(path + "Match String Validation/Enabled"));
		Assert.Equal("ABC0001", Reader(path + "Match String Validation/Match string"));
		Assert.Equal("4", Reader(path + "Match String Validation/Start position"));
		Assert.Equal("5", Reader(path + "Match String Validation/Step size"));

		// Choosing None switches off match string validation, the last mode that was left on.
		Set(settings, "radioButtonNone", true);
		Assert.Equal("false", Reader(path + "Match String Validation/Enabled"));
	}

	[Fact]
	public void StartPositionThatIsNoNumberShowsTheReadersValueAgain()
	{
		// Index 0 of indexToControl is the Data Matrix page, in the same order the validation test
		// uses.
		ValidationSettings settings = mProgram.OnUi(delegate { return (ValidationSettings)ProgramFixture.Get<Hashtable>(Pane<DataValidationPane>(), "indexToControl")[0]; });
		Set(settings, "textBoxMSVStartPosition", "x");
		// A start position that is not a number is refused, and the box shows the reader's value
		// again, which is 1 after the constructor's reset.
		Assert.Equal("1", Value(settings, "textBoxMSVStartPosition"));
	}

	[Fact]
	public void LoadingTheValidationPaneKeepsTheReadersStepSize()
	{
		ValidationSettings settings = mProgram.OnUi(delegate { return (ValidationSettings)ProgramFixture.Get<Hashtable>(Pane<DataValidationPane>(), "indexToControl")[0]; });
		Set(settings, "numericUpDownStepSize", 5);
		mProgram.OnUi(delegate
		{
			// A second pane is given the Manager and then released and disposed, all without being
			// shown. The step size of 5 written before must come through that unchanged.
			DataValidationPane fresh = new DataValidationPane();
			fresh.Manager = mProgram.Manager;
			fresh.Manager = null;
			fresh.Dispose();
		});
		Assert.Equal("5", Reader("/Data Matrix/Data Validation/Match String Validation/Step size"));
	}

	[Fact]
	public void PatternMatchFormattingRewritesOrDiscardsTheCodeRead()
	{
		// The formatting dialog holds one PSREContainer per symbology in indexToControl, keyed by
		// combo index as in the validation pane.
		PSREDialog dialog = (PSREDialog)Dialog(typeof(PSREDialog));
		string[] symbologies = { "/Data Matrix", "/QR", "/1D Barcode" };
		PSREContainer container = null;
		for (int i = 0; i < symbologies.Length; i++)
		{
			mProgram.OnUi(delegate { ProgramFixture.Get<ComboBox>(dialog, "comboBoxCodeType").SelectedIndex = i; });
			container = mProgram.OnUi(delegate { return (PSREContainer)ProgramFixture.Get<Hashtable>(dialog, "indexToControl")[i]; });
			Set(container, "radioButtonPSRE", true);
			Set(container, "textBoxMatchPattern", "SIM-(\\d+)");
			Set(container, "textBoxSubstitutePattern", "$1");
			// Mode 2 is what the reader holds once the pattern option is chosen; Basic writes 1,
			// as checked further down.
			Assert.Equal("2", Reader(symbologies[i] + "/Code parsing/Mode"));
		}
		// Read(true) returns the formatted output. The simulated code SIM-0123456789 matches
		// SIM-(\d+), and the substitution $1 keeps only the captured digits, 0123456789.
		Assert.Equal("0123456789", Read(true).CodeString);

		// ^XYZ cannot match a code that starts with SIM, and with unmatched data discarded the
		// output is the empty string.
		Set(container, "textBoxMatchPattern", "^XYZ");
		Set(container, "checkBoxDiscardUnmatchedData", true);
		Assert.Equal("", Read(true).CodeString);

		// Basic formatting passes the code through unchanged, so the full SIM-0123456789 comes
		// back.
		Set(container, "radioButtonBasic", true);
		Assert.Equal("1", Reader("/1D Barcode/Code parsing/Mode"));
		Assert.Equal("SIM-0123456789", Read(true).CodeString);
	}

	[Fact]
	public void EmptySubStringRangeIsRefusedWithItsMessage()
	{
		DataFormattingPane pane = Pane<DataFormattingPane>();
		Show(pane, null);
		DataFormattingSettings settings = mProgram.OnUi(delegate
		{
			// Index 2 selects the 1D Barcode page, whose settings control is
			// dataFormattingSettings1DBarcode.
			ProgramFixture.Get<ComboBox>(pane, "comboBoxCodeType").SelectedIndex = 2;
			return ProgramFixture.Get<DataFormattingSettings>(pane, "dataFormattingSettings1DBarcode");
		});
		FormSubString range = ProgramFixture.Get<FormSubString>(settings, "subStringDialog");
		// An empty range text sets up the case that the add button must refuse.
		Set(range, "textBoxSubString", "");
		// Entry 0 of the general list is the one that the add button turns into a range, as the
		// final <r1,4-> result shows.
		mProgram.OnUi(delegate { ProgramFixture.Get<ListBox>(settings, "listBoxGeneral").SelectedIndex = 0; });
		// The data text is kept so the test can show that the refused add changed nothing.
		string before = (string)Value(settings, "textBoxData");

		// BeginInvoke queues the click on the form's thread and returns at once, which leaves the
		// test thread free to find and close the modal message box the click opens.
		mProgram.Form.BeginInvoke(new MethodInvoker(delegate { ProgramFixture.Call(settings, "buttonAdd_Click", null, EventArgs.Empty); }));
		Form message = null;
		mProgram.WaitFor(delegate
		{
			// The error box is recognised by its title, the Error resource string, and by being
			// modal; if several forms match, the last one found is kept.
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == UIResources.GetString("Error") && form.Modal)
				{
					message = form;
				}
			}
			return message != null;
		});
		// The box's text sits in a private field, read through ProgramFixture.Get like the
		// controls.
		Assert.Equal(UIResources.GetString("EmptySubstringError"), mProgram.OnUi(delegate { return ProgramFixture.Get<string>(message, "msgbox_text"); }));
		mProgram.OnUi(delegate { message.Close(); });
		Assert.Equal(before, Value(settings, "textBoxData"));

		// The range keeps digits and single separators only, and the caret stays after what was typed.
		Assert.Equal("1,-4 3", mProgram.OnUi(delegate
		{
			TextBox box = ProgramFixture.Get<TextBox>(range, "textBoxSubString");
			box.Text = "1,4";
			box.SelectionStart = 2;
			box.SelectedText = "x-";
			return box.Text + " " + box.SelectionStart;
		}));
		// a1,,4-- loses the letter, the second comma and the second hyphen, leaving 1,4-.
		Set(range, "textBoxSubString", "a1,,4--");
		Assert.Equal("1,4-", mProgram.OnUi(delegate { return range.SubStringText; }));
		mProgram.OnUi(delegate { ProgramFixture.Call(settings, "buttonAdd_Click", null, EventArgs.Empty); });
		// The added range is written to the reader wrapped as <r...>, here <r1,4->.
		Assert.Equal("<r1,4->", Reader("/1D Barcode/Code parsing/Data formatting"));
	}

	/// <summary>The pane of this type as FormMain holds it.</summary>
	private T Pane<T>() where T : PaneBase
	{
		// Values come in Hashtable order, so when several panes are of type T any one of them may
		// come back; null means no pane matched.
		return mProgram.OnUi(delegate
		{
			foreach (object pane in ProgramFixture.Get<Hashtable>(mProgram.Form, "panes").Values)
			{
				if (pane is T)
				{
					return (T)pane;
				}
			}
			return null;
		});
	}

	/// <summary>The dialog of this type among the dialogs of FormMain's panes.</summary>
	private PaneDialogBase Dialog(Type type)
	{
		// The type must match exactly, so a subclass of the requested type is not found, and panes
		// whose Dialogs is null are skipped.
		return mProgram.OnUi(delegate
		{
			foreach (PaneBase pane in ProgramFixture.Get<Hashtable>(mProgram.Form, "panes").Values)
			{
				if (pane.Dialogs != null)
				{
					foreach (PaneDialogBase dialog in pane.Dialogs.Values)
					{
						if (dialog.GetType() == type)
						{
							return dialog;
						}
					}
				}
			}
			return null;
		});
	}

	/// <summary>Shows the pane, or its dialog, as a click on its node does.</summary>
	private void Show(PaneBase pane, PaneDialogBase dialog)
	{
		mProgram.OnUi(delegate
		{
			if (dialog == null)
			{
				ProgramFixture.Call(mProgram.Form, "SetCurrentPane", pane, true);
			}
			else
			{
				// SetCurrentDialog takes the owning pane as well, so callers must pass the pane
				// that the dialog belongs to.
				ProgramFixture.Call(mProgram.Form, "SetCurrentDialog", pane, dialog, true);
			}
		});
	}

	/// <summary>
	/// Sets a control as a user does: checks a box or button, picks a combo entry, moves a slider and lets it go,
	/// types into a box and leaves it.
	/// </summary>
	private void Set(object owner, string field, object value)
	{
		mProgram.OnUi(delegate
		{
			object control = ProgramFixture.Get<object>(owner, field);
			// CheckBox and RadioButton are tested separately because neither derives from the
			// other.
			if (control is CheckBox)
			{
				((CheckBox)control).Checked = (bool)value;
			}
			else if (control is RadioButton)
			{
				((RadioButton)control).Checked = (bool)value;
			}
			else if (control is ComboBox)
			{
				((ComboBox)control).SelectedIndex = (int)value;
			}
			else if (control is NumericUpDown)
			{
				((NumericUpDown)control).Value = (int)value;
			}
			else if (control is TrackBar)
			{
				((TrackBar)control).Value = (int)value;
				// Assigning Value raises no MouseUp, so the owner's MouseUp handler, which a
				// user's release would run, is called directly with null event arguments.
				ProgramFixture.Call(owner, field + "_MouseUp", control, null);
			}
			else
			{
				((TextBox)control).Text = (string)value;
				// Leave is called only when the owner declares a non-public instance method named
				// after the field plus _Leave; otherwise setting Text is the whole step.
				if (owner.GetType().GetMethod(field + "_Leave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
				{
					ProgramFixture.Call(owner, field + "_Leave", control, EventArgs.Empty);
				}
			}
		});
	}

	/// <summary>What a control shows, in the form Set takes.</summary>
	private object Value(object owner, string field)
	{
		return mProgram.OnUi(delegate
		{
			object control = ProgramFixture.Get<object>(owner, field);
			if (control is CheckBox)
			{
				// Casting to object gives the anonymous method's bool, int and string returns a
				// single common return type.
				return (object)((CheckBox)control).Checked;
			}
			if (control is RadioButton)
			{
				return ((RadioButton)control).Checked;
			}
			if (control is ComboBox)
			{
				return ((ComboBox)control).SelectedIndex;
			}
			if (control is TrackBar)
			{
				return ((TrackBar)control).Value;
			}
			return ((Control)control).Text;
		});
	}

	/// <summary>A parameter's value as the reader has it now.</summary>
	private string Reader(string path)
	{
		// The get-one worker must complete before the container is read, so the value returned is
		// the reader's current one.
		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetGetOneWorker(path)));
		return mProgram.OnUi(delegate { return mProgram.Manager.SetupContainer.MainSetup.ContentDataObjects[path].ValueString; });
	}

	/// <summary>Triggers the reader and returns what it read, or its formatted output (formatting test).</summary>
	private DataManReadResult Read(bool formatted = false)
	{
		// read receives the result from the event handler, and Wait returns it to this thread.
		Seen<DataManReadResult> read = new Seen<DataManReadResult>(mProgram);
		CodeHandler handler = delegate(object sender, CodeReadEventArgs e) { read.Set(e.Result); };
		// The formatting test worker runs with the same flag for both kinds of read, before the
		// handler is attached.
		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetFormattingTestWorker(formatted)));
		mProgram.OnUi(delegate
		{
			// Only one event is subscribed: the formatting-test event for formatted output, and
			// the code-read event otherwise.
			if (formatted)
			{
				mProgram.Manager.FormattingTestArrived += handler;
			}
			else
			{
				mProgram.Manager.CodeReadArrived += handler;
			}
		});
		// The trigger goes on only after the handler is attached, so a result cannot arrive before
		// something is listening for it.
		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetSerialTriggerWorker(TriggerState.On)));
		DataManReadResult result = read.Wait();
		// The trigger is switched off again after Wait returns, and the result of this run is not
		// checked.
		mProgram.Run(mProgram.Manager.GetSerialTriggerWorker(TriggerState.Off));
		mProgram.OnUi(delegate
		{
			// Both events lose the handler, so whichever one it was added to is detached before
			// the next read.
			mProgram.Manager.FormattingTestArrived -= handler;
			mProgram.Manager.CodeReadArrived -= handler;
		});
		return result;
	}
}

/// <summary>The symbology pane on a device 14 reader, the one with the decode algorithm choice.</summary>
public class SymbologyDevice14JobTests : IClassFixture<SymbologyDevice14JobTests.Device14Program>
{
	/// <summary>The program connected to a reader started with --device-id 14.</summary>
	public class Device14Program : ProgramFixture
	{
		/// <summary>
		/// The base constructor receives false and the reader's argument list; the separate fixture
		/// gives these tests their own program and reader.
		/// </summary>
		public Device14Program() : base(false, "--device-id 14")
		{
		}
	}

	private readonly ProgramFixture mProgram;

	public SymbologyDevice14JobTests(Device14Program program)
	{
		mProgram = program;
	}

	[Fact]
	public void AlgorithmChoiceShowsTheReadersAlgorithmGreyedOutWithoutItsLicence()
	{
		// One OnUi call makes the pane current and checks its controls in the same pass.
		mProgram.OnUi(delegate
		{
			foreach (object pane in ProgramFixture.Get<Hashtable>(mProgram.Form, "panes").Values)
			{
				if (pane is SymbologyPane)
				{
					ProgramFixture.Call(mProgram.Form, "SetCurrentPane", pane, true);
					GroupBox algorithm = ProgramFixture.Get<GroupBox>(pane, "groupBoxAlgorithm");
					// On this reader the algorithm group is shown but disabled, and IDMax is the
					// checked choice.
					Assert.True(algorithm.Visible);
					Assert.False(algorithm.Enabled);
					Assert.True(ProgramFixture.Get<RadioButton>(pane, "radioButtonIDMax").Checked);
				}
			}
		});
	}
}
