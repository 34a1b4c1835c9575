using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Xunit;
using static JobSteps;

/// <summary>
/// The Connection pane and the live trigger, run through FormMain as the user runs them.
/// </summary>
public class ConnectionJobTests : IClassFixture<ProgramFixture>
{
	private readonly ProgramFixture mProgram;
	private readonly ConnectionPane mPane;

	public ConnectionJobTests(ProgramFixture program)
	{
		mProgram = program;
		mPane = ProgramFixture.Get<ConnectionPane>(program.Form, "connectionPane");
		if (!mProgram.OnUi(delegate { return mProgram.Manager.Connected; }))
		{
			mProgram.Connect();
		}
	}

	[Fact]
	public void EachTypeAndPacketSizeConnectsAndTheStoredChoiceComesBack()
	{
		ArrayList types = ProgramFixture.Get<ArrayList>(mPane, "possibleConnParamsRB");
		ComboBox sizes = ProgramFixture.Get<ComboBox>(mPane, "comboBoxPacketSize");
		Assert.Equal(new object[] { 2048, 1024, 512, 256, 128, 64 }, mProgram.OnUi(delegate { return new ArrayList(sizes.Items).ToArray(); }));
		for (int i = 0; i < 6; i++)
		{
			Disconnect();
			mProgram.OnUi(delegate
			{
				((RadioButton)types[i % 3]).Checked = true;
				sizes.SelectedIndex = i;
			});
			mProgram.Connect();
			ConnectionParameters used = mProgram.Manager.ConnectionParameters;
			Assert.Equal((int)mProgram.OnUi(delegate { return sizes.Items[i]; }), used.PacketSize);
			Assert.Equal(i % 3 == 0, used.FixedSpeed);
			Assert.Equal(i % 3 == 2, used.SerialConnectionToDm7xxx);
		}

		// The last connect stored serial connection, 64 bytes and the port; loading puts them back.
		ComboBox ports = ProgramFixture.Get<ComboBox>(mPane, "comboBoxComPort");
		mProgram.OnUi(delegate
		{
			ports.SelectedIndex = ports.Items.Add("ttyOther");
			((RadioButton)types[1]).Checked = true;
			sizes.SelectedIndex = 3;
			mPane.LoadStoredConnectionParameters();
			Assert.Equal(mProgram.Port, ports.Text.Split(' ')[0]);
			Assert.True(((RadioButton)types[2]).Checked);
			Assert.Equal(64, sizes.SelectedItem);

			((RadioButton)types[1]).Checked = true;
			sizes.SelectedIndex = 3;
			mPane.SaveConnectionParameters();
		});
	}

