using System;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// The ways a reader can be connected to the PC.
	/// </summary>
	public enum ConnectionMethod
	{
		/// <summary>A serial port (a cable, a USB serial adapter or a base station).</summary>
		Serial
	}

	/// <summary>
	/// The parameters of one connection to a reader. The Connection pane fills them, stores them
	/// as XML and hands them to ManagerBase.GetConnectAndDownloadWorker.
	/// </summary>
	[Serializable]
	public class ConnectionParameters
	{
		private ConnectionMethod mConnectionMethod = ConnectionMethod.Serial;
		private string mPortName = "";
		private int mPortSpeed = 115200;
		private bool mFixedSpeed = true;
		private int mPacketSize = 2048;
		private bool mForcePacketSizeUsage = false;
		private bool mForceConnect = false;
		private bool mSerialConnectionToDm7xxx = false;

		/// <summary>
		/// Creates connection parameters with the defaults (serial, 115200 baud, fixed speed).
		/// </summary>
		public ConnectionParameters()
		{
		}

		/// <summary>How the reader is connected.</summary>
		public ConnectionMethod ConnectionMethod
		{
			get { return mConnectionMethod; }
			set { mConnectionMethod = value; }
		}

		/// <summary>The port name as listed by the port search, e.g. "COM3" or "ttyUSB0".</summary>
		public string PortName
		{
			get { return mPortName; }
			set { mPortName = value; }
		}

		/// <summary>The baud rate tried first.</summary>
		public int PortSpeed
		{
			get { return mPortSpeed; }
			set { mPortSpeed = value; }
		}

		/// <summary>True: only PortSpeed is tried. False: the other common baud rates are tried too.</summary>
		public bool FixedSpeed
		{
			get { return mFixedSpeed; }
			set { mFixedSpeed = value; }
		}

		/// <summary>The size of the pieces in which payloads are written to the reader.</summary>
		public int PacketSize
		{
			get { return mPacketSize; }
			set { mPacketSize = value; }
		}

		/// <summary>True: PacketSize is used as given, even outside the manager's Min/MaxPacketSize.</summary>
		public bool ForcePacketSizeUsage
		{
			get { return mForcePacketSizeUsage; }
			set { mForcePacketSizeUsage = value; }
		}

		/// <summary>True: the connection goes on even if the reader does not answer the identify request.</summary>
		public bool ForceConnect
		{
			get { return mForceConnect; }
			set { mForceConnect = value; }
		}

		/// <summary>
		/// True: a plain serial cable to a DM7xxx reader (as opposed to a cabled reader or a base
		/// station). The link and the protocol are the same for all three.
		/// </summary>
		public bool SerialConnectionToDm7xxx
		{
			get { return mSerialConnectionToDm7xxx; }
			set { mSerialConnectionToDm7xxx = value; }
		}
	}

	/// <summary>
	/// One port found by ManagerBase.SearchAvailableComPorts.
	/// </summary>
	public class ComPortScanResult
	{
		private string mPortName;
		private string mDeviceName;

		/// <summary>
		/// A port on which no reader has answered (yet).
		/// </summary>
		public ComPortScanResult(string portName)
		{
			mPortName = portName;
		}

		/// <summary>
		/// The port name, followed by a space and the reader's name when a reader answered on it,
		/// e.g. "ttyUSB0 DM100_Reader". Spaces in the reader's name are written as "_", so the
		/// entry has two words.
		/// </summary>
		public string Port
		{
			get
			{
				if (mDeviceName == null)
				{
					return mPortName;
				}
				return mPortName + " " + mDeviceName;
			}
		}

		/// <summary>The port name alone, e.g. "ttyUSB0".</summary>
		public string PortName
		{
			get { return mPortName; }
		}

		/// <summary>True when a reader answered on the port.</summary>
		public bool Available
		{
			get { return mDeviceName != null; }
		}

		/// <summary>The name the reader gave (spaces written as "_"), or null.</summary>
		public string DeviceName
		{
			get { return mDeviceName; }
			set { mDeviceName = (value == null) ? null : System.Text.RegularExpressions.Regex.Replace(value.Trim(), @"\s+", "_"); }
		}
	}
}
