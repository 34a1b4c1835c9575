// Stand-in for the barcode reader device: the serial link of the simulated reader. The reader's end of the
// pseudo-terminal pair that stubs/start-reader.sh makes is opened as a file (Mono's SerialPort cannot open a
// pseudo-terminal) and carries frames "<verb> <resource> <N>\n" followed by exactly N payload bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace ReaderSimulator
{
	/// <summary>
	/// One frame read from the link: a request of the program.
	/// </summary>
	internal class Frame
	{
		/// <summary>Verb of the header line (GET or PUT for requests).</summary>
		public string Verb;
		/// <summary>Resource of the header line, e.g. "/setup".</summary>
		public string Resource;
		/// <summary>The payload bytes (empty when N is 0).</summary>
		public byte[] Payload;
	}

	/// <summary>
	/// The reader's end of the serial link: reads frames and writes replies and events.
	/// </summary>
	internal class ReaderLink
	{
		private readonly FileStream mInput;
		private readonly FileStream mOutput;
		private readonly object mLock = new object();
		private readonly Queue<byte[]> mChunks = new Queue<byte[]>();
		private int mChunkOffset;
		private bool mClosed;

		/// <summary>
		/// Opens the reader's end of the link (a pseudo-terminal path) and starts receiving.
		/// </summary>
		public ReaderLink(string path)
		{
			mInput = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
			mOutput = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
			Thread receiver = new Thread(Receive);
			receiver.IsBackground = true;
			receiver.Start();
		}

		// Moves the received bytes into the queue; a read error or end of file means socat is gone.
		private void Receive()
		{
			byte[] buffer = new byte[4096];
			try
			{
				int count;
				while ((count = mInput.Read(buffer, 0, buffer.Length)) > 0)
				{
					byte[] chunk = new byte[count];
					Array.Copy(buffer, chunk, count);
					lock (mLock)
					{
						mChunks.Enqueue(chunk);
						Monitor.PulseAll(mLock);
					}
				}
			}
			catch (IOException)
			{
			}
			lock (mLock)
			{
				mClosed = true;
				Monitor.PulseAll(mLock);
			}
		}

		// The next received byte; -1 when the link is closed or the deadline (if any) has passed.
		private int NextByte(DateTime deadline)
		{
			lock (mLock)
			{
				while (mChunks.Count == 0)
				{
					if (mClosed)
					{
						return -1;
					}
					TimeSpan left = deadline - DateTime.UtcNow;
					if (deadline == DateTime.MaxValue)
					{
						Monitor.Wait(mLock);
					}
					else if (left <= TimeSpan.Zero || !Monitor.Wait(mLock, left))
					{
						return -1;
					}
				}
				byte[] chunk = mChunks.Peek();
				byte value = chunk[mChunkOffset++];
				if (mChunkOffset == chunk.Length)
				{
					mChunks.Dequeue();
					mChunkOffset = 0;
				}
				return value;
			}
		}

		/// <summary>
		/// Waits for the next frame. A header line that is not "verb resource length" is skipped.
		/// Returns null when the link has closed.
		/// </summary>
		public Frame ReadFrame()
		{
			while (true)
			{
				List<byte> line = new List<byte>();
				int value;
				while ((value = NextByte(DateTime.MaxValue)) != '\n')
				{
					if (value < 0)
					{
						return null;
					}
					line.Add((byte)value);
				}
				string header = Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
				string[] fields = header.Split(' ');
				int length;
				if (fields.Length != 3 || !int.TryParse(fields[2], out length) || length < 0)
				{
					if (header.Length > 0)
					{
						Console.Error.WriteLine("reader: ignoring line \"{0}\"", header);
					}
					continue;
				}
				Frame frame = new Frame();
				frame.Verb = fields[0];
				frame.Resource = fields[1];
				frame.Payload = new byte[length];
				for (int i = 0; i < length; i++)
				{
					value = NextByte(DateTime.MaxValue);
					if (value < 0)
					{
						return null;
					}
					frame.Payload[i] = (byte)value;
				}
				return frame;
			}
		}

		/// <summary>
		/// Drops everything that arrives during the given time (the reader is rebooting).
		/// </summary>
		public void Ignore(TimeSpan time)
		{
			DateTime deadline = DateTime.UtcNow + time;
			while (DateTime.UtcNow < deadline)
			{
				NextByte(deadline);
			}
		}

		/// <summary>
		/// Writes one frame: a reply (verb = status code) or an event (verb EVT).
		/// </summary>
		public void Send(string verb, string resource, byte[] payload)
		{
			byte[] header = Encoding.ASCII.GetBytes(verb + " " + resource + " " + payload.Length + "\n");
			byte[] frame = new byte[header.Length + payload.Length];
			header.CopyTo(frame, 0);
			payload.CopyTo(frame, header.Length);
			lock (mOutput)
			{
				mOutput.Write(frame, 0, frame.Length);
				mOutput.Flush();
			}
		}
	}
}
