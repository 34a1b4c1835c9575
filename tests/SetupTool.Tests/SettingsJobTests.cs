/*
 * Drives the program's settings panes and dialogs as a user would and checks what the simulated
 * reader then holds. A test makes a pane current with Show or ShowDialog, reaches its controls
 * through private fields with Field, and changes them with User, which runs on the UI thread and
 * raises the mouse-up or Enter event that makes the pane send the change. Reader then runs a
 * get-one worker so the checked value comes from the reader rather than the local copy. Reconnect
 * clears the pending-changes flag before disconnecting so no apply prompt stalls the test. The
 * second class reuses the static User and Reader with a fixture that holds every pane.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

/// <summary>
/// The settings panes and their dialogs as FormMain holds them, driven as a user drives them, against the
/// simulated reader (device 13; the device-14 set on a second reader).
/// </summary>
public class SettingsJobTests : IClassFixture<ProgramFixture>
{
	/// <summary>
	/// Shared by every test of the class, so the connection, the port and the pane values one test
	/// leaves behind are what the next test starts from.
	/// </summary>
	private readonly ProgramFixture mProgram;

	public SettingsJobTests(ProgramFixture program)
	{
		mProgram = program;
	}

	[Fact]
	public void SetupPaneWritesEachSetupAndShowsTheReaderAfterReconnect()
	{
		// Show defaults to the advanced view, which holds the advanced setup container and the
		// light pipe buttons reached below.
		SetupSettingsPane pane = Show<SetupSettingsPane>();
		SetupControlContainer main = Field<SetupControlContainer>(pane, "setupContainerControlMain");
		SetupControlContainer second = Field<SetupControlContainer>(pane, "setupContainerControl1");
		// These control references are kept across the reconnect below and checked again
		// afterwards, so the test expects the panes to reuse the same control instances.
		CameraControlContainer camera = Field<CameraControlContainer>(Field<SetupStandard>(main, "setupStandard"), "cameraControlContainer");
		LightPipeRadioButtons lightPipe = Field<LightPipeRadioButtons>(Field<SetupAdvanced>(main, "setupAdvanced"), "lightPipeRadioButtons");
		// Controls of the second container act on setup index 1, which is why those values are
		// read with Reader(path, 1).
		User(Field<CheckBox>(second, "checkBoxEnabled"), true);
		User(Field<TextBox>(second, "textBoxSetupName"), "Left");
		User(Field<RadioButton>(camera, "radioButtonManual"), true);
		User(Field<TrackBar>(camera, "trackBarGain"), 12);
		User(Field<RadioButton>(lightPipe, "radioButtonNorthSouth"), true);
		ROIDialog roi = ShowDialog<ROIDialog>(pane);
		// The first ROI text box shows up as /Camera/ROI/Left of setup 1, as the assertion further
		// down checks.
		User(Field<TextBox[]>(Field<ROIContainer>(roi, "roiContainerSetup1"), "mTextBoxes")[0], "64");
		CameraControlDialog control = ShowDialog<CameraControlDialog>(pane);
		User(Field<RadioButton>(Field<CameraControlContainer>(control, "cameraControlContainerSetup1"), "radioButtonManual"), true);
		// The image quality dialog belongs to the results pane, so showing it leaves the setup
		// pane; the next line makes the setup pane current again.
		User(Field<TrackBar>(ShowDialog<ImageQualityDialog>(Show<ResultsPane>()), "trackBarImageQuality"), 60);
		Show<SetupSettingsPane>();
		// Expected: setup 1 enabled and not auto-regulated (from the camera dialog's manual
		// button), and image quality 60 on the main setup.
		Assert.Equal("true|false|60", Reader("/Setup control/Enabled", 1) + "|" + Reader("/Camera/Auto regulation", 1) + "|" + Reader("/Graphic/Image quality"));
		// Main setup: manual camera gives auto regulation false, gain 12, and the north-south
		// light pipe sets South on and East off.
		Assert.Equal("false|12|true|false", Reader("/Camera/Auto regulation") + "|" + Reader("/Camera/IT5k Gain") + "|" + Reader("/Camera/South") + "|" + Reader("/Camera/East"));
		Assert.Equal("64", Reader("/Camera/ROI/Left", 1));

		// The reader keeps the written values until it reboots, so after the reconnect the panes
		// must show them as read back from the reader.
		Reconnect(mProgram.Port);
		Show<SetupSettingsPane>();
		// The tab title joins the setup number, 2 for index 1, with the name entered earlier.
		Assert.Equal("2: Left", mProgram.OnUi(delegate { return Field<TabPage>(pane, "tabPageSetup1").Text; }));
		Assert.True(mProgram.OnUi(delegate
		{
			return Field<CheckBox>(second, "checkBoxEnabled").Checked && Field<RadioButton>(camera, "radioButtonManual").Checked
				&& Field<TrackBar>(camera, "trackBarGain").Value == 12 && Field<RadioButton>(lightPipe, "radioButtonNorthSouth").Checked;
		}));

		// A live image frame held up over a second behind another job is asked for once, not again on each second.
		HeldJob held = new HeldJob(mProgram.Manager);
		// Started on the UI thread, the held job blocks the manager's queue, so later jobs such as
		// live frame requests pile up behind it.
		mProgram.OnUi(delegate { held.StartWorker(); });
		// 2.5 s spans more than one second of live streaming, so a request repeated each second
		// would leave two or more waiting.
		Thread.Sleep(2500);
		// Only jobs still waiting are counted; a job already taken from the queue is not.
		Queue jobs = Field<Queue>(mProgram.Manager, "mJobs");
		int frameRequests = 0;
		lock (jobs)
		{
			foreach (object job in jobs)
			{
				frameRequests += job is ManagerBase.LiveStreamFrameWorker ? 1 : 0;
			}
		}
		// Release must be set before WaitForFinish, or the held job never returns and the wait
		// does not end.
		held.Release.Set();
		held.WaitForFinish();
		// Zero passes too: the live stream may not have asked for a frame within the window.
		Assert.True(frameRequests <= 1, frameRequests + " frame requests waited");
	}

	// A job of the manager that holds its queue until released, as a long transfer does.
	private class HeldJob : ManagerBase.WorkerBase
	{
		/// <summary>
		/// Created unsignalled, so DoWork blocks until the test sets it.
		/// </summary>
		public readonly ManualResetEvent Release = new ManualResetEvent(false);

		public HeldJob(ManagerBase manager) : base(manager)
		{
		}

		/// <summary>
		/// Runs on the manager's worker and occupies it for as long as Release is unset.
		/// </summary>
		protected override void DoWork()
		{
			Release.WaitOne();
		}
	}

	[Fact]
	public void ResetToDefaultsOfASetupShowsTheReaderValuesWithoutWritingThemBack()
	{
		// Basic view: the reset button sits in the standard setup control.
		SetupSettingsPane pane = Show<SetupSettingsPane>(false);
		SetupControlContainer main = Field<SetupControlContainer>(pane, "setupContainerControlMain");
		SetupStandard standard = Field<SetupStandard>(main, "setupStandard");
		LightPipeRadioButtons lightPipe = Field<LightPipeRadioButtons>(Field<SetupAdvanced>(main, "setupAdvanced"), "lightPipeRadioButtons");
		User(Field<RadioButton>(lightPipe, "radioButtonEast"), true);
		User(Field<TextBox>(main, "textBoxSetupName"), "Front");
		// With only east chosen, North is off before the reset.
		Assert.Equal("false", Reader("/Camera/North"));
		Seen<bool> arrived = new Seen<bool>(mProgram);
		// The handler is attached on the UI thread before the click, so a DefaultArrived raised
		// during the click cannot be missed.
		mProgram.OnUi(delegate
		{
			standard.DefaultArrived += delegate { arrived.Set(true); };
			// The text is set without Enter, so nothing is sent; after the reset the box must show
			// the entered name again, not this typing.
			Field<TextBox>(main, "textBoxSetupName").Text = "typed, not entered";
			Field<Button>(standard, "buttonResetSetup").PerformClick();
		});
		// Blocks until the handler above reports the defaults have arrived.
		arrived.Wait();
		// The quadrants arrive one by one; the light pipe follows them and writes none back.
		Assert.True(mProgram.OnUi(delegate { return Field<RadioButton>(lightPipe, "radioButtonAll").Checked; }));
		// The reader still holds the defaults for North and West, which shows the light pipe did
		// not write its east-only choice back while the quadrants arrived.
		Assert.Equal("true|true", Reader("/Camera/North") + "|" + Reader("/Camera/West"));
		Assert.Equal("Front", mProgram.OnUi(delegate { return Field<TextBox>(main, "textBoxSetupName").Text; }));
	}

	[Fact]
	public void LightPipeShowsAQuadrantMixWithoutAButtonAndKeepsIt()
	{
		LightPipeRadioButtons lightPipe = Field<LightPipeRadioButtons>(Field<SetupAdvanced>(Field<SetupControlContainer>(Show<SetupSettingsPane>(), "setupContainerControlMain"), "setupAdvanced"), "lightPipeRadioButtons");
		// While the program is not connected, another link leaves north and east on: no button stands for that mix.
		Disconnect();
		// A second manager on the same port plays the other link; the program must be disconnected
		// first, as done above.
		DynamicGuiManager other = ((ReaderFixture)mProgram).Connect(mProgram.Port);
		mProgram.OnUi(delegate
		{
			// Sets the values locally on the second link's main setup: North and East on, South
			// and West off.
			foreach (string side in new string[] { "North", "East", "South", "West" })
			{
				((BooleanParameter)other.SetupContainer.MainSetup.ContentDataObjects["/Camera/" + side]).Value = side == "North" || side == "East";
			}
		});
		Assert.Equal("Completed", mProgram.Run(other.GetGetOneWorker("/Camera/West")));
		// The second link disconnects before the program connects again on the same port.
		Assert.Equal("Completed", mProgram.Run(other.GetDisconnectWorker()));

		mProgram.Connect(mProgram.Port);
		// The mix the other link left is what the reader now holds.
		Assert.Equal("true|true|false|false", Reader("/Camera/North") + "|" + Reader("/Camera/East") + "|" + Reader("/Camera/South") + "|" + Reader("/Camera/West"));
		// No button stands for north plus east, and the pane must not fall back to None, which
		// would stand for a different setting.
		Assert.False(mProgram.OnUi(delegate { return Field<RadioButton>(lightPipe, "radioButtonNone").Checked; }));
	}

	[Fact]
	public void SystemSettingsWriteBeepsLedStartupMessageAndShowTheReaderAfterDefaults()
	{
		SystemSettingsPane pane = Show<SystemSettingsPane>();
		// Combo indexes map to the stored values here: index 3 gives 3 beeps, index 2 gives LED
		// color action 2.
		User(Field<ComboBox>(pane, "comboBoxGoodNumBeeps"), 3);
		User(Field<ComboBox>(pane, "comboBoxGoodLEDColor"), 2);
		User(Field<TextBox>(pane, "textBoxNoRead"), "NONE");
		StartupMessageDialog startup = ShowDialog<StartupMessageDialog>(pane);
		User(Field<CheckBox>(startup, "checkBoxStartup"), true);
		// The timeouts slider value 30 becomes the idle timeout, as the assertion below checks.
		TimeoutsDialog timeouts = ShowDialog<TimeoutsDialog>(pane);
		User(Field<TrackBar>(timeouts, "trackBarTimeout"), 30);
		// Presentation mode is ticked on the pane itself, so the pane is made current again before
		// its dialog is shown.
		Show<SystemSettingsPane>();
		User(Field<CheckBox>(pane, "checkBoxPresentationMode"), true);
		PresentationModeDialog presentation = ShowDialog<PresentationModeDialog>(pane);
		User(Field<CheckBox>(presentation, "checkBoxCodeTwice"), true);
		Assert.Equal("3|2|NONE|true|30|true", Reader("/Communication/Interfaces/Output/Good read/Number of beeps") + "|"
			+ Reader("/Communication/Interfaces/Output/Good read/LED color action") + "|" + Reader("/Communication/Protocols/raw/Error code") + "|"
			+ Reader("/Communication/Send startup message") + "|" + Reader("/Power Management/Idle timeout") + "|"
			+ Reader("/Communication/Interfaces/Output/Never read same code twice in a row"));

		// The default worker with an empty argument returns the reader to its defaults, and the
		// panes then reload what the reader holds.
		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetDefaultWorker("")));
		// The startup box is checked only after the dialog is shown again, so it reflects the
		// reloaded values.
		ShowDialog<StartupMessageDialog>(pane);
		Assert.False(mProgram.OnUi(delegate { return Field<CheckBox>(startup, "checkBoxStartup").Checked; }));
		Show<SystemSettingsPane>();
		// Defaults: one beep and the no-read text NOREAD.
		Assert.Equal("1|NOREAD", mProgram.OnUi(delegate { return Field<ComboBox>(pane, "comboBoxGoodNumBeeps").Text + "|" + Field<TextBox>(pane, "textBoxNoRead").Text; }));
	}

	[Fact]
	public void Device14SetWritesInputsAndTheOutputsOfEachEvent()
	{
		string port;
		// A separate reader process with device id 14; its port comes back through the out
		// parameter.
		Process reader = ReaderFixture.StartReader(out port, "--device-id 14");
		try
		{
			// Connecting to the device-14 reader gives the pane set with the device-specific
			// system settings pane.
			Reconnect(port);
			SystemSettingsPaneForDM100_2 pane = Show<SystemSettingsPaneForDM100_2>();
			SystemSettingsOutput outputs = Field<SystemSettingsOutput>(pane, "systemSettingsOutput");
			User(Field<CheckBox>(Field<SystemSettingsInput>(pane, "systemSettingsInput"), "checkBoxTrainCode"), true);
			// The outputs tab is selected before its controls are changed.
			mProgram.OnUi(delegate { Field<TabControl>(pane, "tabControlIO").SelectedTab = Field<TabPage>(pane, "tabPageOutputs"); });
			User(Field<CheckBox>(outputs, "checkBoxOut3_NoRead"), true);
			User(Field<RadioButton>(outputs, "radioButtonOut3_Closed"), true);
			User(Field<TextBox>(outputs, "textBoxOut3_PulseWidth"), "120");
			// Expected: train code on, bad read OUT 3 set to 1, OUT 3 action 1 from the closed
			// button, and a 120 ms pulse width.
			Assert.Equal("true|1|1|120", Reader("/Communication/Interfaces/Input/Input 1/Train code") + "|"
				+ Reader("/Communication/Interfaces/Output/Bad read/OUT 3") + "|" + Reader("/Communication/Interfaces/Output/Good read/OUT 3 action") + "|"
				+ Reader("/Communication/Interfaces/Output/Good read/Pulse width [ms] out 3"));

			Reconnect(port);
			Assert.True(mProgram.OnUi(delegate
			{
				return Field<CheckBox>(outputs, "checkBoxOut3_NoRead").Checked && Field<RadioButton>(outputs, "radioButtonOut3_Closed").Checked
					&& Field<TextBox>(outputs, "textBoxOut3_PulseWidth").Text == "120";
			}));
		}
		finally
		{
			// Nested so the extra reader process is stopped even if reconnecting to the shared
			// reader throws.
			try
			{
				Reconnect(mProgram.Port);
			}
			finally
			{
				ReaderFixture.Stop(reader);
			}
		}
	}

	[Fact]
	public void CommunicationPaneAndItsDialogsWriteTheSerialSettings()
	{
		CommunicationSettingsPane pane = Show<CommunicationSettingsPane>();
		// Indexes and stored values differ for some boxes: data bits index 0 is stored as 7 and
		// stop bits index 1 as 2, as the assertion below shows.
		User(Field<ComboBox>(pane, "comboBoxBaud"), 1);
		User(Field<ComboBox>(pane, "comboBoxParity"), 2);
		User(Field<ComboBox>(pane, "comboBoxDataBits"), 0);
		User(Field<ComboBox>(pane, "comboBoxStopBits"), 1);
		User(Field<ComboBox>(pane, "comboBoxProtocol"), 1);
		User(Field<TextBox>(ShowDialog<SerialProtocolSettingsDialog>(pane), "textBoxNoRead"), "NR");
		User(Field<TextBox>(ShowDialog<ProtocolTerminatorDialog>(pane), "textBoxProtocolTerminator"), "#");
		User(Field<CheckBox>(ShowDialog<NonprintingCharactersDialog>(pane), "checkBoxUnprintableChars"), true);
		User(Field<CheckBox>(ShowDialog<BluetoothDialog>(pane), "checkBoxOfflineBuffering"), true);
		// Every dialog of the pane must be active, the four shown above among them.
		Assert.All(mProgram.OnUi(delegate { return new ArrayList(pane.Dialogs.Values); }).ToArray(), dialog => Assert.True(((PaneDialogBase)dialog).Active));
		string com = "/Communication/Interfaces/COM1/";
		Assert.Equal("1|2|7|2|1", Reader(com + "Baud rate") + "|" + Reader(com + "Parity") + "|" + Reader(com + "Databits") + "|"
			+ Reader(com + "Stopbits") + "|" + Reader(com + "Protocol"));
		Assert.Equal("NR|#|true|true", Reader("/Communication/Protocols/raw/Error code") + "|" + Reader("/Communication/Protocols/raw/Protocol terminator")
			+ "|" + Reader("/Communication/Protocols/raw/Translate unprintable chars") + "|" + Reader("/Communication/Interfaces/Bluetooth/Offline buffering"));
	}

	[Fact]
	public void FormattingTestShowsTheFormattedRead()
	{
		DataFormattingPane pane = Show<DataFormattingPane>();
		// Index 2 makes the 1D barcode formatting settings the ones edited below.
		User(Field<ComboBox>(pane, "comboBoxCodeType"), 2);
		DataFormattingSettings settings = Field<DataFormattingSettings>(pane, "dataFormattingSettings1DBarcode");
		User(Field<CheckBox>(settings, "checkBoxFormattingEnabled"), true);
		User(Field<TextBox>(settings, "textBoxLeadingText"), "[");
		User(Field<TextBox>(settings, "textBoxTrailingText"), "]");
		// The tokens are typed with their localized names; the reader stores them as short tokens,
		// as the next line checks.
		User(Field<TextBox>(settings, "textBoxData"), "<" + UIResources.GetString("Symbology") + ">:<" + UIResources.GetString("FullString") + ">");
		Assert.Equal("<isym>:<r>", Reader("/1D Barcode/Code parsing/Data formatting"));
		// The first read enables the test button; the second, after the click, is the read the
		// test formats.
		Trigger();
		mProgram.WaitFor(delegate { return Field<Button>(settings, "buttonTest").Enabled; });
		mProgram.OnUi(delegate { Field<Button>(settings, "buttonTest").PerformClick(); });
		Trigger();
		mProgram.WaitFor(delegate { return Field<TextBox>(settings, "textBoxTest").Text.Length > 0; });
		// Leading and trailing text wrap the symbology, a colon, and the simulated reader's full
		// string.
		Assert.Equal("[Code 128:SIM-0123456789]", mProgram.OnUi(delegate { return Field<TextBox>(settings, "textBoxTest").Text; }));

		// A click in plain text before the first token puts the insertion point at the start.
		mProgram.OnUi(delegate
		{
			TextBox data = Field<TextBox>(settings, "textBoxData");
			// Prefixing plain text and placing the caret at 1 puts the click inside text before
			// the first token.
			data.Text = "ID" + data.Text;
			data.Select(1, 0);
			Raise(data, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		});
		// The pane moves the stored selection start to 0, the start of the box.
		Assert.Equal(0, Field<int>(settings, "mDataSelectionStart"));
	}

	[Fact]
	public void ResultsLoggingSavesTheImagesOfReadsInAnExistingFolderOnly()
	{
		ResultsLoggingDialog logging = ShowDialog<ResultsLoggingDialog>(Show<SystemSettingsPane>());
		TextBox folderBox = Field<TextBox>(logging, "textBoxSaveDecodedImagesPath");
		// A unique folder that does not exist yet, so the first entry is refused.
		string folder = Path.Combine(Path.GetTempPath(), "setuptool-logging-" + Guid.NewGuid().ToString("N"));
		User(folderBox, folder);
		// A path to a missing folder is refused and the box is emptied.
		Assert.Equal("", mProgram.OnUi(delegate { return folderBox.Text; }));
		Directory.CreateDirectory(folder);
		try
		{
			User(folderBox, folder);
			// Prefix off; the test only counts files and checks the single image.
			User(Field<CheckBox>(logging, "checkBoxSaveDecodedImagesPrefix"), false);
			User(Field<CheckBox>(logging, "checkBoxSaveDecodedImages"), true);
			Trigger();
			Stopwatch watch = Stopwatch.StartNew();
			// Polls up to 10 s, since the image is written some time after the read.
			while (Directory.GetFiles(folder).Length == 0 && watch.ElapsedMilliseconds < 10000)
			{
				Thread.Sleep(100);
			}
			string[] images = Directory.GetFiles(folder);
			// One trigger gives exactly one saved image, 480 pixels wide from the simulated
			// reader.
			Assert.Single(images);
			Assert.Equal(480, System.Drawing.Image.FromFile(images[0]).Width);
		}
		finally
		{
			// Logging is switched off before the folder is deleted, so a later read does not write
			// into a removed folder.
			User(Field<CheckBox>(logging, "checkBoxSaveDecodedImages"), false);
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void CodeQualityStaysBehindItsLicence()
	{
		// Without a licence the code quality pane is not in the form's pane table at all.
		Assert.DoesNotContain(mProgram.OnUi(delegate { return new ArrayList(Field<Hashtable>(mProgram.Form, "panes").Values); }).ToArray(), pane => pane is CodeQualitySettingsPane);
		// Showing the tool bar runs the licence check, which opens a modal message box.
		ToolBarVisible(true);
		Form box = null;
		// Waits until a modal form is open; the last modal form found is taken as the message box.
		mProgram.WaitFor(delegate { foreach (Form f in Application.OpenForms) { if (f.Modal) { box = f; } } return box != null; });
		// The message box keeps its text in a private field, read through reflection.
		Assert.Equal(UIResources.GetString("Unavailable"), mProgram.OnUi(delegate { return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box); }));
		mProgram.OnUi(delegate { box.DialogResult = DialogResult.OK; });
		// After the box is closed the check hides the tool bar again.
		mProgram.WaitFor(delegate { return !Field<TD.SandBar.ToolBar>(mProgram.Form, "toolBarCodeQuality").Visible && !box.Visible; });
	}

	// Sets the tool bar's visibility as the tool bars' menu does; the check runs in its VisibleChanged handler.
	private void ToolBarVisible(bool visible)
	{
		// Running on the UI thread captures that thread's synchronization context.
		SynchronizationContext ui = mProgram.OnUi(delegate { return SynchronizationContext.Current; });
		// Post returns at once, so the modal box the handler opens does not block the test thread
		// the way a synchronous UI call would.
		ui.Post(delegate { Field<TD.SandBar.ToolBar>(mProgram.Form, "toolBarCodeQuality").Visible = visible; }, null);
	}

	private void Trigger()
	{
		// Trigger on then off gives one read.
		mProgram.Run(mProgram.Manager.GetSerialTriggerWorker(TriggerState.On));
		mProgram.Run(mProgram.Manager.GetSerialTriggerWorker(TriggerState.Off));
	}

	// Disconnects (not applying the changes: the reader keeps them until it reboots) and connects to the port.
	private void Reconnect(string port)
	{
		Disconnect();
		mProgram.Connect(port);
	}

	private void Disconnect()
	{
		mProgram.OnUi(delegate
		{
			// Cleared so the disconnect does not ask whether to apply changes.
			mProgram.Manager.AnyParameterChanges = false;
			// Calls the connect button's click handler directly, as a click would.
			Field<ConnectionPane>(mProgram.Form, "connectionPane").buttonConnectDisconnect_Click(this, EventArgs.Empty);
		});
		// Waits until disconnected, idle and no longer initialized, so the following connect
		// starts from a clean state.
		mProgram.WaitFor(delegate { return !mProgram.Manager.Connected && !mProgram.Manager.Busy && !Field<bool>(mProgram.Form, "mInitialized"); });
	}

	/// <summary>The pane of this type as FormMain holds it, made the current pane.</summary>
	private T Show<T>(bool advanced = true) where T : PaneBase
	{
		return mProgram.OnUi(delegate
		{
			foreach (PaneBase pane in Field<Hashtable>(mProgram.Form, "panes").Values)
			{
				if (pane is T)
				{
					// The advanced flag picks the pane's advanced or basic view.
					ProgramFixture.Call(mProgram.Form, "SetCurrentPane", pane, advanced);
					return (T)pane;
				}
			}
			// Thrown when the connected reader's pane set has no pane of this type.
			throw new InvalidOperationException(typeof(T).Name + " is not shown for this reader");
		});
	}

	/// <summary>The dialog of this type of the pane, made the current dialog.</summary>
	private T ShowDialog<T>(PaneBase pane) where T : PaneDialogBase
	{
		return mProgram.OnUi(delegate
		{
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				if (dialog is T)
				{
					// The pane and dialog are passed in with true to make the dialog current.
					ProgramFixture.Call(mProgram.Form, "SetCurrentDialog", pane, dialog, true);
					return (T)dialog;
				}
			}
			throw new InvalidOperationException(typeof(T).Name + " is not a dialog of " + pane.GetType().Name);
		});
	}

	/// <summary>
	/// Changes a control as a user does: ticks a box or button, picks an item, drags a slider and lets it
	/// go, types a text and presses Enter.
	/// </summary>
	internal static void User(ReaderFixture fixture, Control control, object value)
	{
		fixture.OnUi(delegate
		{
			// ButtonBase covers check boxes and radio buttons; Checked is set through reflection
			// because ButtonBase has no Checked of its own, so value must be a bool.
			if (control is ButtonBase)
			{
				control.GetType().GetProperty("Checked").SetValue(control, value, null);
			}
			else if (control is ComboBox)
			{
				((ComboBox)control).SelectedIndex = (int)value;
			}
			else if (control is TrackBar)
			{
				((TrackBar)control).Value = (int)value;
				// The slider change is raised on mouse-up, as when a user lets the slider go.
				Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}
			else
			{
				control.Text = (string)value;
				// Enter commits typed text; without it the text only sits in the box.
				Raise(control, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			}
		});
	}

	private void User(Control control, object value)
	{
		User(mProgram, control, value);
	}

	private static void Raise(Control control, string method, EventArgs e)
	{
		// The OnX methods are protected on Control, so they are invoked through reflection.
		typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
	}

	/// <summary>The value of the parameter as the reader holds it, read again from the reader.</summary>
	internal static string Reader(ProgramFixture fixture, string path, int setup)
	{
		// The get-one worker refreshes the local parameter from the reader and must complete, or
		// the test fails here.
		Assert.Equal("Completed", fixture.Run(fixture.Manager.GetGetOneWorker(path)));
		// Setup 0 is the main setup; 1 is the second setup.
		return fixture.OnUi(delegate { return ((SetupTree)fixture.Manager.SetupContainer.AllSetups[setup]).ContentDataObjects[path].ValueString; });
	}

	private string Reader(string path, int setup = 0)
	{
		return Reader(mProgram, path, setup);
	}

	private static T Field<T>(object owner, string field)
	{
		return ProgramFixture.Get<T>(owner, field);
	}
}

/// <summary>The program with every pane (all-panes:true) on a device-13 reader.</summary>
public class AllPanesFixture : ProgramFixture
{
	public AllPanesFixture() : base(true, "")
	{
	}
}

/// <summary>
/// The light settings and code quality panes, which the reader's own pane sets show only for other devices or
/// licences, as FormMain holds them with all-panes:true.
/// </summary>
public class AllPanesSettingsJobTests : IClassFixture<AllPanesFixture>
{
	private readonly AllPanesFixture mProgram;

	public AllPanesSettingsJobTests(AllPanesFixture program)
	{
		mProgram = program;
	}

	[Fact]
	public void LightSettingsWriteIlluminationTriggerAndExposureAndShowTheReaderAfterDefaults()
	{
		LightSettingsPane pane = Show<LightSettingsPane>(false);
		LightSettingsBasic basic = Field<LightSettingsBasic>(pane, "lightSettingsBasic");
		User(Field<RadioButton>(basic, "radioButtonOff"), true);
		User(Field<CheckBox>(basic, "checkBoxAimerEnabled"), false);
		User(Field<ComboBox>(basic, "comboBoxTriggerType"), 1);
		User(Field<TextBox>(basic, "textBoxBurstLength"), "7");
		User(Field<RadioButton>(basic, "radioButtonManual"), true);
		User(Field<ComboBox>(basic, "comboBoxExposure"), 5);
		User(Field<TrackBar>(basic, "trackBarGain"), 9);
		// The advanced view has its own control, in a field whose name differs in case from the
		// basic one.
		LightSettingsAdvanced advanced = Field<LightSettingsAdvanced>(Show<LightSettingsPane>(true), "lightsettingsAdvanced");
		User(Field<TextBox>(advanced, "textBoxTriggerDelay"), "20");
		// A number outside the parameter's range is refused: the box shows the reader's value again, nothing is sent.
		User(Field<TextBox>(advanced, "textBoxTriggerDelay"), "99999");
		Assert.Equal("20", mProgram.OnUi(delegate { return Field<TextBox>(advanced, "textBoxTriggerDelay").Text; }));
		User(Field<TrackBar>(advanced, "trackBarIntens"), 50);
		// Expected order: illumination off, target LED off, operation mode 1, burst 7, manual
		// regulation, exposure index 5, gain 9, delay 20 (not 99999) and intensity 50.
		Assert.Equal("0|0|1|7|false|5|9|20|50", Reader("/Camera/Illumination") + "|" + Reader("/Camera/Target LED") + "|"
			+ Reader("/Communication/Interfaces/Input/Operation mode") + "|" + Reader("/Communication/Interfaces/Input/Visible burst length") + "|"
			+ Reader("/Camera/Auto regulation") + "|" + Reader("/Camera/Exposure [s]") + "|" + Reader("/Camera/Gain") + "|"
			+ Reader("/Communication/Interfaces/Input/Trigger delay [ms]") + "|" + Reader("/Camera/Intensity"));

		Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetDefaultWorker("")));
		Show<LightSettingsPane>(false);
		Assert.True(mProgram.OnUi(delegate
		{
			// Defaults: internal illumination, aimer on, automatic regulation and the first
			// trigger type.
			return Field<RadioButton>(basic, "radioButtonInternal").Checked && Field<CheckBox>(basic, "checkBoxAimerEnabled").Checked
				&& Field<RadioButton>(basic, "radioButtonAuto").Checked && Field<ComboBox>(basic, "comboBoxTriggerType").SelectedIndex == 0;
		}));
	}

	[Fact]
	public void CodeQualityPaneChangesAreRefusedWithoutALicence()
	{
		CodeQualitySettingsPane pane = Show<CodeQualitySettingsPane>(false);
		User(Field<ComboBox>(pane, "comboBoxMinPassGrade"), 1);
		// The reader refuses the change; the message box names the refused parameter, and the
		// reader keeps 2.
		Assert.Contains("/Code Quality Settings/Minimum pass grade", (string)Answer(1)[0]);
		Assert.Equal("2", Reader("/Code Quality Settings/Minimum pass grade"));
	}

	[Fact]
	public void CalibrationIsRefusedWithoutALicenceAndEndsWhenTheUserCancels()
	{
		CodeQualitySettingsPane pane = Show<CodeQualitySettingsPane>(false);
		// Switching code quality on is refused; the pane, which then takes it for on and uncalibrated, may ask
		// whether to calibrate (answered No).
		CheckBox enabled = Field<CheckBox>(pane, "checkBoxCodeQualityEnabled");
		// Computed before the click: the calibration question appears only if the box was
		// unchecked and no warning was given yet.
		bool asks = mProgram.OnUi(delegate { return !enabled.Checked && !Field<bool>(pane, "alreadyWarnedUncalibrated"); });
		User(enabled, true);
		// One box for the refusal, and a second for the question when it is asked.
		ArrayList texts = Answer(asks ? 2 : 1);
		Assert.Contains(texts.ToArray(), text => ((string)text).Contains("/Code Quality Settings/Enabled"));
		// The mode chosen before ("Protect other settings", which the reader refuses too) comes back when the dialog
		// ends.
		EnumerationParameter mode = mProgram.OnUi(delegate
		{
			return (EnumerationParameter)mProgram.Manager.SetupContainer.MainSetup.ContentDataObjects["/Code Quality Settings/Code Quality Mode"];
		});
		// Sets the mode locally; the reader refuses it and the one box is closed.
		mProgram.OnUi(delegate { mode.Value = 1; });
		Answer(1);
		mProgram.OnUi(delegate { Field<Button>(pane, "buttonCalibrate").PerformClick(); });
		Assert.Contains("/Code Quality Settings/Code Quality Mode", (string)Answer(1)[0]);
		CalibrationDialog dialog = null;
		// The calibration dialog opens modally after the refusal box is closed.
		mProgram.WaitFor(delegate { return (dialog = Open<CalibrationDialog>(true)) != null; });

		// A read carries no code quality data: the dialog waits until the user cancels.
		JobSteps.Read(mProgram, delegate
		{
			// Ctrl+T pressed and released in the dialog's key handlers, passed as the step taken
			// during the read.
			ProgramFixture.Call(dialog, "CalibrationDialog_KeyDown", dialog, new KeyEventArgs(Keys.Control | Keys.T));
			ProgramFixture.Call(dialog, "CalibrationDialog_KeyUp", dialog, new KeyEventArgs(Keys.T));
		});
		// The read carried no code quality data, so the dialog is still open.
		Assert.NotNull(Open<CalibrationDialog>());
		mProgram.OnUi(delegate { Field<Button>(dialog, "buttonClose").PerformClick(); });
		// After cancelling, the mode chosen before the dialog is restored.
		Assert.Equal(1, mProgram.OnUi(delegate { return mode.Value; }));
		Assert.Contains("/Code Quality Settings/Code Quality Mode", (string)Answer(1)[0]);
		// Waits until the dialog is closed and the pane has dropped its reference to it.
		mProgram.WaitFor(delegate { return Open<CalibrationDialog>() == null && Field<object>(pane, "calDialog") == null; });
		mProgram.OnUi(delegate { mode.Value = 2; });
		// The reader keeps no calibration date, has code quality off, and still holds mode 2.
		Assert.Equal("|false|2", Reader("/Code Quality Settings/Calibration date") + "|" + Reader("/Code Quality Settings/Enabled") + "|"
			+ Reader("/Code Quality Settings/Code Quality Mode"));
	}

	// Closes the next message boxes the program shows, a question answered No; returns their texts.
	private ArrayList Answer(int count)
	{
		ArrayList texts = new ArrayList();
		// Loops until the requested number of boxes has been closed, waiting for each in turn.
		while (texts.Count < count)
		{
			Form box = null;
			mProgram.WaitFor(delegate { return (box = Open<Form>(true, "MessageBoxForm")) != null; });
			texts.Add(mProgram.OnUi(delegate
			{
				// No answers the calibration question and closes a plain message box alike.
				box.DialogResult = DialogResult.No;
				return Field<string>(box, "msgbox_text");
			}));
			// Waits until this box is gone or a different one is open, so one box is not counted
			// twice.
			mProgram.WaitFor(delegate { return Open<Form>(true, "MessageBoxForm") != box; });
		}
		return texts;
	}

	private T Open<T>(bool modal = false, string type = null) where T : Form
	{
		return mProgram.OnUi(delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				// With modal set, only modal forms match; a type name further restricts the match
				// to that exact class name.
				if (form is T && (form.Modal || !modal) && (type == null || form.GetType().Name == type))
				{
					return (T)form;
				}
			}
			return null;
		});
	}

	/// <summary>
	/// The advanced flag has no default here, so each call chooses the view.
	/// </summary>
	private T Show<T>(bool advanced) where T : PaneBase
	{
		return mProgram.OnUi(delegate
		{
			foreach (PaneBase pane in Field<Hashtable>(mProgram.Form, "panes").Values)
			{
				if (pane is T)
				{
					ProgramFixture.Call(mProgram.Form, "SetCurrentPane", pane, advanced);
					return (T)pane;
				}
			}
			throw new InvalidOperationException(typeof(T).Name + " is not shown");
		});
	}

	private void User(Control control, object value)
	{
		SettingsJobTests.User(mProgram, control, value);
	}

	private string Reader(string path)
	{
		return SettingsJobTests.Reader(mProgram, path, 0);
	}

	private static T Field<T>(object owner, string field)
	{
		return ProgramFixture.Get<T>(owner, field);
	}
}