	[Fact]
	public void ScanFindsTheReaderAndAConnectIsCancelledOrFailsWithoutAPort()
	{
		Disconnect();
		ComboBox ports = ProgramFixture.Get<ComboBox>(mPane, "comboBoxComPort");
		Button scan = ProgramFixture.Get<Button>(mPane, "buttonRefreshPorts");
		mProgram.OnUi(delegate { Call(mPane, "buttonRefreshPorts_Click", scan, EventArgs.Empty); });
		mProgram.WaitFor(delegate { return scan.Enabled; });
		Assert.Contains(mProgram.Port + " Simulated_Reader", mProgram.OnUi(delegate { return new ArrayList(ports.Items); }).ToArray());

		// Connect, then Cancel at once.
		mProgram.OnUi(delegate
		{
			ports.SelectedItem = mProgram.Port + " Simulated_Reader";
			mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty);
			mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty);
		});
		mProgram.WaitFor(delegate { return mPane.IsDisconnected(); });
		Assert.False(mProgram.Manager.Connected);
		Assert.Equal(UIResources.GetString("FormMainDisconnected"), mProgram.OnUi(delegate { return ProgramFixture.Get<StatusBarPanel>(mProgram.Form, "statusBarPanelStatus").Text; }));

		// A port where no reader answers: Cancel while the connect waits ends it; left alone, the connect fails.
		string dead = "/dev/noreader" + Guid.NewGuid().ToString("N");
		System.Diagnostics.Process socat = ReaderFixture.Start("socat", "pty,raw,echo=0,link=" + dead + " pty,raw,echo=0");
		try
		{
			mProgram.WaitFor(delegate { return File.Exists(dead); });
			mProgram.OnUi(delegate
			{
				ports.SelectedIndex = ports.Items.Add(dead.Substring("/dev/".Length));
				mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty);
			});
			Thread.Sleep(300);
			mProgram.OnUi(delegate { mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty); });
			mProgram.WaitFor(delegate { return mPane.IsDisconnected(); });
			mProgram.OnUi(delegate { mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty); });
			Assert.Equal(UIResources.GetString("ConnectFailedCaption"), CloseMessageBox(mProgram, DialogResult.OK));
			mProgram.WaitFor(delegate { return mPane.IsDisconnected(); });
			Assert.False(mProgram.Manager.Connected);
		}
		finally
		{
			ReaderFixture.Stop(socat);
		}

		// No port found: the connect fails and the pane is ready again.
		mProgram.OnUi(delegate
		{
			ports.Items.Clear();
			mPane.ShowMessageBoxes = false;
			mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty);
		});
		mProgram.WaitFor(delegate { return mPane.IsDisconnected(); });
		mProgram.OnUi(delegate { mPane.ShowMessageBoxes = true; });
		Assert.False(mProgram.Manager.Connected);
		mProgram.Connect();
	}

	[Fact]
	public void DisconnectAsksToApplyAndALostReaderKeepsOnlyWhatWasApplied()
	{
		const string path = "/Data Matrix/Data Validation/Expected EID";
		// Yes: the change is applied on the reader, then the link closes.
		Change(mProgram, path, "applied");
		Assert.Equal(UIResources.GetString("MessageBoxApplySettingsCaption"), ClickDisconnectAndAnswer(DialogResult.Yes));
		WaitDisconnected();
		mProgram.Connect();

		// Cancel stays connected with the change pending; No disconnects without applying it (the
		// reader holds it until it restarts).
		Change(mProgram, path, "dropped");
		Assert.True(mProgram.OnUi(delegate { return mProgram.Manager.AnyParameterChanges; }));
		ClickDisconnectAndAnswer(DialogResult.Cancel);
		Assert.True(mProgram.OnUi(delegate { return mProgram.Manager.Connected && mProgram.Manager.AnyParameterChanges; }));
		ClickDisconnectAndAnswer(DialogResult.No);
		WaitDisconnected();
		mProgram.Connect();
		Assert.Equal("dropped", Values(mProgram, path)[0]);

		// The reader goes away (a firmware upload reboots it with its applied values): the message,
		// then the Connection pane.
		string firmware = Path.GetTempFileName();
		mProgram.OnUi(delegate { mProgram.Manager.GetFirmwareUpdateWorker(firmware).StartWorker(); });
		Assert.Equal(UIResources.GetString("ConnectionLostCaption"), CloseMessageBox(mProgram, DialogResult.OK));
		WaitDisconnected();
		Assert.Same(mPane, mProgram.OnUi(delegate { return ProgramFixture.Get<PaneBase>(mProgram.Form, "currentPane"); }));
		// A reader that stops (its cable pulled, say): the same message.
		string port;
		System.Diagnostics.Process reader = ReaderFixture.StartReader(out port);
		try
		{
			mProgram.Connect(port);
		}
		finally
		{
			ReaderFixture.Stop(reader);
		}
		Assert.Equal(UIResources.GetString("ConnectionLostCaption"), CloseMessageBox(mProgram, DialogResult.OK));
		WaitDisconnected();
		// The PC sleeps, and wakes with the reader unplugged: the reconnect fails and the program goes on.
		reader = ReaderFixture.StartReader(out port);
		mProgram.Connect(port);
		mProgram.OnUi(delegate { ProgramFixture.Call(mProgram.Form, "SystemEvents_PowerModeChanged", null, new PowerModeChangedEventArgs(PowerModes.Suspend)); });
		WaitDisconnected();
		ReaderFixture.Stop(reader);
		mProgram.Form.BeginInvoke((MethodInvoker)delegate { ProgramFixture.Call(mProgram.Form, "SystemEvents_PowerModeChanged", null, new PowerModeChangedEventArgs(PowerModes.Resume)); });
		Assert.Equal(UIResources.GetString("ConnectFailedCaption"), CloseMessageBox(mProgram, DialogResult.OK));
		mProgram.WaitFor(delegate { return !ProgramFixture.Get<bool>(mProgram.Form, "mSuspend"); });
		File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "tmp.cfg"));
		File.Delete(firmware);
		Thread.Sleep(2500);
		mProgram.Connect();
		Assert.Equal("applied", Values(mProgram, path)[0]);
		Change(mProgram, path, "");
		mProgram.Run(mProgram.Manager.GetApplyWorker());
		mProgram.OnUi(delegate { mProgram.Manager.AnyParameterChanges = false; });
	}

	[Fact]
	public void CtrlTToolbarAndF11ReadTheCodeWithItsImageAndANoReadShowsAsSuch()
	{
		ResultsPane results = Show<ResultsPane>(mProgram, "ResultsPaneName");
		PictureBox picture = ProgramFixture.Get<Viewer>(results, "viewer").PictureBox;
		Action[] triggers = new Action[]
		{
			delegate
			{
				Call(mProgram.Form, "FormMain_KeyDown", mProgram.Form, new KeyEventArgs(Keys.Control | Keys.T));
				Call(mProgram.Form, "FormMain_KeyUp", mProgram.Form, new KeyEventArgs(Keys.T));
			},
			delegate
			{
				Control toolBar = ProgramFixture.Get<Control>(mProgram.Form, "toolBarFile");
				Call(mProgram.Form, "toolBarFile_MouseDown", toolBar, new MouseEventArgs(MouseButtons.Left, 1, 41, 13, 0));
				// Released outside the button, the press still ends the trigger and its learn timer.
				Call(mProgram.Form, "toolBarFile_MouseUp", toolBar, new MouseEventArgs(MouseButtons.Left, 1, 41, 40, 0));
				Assert.False(ProgramFixture.Get<bool>(mProgram.Form, "currentTriggerState"));
				Assert.False(ProgramFixture.Get<System.Windows.Forms.Timer>(mProgram.Form, "timerLearnTrigger").Enabled);
			},
			delegate
			{
				Call(mProgram.Form, "menuButtonItemTriggerOn_Activate", mProgram.Form, EventArgs.Empty);
				Call(mProgram.Form, "menuButtonItemTriggerOff_Activate", mProgram.Form, EventArgs.Empty);
			},
		};
		foreach (Action trigger in triggers)
		{
			mProgram.OnUi(delegate { picture.Image = null; });
			DataManReadResult read = Read(mProgram, trigger);
			Assert.Equal("SIM-0123456789", read.CodeString);
			mProgram.WaitFor(delegate { return picture.Image != null; });
			mProgram.OnUi(delegate
			{
				Assert.Equal("SIM-0123456789", ProgramFixture.Get<Label>(results, "labelCode").Text);
				Assert.Equal(UIResources.GetString("StatusBarHeadingReadCode") + " SIM-0123456789", ProgramFixture.Get<string>(mProgram.Form, "mCodeStringOrig"));
				Assert.EndsWith(read.TimeStamp.ToLongTimeString(), ProgramFixture.Get<StatusBarPanel>(mProgram.Form, "statusBarPanelArrival").Text);
				Assert.Equal("Setup 1", ProgramFixture.Get<StatusBarPanel>(mProgram.Form, "statusBarPanelSetup").Text);
			});
		}

		// "Transfer and display image" is the user's to set in burst mode: off, the code comes without
		// its image; on, with it.
		CheckBox transfer = ProgramFixture.Get<CheckBox>(results, "checkBoxTransferImage");
		mProgram.OnUi(delegate
		{
			Parameter(mProgram, "/Communication/Interfaces/Input/Operation mode").SetValueString("1", false);
			Assert.True(transfer.Enabled);
			transfer.Checked = false;
		});
		Read(mProgram, triggers[0]);
		Thread.Sleep(500);
		Assert.Null(mProgram.OnUi(delegate { return picture.Image; }));
		mProgram.OnUi(delegate { transfer.Checked = true; });
		Read(mProgram, triggers[0]);
		mProgram.WaitFor(delegate { return picture.Image != null; });

		// A no-read: the history gets it with an empty code; the status bar keeps the last code.
		mProgram.OnUi(delegate
		{
			Parameter(mProgram, "/Communication/Interfaces/Input/Operation mode").SetValueString("0", false);
			Parameter(mProgram, "/1D Barcode/Decoder/Code 128/Enabled").SetValueString("false", false);
		});
		DataManReadResult noRead = Read(mProgram, triggers[0]);
		mProgram.OnUi(delegate
		{
			Parameter(mProgram, "/1D Barcode/Decoder/Code 128/Enabled").SetValueString("true", false);
			mProgram.Manager.AnyParameterChanges = false;
		});
		Assert.Equal(DataManResultAvailability.Failed, noRead.GeneralStatus);
		Assert.Equal("", mProgram.OnUi(delegate { return ProgramFixture.Get<Label>(results, "labelCode").Text; }));
		Assert.Equal(UIResources.GetString("StatusBarHeadingReadCode") + " SIM-0123456789", mProgram.OnUi(delegate { return ProgramFixture.Get<string>(mProgram.Form, "mCodeStringOrig"); }));
	}

	private void Disconnect()
	{
		if (mProgram.OnUi(delegate { return mProgram.Manager.Connected; }))
		{
			mProgram.OnUi(delegate { mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty); });
			WaitDisconnected();
		}
	}

	private void WaitDisconnected()
	{
		mProgram.WaitFor(delegate { return !mProgram.Manager.Connected && mPane.IsDisconnected() && !ProgramFixture.Get<bool>(mProgram.Form, "mInitialized"); });
	}

	/// <summary>Clicks Disconnect (it asks in a message box) and answers; returns the box's caption.</summary>
	private string ClickDisconnectAndAnswer(DialogResult answer)
	{
		mProgram.Form.BeginInvoke((MethodInvoker)delegate { mPane.buttonConnectDisconnect_Click(this, EventArgs.Empty); });
		return CloseMessageBox(mProgram, answer);
	}
}

