using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using TD.SandBar;
using Xunit;

/// <summary>
/// The main window with the start options DataManSetupTool hands it (dev-mode-key, all-panes,
/// show-connect), its exit, and the window state it keeps from one start to the next.
/// </summary>
public class ProgramStartTests : IClassFixture<ReaderFixture>
{
	private readonly ReaderFixture mReader;

	public ProgramStartTests(ReaderFixture reader)
	{
		mReader = reader;
	}

	/// <summary>The main window with the options DataManSetupTool hands it, shown on the UI thread.</summary>
	private FormMain Start(string devModeKey, bool allPanes, bool showConnect)
	{
		return mReader.OnUi(delegate
		{
			FormMain form = new FormMain(new DynamicGuiManager(), devModeKey, allPanes, showConnect);
			form.FormClosed += delegate { ProgramFixture.ForgetPanes(); };
			form.Show();
			return form;
		});
	}

	private void Connect(FormMain form)
	{
		ConnectionPane pane = ProgramFixture.Get<ConnectionPane>(form, "connectionPane");
		mReader.WaitFor(delegate { return ProgramFixture.Get<ComboBox>(pane, "comboBoxPacketSize").SelectedItem != null; });
		ProgramFixture.Connect(mReader, form, mReader.Port);
	}

	/// <summary>File > Exit, answering the apply question with this button; returns once Exit has returned.</summary>
	private void Exit(FormMain form, string answer)
	{
		ManualResetEvent returned = new ManualResetEvent(false);
		mReader.OnUi(delegate
		{
			form.BeginInvoke(new MethodInvoker(delegate
			{
				ProgramFixture.Call(form, "menuButtonItemExit_Activate", form, EventArgs.Empty);
				returned.Set();
			}));
		});
		Form box = null;
		mReader.WaitFor(delegate
		{
			foreach (Form open in Application.OpenForms)
			{
				box = open.Visible && open.GetType().Name == "MessageBoxForm" ? open : box;
			}
			return box != null;
		});
		mReader.OnUi(delegate
		{
			foreach (Control button in box.Controls)
			{
				if (button.Text == answer)
				{
					((Button)button).PerformClick();
				}
			}
		});
		Assert.True(returned.WaitOne(20000), "Exit did not return");
	}

	[Fact]
	public void ExitCancelledKeepsTheWindowWorkingAndExitAfterApplyingEndsTheProgram()
	{
		FormMain form = Start("G", false, false);
		Connect(form);
		ManagerBase manager = ProgramFixture.Get<ManagerBase>(form, "mManager");
		string path = "/1D Barcode/Decoder/Codabar/Enabled";
		BooleanParameter codabar = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObjects[path];
		mReader.OnUi(delegate
		{
			// The Setup pane's live image pumps messages, in which the quit of the exit was lost now and then.
			ProgramFixture.Call(form, "SetCurrentPane", ProgramFixture.Get<Hashtable>(form, "panes")[UIResources.GetString("SetupPaneName")], false);
			codabar.Value = !codabar.Value;
		});
		Exit(form, "Cancel");
		// After Cancel the window shows errors again and stays initialised.
		Assert.False(UnhandledExceptionHandler.IgnoreExceptions);
		Assert.True(ProgramFixture.Get<bool>(form, "mInitialized"));

		Exit(form, "Yes");
		Assert.True(mReader.UiLoopEnds(), "the program still runs after Exit");
		UnhandledExceptionHandler.IgnoreExceptions = false;
		DynamicGuiManager reconnected = mReader.Connect(mReader.Port);
		Assert.Equal(codabar.ValueString, reconnected.SetupContainer.MainSetup.ContentDataObjects[path].ValueString);
		mReader.Run(reconnected.GetDisconnectWorker());
	}

	[Fact]
	public void StartOptionsReachTheWindowAndExitAsksToApplyAndKeepsTheWindowState()
	{
		FormMain form = Start("K", true, true);
		Connect(form);
		ManagerBase manager = ProgramFixture.Get<ManagerBase>(form, "mManager");
		bool tasks = mReader.OnUi(delegate { return ProgramFixture.Get<ContainerBar>(form, "containerBarBasicView").Visible; });
		Rectangle bounds = mReader.OnUi(delegate { return form.Bounds; });
		mReader.OnUi(delegate
		{
			Assert.Contains(mReader.Port, form.Text);
			Assert.Equal(PaneManager.GetPanesAll().Length + 1, ProgramFixture.Get<Hashtable>(form, "panes").Count);
			ProgramFixture.Call(form, "FormMain_KeyDown", form, new KeyEventArgs(Keys.K | Keys.Control | Keys.Alt));
			Assert.True(ProgramFixture.Get<MenuBarItem>(form, "menuBarItemCognex").Visible);

			form.Location = new Point(33, 44);
			form.Size = new Size(900, 650);
			ProgramFixture.Call(form, "menuButtonItemTasks_Activate", form, EventArgs.Empty);
			BooleanParameter codabar = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObjects["/1D Barcode/Decoder/Codabar/Enabled"];
			codabar.Value = !codabar.Value;
		});
		Exit(form, "No");
		mReader.WaitFor(delegate { return form.IsDisposed && !manager.Connected; });

		form = Start("G", false, false);
		// The window searches the ports as it starts; its probes must not meet the next reader.
		Assert.True(ProgramFixture.Get<ManualResetEvent>(ProgramFixture.Get<ManagerBase>(form, "mManager"), "mSearchDone").WaitOne(20000));
		mReader.OnUi(delegate
		{
			Assert.Equal(new Point(33, 44), form.Location);
			Assert.Equal(new Size(900, 650), form.Size);
			Assert.Equal(!tasks, ProgramFixture.Get<ContainerBar>(form, "containerBarBasicView").Visible);
			ProgramFixture.Call(form, "menuButtonItemTasks_Activate", form, EventArgs.Empty);
			form.Bounds = bounds;
			form.Close();
		});
		UnhandledExceptionHandler.IgnoreExceptions = false;
	}
}
