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
	private readonly ProgramFixture P;

	public SettingsJobTests(ProgramFixture program)
	{
		P = program;
	}

	[Fact]
	public void SetupPaneWritesEachSetupAndShowsTheReaderAfterReconnect()
	{
		SetupSettingsPane pane = Show<SetupSettingsPane>();
		SetupControlContainer main = F<SetupControlContainer>(pane, "setupContainerControlMain");
		SetupControlContainer second = F<SetupControlContainer>(pane, "setupContainerControl1");
		CameraControlContainer camera = F<CameraControlContainer>(F<SetupStandard>(main, "setupStandard"), "cameraControlContainer");
		LightPipeRadioButtons lightPipe = F<LightPipeRadioButtons>(F<SetupAdvanced>(main, "setupAdvanced"), "lightPipeRadioButtons");
		User(F<CheckBox>(second, "checkBoxEnabled"), true);
		User(F<TextBox>(second, "textBoxSetupName"), "Left");
		User(F<RadioButton>(camera, "radioButtonManual"), true);
		User(F<TrackBar>(camera, "trackBarGain"), 12);
		User(F<RadioButton>(lightPipe, "radioButtonNorthSouth"), true);
		ROIDialog roi = ShowDialog<ROIDialog>(pane);
		User(F<TextBox[]>(F<ROIContainer>(roi, "roiContainerSetup1"), "mTextBoxes")[0], "64");
		CameraControlDialog control = ShowDialog<CameraControlDialog>(pane);
		User(F<RadioButton>(F<CameraControlContainer>(control, "cameraControlContainerSetup1"), "radioButtonManual"), true);
		User(F<TrackBar>(ShowDialog<ImageQualityDialog>(Show<ResultsPane>()), "trackBarImageQuality"), 60);
		Show<SetupSettingsPane>();
		Assert.Equal("true|false|60", Reader("/Setup control/Enabled", 1) + "|" + Reader("/Camera/Auto regulation", 1) + "|" + Reader("/Graphic/Image quality"));
		Assert.Equal("false|12|true|false", Reader("/Camera/Auto regulation") + "|" + Reader("/Camera/IT5k Gain") + "|" + Reader("/Camera/South") + "|" + Reader("/Camera/East"));
		Assert.Equal("64", Reader("/Camera/ROI/Left", 1));

		Reconnect(P.Port);
		Show<SetupSettingsPane>();
		Assert.Equal("2: Left", P.OnUi(delegate { return F<TabPage>(pane, "tabPageSetup1").Text; }));
		Assert.True(P.OnUi(delegate
		{
			return F<CheckBox>(second, "checkBoxEnabled").Checked && F<RadioButton>(camera, "radioButtonManual").Checked
				&& F<TrackBar>(camera, "trackBarGain").Value == 12 && F<RadioButton>(lightPipe, "radioButtonNorthSouth").Checked;
		}));
	}

	[Fact]
	public void ResetToDefaultsOfASetupShowsTheReaderValuesWithoutWritingThemBack()
	{
		SetupSettingsPane pane = Show<SetupSettingsPane>(false);
		SetupControlContainer main = F<SetupControlContainer>(pane, "setupContainerControlMain");
		SetupStandard standard = F<SetupStandard>(main, "setupStandard");
		LightPipeRadioButtons lightPipe = F<LightPipeRadioButtons>(F<SetupAdvanced>(main, "setupAdvanced"), "lightPipeRadioButtons");
		User(F<RadioButton>(lightPipe, "radioButtonEast"), true);
		User(F<TextBox>(main, "textBoxSetupName"), "Front");
		Assert.Equal("false", Reader("/Camera/North"));
		Seen<bool> arrived = new Seen<bool>(P);
		P.OnUi(delegate
		{
			standard.DefaultArrived += delegate { arrived.Set(true); };
			F<TextBox>(main, "textBoxSetupName").Text = "typed, not entered";
			F<Button>(standard, "buttonResetSetup").PerformClick();
		});
		arrived.Wait();
		// The quadrants arrive one by one; the light pipe follows them and writes none back.
		Assert.True(P.OnUi(delegate { return F<RadioButton>(lightPipe, "radioButtonAll").Checked; }));
		Assert.Equal("true|true", Reader("/Camera/North") + "|" + Reader("/Camera/West"));
		Assert.Equal("Front", P.OnUi(delegate { return F<TextBox>(main, "textBoxSetupName").Text; }));
	}

	[Fact]
	public void LightPipeShowsAQuadrantMixWithoutAButtonAndKeepsIt()
	{
		LightPipeRadioButtons lightPipe = F<LightPipeRadioButtons>(F<SetupAdvanced>(F<SetupControlContainer>(Show<SetupSettingsPane>(), "setupContainerControlMain"), "setupAdvanced"), "lightPipeRadioButtons");
		// While the program is not connected, another link leaves north and east on: no button stands for that mix.
		Disconnect();
		DynamicGuiManager other = ((ReaderFixture)P).Connect(P.Port);
		P.OnUi(delegate
		{
			foreach (string side in new string[] { "North", "East", "South", "West" })
			{
				((BooleanParameter)other.SetupContainer.MainSetup.ContentDataObjects["/Camera/" + side]).Value = side == "North" || side == "East";
			}
		});
		Assert.Equal("Completed", P.Run(other.GetGetOneWorker("/Camera/West")));
		Assert.Equal("Completed", P.Run(other.GetDisconnectWorker()));

		P.Connect(P.Port);
		Assert.Equal("true|true|false|false", Reader("/Camera/North") + "|" + Reader("/Camera/East") + "|" + Reader("/Camera/South") + "|" + Reader("/Camera/West"));
		Assert.False(P.OnUi(delegate { return F<RadioButton>(lightPipe, "radioButtonNone").Checked; }));
	}

	[Fact]
	public void SystemSettingsWriteBeepsLedStartupMessageAndShowTheReaderAfterDefaults()
	{
		SystemSettingsPane pane = Show<SystemSettingsPane>();
		User(F<ComboBox>(pane, "comboBoxGoodNumBeeps"), 3);
		User(F<ComboBox>(pane, "comboBoxGoodLEDColor"), 2);
		User(F<TextBox>(pane, "textBoxNoRead"), "NONE");
		StartupMessageDialog startup = ShowDialog<StartupMessageDialog>(pane);
		User(F<CheckBox>(startup, "checkBoxStartup"), true);
		TimeoutsDialog timeouts = ShowDialog<TimeoutsDialog>(pane);
		User(F<TrackBar>(timeouts, "trackBarTimeout"), 30);
		Show<SystemSettingsPane>();
		User(F<CheckBox>(pane, "checkBoxPresentationMode"), true);
		PresentationModeDialog presentation = ShowDialog<PresentationModeDialog>(pane);
		User(F<CheckBox>(presentation, "checkBoxCodeTwice"), true);
		Assert.Equal("3|2|NONE|true|30|true", Reader("/Communication/Interfaces/Output/Good read/Number of beeps") + "|"
			+ Reader("/Communication/Interfaces/Output/Good read/LED color action") + "|" + Reader("/Communication/Protocols/raw/Error code") + "|"
			+ Reader("/Communication/Send startup message") + "|" + Reader("/Power Management/Idle timeout") + "|"
			+ Reader("/Communication/Interfaces/Output/Never read same code twice in a row"));

		Assert.Equal("Completed", P.Run(P.Manager.GetDefaultWorker("")));
		ShowDialog<StartupMessageDialog>(pane);
		Assert.False(P.OnUi(delegate { return F<CheckBox>(startup, "checkBoxStartup").Checked; }));
		Show<SystemSettingsPane>();
		Assert.Equal("1|NOREAD", P.OnUi(delegate { return F<ComboBox>(pane, "comboBoxGoodNumBeeps").Text + "|" + F<TextBox>(pane, "textBoxNoRead").Text; }));
	}

	[Fact]
	public void Device14SetWritesInputsAndTheOutputsOfEachEvent()
	{
		string port;
		Process reader = ReaderFixture.StartReader(out port, "--device-id 14");
		try
		{
			Reconnect(port);
			SystemSettingsPaneForDM100_2 pane = Show<SystemSettingsPaneForDM100_2>();
			SystemSettingsOutput outputs = F<SystemSettingsOutput>(pane, "systemSettingsOutput");
			User(F<CheckBox>(F<SystemSettingsInput>(pane, "systemSettingsInput"), "checkBoxTrainCode"), true);
			P.OnUi(delegate { F<TabControl>(pane, "tabControlIO").SelectedTab = F<TabPage>(pane, "tabPageOutputs"); });
			User(F<CheckBox>(outputs, "checkBoxOut3_NoRead"), true);
			User(F<RadioButton>(outputs, "radioButtonOut3_Closed"), true);
			User(F<TextBox>(outputs, "textBoxOut3_PulseWidth"), "120");
			Assert.Equal("true|1|1|120", Reader("/Communication/Interfaces/Input/Input 1/Train code") + "|"
				+ Reader("/Communication/Interfaces/Output/Bad read/OUT 3") + "|" + Reader("/Communication/Interfaces/Output/Good read/OUT 3 action") + "|"
				+ Reader("/Communication/Interfaces/Output/Good read/Pulse width [ms] out 3"));

			Reconnect(port);
			Assert.True(P.OnUi(delegate
			{
				return F<CheckBox>(outputs, "checkBoxOut3_NoRead").Checked && F<RadioButton>(outputs, "radioButtonOut3_Closed").Checked
					&& F<TextBox>(outputs, "textBoxOut3_PulseWidth").Text == "120";
			}));
		}
		finally
		{
			try
			{
				Reconnect(P.Port);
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
		User(F<ComboBox>(pane, "comboBoxBaud"), 1);
		User(F<ComboBox>(pane, "comboBoxParity"), 2);
		User(F<ComboBox>(pane, "comboBoxDataBits"), 0);
		User(F<ComboBox>(pane, "comboBoxStopBits"), 1);
		User(F<ComboBox>(pane, "comboBoxProtocol"), 1);
		User(F<TextBox>(ShowDialog<SerialProtocolSettingsDialog>(pane), "textBoxNoRead"), "NR");
		User(F<TextBox>(ShowDialog<ProtocolTerminatorDialog>(pane), "textBoxProtocolTerminator"), "#");
		User(F<CheckBox>(ShowDialog<NonprintingCharactersDialog>(pane), "checkBoxUnprintableChars"), true);
		User(F<CheckBox>(ShowDialog<BluetoothDialog>(pane), "checkBoxOfflineBuffering"), true);
		Assert.All(P.OnUi(delegate { return new ArrayList(pane.Dialogs.Values); }).ToArray(), dialog => Assert.True(((PaneDialogBase)dialog).Active));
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
		User(F<ComboBox>(pane, "comboBoxCodeType"), 2);
		DataFormattingSettings settings = F<DataFormattingSettings>(pane, "dataFormattingSettings1DBarcode");
		User(F<CheckBox>(settings, "checkBoxFormattingEnabled"), true);
		User(F<TextBox>(settings, "textBoxLeadingText"), "[");
		User(F<TextBox>(settings, "textBoxTrailingText"), "]");
		User(F<TextBox>(settings, "textBoxData"), "<" + UIResources.GetString("Symbology") + ">:<" + UIResources.GetString("FullString") + ">");
		Assert.Equal("<isym>:<r>", Reader("/1D Barcode/Code parsing/Data formatting"));
		Trigger();
		P.WaitFor(delegate { return F<Button>(settings, "buttonTest").Enabled; });
		P.OnUi(delegate { F<Button>(settings, "buttonTest").PerformClick(); });
		Trigger();
		P.WaitFor(delegate { return F<TextBox>(settings, "textBoxTest").Text.Length > 0; });
		Assert.Equal("[Code 128:SIM-0123456789]", P.OnUi(delegate { return F<TextBox>(settings, "textBoxTest").Text; }));

		// A click in plain text before the first token puts the insertion point at the start.
		P.OnUi(delegate
		{
			TextBox data = F<TextBox>(settings, "textBoxData");
			data.Text = "ID" + data.Text;
			data.Select(1, 0);
			Raise(data, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		});
		Assert.Equal(0, F<int>(settings, "mDataSelectionStart"));
	}

	[Fact]
	public void ResultsLoggingSavesTheImagesOfReadsInAnExistingFolderOnly()
	{
		ResultsLoggingDialog logging = ShowDialog<ResultsLoggingDialog>(Show<SystemSettingsPane>());
		TextBox folderBox = F<TextBox>(logging, "textBoxSaveDecodedImagesPath");
		string folder = Path.Combine(Path.GetTempPath(), "setuptool-logging-" + Guid.NewGuid().ToString("N"));
		User(folderBox, folder);
		Assert.Equal("", P.OnUi(delegate { return folderBox.Text; }));
		Directory.CreateDirectory(folder);
		try
		{
			User(folderBox, folder);
			User(F<CheckBox>(logging, "checkBoxSaveDecodedImagesPrefix"), false);
			User(F<CheckBox>(logging, "checkBoxSaveDecodedImages"), true);
			Trigger();
			Stopwatch watch = Stopwatch.StartNew();
			while (Directory.GetFiles(folder).Length == 0 && watch.ElapsedMilliseconds < 10000)
			{
				Thread.Sleep(100);
			}
			string[] images = Directory.GetFiles(folder);
			Assert.Single(images);
			Assert.Equal(480, System.Drawing.Image.FromFile(images[0]).Width);
		}
		finally
		{
			User(F<CheckBox>(logging, "checkBoxSaveDecodedImages"), false);
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void CodeQualityStaysBehindItsLicence()
	{
		Assert.DoesNotContain(P.OnUi(delegate { return new ArrayList(F<Hashtable>(P.Form, "panes").Values); }).ToArray(), pane => pane is CodeQualitySettingsPane);
		ToolBarVisible(true);
		Form box = null;
		P.WaitFor(delegate { foreach (Form f in Application.OpenForms) { if (f.Modal) { box = f; } } return box != null; });
		Assert.Equal(UIResources.GetString("Unavailable"), P.OnUi(delegate { return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box); }));
		P.OnUi(delegate { box.DialogResult = DialogResult.OK; });
		P.WaitFor(delegate { return !F<TD.SandBar.ToolBar>(P.Form, "toolBarCodeQuality").Visible && !box.Visible; });
	}

	// Sets the tool bar's visibility as the tool bars' menu does; the check runs in its VisibleChanged handler.
	private void ToolBarVisible(bool visible)
	{
		SynchronizationContext ui = P.OnUi(delegate { return SynchronizationContext.Current; });
		ui.Post(delegate { F<TD.SandBar.ToolBar>(P.Form, "toolBarCodeQuality").Visible = visible; }, null);
	}

	private void Trigger()
	{
		P.Run(P.Manager.GetSerialTriggerWorker(TriggerState.On));
		P.Run(P.Manager.GetSerialTriggerWorker(TriggerState.Off));
	}

	// Disconnects (not applying the changes: the reader keeps them until it reboots) and connects to the port.
	private void Reconnect(string port)
	{
		Disconnect();
		P.Connect(port);
	}

	private void Disconnect()
	{
		P.OnUi(delegate
		{
			P.Manager.AnyParameterChanges = false;
			F<ConnectionPane>(P.Form, "connectionPane").buttonConnectDisconnect_Click(this, EventArgs.Empty);
		});
		P.WaitFor(delegate { return !P.Manager.Connected && !P.Manager.Busy && !F<bool>(P.Form, "mInitialized"); });
	}

	/// <summary>The pane of this type as FormMain holds it, made the current pane.</summary>
	private T Show<T>(bool advanced = true) where T : PaneBase
	{
		return P.OnUi(delegate
		{
			foreach (PaneBase pane in F<Hashtable>(P.Form, "panes").Values)
			{
				if (pane is T)
				{
					ProgramFixture.Call(P.Form, "SetCurrentPane", pane, advanced);
					return (T)pane;
				}
			}
			throw new InvalidOperationException(typeof(T).Name + " is not shown for this reader");
		});
	}

	/// <summary>The dialog of this type of the pane, made the current dialog.</summary>
	private T ShowDialog<T>(PaneBase pane) where T : PaneDialogBase
	{
		return P.OnUi(delegate
		{
			foreach (PaneDialogBase dialog in pane.Dialogs.Values)
			{
				if (dialog is T)
				{
					ProgramFixture.Call(P.Form, "SetCurrentDialog", pane, dialog, true);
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
				Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}
			else
			{
				control.Text = (string)value;
				Raise(control, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			}
		});
	}

	private void User(Control control, object value)
	{
		User(P, control, value);
	}

	private static void Raise(Control control, string method, EventArgs e)
	{
		typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
	}

	/// <summary>The value of the parameter as the reader holds it, read again from the reader.</summary>
	internal static string Reader(ProgramFixture fixture, string path, int setup)
	{
		Assert.Equal("Completed", fixture.Run(fixture.Manager.GetGetOneWorker(path)));
		return fixture.OnUi(delegate { return ((SetupTree)fixture.Manager.SetupContainer.AllSetups[setup]).ContentDataObjects[path].ValueString; });
	}

	private string Reader(string path, int setup = 0)
	{
		return Reader(P, path, setup);
	}

	private static T F<T>(object owner, string field)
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
	private readonly AllPanesFixture P;

	public AllPanesSettingsJobTests(AllPanesFixture program)
	{
		P = program;
	}

	[Fact]
	public void LightSettingsWriteIlluminationTriggerAndExposureAndShowTheReaderAfterDefaults()
	{
		LightSettingsPane pane = Show<LightSettingsPane>(false);
		LightSettingsBasic basic = F<LightSettingsBasic>(pane, "lightSettingsBasic");
		User(F<RadioButton>(basic, "radioButtonOff"), true);
		User(F<CheckBox>(basic, "checkBoxAimerEnabled"), false);
		User(F<ComboBox>(basic, "comboBoxTriggerType"), 1);
		User(F<TextBox>(basic, "textBoxBurstLength"), "7");
		User(F<RadioButton>(basic, "radioButtonManual"), true);
		User(F<ComboBox>(basic, "comboBoxExposure"), 5);
		User(F<TrackBar>(basic, "trackBarGain"), 9);
		LightSettingsAdvanced advanced = F<LightSettingsAdvanced>(Show<LightSettingsPane>(true), "lightsettingsAdvanced");
		User(F<TextBox>(advanced, "textBoxTriggerDelay"), "20");
		// A number outside the parameter's range is refused: the box shows the reader's value again, nothing is sent.
		User(F<TextBox>(advanced, "textBoxTriggerDelay"), "99999");
		Assert.Equal("20", P.OnUi(delegate { return F<TextBox>(advanced, "textBoxTriggerDelay").Text; }));
		User(F<TrackBar>(advanced, "trackBarIntens"), 50);
		Assert.Equal("0|0|1|7|false|5|9|20|50", Reader("/Camera/Illumination") + "|" + Reader("/Camera/Target LED") + "|"
			+ Reader("/Communication/Interfaces/Input/Operation mode") + "|" + Reader("/Communication/Interfaces/Input/Visible burst length") + "|"
			+ Reader("/Camera/Auto regulation") + "|" + Reader("/Camera/Exposure [s]") + "|" + Reader("/Camera/Gain") + "|"
			+ Reader("/Communication/Interfaces/Input/Trigger delay [ms]") + "|" + Reader("/Camera/Intensity"));

		Assert.Equal("Completed", P.Run(P.Manager.GetDefaultWorker("")));
		Show<LightSettingsPane>(false);
		Assert.True(P.OnUi(delegate
		{
			return F<RadioButton>(basic, "radioButtonInternal").Checked && F<CheckBox>(basic, "checkBoxAimerEnabled").Checked
				&& F<RadioButton>(basic, "radioButtonAuto").Checked && F<ComboBox>(basic, "comboBoxTriggerType").SelectedIndex == 0;
		}));
	}

	[Fact]
	public void CodeQualityPaneChangesAreRefusedWithoutALicence()
	{
		CodeQualitySettingsPane pane = Show<CodeQualitySettingsPane>(false);
		User(F<ComboBox>(pane, "comboBoxMinPassGrade"), 1);
		Assert.Contains("/Code Quality Settings/Minimum pass grade", (string)Answer(1)[0]);
		Assert.Equal("2", Reader("/Code Quality Settings/Minimum pass grade"));
	}

	[Fact]
	public void CalibrationIsRefusedWithoutALicenceAndEndsWhenTheUserCancels()
	{
		CodeQualitySettingsPane pane = Show<CodeQualitySettingsPane>(false);
		// Switching code quality on is refused; the pane, which then takes it for on and uncalibrated, may ask
		// whether to calibrate (answered No).
		CheckBox enabled = F<CheckBox>(pane, "checkBoxCodeQualityEnabled");
		bool asks = P.OnUi(delegate { return !enabled.Checked && !F<bool>(pane, "alreadyWarnedUncalibrated"); });
		User(enabled, true);
		ArrayList texts = Answer(asks ? 2 : 1);
		Assert.Contains(texts.ToArray(), text => ((string)text).Contains("/Code Quality Settings/Enabled"));
		P.OnUi(delegate { F<Button>(pane, "buttonCalibrate").PerformClick(); });
		Assert.Contains("/Code Quality Settings/Code Quality Mode", (string)Answer(1)[0]);
		CalibrationDialog dialog = null;
		P.WaitFor(delegate { return (dialog = Open<CalibrationDialog>(true)) != null; });

		// A read carries no code quality data: the dialog waits until the user cancels.
		JobSteps.Read(P, delegate
		{
			ProgramFixture.Call(dialog, "CalibrationDialog_KeyDown", dialog, new KeyEventArgs(Keys.Control | Keys.T));
			ProgramFixture.Call(dialog, "CalibrationDialog_KeyUp", dialog, new KeyEventArgs(Keys.T));
		});
		Assert.NotNull(Open<CalibrationDialog>());
		P.OnUi(delegate { F<Button>(dialog, "buttonClose").PerformClick(); });
		P.WaitFor(delegate { return Open<CalibrationDialog>() == null && F<object>(pane, "calDialog") == null; });
		Assert.Equal("|false|2", Reader("/Code Quality Settings/Calibration date") + "|" + Reader("/Code Quality Settings/Enabled") + "|"
			+ Reader("/Code Quality Settings/Code Quality Mode"));
	}

	// Closes the next message boxes the program shows, a question answered No; returns their texts.
	private ArrayList Answer(int count)
	{
		ArrayList texts = new ArrayList();
		while (texts.Count < count)
		{
			Form box = null;
			P.WaitFor(delegate { return (box = Open<Form>(true, "MessageBoxForm")) != null; });
			texts.Add(P.OnUi(delegate
			{
				box.DialogResult = DialogResult.No;
				return F<string>(box, "msgbox_text");
			}));
			P.WaitFor(delegate { return Open<Form>(true, "MessageBoxForm") != box; });
		}
		return texts;
	}

	private T Open<T>(bool modal = false, string type = null) where T : Form
	{
		return P.OnUi(delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form is T && (form.Modal || !modal) && (type == null || form.GetType().Name == type))
				{
					return (T)form;
				}
			}
			return null;
		});
	}

	private T Show<T>(bool advanced) where T : PaneBase
	{
		return P.OnUi(delegate
		{
			foreach (PaneBase pane in F<Hashtable>(P.Form, "panes").Values)
			{
				if (pane is T)
				{
					ProgramFixture.Call(P.Form, "SetCurrentPane", pane, advanced);
					return (T)pane;
				}
			}
			throw new InvalidOperationException(typeof(T).Name + " is not shown");
		});
	}

	private void User(Control control, object value)
	{
		SettingsJobTests.User(P, control, value);
	}

	private string Reader(string path)
	{
		return SettingsJobTests.Reader(P, path, 0);
	}

	private static T F<T>(object owner, string field)
	{
		return ProgramFixture.Get<T>(owner, field);
	}
}