/// <summary>
/// Steps the job tests take through the program as FormMain joins its parts.
/// </summary>
public static class JobSteps
{
	/// <summary>Shows a pane (by its menu name key) as a click in the task tree does.</summary>
	public static T Show<T>(ProgramFixture program, string nameKey) where T : PaneBase
	{
		T pane = (T)program.OnUi(delegate { return ProgramFixture.Get<Hashtable>(program.Form, "panes")[UIResources.GetString(nameKey)]; });
		program.OnUi(delegate { Call(program.Form, "SetCurrentPane", pane, false); });
		return pane;
	}

	/// <summary>Triggers as the action does (on the UI thread) and returns the read FormMain got.</summary>
	public static DataManReadResult Read(ProgramFixture program, Action trigger)
	{
		object before = program.OnUi(delegate { return ProgramFixture.Get<object>(program.Form, "lastGoodBadCodeReadResult"); });
		program.OnUi(trigger);
		program.WaitFor(delegate { return ProgramFixture.Get<object>(program.Form, "lastGoodBadCodeReadResult") != before; });
		return program.OnUi(delegate { return ProgramFixture.Get<DataManReadResult>(program.Form, "lastGoodBadCodeReadResult"); });
	}

	/// <summary>A read from the developer menu's Trigger On (F11) and Trigger Off (F12).</summary>
	public static DataManReadResult F11(ProgramFixture program)
	{
		return Read(program, delegate
		{
			Call(program.Form, "menuButtonItemTriggerOn_Activate", program.Form, EventArgs.Empty);
			Call(program.Form, "menuButtonItemTriggerOff_Activate", program.Form, EventArgs.Empty);
		});
	}

