using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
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
	private static volatile int mLoopsEnded;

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
					mContext = context;
					// A program that exits ends the loop (and uninstalls the context); the thread then runs another.
					for (;;)
					{
						SynchronizationContext.SetSynchronizationContext(context);
						Application.Run();
						mLoopsEnded++;
					}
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

	/// <summary>Waits until the UI thread's message loop has ended, as the program's does when it exits.</summary>
	public bool UiLoopEnds()
	{
		int ended = mLoopsEnded;
		Stopwatch watch = Stopwatch.StartNew();
		while (mLoopsEnded == ended && watch.ElapsedMilliseconds < 20000)
		{
			Thread.Sleep(50);
		}
		return mLoopsEnded != ended;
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
	public string Run(ManagerBase.WorkerBase worker)
	{
		Seen<string> outcome = new Seen<string>(this);
		OnUi(delegate
		{
			worker.Completed += delegate { outcome.Set("Completed"); };
			worker.Cancelled += delegate { outcome.Set("Cancelled"); };
			worker.Failed += delegate(object sender, TaskMessageArgs e) { outcome.Set(e.Message); };
			worker.StartWorker();
		});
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
}
