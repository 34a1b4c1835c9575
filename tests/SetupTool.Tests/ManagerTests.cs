using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Xunit;

/// <summary>
/// The simulated reader (stubs/start-reader.sh), started once, and a thread with a WinForms message
/// loop on which the tests use the manager, as the program's UI thread does.
/// </summary>
public class ReaderFixture : IDisposable
{
	public readonly string Port;
	private readonly Process mReader;
	// One UI thread for the whole test run: Mono's Windows Forms serves a single message-loop thread well.
	private static Thread mUi;
	private static SynchronizationContext mContext;
	private static Exception mUiError;

	public ReaderFixture() : this("")
	{
	}

	/// <summary>Starts the simulated reader with these options (e.g. "--device-id 14").</summary>
	protected ReaderFixture(string readerOptions)
	{
		if (mUi == null)
		{
			mUi = new Thread(delegate()
			{
				try
				{
					SynchronizationContext context = new WindowsFormsSynchronizationContext();
					SynchronizationContext.SetSynchronizationContext(context);
					mContext = context;
					Application.Run();
				}
				catch (Exception ex)
				{
					// The test host drops exceptions of other threads: the waiting fixtures report it.
					mUiError = ex;
				}
			});
			mUi.SetApartmentState(ApartmentState.STA);
			mUi.IsBackground = true;
			mUi.Start();
		}
		while (mContext == null)
		{
			if (mUiError != null)
			{
				throw new InvalidOperationException("the UI thread ended", mUiError);
			}
			Thread.Sleep(10);
		}
		mReader = Start("bash", Root + "/stubs/start-reader.sh " + readerOptions);
		try
		{
			Port = mReader.StandardOutput.ReadLine().Substring("/dev/".Length);
			Run(Connect(Port).GetDisconnectWorker());
		}
		catch (Exception)
		{
			Dispose();
			throw;
		}
	}

	public void Dispose()
	{
		Stop(mReader);
	}

	private static string Root
	{
		get
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs/start-reader.sh")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			if (!File.Exists(dir + "/stubs/ReaderSimulator/bin/Debug/net48/ReaderSimulator.exe"))
			{
				Start("dotnet", "build " + dir + "/stubs/ReaderSimulator/ReaderSimulator.csproj").WaitForExit();
			}
			return dir;
		}
	}

	/// <summary>Starts a process; its output past the first line is dropped.</summary>
	public static Process Start(string file, string arguments)
	{
		ProcessStartInfo info = new ProcessStartInfo(file, arguments);
		info.UseShellExecute = false;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		Process process = Process.Start(info);
		process.ErrorDataReceived += delegate { };
		process.BeginErrorReadLine();
		return process;
	}

	/// <summary>Starts a second simulated reader with these options; returns its port.</summary>
	public static Process StartReader(out string port, string readerOptions = "")
	{
		Process reader = Start("bash", Root + "/stubs/start-reader.sh " + readerOptions);
		port = reader.StandardOutput.ReadLine().Substring("/dev/".Length);
		return reader;
	}

	/// <summary>Stops a process started here (SIGTERM, so the script stops socat and the simulator).</summary>
	public static void Stop(Process process)
	{
		Process.Start("kill", "-TERM " + process.Id).WaitForExit();
		process.WaitForExit(5000);
	}

	/// <summary>Waits until the condition, read on the UI thread, holds.</summary>
	public void WaitFor(Func<bool> condition, int milliseconds = 20000)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!OnUi(condition))
		{
			Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting");
			Thread.Sleep(50);
		}
	}

	public T OnUi<T>(Func<T> function)
	{
		T result = default(T);
		Exception error = null;
		mContext.Send(delegate
		{
			try
			{
				result = function();
			}
			catch (Exception ex)
			{
				error = ex;
			}
		}, null);
		if (error != null)
		{
			throw error;
		}
		return result;
	}

	public void OnUi(Action action)
	{
		OnUi<bool>(delegate { action(); return true; });
	}

	/// <summary>
	/// Starts a worker on the UI thread; returns "Completed", "Cancelled" or the Failed message.
	/// </summary>
	public string Run(ManagerBase.WorkerBase worker, Action whileRunning = null)
	{
		Seen<string> outcome = new Seen<string>(this);
		OnUi(delegate
		{
			worker.Completed += delegate { outcome.Set("Completed"); };
			worker.Cancelled += delegate { outcome.Set("Cancelled"); };
			worker.Failed += delegate(object sender, TaskMessageArgs e) { outcome.Set(e.Message); };
			worker.StartWorker();
		});
		if (whileRunning != null)
		{
			whileRunning();
		}
		return outcome.Wait();
	}

	/// <summary>A manager connected to the port (retried while the reader reboots).</summary>
	public DynamicGuiManager Connect(string port)
	{
		DynamicGuiManager manager = OnUi(delegate { return new DynamicGuiManager(); });
		for (int i = 0; ; i++)
		{
			string outcome = Run(manager.GetConnectAndDownloadWorker(Parameters(port)));
			if (outcome == "Completed" || i == 10)
			{
				Assert.Equal("Completed", outcome);
				return manager;
			}
			Thread.Sleep(500);
		}
	}

	public static ConnectionParameters Parameters(string port)
	{
		ConnectionParameters parameters = new ConnectionParameters();
		parameters.PortName = port;
		parameters.PacketSize = 256;
		return parameters;
	}

	public bool IsUiThread
	{
		get { return Thread.CurrentThread == mUi; }
	}
}

