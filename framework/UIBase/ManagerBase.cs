using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// This object provides all the actual background funtionality of the Setup Tool: the link to
	/// the reader (see ReaderProtocol), the setups downloaded from it and the workers that carry out
	/// the jobs of the user interface. Workers run one after another on a background thread; every
	/// event of the manager and of its workers is raised on the thread of the user interface (the
	/// SynchronizationContext of the thread that created the manager or started the last worker).
	/// </summary>
	public partial class ManagerBase
	{
		#region Delegates and event arguments

		/// <summary>Handles a live stream frame.</summary>
		public delegate void LiveStreamFrameHandler(LiveStreamFrameArgs e);

		/// <summary>Handles the arrival of the configuration code bitmap.</summary>
		public delegate void vsBmpHandler(object sender, vsBmpEventArgs e);

		/// <summary>
		/// A live stream frame.
		/// </summary>
		public class LiveStreamFrameArgs : EventArgs
		{
			private Image mLiveStreamFrame;

			/// <summary>Creates the arguments for one frame.</summary>
			public LiveStreamFrameArgs(Image frame)
			{
				mLiveStreamFrame = frame;
			}

			/// <summary>The frame.</summary>
			public Image LiveStreamFrame
			{
				get { return mLiveStreamFrame; }
			}
		}

		#endregion

		#region Constants

		/// <summary>How long a reader may take to answer GET /identify (ms).</summary>
		private const int IdentifyTimeout = 1500;
		/// <summary>How long a reader may stay silent while answering any other request (ms).</summary>
		private const int RequestTimeout = 10000;
		/// <summary>The baud rates tried after PortSpeed when the speed is not fixed.</summary>
		private static readonly int[] sPortSpeeds = new int[] { 115200, 57600, 38400, 19200, 9600 };

		#endregion

		#region Fields

		private SynchronizationContext mContext;
		private object mLock = new object();
		private ReaderProtocol mProtocol;
		private string mDeviceName;
		private ConnectionParameters mConnectionParameters;
		private SetupContainer mSetupContainer;
		private volatile bool mConnected;
		private bool mAnyParameterChanges;
		private bool mAutoTransmitParameterChanges = true;
		private ArrayList mUnsentParameters = new ArrayList();
		private string mResourceBase = "Strings_en";
		// The data validation outcome of the code whose EVT /result comes next (reading thread only).
		private string[] mValidation;

		private ArrayList mAvailablePorts = new ArrayList();
		private bool mSearching;
		private bool mSearchedOnce;
		private ManualResetEvent mSearchDone = new ManualResetEvent(true);

		private Queue mJobs = new Queue();
		private Thread mJobThread;
		private volatile bool mBusy;

		#endregion

		/// <summary>
		/// Creates a manager without a connection.
		/// </summary>
		public ManagerBase()
		{
			mContext = SynchronizationContext.Current;
		}

		#region Events

		/// <summary>Raised when the link to the reader was made or closed.</summary>
		public event EventHandler ConnectedChanged;
		/// <summary>Raised when the link to the reader broke (or the reader rebooted); ConnectedChanged follows.</summary>
		public event EventHandler ConnectionLost;
		/// <summary>Raised when Busy changed.</summary>
		public event EventHandler BusyChanged;
		/// <summary>Raised when a snapshot was cancelled.</summary>
		public event EventHandler SnapshotCanceled;
		/// <summary>Raised when a port search is finished; AvailalbeComPorts holds the result.</summary>
		public event EventHandler ComPortSearchingFinished;
		/// <summary>Raised when a port search found a reader appear on or vanish from a port.</summary>
		public event EventHandler ComPortAvailabilityChanged;
		/// <summary>Raised for every read result (good read or no-read).</summary>
		public event CodeHandler CodeReadArrived;
		/// <summary>Raised for every formatted output while the formatting test is on.</summary>
		public event CodeHandler FormattingTestArrived;
		/// <summary>Raised with the image of a result or of a snapshot.</summary>
		public event SnapShotHandler SnapshotArrived;
		/// <summary>Raised with the image of the "get and save" snapshot.</summary>
		public event SnapShotHandler GetSnapshotArrived;
		/// <summary>Raised with a presentation overlay (the protocol has none to send).</summary>
		public event SnapShotHandler PresentationSvgArrived;
		/// <summary>Raised with the progress of incoming overlay data (the protocol has none to send).</summary>
		public event ProgressReportHandler IncomingDataProgressChanged;
		/// <summary>Raised for EVT /info (the active setup index).</summary>
		public event HttpPutCodeHandler InfoArrived;
		/// <summary>Raised for EVT /message.</summary>
		public event HttpPutCodeHandler MessageArrived;
		/// <summary>Raised for EVT /error, and for a worker failure no one listens to.</summary>
		public event HttpPutCodeHandler ErrorArrived;
		/// <summary>Raised when the setups were downloaded on connecting.</summary>
		public event SetupsArrivedHandler SetupsArrived;
		/// <summary>Raised when the process monitor was switched on or off.</summary>
		public event BooleanHandler ProcessMonitorStateChanged;
		/// <summary>Raised with a buffered image.</summary>
		public event BufferedImageHandler BufferedImageArrived;
		/// <summary>Raised with a live stream frame.</summary>
		public event LiveStreamFrameHandler LiveStreamFrameArrived;
		/// <summary>Raised with the configuration code bitmap.</summary>
		public event vsBmpHandler vsBmpArrived;

		#endregion

		#region Properties

		/// <summary>True while a link to a reader is open and its setups are loaded.</summary>
		public bool Connected
		{
			get { return mConnected; }
		}

		/// <summary>True while a worker is running or waiting to run.</summary>
		public bool Busy
		{
			get { return mBusy; }
		}

		/// <summary>The setups of the connected reader; null when disconnected.</summary>
		public SetupContainer SetupContainer
		{
			get { return mSetupContainer; }
		}

		/// <summary>True after the user changed a parameter that was not applied since.</summary>
		public bool AnyParameterChanges
		{
			get { return mAnyParameterChanges; }
			set { mAnyParameterChanges = value; }
		}

		/// <summary>
		/// True: each parameter change made by the user is sent to the reader at once. False: the
		/// changes are kept and sent by the next ApplyWorker (or a ParameterValueUpdateWorker).
		/// </summary>
		public bool AutoTransmitParameterChanges
		{
			get { return mAutoTransmitParameterChanges; }
			set { mAutoTransmitParameterChanges = value; }
		}

		/// <summary>The parameters of the current (or last) connection.</summary>
		public ConnectionParameters ConnectionParameters
		{
			get { return mConnectionParameters; }
		}

		/// <summary>The smallest packet size offered.</summary>
		public int MinPacketSize
		{
			get { return 64; }
		}

		/// <summary>The largest packet size offered.</summary>
		public int MaxPacketSize
		{
			get { return 2048; }
		}

		/// <summary>The packet size selected by default.</summary>
		public int DefaultPacketSize
		{
			get { return 256; }
		}

		/// <summary>The ports found by the last port search (ComPortScanResult items).</summary>
		public ArrayList AvailalbeComPorts
		{
			get { return mAvailablePorts; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Evaluates a Show or State expression of a parameter.
		/// </summary>
		public bool EvaluateExpression(string expression, ContentParameter param)
		{
			return ExpressionEvaluator.Evaluate(expression, param);
		}

		/// <summary>
		/// Adds the parameters an expression refers to to dependsOn.
		/// </summary>
		public void ExpressionDependsOn(string expression, ContentParameter param, IList dependsOn)
		{
			ExpressionEvaluator.DependsOn(expression, param, dependsOn);
		}

		/// <summary>
		/// Sets the name of the language resources ("Strings_en", ...).
		/// </summary>
		public void SetResourceBase(string baseName)
		{
			mResourceBase = baseName;
		}

		/// <summary>
		/// Drops the setups of the last connection (only while disconnected).
		/// </summary>
		public void Clear()
		{
			lock (mLock)
			{
				if (mConnected)
				{
					return;
				}
				if (mSetupContainer != null)
				{
					mSetupContainer.ParameterValueChanged -= new ParameterValueChangedHandler(SetupContainer_ParameterValueChanged);
					FollowSetupNames(mSetupContainer, false);
				}
				mSetupContainer = null;
			}
			lock (mUnsentParameters)
			{
				mUnsentParameters.Clear();
			}
		}

		/// <summary>
		/// Checks the developer password. The password is not known to this program, so it refuses.
		/// </summary>
		public bool Check(string password)
		{
			return false;
		}

		/// <summary>
		/// Sends a command to the reader (PUT /command) and waits for its answer. A refused command
		/// throws with the reader's message.
		/// </summary>
		public string TransmitCommand(string command)
		{
			return Request("PUT", "/command", ReaderProtocol.TextBytes(command), null).Text;
		}

		/// <summary>
		/// Lists the serial ports and asks each one for a reader (GET /identify), on background
		/// threads. AvailalbeComPorts holds the port names at once; a port where a reader answered
		/// reads "port device" when ComPortSearchingFinished is raised.
		/// </summary>
		/// <param name="force">false: an earlier result is kept if there is one</param>
		public void SearchAvailableComPorts(bool force)
		{
			CaptureContext();
			lock (mLock)
			{
				if (mSearching)
				{
					return;
				}
				if (!force && mSearchedOnce)
				{
					OnUi(delegate { RaiseEvent(ComPortSearchingFinished); });
					return;
				}
				mSearching = true;
				mSearchDone.Reset();
			}

			ArrayList previous = mAvailablePorts;
			ArrayList ports = new ArrayList();
			foreach (string name in ListPortNames())
			{
				ComPortScanResult result = new ComPortScanResult(name);
				foreach (ComPortScanResult old in previous)
				{
					if (old.PortName == name)
					{
						result.DeviceName = old.DeviceName;
					}
				}
				ports.Add(result);
			}
			string before = PortsText(ports);
			mAvailablePorts = ports;

			Thread search = new Thread(delegate()
			{
				ArrayList probes = new ArrayList();
				foreach (ComPortScanResult port in ports)
				{
					ComPortScanResult result = port;
					Thread probe = new Thread(delegate() { Probe(result); });
					probe.IsBackground = true;
					probe.Start();
					probes.Add(probe);
				}
				int deadline = Environment.TickCount + IdentifyTimeout + 1000;
				foreach (Thread probe in probes)
				{
					probe.Join(Math.Max(0, deadline - Environment.TickCount));
				}
				bool changed = PortsText(ports) != before || PortsText(previous) != before;
				lock (mLock)
				{
					mSearching = false;
					mSearchedOnce = true;
				}
				mSearchDone.Set();
				OnUi(delegate
				{
					if (changed)
					{
						RaiseEvent(ComPortAvailabilityChanged);
					}
					RaiseEvent(ComPortSearchingFinished);
				});
			});
			search.IsBackground = true;
			search.Name = "Port search";
			search.Start();
		}

		#endregion

		#region Worker factories

		/// <summary>Opens the link to the reader and downloads its setups.</summary>
		public ConnectAndDownloadWorker GetConnectAndDownloadWorker(ConnectionParameters connectionParameters)
		{
			return new ConnectAndDownloadWorker(this, connectionParameters);
		}

		/// <summary>Closes the link to the reader.</summary>
		public DisconnectWorker GetDisconnectWorker()
		{
			return new DisconnectWorker(this);
		}

		/// <summary>Sends the unsent parameter changes and makes the reader keep its values.</summary>
		public ApplyWorker GetApplyWorker()
		{
			return new ApplyWorker(this);
		}

		/// <summary>Sets a setup (or all, string.Empty) back to its defaults and reads the values again.</summary>
		public DefaultWorker GetDefaultWorker(string setupId)
		{
			return new DefaultWorker(this, setupId);
		}

		/// <summary>Uploads a firmware file; the reader reboots afterwards.</summary>
		public FirmwareUpdateWorker GetFirmwareUpdateWorker(string file)
		{
			return new FirmwareUpdateWorker(this, file);
		}

		/// <summary>Uploads an image for the reader to decode.</summary>
		public ImageUploadWorker GetImageUploadWorker(string imagePath)
		{
			return new ImageUploadWorker(this, imagePath);
		}

		/// <summary>Restores a configuration file on the reader.</summary>
		public OpenConfigWorker GetOpenConfigWorker(string path)
		{
			return new OpenConfigWorker(this, path);
		}

		/// <summary>Saves the reader's configuration to a file.</summary>
		public SaveConfigWorker GetSaveConfigWorker(string path, bool includeSecret)
		{
			return new SaveConfigWorker(this, path, includeSecret);
		}

		/// <summary>Uploads a licence (feature) key; the reader reboots afterwards.</summary>
		public LicenseBitUploadWorker GetLicenseBitUploadWorker(string licenseKey)
		{
			return new LicenseBitUploadWorker(this, licenseKey);
		}

		/// <summary>Gets a snapshot, saves it to the documents folder and raises GetSnapshotArrived.</summary>
		public GetAndSaveSnapshotWorker GetGetAndSaveSnapshotWorker()
		{
			return new GetAndSaveSnapshotWorker(this);
		}

		/// <summary>Gets a snapshot and raises SnapshotArrived (or SnapshotCanceled).</summary>
		public SnapshotWorker GetSnapshotWorker()
		{
			return new SnapshotWorker(this);
		}

		/// <summary>Sends the value of one parameter.</summary>
		public ParameterValueUpdateWorker GetParameterValueUpdateWorker(ContentParameter parameter)
		{
			return new ParameterValueUpdateWorker(this, parameter);
		}

		/// <summary>Switches the process monitor on or off.</summary>
		public ProcessMonitorWorker GetProcessMonitorWorker(bool on)
		{
			return new ProcessMonitorWorker(this, on);
		}

		/// <summary>Gets one live stream frame and raises LiveStreamFrameArrived.</summary>
		public LiveStreamFrameWorker GetLiveStreamFrameWorker(bool continuous)
		{
			return new LiveStreamFrameWorker(this, continuous);
		}

		/// <summary>Switches the reader's trigger on or off.</summary>
		public SerialTriggerWorker GetSerialTriggerWorker(Business.TriggerState state)
		{
			return new SerialTriggerWorker(this, state);
		}

		/// <summary>Gets a buffered image and raises BufferedImageArrived.</summary>
		public BufferedImageWorker GetBufferedImageWorker(int slot)
		{
			return new BufferedImageWorker(this, slot);
		}

		/// <summary>Switches the formatting test on or off.</summary>
		public FormattingTestWorker GetFormattingTestWorker(bool on)
		{
			return new FormattingTestWorker(this, on);
		}

		/// <summary>Reads all parameter values from the reader again.</summary>
		public GetAllWorker GetGetAllWorker()
		{
			return new GetAllWorker(this);
		}

		/// <summary>Reads the values of one parameter path from the reader again.</summary>
		public GetOneWorker GetGetOneWorker(string parameterPathIdentifier)
		{
			return new GetOneWorker(this, parameterPathIdentifier);
		}

		/// <summary>Clears the reader's image slots.</summary>
		public DeleteImageSlotsWorker GetDeleteImageSlotsWorker()
		{
			return new DeleteImageSlotsWorker(this);
		}

		/// <summary>Clears the reader's statistics.</summary>
		public DeleteStatisticsWorker GetDeleteStatisticsWorker()
		{
			return new DeleteStatisticsWorker(this);
		}

		/// <summary>Saves the device information to a file in the documents folder.</summary>
		public SaveDeviceInfoWorker GetSaveDeviceInfoWorker()
		{
			return new SaveDeviceInfoWorker(this);
		}

		/// <summary>Gets the configuration code bitmap and raises vsBmpArrived.</summary>
		public VsBmpWorker GetVsBmpWorker()
		{
			return new VsBmpWorker(this);
		}

		#endregion

		#region Raising events on the UI thread

		/// <summary>
		/// Remembers the SynchronizationContext of the calling thread (the UI thread) and returns
		/// the one to raise events with.
		/// </summary>
		internal SynchronizationContext CaptureContext()
		{
			SynchronizationContext current = SynchronizationContext.Current;
			if (current != null)
			{
				mContext = current;
			}
			return mContext;
		}

		/// <summary>
		/// Runs an action on the UI thread, after the ones posted before it.
		/// </summary>
		internal void OnUi(ThreadStart action)
		{
			Post(mContext, action);
		}

		internal static void Post(SynchronizationContext context, ThreadStart action)
		{
			if (context != null)
			{
				try
				{
					context.Post(delegate { action(); }, null);
				}
				catch (InvalidOperationException)
				{
					// The UI thread has ended (the program is closing): nobody is left to tell.
				}
			}
			else
			{
				action();
			}
		}

		private void RaiseEvent(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Raises ErrorArrived (on the UI thread already).</summary>
		internal void RaiseErrorArrived(string message)
		{
			HttpPutCodeHandler handler = ErrorArrived;
			if (handler != null)
			{
				handler(this, new HttpPutCodeResult(message));
			}
		}

		internal void RaiseSnapshotArrived(Image image)
		{
			OnUi(delegate
			{
				SnapShotHandler handler = SnapshotArrived;
				if (handler != null)
				{
					handler(this, new SnapShotEventArgs(new Snapshot(image)));
				}
			});
		}

		internal void RaiseSnapshotCanceled()
		{
			OnUi(delegate { RaiseEvent(SnapshotCanceled); });
		}

		internal void RaiseGetSnapshotArrived(Image image)
		{
			OnUi(delegate
			{
				SnapShotHandler handler = GetSnapshotArrived;
				if (handler != null)
				{
					handler(this, new SnapShotEventArgs(new Snapshot(image)));
				}
			});
		}

		internal void RaiseLiveStreamFrameArrived(Image image)
		{
			OnUi(delegate
			{
				LiveStreamFrameHandler handler = LiveStreamFrameArrived;
				if (handler != null)
				{
					handler(new LiveStreamFrameArgs(image));
				}
			});
		}

		internal void RaiseBufferedImageArrived(Image image, int slot)
		{
			OnUi(delegate
			{
				BufferedImageHandler handler = BufferedImageArrived;
				if (handler != null)
				{
					handler(this, new BufferedImageEventArgs(image, slot));
				}
			});
		}

		internal void RaiseVsBmpArrived(Image image)
		{
			OnUi(delegate
			{
				vsBmpHandler handler = vsBmpArrived;
				if (handler != null)
				{
					handler(this, new vsBmpEventArgs(image));
				}
			});
		}

		internal void RaiseProcessMonitorStateChanged(bool on)
		{
			OnUi(delegate
			{
				BooleanHandler handler = ProcessMonitorStateChanged;
				if (handler != null)
				{
					handler(this, new BooleanEventArgs(on));
				}
			});
		}

		#endregion

		#region Jobs

		/// <summary>
		/// Queues a started worker; the workers run one after another on one background thread.
		/// </summary>
		internal void Enqueue(WorkerBase worker)
		{
			lock (mJobs)
			{
				mJobs.Enqueue(worker);
				if (mJobThread == null)
				{
					mJobThread = new Thread(new ThreadStart(RunJobs));
					mJobThread.IsBackground = true;
					mJobThread.Name = "Manager jobs";
					mJobThread.Start();
				}
				Monitor.Pulse(mJobs);
			}
		}

		private void RunJobs()
		{
			while (true)
			{
				WorkerBase worker;
				lock (mJobs)
				{
					while (mJobs.Count == 0)
					{
						SetBusy(false);
						Monitor.Wait(mJobs);
					}
					worker = (WorkerBase)mJobs.Dequeue();
				}
				SetBusy(true);
				worker.Run();
			}
		}

		private void SetBusy(bool busy)
		{
			if (mBusy != busy)
			{
				mBusy = busy;
				OnUi(delegate { RaiseEvent(BusyChanged); });
			}
		}

		#endregion

		#region Link

		/// <summary>
		/// The protocol of the open link; throws when there is none.
		/// </summary>
		internal ReaderProtocol Protocol
		{
			get
			{
				ReaderProtocol protocol = mProtocol;
				if (protocol == null || !mConnected)
				{
					throw new IOException("No reader is connected.");
				}
				return protocol;
			}
		}

		/// <summary>
		/// Sends a request on the open link; a reply other than 200 throws with the reader's message.
		/// </summary>
		internal ReaderProtocol.Reply Request(string verb, string resource, byte[] payload, ReaderProtocol.TransferProgressHandler progress)
		{
			return CheckReply(Protocol.Request(verb, resource, payload, RequestTimeout, progress), verb, resource);
		}

		internal static ReaderProtocol.Reply CheckReply(ReaderProtocol.Reply reply, string verb, string resource)
		{
			if (!reply.Ok)
			{
				string message = reply.Text.Trim();
				if (message.Length == 0)
				{
					message = "The reader refused " + verb + " " + resource + " (" + reply.Status + ").";
				}
				throw new ApplicationException(message);
			}
			return reply;
		}

		/// <summary>
		/// Opens the port and starts the protocol on it.
		/// </summary>
		internal ReaderProtocol OpenProtocol(ConnectionParameters parameters, int speed, bool withEvents)
		{
			ReaderProtocol protocol = new ReaderProtocol(OpenLink(parameters.PortName, speed), PacketSize(parameters));
			if (withEvents)
			{
				protocol.EventArrived += new ReaderProtocol.EventFrameHandler(Protocol_EventArrived);
				protocol.LinkLost += new EventHandler(Protocol_LinkLost);
			}
			protocol.Start();
			return protocol;
		}

		/// <summary>
		/// The baud rates to try for a connection.
		/// </summary>
		internal static int[] PortSpeeds(ConnectionParameters parameters)
		{
			if (parameters.FixedSpeed || IsUnix)
			{
				// The device file of a port under Linux is used with the speed set up by the system.
				return new int[] { parameters.PortSpeed };
			}
			ArrayList speeds = new ArrayList();
			speeds.Add(parameters.PortSpeed);
			foreach (int speed in sPortSpeeds)
			{
				if (!speeds.Contains(speed))
				{
					speeds.Add(speed);
				}
			}
			return (int[])speeds.ToArray(typeof(int));
		}

		private int PacketSize(ConnectionParameters parameters)
		{
			if (parameters.PacketSize <= 0)
			{
				return DefaultPacketSize;
			}
			if (parameters.ForcePacketSizeUsage)
			{
				return parameters.PacketSize;
			}
			return Math.Max(MinPacketSize, Math.Min(MaxPacketSize, parameters.PacketSize));
		}

		/// <summary>
		/// Makes a new connection the current one (on the job thread). Throws
		/// OperationCanceledException when the worker was cancelled meanwhile.
		/// </summary>
		internal void CommitConnection(WorkerBase worker, ReaderProtocol protocol, ConnectionParameters parameters, string deviceName, SetupContainer container)
		{
			lock (mLock)
			{
				if (worker.CancelRequested || protocol.IsClosed)
				{
					throw new OperationCanceledException();
				}
				if (mSetupContainer != null)
				{
					mSetupContainer.ParameterValueChanged -= new ParameterValueChangedHandler(SetupContainer_ParameterValueChanged);
					FollowSetupNames(mSetupContainer, false);
				}
				mProtocol = protocol;
				mConnectionParameters = parameters;
				mDeviceName = deviceName;
				mSetupContainer = container;
				mSetupContainer.ParameterValueChanged += new ParameterValueChangedHandler(SetupContainer_ParameterValueChanged);
				FollowSetupNames(mSetupContainer, true);
				mConnected = true;
			}
			lock (mUnsentParameters)
			{
				mUnsentParameters.Clear();
			}
			OnUi(delegate
			{
				RaiseEvent(ConnectedChanged);
				SetupsArrivedHandler handler = SetupsArrived;
				if (handler != null)
				{
					handler(new SetupEventArgs(container));
				}
			});
		}

		/// <summary>
		/// Closes the link on request (DisconnectWorker).
		/// </summary>
		internal void CloseConnection()
		{
			ReaderProtocol protocol;
			lock (mLock)
			{
				protocol = mProtocol;
				mProtocol = null;
				if (!mConnected)
				{
					return;
				}
				mConnected = false;
			}
			if (protocol != null)
			{
				protocol.Close();
			}
			OnUi(delegate
			{
				RaiseEvent(ConnectedChanged);
				Clear();
			});
		}

		/// <summary>
		/// The link broke, or the reader announced a reboot.
		/// </summary>
		private void LinkDropped(ReaderProtocol protocol)
		{
			lock (mLock)
			{
				if (mProtocol != protocol)
				{
					return;
				}
				mProtocol = null;
				mConnected = false;
			}
			protocol.Close();
			// Two callbacks: a ConnectionLost handler that pumps messages sees ConnectedChanged meanwhile.
			OnUi(delegate { RaiseEvent(ConnectionLost); });
			OnUi(delegate
			{
				RaiseEvent(ConnectedChanged);
				Clear();
			});
		}

		private void Protocol_LinkLost(object sender, EventArgs e)
		{
			LinkDropped((ReaderProtocol)sender);
		}

		/// <summary>
		/// Handles the events of the reader (on the protocol's thread).
		/// </summary>
		private void Protocol_EventArrived(ReaderProtocol sender, string resource, byte[] payload)
		{
			try
			{
				HandleEvent(sender, resource, payload);
			}
			catch (Exception ex)
			{
				// A malformed event is reported; the link stays.
				OnUi(delegate { RaiseErrorArrived(ex.Message); });
			}
		}

		private void HandleEvent(ReaderProtocol sender, string resource, byte[] payload)
		{
			string text = Encoding.UTF8.GetString(payload);
			switch (resource)
			{
				case "/validation":
					mValidation = text.Split('\t');
					break;
				case "/result":
				{
					DataManReadResult result = ParseResult(text);
					SetValidation(result, mValidation);
					mValidation = null;
					OnUi(delegate
					{
						CodeHandler handler = CodeReadArrived;
						if (handler != null)
						{
							handler(this, new CodeReadEventArgs(result));
						}
					});
					break;
				}
				case "/resultimage":
				{
					Image image = LoadImage(payload);
					OnUi(delegate
					{
						// The image of a result is shown where the reader is set to send its images.
						BooleanParameter transfer = mSetupContainer == null ? null
							: mSetupContainer.MainSetup.ContentDataObjects["/Communication/Active image transfer"] as BooleanParameter;
						SnapShotHandler handler = SnapshotArrived;
						if (transfer != null && transfer.Value && handler != null)
						{
							handler(this, new SnapShotEventArgs(new Snapshot(image)));
						}
					});
					break;
				}
				case "/formatted":
				{
					DataManReadResult result = new DataManReadResult(DataManResultAvailability.Available,
						payload, text, 0, 0, "", DateTime.Now);
					OnUi(delegate
					{
						CodeHandler handler = FormattingTestArrived;
						if (handler != null)
						{
							handler(this, new CodeReadEventArgs(result));
						}
					});
					break;
				}
				case "/info":
					OnUi(delegate { RaiseText(InfoArrived, text); });
					break;
				case "/values":
					OnUi(delegate { SetDeviceValues(text); });
					break;
				case "/message":
					OnUi(delegate { RaiseText(MessageArrived, text); });
					break;
				case "/error":
					OnUi(delegate { RaiseText(ErrorArrived, text); });
					break;
				case "/reboot":
					LinkDropped(sender);
					break;
			}
		}

		private void RaiseText(HttpPutCodeHandler handler, string text)
		{
			if (handler != null)
			{
				handler(this, new HttpPutCodeResult(text));
			}
		}

		/// <summary>
		/// Reads an EVT /result payload: status (with the code quality state), symbology, trigger time,
		/// decode time, image slot, triggers missed since the result before, code.
		/// </summary>
		private static DataManReadResult ParseResult(string text)
		{
			string[] fields = text.Split(new char[] { '\t' }, 7);
			if (fields.Length < 7)
			{
				throw new FormatException("Bad read result from the reader: " + text);
			}
			string[] status = fields[0].Split(',');
			bool good = status[0] == "good";
			string code = good ? fields[6] : "";
			DataManReadResult result = new DataManReadResult(
				good ? DataManResultAvailability.Good : DataManResultAvailability.Failed,
				Encoding.UTF8.GetBytes(code), code, Number(fields[2], 0), Number(fields[3], 0), fields[1], DateTime.Now);
			result.ImageSlot = Number(fields[4], -1);
			result.MissedTriggers = Number(fields[5], 0);
			if (Array.IndexOf(status, "cq=available") > 0)
			{
				result.CodeQualityStatus = DataManResultAvailability.Available;
			}
			return result;
		}

		/// <summary>
		/// Fills the statistics from a GET /statistics reply: the read counts, then the image slots
		/// the reader holds (their thumbnails unknown).
		/// </summary>
		private static void ReadStatistics(Statistics statistics, string text)
		{
			string[] lines = text.Split('\n');
			string[] counts = lines[0].Split('\t');
			if (lines.Length < 2 || counts.Length < 3)
			{
				throw new FormatException("Bad statistics from the reader: " + text);
			}
			statistics.ReadStats = new ReadStats(long.Parse(counts[0]), long.Parse(counts[1]), long.Parse(counts[2]));
			foreach (string slot in lines[1].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
			{
				statistics[int.Parse(slot)] = new ImageSlotStatistics(null);
			}
		}

		/// <summary>
		/// Puts the reader's data validation outcome (EVT /validation, null: none) into the result.
		/// </summary>
		private static void SetValidation(DataManReadResult result, string[] validation)
		{
			if (validation == null)
			{
				return;
			}
			if (validation[0] == "valid")
			{
				result.ValidationStatus = DataManResultAvailability.Valid;
				result.ValidationMatchPattern = validation.Length > 1 ? validation[1] : "";
			}
			else if (validation.Length >= 4)
			{
				result.ValidationStatus = DataManResultAvailability.Invalid;
				result.ValidationErrorPosition = Number(validation[1], 0);
				result.ValidationErrorCode = Number(validation[2], 0);
				result.ValidationErrorString = validation[3];
			}
		}

		/// <summary>A decimal number of an event, or the default when the field is empty or not a number.</summary>
		private static int Number(string text, int fallback)
		{
			int number;
			return int.TryParse(text, out number) ? number : fallback;
		}

		/// <summary>
		/// An image from PNG (or BMP/JPG) bytes, as a bitmap file image (RawFormat Bmp): the program
		/// names and saves a reader's images by their format, JPEG or BMP.
		/// </summary>
		internal static Image LoadImage(byte[] bytes)
		{
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				using (Image image = Image.FromStream(stream))
				{
					MemoryStream bmp = new MemoryStream();
					image.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
					return Image.FromStream(bmp);
				}
			}
		}

		#endregion

		#region Parameters

		/// <summary>
		/// A parameter of any setup changed: the user's changes are counted and, with
		/// AutoTransmitParameterChanges, sent at once.
		/// </summary>
		private void SetupContainer_ParameterValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			ContentParameter parameter = sender as ContentParameter;
			if (e.FromDevice || parameter == null)
			{
				return;
			}
			mAnyParameterChanges = true;
			if (mAutoTransmitParameterChanges && mConnected)
			{
				GetParameterValueUpdateWorker(parameter).StartWorker();
			}
			else
			{
				lock (mUnsentParameters)
				{
					if (!mUnsentParameters.Contains(parameter))
					{
						mUnsentParameters.Add(parameter);
					}
				}
			}
		}

		/// <summary>
		/// Starts or stops sending the names the user gives the setups of the container.
		/// </summary>
		private void FollowSetupNames(SetupContainer container, bool follow)
		{
			foreach (SetupTree setup in container.AllSetups)
			{
				setup.NameChanged -= new EventHandler(Setup_NameChanged);
				if (follow)
				{
					setup.NameChanged += new EventHandler(Setup_NameChanged);
				}
			}
		}

		/// <summary>
		/// The user renamed a setup: the name is sent to the reader, which keeps it.
		/// </summary>
		private void Setup_NameChanged(object sender, EventArgs e)
		{
			mAnyParameterChanges = true;
			if (mConnected)
			{
				new SetupNameWorker(this, (SetupTree)sender).StartWorker();
			}
		}

		/// <summary>
		/// The line "setupId\tpath\tvalue" that sends a parameter's value.
		/// </summary>
		internal static string ValueLine(ContentParameter parameter)
		{
			SetupTree setup = parameter.Tree as SetupTree;
			int id = setup == null ? 0 : setup.Id;
			return id + "\t" + parameter.ParameterPathIdentifier + "\t" + parameter.ValueString;
		}

		/// <summary>
		/// Takes the parameters out of the unsent ones and returns their value lines.
		/// </summary>
		internal string TakeValueLines(ContentParameter only)
		{
			StringBuilder lines = new StringBuilder();
			lock (mUnsentParameters)
			{
				if (only != null)
				{
					mUnsentParameters.Remove(only);
					lines.Append(ValueLine(only));
				}
				else
				{
					foreach (ContentParameter parameter in mUnsentParameters)
					{
						if (lines.Length > 0)
						{
							lines.Append('\n');
						}
						lines.Append(ValueLine(parameter));
					}
					mUnsentParameters.Clear();
				}
			}
			return lines.ToString();
		}

		/// <summary>
		/// Sets the values of lines "setupId\tpath\tvalue" as values from the reader (call on the UI thread).
		/// </summary>
		internal void SetDeviceValues(string lines)
		{
			SetupContainer container = mSetupContainer;
			if (container == null)
			{
				return;
			}
			foreach (string line in lines.Split('\n'))
			{
				string[] fields = line.Split(new char[] { '\t' }, 3);
				int id;
				if (fields.Length < 3 || !int.TryParse(fields[0], out id))
				{
					continue;
				}
				foreach (SetupTree setup in container.AllSetups)
				{
					if (setup.Id == id)
					{
						ContentParameter parameter = setup.ContentDataObjects[fields[1]];
						if (parameter != null)
						{
							try
							{
								parameter.SetValueString(fields[2], true);
							}
							catch (FormatException ex)
							{
								RaiseErrorArrived(ex.Message);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the values of a freshly downloaded description into the current setups (call on the UI thread).
		/// </summary>
		internal void SetDeviceValues(SetupContainer downloaded)
		{
			StringBuilder lines = new StringBuilder();
			foreach (SetupTree setup in downloaded.AllSetups)
			{
				foreach (ContentParameter parameter in setup.ContentDataObjects.Values)
				{
					lines.Append(setup.Id + "\t" + parameter.ParameterPathIdentifier + "\t" + parameter.ValueString + "\n");
				}
			}
			SetDeviceValues(lines.ToString());
		}

		#endregion

		#region Ports

		private static bool IsUnix
		{
			get
			{
				return Environment.OSVersion.Platform == PlatformID.Unix
					|| Environment.OSVersion.Platform == PlatformID.MacOSX;
			}
		}

		/// <summary>
		/// Opens a port: a SerialPort under Windows; under Linux (Mono) the device file /dev/name,
		/// because Mono's SerialPort cannot open a pseudo-terminal.
		/// </summary>
		private static Stream OpenLink(string portName, int speed)
		{
			try
			{
				if (IsUnix)
				{
					return new DeviceFileStream(portName.StartsWith("/") ? portName : "/dev/" + portName);
				}
				SerialPort port = new SerialPort(portName, speed, Parity.None, 8, StopBits.One);
				port.ReadTimeout = 200;
				port.Open();
				return port.BaseStream;
			}
			catch (Exception ex)
			{
				throw new IOException("The port " + portName + " cannot be opened: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// The names of the serial ports, without "/dev/".
		/// </summary>
		private static ArrayList ListPortNames()
		{
			ArrayList names = new ArrayList();
			ArrayList paths = new ArrayList(SerialPort.GetPortNames());
			if (IsUnix && Directory.Exists("/dev"))
			{
				paths.AddRange(Directory.GetFiles("/dev", "ttyUSB*"));
				paths.AddRange(Directory.GetFiles("/dev", "ttyACM*"));
			}
			foreach (string path in paths)
			{
				string name = path.StartsWith("/dev/") ? path.Substring(5) : path;
				if (!names.Contains(name))
				{
					names.Add(name);
				}
			}
			names.Sort();
			return names;
		}

		private static string PortsText(ArrayList ports)
		{
			StringBuilder text = new StringBuilder();
			foreach (ComPortScanResult port in ports)
			{
				text.Append(port.Port).Append('\n');
			}
			return text.ToString();
		}

		/// <summary>
		/// Asks a port for a reader (on a probe thread). The connected port is not opened again.
		/// </summary>
		private void Probe(ComPortScanResult port)
		{
			if (mConnected && mConnectionParameters != null && mConnectionParameters.PortName == port.PortName)
			{
				port.DeviceName = mDeviceName;
				return;
			}
			ReaderProtocol protocol = null;
			string deviceName = null;
			try
			{
				ConnectionParameters parameters = new ConnectionParameters();
				parameters.PortName = port.PortName;
				parameters.PacketSize = DefaultPacketSize;
				protocol = OpenProtocol(parameters, parameters.PortSpeed, false);
				ReaderProtocol.Reply reply = protocol.Request("GET", "/identify", null, IdentifyTimeout, null);
				if (reply.Ok)
				{
					deviceName = reply.Text;
				}
			}
			catch (Exception)
			{
				// No reader on this port.
			}
			finally
			{
				if (protocol != null)
				{
					protocol.Close();
				}
			}
			port.DeviceName = deviceName;
		}

		/// <summary>
		/// Waits (a while) until a running port search has closed its ports.
		/// </summary>
		internal void WaitForPortSearch()
		{
			mSearchDone.WaitOne(IdentifyTimeout + 2000, false);
		}

		/// <summary>
		/// A serial device file under Linux. Reads wait at most 200 ms (then TimeoutException), so
		/// a port with nothing behind it never blocks a thread for good, and a closed stream is
		/// never read again.
		/// </summary>
		private class DeviceFileStream : Stream
		{
			[StructLayout(LayoutKind.Sequential)]
			private struct PollFd
			{
				public int Fd;
				public short Events;
				public short Revents;
			}

			[DllImport("libc", SetLastError = true)]
			private static extern int poll([In, Out] PollFd[] fds, UIntPtr count, int timeout);

			[DllImport("libc", SetLastError = true)]
			private static extern IntPtr read(int fd, byte[] buffer, UIntPtr count);

			[DllImport("libc", SetLastError = true)]
			private static extern IntPtr write(int fd, byte[] buffer, UIntPtr count);

			private const short POLLIN = 1;
			private const int EINTR = 4;
			private const int EAGAIN = 11;

			private FileStream mFile;
			private int mFd;
			private object mLock = new object();
			private bool mClosed;

			public DeviceFileStream(string path)
			{
				mFile = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				mFd = mFile.SafeFileHandle.DangerousGetHandle().ToInt32();
			}

			public override int Read(byte[] buffer, int offset, int count)
			{
				PollFd[] fds = new PollFd[1];
				fds[0].Fd = mFd;
				fds[0].Events = POLLIN;
				int ready = poll(fds, (UIntPtr)1, 200);
				int error = Marshal.GetLastWin32Error();
				lock (mLock)
				{
					if (mClosed)
					{
						throw new ObjectDisposedException("DeviceFileStream");
					}
					if (ready == 0 || (ready < 0 && error == EINTR))
					{
						throw new TimeoutException();
					}
					if (ready < 0)
					{
						throw new IOException("poll failed (errno " + error + ").");
					}
					if ((fds[0].Revents & POLLIN) == 0)
					{
						return 0; // hung up
					}
					byte[] target = offset == 0 ? buffer : new byte[count];
					long n = read(mFd, target, (UIntPtr)(uint)count).ToInt64();
					if (n < 0)
					{
						throw new IOException("read failed (errno " + Marshal.GetLastWin32Error() + ").");
					}
					if (offset != 0)
					{
						Buffer.BlockCopy(target, 0, buffer, offset, (int)n);
					}
					return (int)n;
				}
			}

			public override void Write(byte[] buffer, int offset, int count)
			{
				int done = 0;
				while (done < count)
				{
					if (mClosed)
					{
						throw new ObjectDisposedException("DeviceFileStream");
					}
					byte[] piece = new byte[count - done];
					Buffer.BlockCopy(buffer, offset + done, piece, 0, piece.Length);
					long n = write(mFd, piece, (UIntPtr)(uint)piece.Length).ToInt64();
					if (n < 0)
					{
						int error = Marshal.GetLastWin32Error();
						if (error != EINTR && error != EAGAIN)
						{
							throw new IOException("write failed (errno " + error + ").");
						}
						Thread.Sleep(10);
						continue;
					}
					done += (int)n;
				}
			}

			protected override void Dispose(bool disposing)
			{
				lock (mLock)
				{
					if (!mClosed)
					{
						mClosed = true;
						mFile.Close();
					}
				}
				base.Dispose(disposing);
			}

			public override void Flush()
			{
			}

			public override bool CanRead
			{
				get { return !mClosed; }
			}

			public override bool CanWrite
			{
				get { return !mClosed; }
			}

			public override bool CanSeek
			{
				get { return false; }
			}

			public override long Length
			{
				get { throw new NotSupportedException(); }
			}

			public override long Position
			{
				get { throw new NotSupportedException(); }
				set { throw new NotSupportedException(); }
			}

			public override long Seek(long offset, SeekOrigin origin)
			{
				throw new NotSupportedException();
			}

			public override void SetLength(long value)
			{
				throw new NotSupportedException();
			}
		}

		#endregion
	}
}