	public static ContentParameter Parameter(ProgramFixture program, string path)
	{
		return program.Manager.SetupContainer.MainSetup.ContentDataObjects[path];
	}

	/// <summary>Changes a parameter as a pane does (the manager sends it and counts the change).</summary>
	public static void Change(ProgramFixture program, string path, string value)
	{
		program.OnUi(delegate { Parameter(program, path).SetValueString(value, false); });
		program.WaitFor(delegate { return !program.Manager.Busy; });
	}

	/// <summary>The values the reader holds now for a path, main setup first (read back from it).</summary>
	public static string[] Values(ProgramFixture program, string path)
	{
		Assert.Equal("Completed", program.Run(program.Manager.GetGetOneWorker(path)));
		return program.OnUi(delegate
		{
			ArrayList values = new ArrayList();
			foreach (SetupTree setup in program.Manager.SetupContainer.AllSetups)
			{
				values.Add(setup.ContentDataObjects[path].ValueString);
			}
			return (string[])values.ToArray(typeof(string));
		});
	}

	/// <summary>Waits for the program's message box, answers it and returns its caption.</summary>
	public static string CloseMessageBox(ProgramFixture program, DialogResult answer)
	{
		Form box = null;
		program.WaitFor(delegate
		{
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				if (form.GetType().Name == "MessageBoxForm")
				{
					box = form;
				}
			}
			return box != null;
		});
		return program.OnUi(delegate
		{
			box.DialogResult = answer;
			return box.Text;
		});
	}

	public static void Call(object owner, string method, params object[] arguments)
	{
		ProgramFixture.Call(owner, method, arguments);
	}
}