/// <summary>
/// The first value an event brought; it must come on the UI thread.
/// </summary>
public class Seen<T>
{
	private readonly ReaderFixture mFixture;
	private readonly ManualResetEvent mEvent = new ManualResetEvent(false);
	private T mValue;
	private bool mOnUiThread;

	public Seen(ReaderFixture fixture)
	{
		mFixture = fixture;
	}

	public void Set(T value)
	{
		if (!mEvent.WaitOne(0))
		{
			mValue = value;
			mOnUiThread = mFixture.IsUiThread;
			mEvent.Set();
		}
	}

	public T Wait()
	{
		Assert.True(mEvent.WaitOne(20000), "the event did not come");
		Assert.True(mOnUiThread, "the event came on another thread than the UI thread");
		return mValue;
	}

	public void Reset()
	{
		mEvent.Reset();
	}
}

public class ManagerTests : IClassFixture<ReaderFixture>, IDisposable
{
	private readonly ReaderFixture mReader;
	private DynamicGuiManager mManager;

	public ManagerTests(ReaderFixture reader)
	{
		mReader = reader;
	}

	public void Dispose()
	{
		if (mManager != null && mManager.Connected)
		{
			mReader.Run(mManager.GetDisconnectWorker());
		}
	}

	private DynamicGuiManager Connect()
	{
		return mManager = mReader.Connect(mReader.Port);
	}

