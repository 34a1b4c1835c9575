using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The program's protocol with the reader over the serial link, both sides of one byte stream.
	/// <para>
	/// Every message in either direction is a frame: one ASCII header line, then the payload.
	/// The header is <c>verb resource N</c> (fields separated by one space, ended by "\n"), N being
	/// the payload length in decimal (0: no payload). The payload is exactly N bytes. The resource
	/// never holds a space; parameter paths travel in the payload. Text payloads are UTF-8; payloads
	/// made of lines use "\n" between lines and "\t" between the fields of a line.
	/// </para>
	/// <para>
	/// The program sends requests, verb GET or PUT, one at a time, and waits for the reply. It writes
	/// a payload in pieces of PacketSize bytes; the reader simply reads N bytes. The reader answers each
	/// request with a frame whose verb is a status code (200 ok; 4xx/5xx refused or failed, the payload
	/// then being a message a user can read) and whose resource is that of the request. At any time the
	/// reader may also send an event, verb EVT.
	/// </para>
	/// <para>Requests (payload sent; payload of a 200 reply):</para>
	/// <list type="bullet">
	/// <item>GET /identify: -; the device name.</item>
	/// <item>GET /setup: -; the setup description XML with the current values.</item>
	/// <item>GET /values: -; lines <c>setupId\tpath\tvalue</c> for every parameter of every setup.</item>
	/// <item>GET /value: <c>setupId\tpath</c>; one such line.</item>
	/// <item>PUT /values: lines <c>setupId\tpath\tvalue</c>; - (404 unknown path, 400 invalid value, 403 a change of a
	///       code quality parameter while the reader's enabled licences hold neither HHMQA nor HHVerification).</item>
	/// <item>PUT /setupname: <c>setupId\tname</c>; - (the reader keeps the name of the setup, sent in
	///       the name attribute of GET /setup; 400 for no such setup or a name over 32 characters).</item>
	/// <item>PUT /apply: -; - (the reader keeps the current values as its saved ones).</item>
	/// <item>PUT /default: a setup id ("" for all); - (values back to the defaults of the description).</item>
	/// <item>GET /config: -; the configuration file bytes, stored by the program as they are.
	///       PUT /config: those bytes; - (refused as PUT /values is; the program then downloads /setup again).</item>
	/// <item>PUT /firmware: firmware bytes; -, then the reader sends EVT /reboot and is silent for about 2 s.</item>
	/// <item>PUT /license: the licence key text; 403 with a message when the key is refused.</item>
	/// <item>PUT /trigger: "on"/"off"; - (on "on" the reader decodes and sends EVT /result;
	///       an "on" while the trigger is still on is a missed trigger).</item>
	/// <item>PUT /image: image file bytes; - (the reader decodes the image and sends EVT /result, EVT /resultimage).</item>
	/// <item>GET /snapshot, GET /livestream, GET /configcode: -; PNG bytes (what the reader sees; a 2-D code
	///       holding its settings). GET /buffered/n: -; PNG of image slot n (404 if empty).</item>
	/// <item>GET /statistics: -; two lines: the read counts <c>good\tbad\tmissed</c>, then the numbers of
	///       the image slots holding an image, separated by "\t".
	///       PUT /statistics/clear, PUT /imageslots/clear: -; -.</item>
	/// <item>PUT /processmonitor, PUT /formattest: "on"/"off"; - (with the formatting test on, each later
	///       result is also sent as EVT /formatted).</item>
	/// <item>PUT /command: any text; the reader's answer as text (400 for an unknown command).</item>
	/// </list>
	/// <para>
	/// Events: EVT /result <c>status\tsymbology\ttriggerTimeMs\tdecodeTimeMs\timageSlot\tmissedTriggers\tcode</c>
	/// (missedTriggers: the triggers missed since the result before; status
	/// "good" or "noread", the code then empty; "good,cq=available" when the read carried code quality
	/// data: with a code quality licence and code quality on in the mode "Calibrate System", the reader calibrated on it);
	/// EVT /resultimage, the PNG of the last result's image; EVT /formatted, the formatted output of the
	/// last result; EVT /info (the name of the setup that read the code), EVT /message, EVT /error: text;
	/// EVT /reboot: - (the link is about to drop); EVT /validation, sent right before the EVT /result of
	/// a code checked by a data validation: <c>valid\tmatchPattern</c> or <c>invalid\terrorPosition\terrorCode\terrorText</c>.
	/// EVT /values: lines <c>setupId\tpath\tvalue</c> of values the reader changed itself, before the EVT /result of
	/// the read that changed them (a code learned with "/Decoder/Optimize decoder" on, the exposure set with
	/// "/Camera/Optimize brightness" on); the program takes them as values from the reader.
	/// </para>
	/// <para>
	/// A port search opens each port, sends GET /identify and waits at most about 1.5 s for the reply.
	/// </para>
	/// <para>
	/// This class reads the frames on a thread of its own: a reply completes the waiting request,
	/// an event is handed to EventArrived (on that thread). The end of the stream or a read error
	/// raises LinkLost once, unless Close was called first.
	/// </para>
	/// </summary>
	public class ReaderProtocol
	{
		/// <summary>Handles an event frame from the reader.</summary>
		public delegate void EventFrameHandler(ReaderProtocol sender, string resource, byte[] payload);

		/// <summary>Reports how many payload bytes of a request or its reply have been moved.</summary>
		public delegate void TransferProgressHandler(int done, int total);

		/// <summary>
		/// The reader's reply to a request.
		/// </summary>
		public class Reply
		{
			private int mStatus;
			private byte[] mPayload;

			/// <summary>Creates a reply.</summary>
			public Reply(int status, byte[] payload)
			{
				mStatus = status;
				mPayload = payload;
			}

			/// <summary>The status code (200 ok).</summary>
			public int Status
			{
				get { return mStatus; }
			}

			/// <summary>True for status 200.</summary>
			public bool Ok
			{
				get { return mStatus == 200; }
			}

			/// <summary>The payload bytes.</summary>
			public byte[] Payload
			{
				get { return mPayload; }
			}

			/// <summary>The payload as UTF-8 text.</summary>
			public string Text
			{
				get { return Encoding.UTF8.GetString(mPayload); }
			}
		}

		/// <summary>
		/// A request waiting for its reply.
		/// </summary>
		private class Pending
		{
			public string Resource;
			public TransferProgressHandler Progress;
			public ManualResetEvent Done = new ManualResetEvent(false);
			public Reply Reply;
			public Exception Error;
			public int LastActivity = Environment.TickCount;
		}

		/// <summary>The longest header line accepted; longer lines are noise and are dropped.</summary>
		private const int MaxHeaderLength = 1024;

		private Stream mStream;
		private int mPacketSize;
		private Thread mReaderThread;
		private object mRequestLock = new object();
		private object mPendingLock = new object();
		private Pending mPending;
		private volatile bool mClosed;
		private byte[] mReadBuffer = new byte[4096];
		private int mReadPos;
		private int mReadLength;

		/// <summary>
		/// Raised on the reading thread for every EVT frame.
		/// </summary>
		public event EventFrameHandler EventArrived;

		/// <summary>
		/// Raised on the reading thread when the stream ended or failed (not after Close).
		/// </summary>
		public event EventHandler LinkLost;

		/// <summary>
		/// Creates the protocol on an open stream. Reads of the stream may throw TimeoutException
		/// when nothing arrived for a while; they are retried until Close.
		/// </summary>
		/// <param name="stream">the serial link</param>
		/// <param name="packetSize">the size of the pieces payloads are written in</param>
		public ReaderProtocol(Stream stream, int packetSize)
		{
			mStream = stream;
			mPacketSize = Math.Max(1, packetSize);
		}

		/// <summary>
		/// Starts reading frames.
		/// </summary>
		public void Start()
		{
			mReaderThread = new Thread(new ThreadStart(ReadFrames));
			mReaderThread.IsBackground = true;
			mReaderThread.Name = "ReaderProtocol";
			mReaderThread.Start();
		}

		/// <summary>
		/// True once Close was called or the link was lost.
		/// </summary>
		public bool IsClosed
		{
			get { return mClosed; }
		}

		/// <summary>
		/// Closes the link. A request waiting for its reply fails with an IOException.
		/// </summary>
		public void Close()
		{
			mClosed = true;
			try
			{
				mStream.Close();
			}
			catch (Exception)
			{
			}
			FailPending(new IOException("The link to the reader was closed."));
		}

		/// <summary>
		/// Sends a request and waits for its reply.
		/// </summary>
		/// <param name="verb">GET or PUT</param>
		/// <param name="resource">the resource, e.g. "/setup"</param>
		/// <param name="payload">the payload, or null</param>
		/// <param name="timeout">milliseconds without any reply byte after which the request fails</param>
		/// <param name="progress">receives the progress of the payload written and of the reply read, or null</param>
		/// <returns>the reply</returns>
		/// <exception cref="TimeoutException">the reader did not answer in time</exception>
		/// <exception cref="IOException">the link was closed or lost</exception>
		public Reply Request(string verb, string resource, byte[] payload, int timeout, TransferProgressHandler progress)
		{
			if (payload == null)
			{
				payload = new byte[0];
			}
			lock (mRequestLock)
			{
				Pending pending = new Pending();
				pending.Resource = resource;
				pending.Progress = progress;
				lock (mPendingLock)
				{
					if (mClosed)
					{
						throw new IOException("The link to the reader is closed.");
					}
					mPending = pending;
				}
				try
				{
					byte[] header = Encoding.ASCII.GetBytes(verb + " " + resource + " " + payload.Length + "\n");
					mStream.Write(header, 0, header.Length);
					for (int done = 0; done < payload.Length; )
					{
						int piece = Math.Min(mPacketSize, payload.Length - done);
						mStream.Write(payload, done, piece);
						done += piece;
						if (progress != null)
						{
							progress(done, payload.Length);
						}
					}
					mStream.Flush();
					pending.LastActivity = Environment.TickCount;

					while (!pending.Done.WaitOne(100, false))
					{
						if (Environment.TickCount - pending.LastActivity > timeout)
						{
							throw new TimeoutException("The reader did not answer " + verb + " " + resource + ".");
						}
					}
					if (pending.Error != null)
					{
						throw pending.Error;
					}
					return pending.Reply;
				}
				catch (ObjectDisposedException)
				{
					throw new IOException("The link to the reader was closed.");
				}
				finally
				{
					lock (mPendingLock)
					{
						if (mPending == pending)
						{
							mPending = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// UTF-8 bytes of a text payload.
		/// </summary>
		public static byte[] TextBytes(string text)
		{
			return Encoding.UTF8.GetBytes(text == null ? "" : text);
		}

		private void FailPending(Exception error)
		{
			lock (mPendingLock)
			{
				if (mPending != null && mPending.Reply == null)
				{
					mPending.Error = error;
					mPending.Done.Set();
				}
			}
		}

		/// <summary>
		/// The reading thread: frames until the link ends.
		/// </summary>
		private void ReadFrames()
		{
			try
			{
				while (!mClosed)
				{
					string header = ReadHeaderLine();
					if (header == null)
					{
						continue;
					}
					string[] fields = header.Split(' ');
					int length;
					if (fields.Length != 3 || !int.TryParse(fields[2], out length) || length < 0)
					{
						continue;
					}

					bool isEvent = fields[0] == "EVT";
					Pending pending = null;
					if (!isEvent)
					{
						lock (mPendingLock)
						{
							if (mPending != null && mPending.Resource == fields[1])
							{
								pending = mPending;
							}
						}
					}

					byte[] payload = ReadPayload(length, pending);
					if (isEvent)
					{
						EventFrameHandler handler = EventArrived;
						if (handler != null)
						{
							handler(this, fields[1], payload);
						}
					}
					else if (pending != null)
					{
						int status;
						int.TryParse(fields[0], out status);
						pending.Reply = new Reply(status, payload);
						pending.Done.Set();
					}
				}
			}
			catch (Exception ex)
			{
				if (!mClosed)
				{
					mClosed = true;
					try
					{
						mStream.Close();
					}
					catch (Exception)
					{
					}
					FailPending(new IOException("The link to the reader was lost.", ex));
					EventHandler lost = LinkLost;
					if (lost != null)
					{
						lost(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Reads one header line; null when the line was too long (noise).
		/// </summary>
		private string ReadHeaderLine()
		{
			StringBuilder line = new StringBuilder();
			bool tooLong = false;
			while (true)
			{
				FillBuffer();
				byte b = mReadBuffer[mReadPos++];
				if (b == (byte)'\n')
				{
					return tooLong ? null : line.ToString();
				}
				if (line.Length < MaxHeaderLength)
				{
					line.Append((char)b);
				}
				else
				{
					tooLong = true;
				}
			}
		}

		private byte[] ReadPayload(int length, Pending pending)
		{
			byte[] payload = new byte[length];
			int done = 0;
			while (done < length)
			{
				FillBuffer();
				int n = Math.Min(length - done, mReadLength - mReadPos);
				Buffer.BlockCopy(mReadBuffer, mReadPos, payload, done, n);
				mReadPos += n;
				done += n;
				if (pending != null)
				{
					pending.LastActivity = Environment.TickCount;
					if (pending.Progress != null)
					{
						pending.Progress(done, length);
					}
				}
			}
			return payload;
		}

		/// <summary>
		/// Makes sure at least one unread byte is in the buffer.
		/// </summary>
		private void FillBuffer()
		{
			while (mReadPos >= mReadLength)
			{
				if (mClosed)
				{
					throw new IOException("The link to the reader was closed.");
				}
				int n;
				try
				{
					n = mStream.Read(mReadBuffer, 0, mReadBuffer.Length);
				}
				catch (TimeoutException)
				{
					continue;
				}
				if (n <= 0)
				{
					throw new EndOfStreamException("The reader closed the link.");
				}
				mReadPos = 0;
				mReadLength = n;
			}
		}
	}
}
