using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The workers of the manager: each carries out one job with the reader.
	/// </summary>
	public partial class ManagerBase
	{
		/// <summary>
		/// The common part of all workers. A worker is made by a Get...Worker method of the manager;
		/// the caller subscribes to its events and calls StartWorker. It then runs on the manager's
		/// job thread after the workers started before it, and raises exactly one of Completed,
		/// Failed or Cancelled, on the UI thread. A finished worker may be started again.
		/// </summary>
		public abstract class WorkerBase
		{
			/// <summary>The manager the worker works for.</summary>
			protected ManagerBase mManager;
			private SynchronizationContext mContext;
			private volatile bool mCancelRequested;
			private bool mQueued;
			private ManualResetEvent mFinished = new ManualResetEvent(true);
			private int mLastPercent;

			/// <summary>Raised when the job is done.</summary>
			public event EventHandler Completed;
			/// <summary>Raised when the job was cancelled.</summary>
			public event EventHandler Cancelled;
			/// <summary>Raised when the job failed; the message says why.</summary>
			public event TaskMessageHandler Failed;
			/// <summary>Raised with the progress of the job.</summary>
			public event ProgressReportHandler ProgressChanged;

			/// <summary>Creates a worker for a manager.</summary>
			protected WorkerBase(ManagerBase manager)
			{
				mManager = manager;
			}

			/// <summary>
			/// Starts the job and returns at once. Does nothing while the job is waiting or running.
			/// </summary>
			public void StartWorker()
			{
				lock (this)
				{
					if (mQueued)
					{
						return;
					}
					mQueued = true;
					mCancelRequested = false;
					mFinished.Reset();
				}
				mContext = mManager.CaptureContext();
				mManager.Enqueue(this);
			}

			/// <summary>
			/// Asks the job to stop. A transfer in progress is finished first.
			/// </summary>
			public void Cancel()
			{
				mCancelRequested = true;
				OnCancel();
			}

			/// <summary>
			/// Blocks until the job has run (its events may still be on their way to the UI thread).
			/// </summary>
			public void WaitForFinish()
			{
				mFinished.WaitOne();
			}

			/// <summary>True after Cancel.</summary>
			internal bool CancelRequested
			{
				get { return mCancelRequested; }
			}

			/// <summary>Called by Cancel (on the caller's thread).</summary>
			protected virtual void OnCancel()
			{
			}

			/// <summary>Called on the job thread when the job ended by a cancel.</summary>
			protected virtual void OnCancelled()
			{
			}

			/// <summary>The job; runs on the manager's job thread. An exception fails it.</summary>
			protected abstract void DoWork();

			/// <summary>
			/// Runs the job (on the job thread) and raises its outcome.
			/// </summary>
			internal void Run()
			{
				try
				{
					ThrowIfCancelled();
					DoWork();
					Post(delegate
					{
						EventHandler handler = Completed;
						if (handler != null)
						{
							handler(this, EventArgs.Empty);
						}
					});
				}
				catch (Exception ex)
				{
					if (mCancelRequested)
					{
						OnCancelled();
						Post(delegate
						{
							EventHandler handler = Cancelled;
							if (handler != null)
							{
								handler(this, EventArgs.Empty);
							}
						});
					}
					else
					{
						string message = ex.Message;
						Post(delegate
						{
							// A failure no one listens to is shown as an error of the reader, unless
							// the link is gone (ConnectionLost tells that).
							TaskMessageHandler handler = Failed;
							if (handler != null)
							{
								handler(this, new TaskMessageArgs(message));
							}
							else if (mManager.Connected)
							{
								mManager.RaiseErrorArrived(message);
							}
						});
					}
				}
				finally
				{
					lock (this)
					{
						mQueued = false;
					}
					mFinished.Set();
				}
			}

			/// <summary>Throws OperationCanceledException after Cancel.</summary>
			protected void ThrowIfCancelled()
			{
				if (mCancelRequested)
				{
					throw new OperationCanceledException();
				}
			}

			/// <summary>Runs an action on the UI thread.</summary>
			protected void Post(ThreadStart action)
			{
				ManagerBase.Post(mContext, action);
			}

			/// <summary>Raises ProgressChanged.</summary>
			protected void ReportProgress(int minimum, int maximum, int value, string message)
			{
				Post(delegate
				{
					ProgressReportHandler handler = ProgressChanged;
					if (handler != null)
					{
						handler(this, new TaskProgressArgs(minimum, maximum, value, message));
					}
				});
			}

			/// <summary>
			/// A progress handler for a transfer that raises ProgressChanged in percent (0..100).
			/// </summary>
			protected ReaderProtocol.TransferProgressHandler TransferProgress(string message)
			{
				mLastPercent = -1;
				return delegate(int done, int total)
				{
					int percent = total == 0 ? 100 : (int)(done * 100L / total);
					if (percent != mLastPercent)
					{
						mLastPercent = percent;
						ReportProgress(0, 100, percent, message);
					}
				};
			}

			/// <summary>A request on the open link; a refusal throws with the reader's message.</summary>
			protected ReaderProtocol.Reply Request(string verb, string resource, string text)
			{
				return mManager.Request(verb, resource, text == null ? null : ReaderProtocol.TextBytes(text), null);
			}
		}

		/// <summary>
		/// Opens the port, checks that a reader answers (GET /identify; other baud rates when the
		/// speed is not fixed) and downloads the setups (GET /setup) with the reader's statistics and image
		/// slots (GET /statistics). Cancel closes the port being opened.
		/// </summary>
		public class ConnectAndDownloadWorker : WorkerBase
		{
			private ConnectionParameters mParameters;
			private ReaderProtocol mOpening;

			internal ConnectAndDownloadWorker(ManagerBase manager, ConnectionParameters parameters) : base(manager)
			{
				mParameters = parameters;
			}

			protected override void DoWork()
			{
				mManager.WaitForPortSearch();
				mManager.CloseConnection();
				string port = mParameters.PortName;
				ReportProgress(0, 3, 0, "Connecting to " + port);
				ReaderProtocol protocol = null;
				try
				{
					string deviceName = null;
					foreach (int speed in PortSpeeds(mParameters))
					{
						ThrowIfCancelled();
						protocol = mManager.OpenProtocol(mParameters, speed, true);
						lock (this)
						{
							mOpening = protocol;
						}
						ThrowIfCancelled();
						try
						{
							ReaderProtocol.Reply reply = protocol.Request("GET", "/identify", null, IdentifyTimeout, null);
							if (reply.Ok)
							{
								deviceName = reply.Text;
								break;
							}
						}
						catch (TimeoutException)
						{
						}
						if (mParameters.ForceConnect)
						{
							break;
						}
						protocol.Close();
						protocol = null;
					}
					if (protocol == null)
					{
						throw new IOException("No reader answered on " + port + ".");
					}

					ReportProgress(0, 3, 1, "Downloading the setups");
					ReaderProtocol.Reply setup = CheckReply(
						protocol.Request("GET", "/setup", null, RequestTimeout, null), "GET", "/setup");
					SetupContainer container = SetupContainer.Parse(setup.Text);
					ReadStatistics(container.StatusContainer.Statistics, CheckReply(
						protocol.Request("GET", "/statistics", null, RequestTimeout, null), "GET", "/statistics").Text);
					ReportProgress(0, 3, 3, "Connected to " + port);
					lock (this)
					{
						mManager.CommitConnection(this, protocol, mParameters, deviceName, container);
						mOpening = null;
						protocol = null;
					}
				}
				finally
				{
					if (protocol != null)
					{
						protocol.Close();
					}
				}
			}

			protected override void OnCancel()
			{
				lock (this)
				{
					if (mOpening != null)
					{
						mOpening.Close();
					}
				}
			}
		}

		/// <summary>
		/// Closes the link to the reader.
		/// </summary>
		public class DisconnectWorker : WorkerBase
		{
			internal DisconnectWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				mManager.CloseConnection();
			}
		}

		/// <summary>
		/// Sends the parameter changes not sent yet (PUT /values) and makes the reader keep its
		/// current values (PUT /apply).
		/// </summary>
		public class ApplyWorker : WorkerBase
		{
			internal ApplyWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				string lines = mManager.TakeValueLines(null);
				if (lines.Length > 0)
				{
					Request("PUT", "/values", lines);
				}
				Request("PUT", "/apply", null);
			}
		}

		/// <summary>
		/// Sets a setup (string.Empty: all) back to its defaults (PUT /default) and reads the values again.
		/// </summary>
		public class DefaultWorker : WorkerBase
		{
			private string mSetupId;

			internal DefaultWorker(ManagerBase manager, string setupId) : base(manager)
			{
				mSetupId = setupId == null ? "" : setupId;
			}

			protected override void DoWork()
			{
				Request("PUT", "/default", mSetupId);
				string values = Request("GET", "/values", null).Text;
				Post(delegate { mManager.SetDeviceValues(values); });
			}
		}

		/// <summary>
		/// Reads all parameter values from the reader again (GET /values).
		/// </summary>
		public class GetAllWorker : WorkerBase
		{
			internal GetAllWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				string values = Request("GET", "/values", null).Text;
				Post(delegate { mManager.SetDeviceValues(values); });
			}
		}

		/// <summary>
		/// Reads the value of one parameter path in every setup that has it (GET /value).
		/// </summary>
		public class GetOneWorker : WorkerBase
		{
			private string mPath;

			internal GetOneWorker(ManagerBase manager, string parameterPathIdentifier) : base(manager)
			{
				mPath = parameterPathIdentifier;
			}

			protected override void DoWork()
			{
				SetupContainer container = mManager.SetupContainer;
				if (container == null)
				{
					throw new IOException("No reader is connected.");
				}
				StringBuilder values = new StringBuilder();
				foreach (SetupTree setup in container.AllSetups)
				{
					if (setup.ContentDataObjects[mPath] != null)
					{
						values.Append(Request("GET", "/value", setup.Id + "\t" + mPath).Text).Append('\n');
					}
				}
				string lines = values.ToString();
				Post(delegate { mManager.SetDeviceValues(lines); });
			}
		}

		/// <summary>
		/// Sends the value of one parameter (PUT /values).
		/// </summary>
		public class ParameterValueUpdateWorker : WorkerBase
		{
			private ContentParameter mParameter;

			internal ParameterValueUpdateWorker(ManagerBase manager, ContentParameter parameter) : base(manager)
			{
				mParameter = parameter;
			}

			protected override void DoWork()
			{
				Request("PUT", "/values", mManager.TakeValueLines(mParameter));
			}
		}

		/// <summary>
		/// Sends the name of a setup (PUT /setupname).
		/// </summary>
		public class SetupNameWorker : WorkerBase
		{
			private string mLine;

			internal SetupNameWorker(ManagerBase manager, SetupTree setup) : base(manager)
			{
				mLine = setup.Id + "\t" + setup.Name;
			}

			protected override void DoWork()
			{
				Request("PUT", "/setupname", mLine);
			}
		}

		/// <summary>
		/// Restores a configuration file on the reader (PUT /config) and takes over the restored
		/// values (GET /setup).
		/// </summary>
		public class OpenConfigWorker : WorkerBase
		{
			private string mPath;

			internal OpenConfigWorker(ManagerBase manager, string path) : base(manager)
			{
				mPath = path;
			}

			protected override void DoWork()
			{
				byte[] config = File.ReadAllBytes(mPath);
				mManager.Request("PUT", "/config", config, null);
				SetupContainer restored = SetupContainer.Parse(Request("GET", "/setup", null).Text);
				Post(delegate { mManager.SetDeviceValues(restored); });
			}
		}

		/// <summary>
		/// Saves the reader's configuration (GET /config) to a file, as the reader sends it. The
		/// reader's configuration always holds all its settings, so includeSecret changes nothing.
		/// </summary>
		public class SaveConfigWorker : WorkerBase
		{
			private string mPath;
			private bool mIncludeSecret;

			internal SaveConfigWorker(ManagerBase manager, string path, bool includeSecret) : base(manager)
			{
				mPath = path;
				mIncludeSecret = includeSecret;
			}

			protected override void DoWork()
			{
				byte[] config = Request("GET", "/config", null).Payload;
				File.WriteAllBytes(mPath, config);
			}
		}

		/// <summary>
		/// Saves the reader's device information (the DeviceInfo tree of a fresh GET /setup) as
		/// lines "path: value" to DeviceInfo.txt in the user's documents folder.
		/// </summary>
		public class SaveDeviceInfoWorker : WorkerBase
		{
			internal SaveDeviceInfoWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				SetupContainer setups = SetupContainer.Parse(Request("GET", "/setup", null).Text);
				ParameterTree info = setups.DeviceInfo != null ? setups.DeviceInfo : setups.MainSetup;
				ArrayList paths = new ArrayList(info.ContentDataObjects.Keys);
				paths.Sort();
				StringBuilder text = new StringBuilder();
				foreach (string path in paths)
				{
					text.Append(path).Append(": ").Append(info.ContentDataObjects[path].ValueString).Append(Environment.NewLine);
				}
				string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DeviceInfo.txt");
				File.WriteAllText(file, text.ToString(), Encoding.UTF8);
			}
		}

		/// <summary>
		/// Uploads a firmware file (PUT /firmware). The reader then reboots, which the manager
		/// reports with ConnectionLost.
		/// </summary>
		public class FirmwareUpdateWorker : WorkerBase
		{
			private string mFile;

			internal FirmwareUpdateWorker(ManagerBase manager, string file) : base(manager)
			{
				mFile = file;
			}

			protected override void DoWork()
			{
				byte[] firmware = File.ReadAllBytes(mFile);
				mManager.Request("PUT", "/firmware", firmware, TransferProgress("Uploading the firmware"));
			}
		}

		/// <summary>
		/// Uploads a licence (feature) key (PUT /license). A refused key fails the worker with the
		/// reader's message; an accepted one makes the reader reboot.
		/// </summary>
		public class LicenseBitUploadWorker : WorkerBase
		{
			private string mLicenseKey;

			internal LicenseBitUploadWorker(ManagerBase manager, string licenseKey) : base(manager)
			{
				mLicenseKey = licenseKey;
			}

			protected override void DoWork()
			{
				mManager.Request("PUT", "/license", ReaderProtocol.TextBytes(mLicenseKey), TransferProgress("Uploading the licence key"));
			}
		}

		/// <summary>
		/// Uploads an image for the reader to decode (PUT /image); the result comes with CodeReadArrived.
		/// </summary>
		public class ImageUploadWorker : WorkerBase
		{
			private string mImagePath;

			internal ImageUploadWorker(ManagerBase manager, string imagePath) : base(manager)
			{
				mImagePath = imagePath;
			}

			protected override void DoWork()
			{
				byte[] image = File.ReadAllBytes(mImagePath);
				mManager.Request("PUT", "/image", image, TransferProgress("Uploading the image"));
			}
		}

		/// <summary>
		/// Switches the reader's trigger on or off (PUT /trigger); results come with CodeReadArrived.
		/// </summary>
		public class SerialTriggerWorker : WorkerBase
		{
			private Business.TriggerState mState;

			internal SerialTriggerWorker(ManagerBase manager, Business.TriggerState state) : base(manager)
			{
				mState = state;
			}

			protected override void DoWork()
			{
				Request("PUT", "/trigger", mState == Business.TriggerState.On ? "on" : "off");
			}
		}

		/// <summary>
		/// Gets what the reader sees (GET /snapshot) and raises SnapshotArrived, or SnapshotCanceled
		/// after Cancel.
		/// </summary>
		public class SnapshotWorker : WorkerBase
		{
			internal SnapshotWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				byte[] png = mManager.Request("GET", "/snapshot", null, TransferProgress("Transferring the image")).Payload;
				ThrowIfCancelled();
				mManager.RaiseSnapshotArrived(LoadImage(png));
			}

			protected override void OnCancelled()
			{
				mManager.RaiseSnapshotCanceled();
			}
		}

		/// <summary>
		/// Gets what the reader sees (GET /snapshot), saves it as a PNG file in the user's
		/// documents folder and raises GetSnapshotArrived.
		/// </summary>
		public class GetAndSaveSnapshotWorker : WorkerBase
		{
			internal GetAndSaveSnapshotWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				byte[] png = mManager.Request("GET", "/snapshot", null, TransferProgress("Transferring the image")).Payload;
				ThrowIfCancelled();
				string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					"Snapshot " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".png");
				File.WriteAllBytes(file, png);
				mManager.RaiseGetSnapshotArrived(LoadImage(png));
			}
		}

		/// <summary>
		/// Gets one live stream frame (GET /livestream) and raises LiveStreamFrameArrived. The
		/// callers ask for the next frame when one arrived; the flag is kept for them and does not
		/// change the request.
		/// </summary>
		public class LiveStreamFrameWorker : WorkerBase
		{
			private bool mContinuous;

			internal LiveStreamFrameWorker(ManagerBase manager, bool continuous) : base(manager)
			{
				mContinuous = continuous;
			}

			protected override void DoWork()
			{
				byte[] png = Request("GET", "/livestream", null).Payload;
				mManager.RaiseLiveStreamFrameArrived(LoadImage(png));
			}
		}

		/// <summary>
		/// Gets a buffered image (GET /buffered/n) and raises BufferedImageArrived.
		/// </summary>
		public class BufferedImageWorker : WorkerBase
		{
			private int mSlot;

			internal BufferedImageWorker(ManagerBase manager, int slot) : base(manager)
			{
				mSlot = slot;
			}

			protected override void DoWork()
			{
				byte[] png = Request("GET", "/buffered/" + mSlot, null).Payload;
				mManager.RaiseBufferedImageArrived(LoadImage(png), mSlot);
			}
		}

		/// <summary>
		/// Gets the 2-D code holding the reader's settings (GET /configcode) and raises vsBmpArrived.
		/// </summary>
		public class VsBmpWorker : WorkerBase
		{
			internal VsBmpWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				byte[] png = Request("GET", "/configcode", null).Payload;
				mManager.RaiseVsBmpArrived(LoadImage(png));
			}
		}

		/// <summary>
		/// Switches the process monitor on or off (PUT /processmonitor) and raises
		/// ProcessMonitorStateChanged.
		/// </summary>
		public class ProcessMonitorWorker : WorkerBase
		{
			private bool mOn;

			internal ProcessMonitorWorker(ManagerBase manager, bool on) : base(manager)
			{
				mOn = on;
			}

			protected override void DoWork()
			{
				Request("PUT", "/processmonitor", mOn ? "on" : "off");
				mManager.RaiseProcessMonitorStateChanged(mOn);
			}
		}

		/// <summary>
		/// Switches the formatting test on or off (PUT /formattest); formatted results come with
		/// FormattingTestArrived.
		/// </summary>
		public class FormattingTestWorker : WorkerBase
		{
			private bool mOn;

			internal FormattingTestWorker(ManagerBase manager, bool on) : base(manager)
			{
				mOn = on;
			}

			protected override void DoWork()
			{
				Request("PUT", "/formattest", mOn ? "on" : "off");
			}
		}

		/// <summary>
		/// Clears the reader's statistics (PUT /statistics/clear).
		/// </summary>
		public class DeleteStatisticsWorker : WorkerBase
		{
			internal DeleteStatisticsWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				Request("PUT", "/statistics/clear", null);
			}
		}

		/// <summary>
		/// Clears the reader's image slots (PUT /imageslots/clear).
		/// </summary>
		public class DeleteImageSlotsWorker : WorkerBase
		{
			internal DeleteImageSlotsWorker(ManagerBase manager) : base(manager)
			{
			}

			protected override void DoWork()
			{
				Request("PUT", "/imageslots/clear", null);
			}
		}
	}
}