	private IntegerParameter Gain
	{
		get { return (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects["/Camera/Gain"]; }
	}

	/// <summary>A port with a pseudo-terminal behind it but no reader.</summary>
	private static Process DeadPort(out string port)
	{
		port = Path.Combine(Path.GetTempPath(), "noreader" + Guid.NewGuid().ToString("N"));
		Process socat = ReaderFixture.Start("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0");
		while (!File.Exists(port))
		{
			Thread.Sleep(20);
		}
		return socat;
	}

	[Fact]
	public void ConnectDownloadsTheSetupsAndDisconnectDropsThem()
	{
		DynamicGuiManager m = mReader.OnUi(delegate { return new DynamicGuiManager(); });
		Seen<SetupContainer> arrived = new Seen<SetupContainer>(mReader);
		m.SetupsArrived += delegate(SetupEventArgs e) { arrived.Set(e.SetupContainer); };
		mManager = m;

		Assert.Equal("Completed", mReader.Run(m.GetConnectAndDownloadWorker(ReaderFixture.Parameters(mReader.Port))));
		Assert.Same(m.SetupContainer, arrived.Wait());
		Assert.Equal("13", m.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString);
		Assert.Equal(4, m.SetupContainer.AllSetups.Count);

		Assert.Equal("Completed", mReader.Run(m.GetDisconnectWorker()));
		Assert.False(m.Connected);
		Assert.Null(mReader.OnUi(delegate { return m.SetupContainer; }));
	}

	[Fact]
	public void ApplySendsTheKeptChangesAndGetAllShowsThem()
	{
		DynamicGuiManager m = Connect();
		mReader.OnUi(delegate
		{
			m.AutoTransmitParameterChanges = false;
			Gain.Value = 7;
			m.AutoTransmitParameterChanges = true;
		});
		Assert.True(m.AnyParameterChanges);
		Assert.Equal("Completed", mReader.Run(m.GetApplyWorker()));

		mReader.OnUi(delegate { Gain.SetValueString("9", true); });
		Assert.Equal("Completed", mReader.Run(m.GetGetAllWorker()));
		Assert.Equal(7, Gain.Value);
	}

	[Fact]
	public void DefaultSetsTheValuesBack()
	{
		DynamicGuiManager m = Connect();
		mReader.OnUi(delegate { Gain.Value = 12; });
		Assert.Equal("Completed", mReader.Run(m.GetDefaultWorker(string.Empty)));
		Assert.Equal(5, Gain.Value);
	}

	[Fact]
	public void ConfigurationFileRestoresTheSavedValues()
	{
		DynamicGuiManager m = Connect();
		string file = Path.GetTempFileName();
		mReader.OnUi(delegate { Gain.Value = 11; });
		Assert.Equal("Completed", mReader.Run(m.GetSaveConfigWorker(file, false)));
		mReader.OnUi(delegate { Gain.Value = 3; });

		Assert.Equal("Completed", mReader.Run(m.GetOpenConfigWorker(file)));
		Assert.Equal(11, Gain.Value);
		File.Delete(file);
	}

	[Fact]
	public void TriggerGivesACodeRead()
	{
		DynamicGuiManager m = Connect();
		Seen<DataManReadResult> read = new Seen<DataManReadResult>(mReader);
		m.CodeReadArrived += delegate(object sender, Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeReadEventArgs e) { read.Set(e.Result); };

		Assert.Equal("Completed", mReader.Run(m.GetSerialTriggerWorker(TriggerState.On)));
		DataManReadResult result = read.Wait();
		Assert.Equal(DataManResultAvailability.Good, result.GeneralStatus);
		Assert.Equal("Code 128", result.Symbology);
		Assert.NotEqual("", result.CodeString);
		Assert.Equal("Completed", mReader.Run(m.GetSerialTriggerWorker(TriggerState.Off)));
	}

	[Fact]
	public void SnapshotUploadedAsImageGivesItsCodeAndANoReadOnceItsSymbologyIsOff()
	{
		DynamicGuiManager m = Connect();
		Seen<Snapshot> snapshot = new Seen<Snapshot>(mReader);
		m.SnapshotArrived += delegate(object sender, Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotEventArgs e) { snapshot.Set(e.Snapshot); };
		Assert.Equal("Completed", mReader.Run(m.GetSnapshotWorker()));
		string file = Path.GetTempFileName();
		snapshot.Wait().SnapshotImage.Save(file, System.Drawing.Imaging.ImageFormat.Png);

		Seen<DataManReadResult> read = new Seen<DataManReadResult>(mReader);
		m.CodeReadArrived += delegate(object sender, Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeReadEventArgs e) { read.Set(e.Result); };
		Assert.Equal("Completed", mReader.Run(m.GetImageUploadWorker(file)));
		Assert.Equal(DataManResultAvailability.Good, read.Wait().GeneralStatus);

		BooleanParameter code128 = (BooleanParameter)m.SetupContainer.MainSetup.ContentDataObjects["/1D Barcode/Decoder/Code 128/Enabled"];
		mReader.OnUi(delegate { code128.Value = false; });
		read.Reset();
		Assert.Equal("Completed", mReader.Run(m.GetImageUploadWorker(file)));
		Assert.Equal(DataManResultAvailability.Failed, read.Wait().GeneralStatus);
		mReader.OnUi(delegate { code128.Value = true; });
		File.Delete(file);
	}

	[Fact]
	public void FirmwareUploadRebootsTheReaderAndItCanBeConnectedAgain()
	{
		DynamicGuiManager m = Connect();
		Seen<bool> lost = new Seen<bool>(mReader);
		m.ConnectionLost += delegate { lost.Set(true); };
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, new byte[3000]);
		ManagerBase.FirmwareUpdateWorker worker = m.GetFirmwareUpdateWorker(file);
		int percent = 0;
		worker.ProgressChanged += delegate(object sender, TaskProgressArgs e) { percent = e.Value; };

		Assert.Equal("Completed", mReader.Run(worker));
		Assert.Equal(100, percent);
		Assert.True(lost.Wait());
		Assert.False(m.Connected);
		mManager = mReader.Connect(mReader.Port);
		File.Delete(file);
	}

	[Fact]
	public void LicenceUploadIsRefused()
	{
		DynamicGuiManager m = Connect();
		Assert.Contains("licence", mReader.Run(m.GetLicenseBitUploadWorker("ABCD-1234")));
		Assert.True(m.Connected);
	}

	[Fact]
	public void ProcessMonitorReportsItsState()
	{
		DynamicGuiManager m = Connect();
		Seen<bool> state = new Seen<bool>(mReader);
		m.ProcessMonitorStateChanged += delegate(object sender, BooleanEventArgs e) { state.Set(e.Value); };
		Assert.Equal("Completed", mReader.Run(m.GetProcessMonitorWorker(true)));
		Assert.True(state.Wait());
		Assert.Equal("Completed", mReader.Run(m.GetProcessMonitorWorker(false)));
	}

	[Fact]
	public void PortSearchFindsTheReader()
	{
		DynamicGuiManager m = mReader.OnUi(delegate { return new DynamicGuiManager(); });
		Seen<bool> finished = new Seen<bool>(mReader);
		m.ComPortSearchingFinished += delegate { finished.Set(true); };
		mReader.OnUi(delegate { m.SearchAvailableComPorts(true); });
		finished.Wait();
		Assert.Contains(m.AvailalbeComPorts.Cast<ComPortScanResult>(), p => p.Port.StartsWith(mReader.Port + " "));
	}

	[Fact]
	public void ConnectFailsWhenNoReaderAnswers()
	{
		string port;
		Process socat = DeadPort(out port);
		DynamicGuiManager m = mReader.OnUi(delegate { return new DynamicGuiManager(); });
		Assert.Contains("No reader answered", mReader.Run(m.GetConnectAndDownloadWorker(ReaderFixture.Parameters(port))));
		Assert.False(m.Connected);
		ReaderFixture.Stop(socat);
	}

	[Fact]
	public void ConnectCanBeCancelled()
	{
		string port;
		Process socat = DeadPort(out port);
		DynamicGuiManager m = mReader.OnUi(delegate { return new DynamicGuiManager(); });
		ManagerBase.ConnectAndDownloadWorker worker = m.GetConnectAndDownloadWorker(ReaderFixture.Parameters(port));
		Assert.Equal("Cancelled", mReader.Run(worker, delegate
		{
			Thread.Sleep(300);
			mReader.OnUi(delegate { worker.Cancel(); });
		}));
		Assert.False(m.Connected);
		ReaderFixture.Stop(socat);
	}

	[Fact]
	public void LostLinkRaisesConnectionLost()
	{
		string port;
		Process reader = ReaderFixture.StartReader(out port);
		DynamicGuiManager m = mReader.Connect(port);
		Seen<bool> lost = new Seen<bool>(mReader);
		m.ConnectionLost += delegate { lost.Set(true); };
		ReaderFixture.Stop(reader);
		Assert.True(lost.Wait());
		Assert.False(m.Connected);
	}

	[Fact]
	public void DynamicGuiEditorFollowsAndSetsItsParameter()
	{
		DynamicGuiManager m = Connect();
		mReader.OnUi(delegate
		{
			TreeNode root = m.CreateDynamicGui(m.SetupContainer.MainSetup, Graphics.FromImage(new Bitmap(1, 1)));
			DynamicGuiTreeNode camera = root.Nodes.Cast<DynamicGuiTreeNode>().First(n => n.Text == "Camera");
			Janus2IntSelector editor = m.GetNodesGroupBox(camera).Controls.OfType<Janus2IntSelector>().First(c => c.Parameter == Gain);
			NumericUpDown number = editor.Controls.OfType<NumericUpDown>().First();

			number.Value = 8;
			Assert.Equal(8, Gain.Value);
			Gain.SetValueString("6", true);
			Assert.Equal(6, number.Value);
		});
		Assert.True(m.AnyParameterChanges);
	}
}
