// Stand-in for the barcode reader device: a plain simulated reader for the setup tool. It is no rebuilt reader; it
// answers the program's requests over the serial link (the protocol of framework/UIBase/ReaderProtocol.cs: frames "<verb> <resource> <N>\n"
// + N payload bytes), holds its setup description and values (setup.xml), the image it "sees" and its image slots,
// and decodes with ZXing.Net. stubs/start-reader.sh runs it on one end of a pseudo-terminal pair.
// Options: --port PATH (its end of the link), --device-id N ("/Info/DeviceID", default 13), --image FILE (what it
// sees; without it, a Code 128 code drawn at start).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ZXing;

namespace ReaderSimulator
{
	/// <summary>
	/// Starts the simulated reader.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Reads the options, loads the setup description and serves the link until it closes.
		/// </summary>
		public static int Main(string[] args)
		{
			string port = null;
			string imageFile = null;
			int deviceId = 13;
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				if (args[i] == "--port" && value != null)
				{
					port = value;
				}
				else if (args[i] == "--image" && value != null)
				{
					imageFile = value;
				}
				else if (args[i] == "--device-id" && value != null && int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out deviceId))
				{
				}
				else
				{
					Console.Error.WriteLine("usage: ReaderSimulator.exe --port PATH [--device-id N] [--image FILE]");
					return 2;
				}
				i++;
			}
			if (port == null)
			{
				Console.Error.WriteLine("usage: ReaderSimulator.exe --port PATH [--device-id N] [--image FILE]");
				return 2;
			}
			Bitmap image = imageFile == null
				? CodeReader.Draw(BarcodeFormat.CODE_128, "SIM-0123456789", 480, 160)
				: CodeReader.LoadImage(File.ReadAllBytes(imageFile));
			string description = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.xml");
			Reader reader = new Reader(new ReaderSetup(description, deviceId), image, new ReaderLink(port));
			Console.Error.WriteLine("reader: device {0} on {1}", deviceId, port);
			reader.Run();
			return 0;
		}
	}

	/// <summary>
	/// The simulated reader: its state and its answers to the requests.
	/// </summary>
	internal class Reader
	{
		private const int SlotCount = 6;
		private const string ImageTypePath = "/Image storage/Image type";
		private const string ImageSizePath = "/Graphic/Image size";
		private const string NoReadPath = "/Communication/Protocols/raw/Error code";
		private const string CodeQualityPath = "/Code Quality Settings/";
		private const string TransferImagePath = "/Communication/Transfer image";
		private const string LicensesPath = "/Info/Software/Enabled licenses";
		private const string LearnedSymbologyPath = "/Decoder/Learned symbology";
		private const string ExposurePath = "/Camera/Exposure [s]";
		private const int CalibrateSystem = 0;
		private const int ProtectOtherSettings = 1;

		private readonly ReaderSetup mSetup;
		private readonly ReaderLink mLink;
		private readonly Stopwatch mClock = Stopwatch.StartNew();
		private readonly Bitmap[] mSlots = new Bitmap[SlotCount];
		private Bitmap mImage;
		private int mNextSlot;
		private int mGood, mBad, mMissed;
		// mMissed when the last result went out: the next result tells the triggers missed since.
		private int mMissedSent;
		private bool mTriggerOn, mProcessMonitor, mFormatTest;
		private int mActiveSetup;
		private byte[] mFirmware;

		/// <summary>Creates the reader with its parameters, the image it sees and its link.</summary>
		public Reader(ReaderSetup setup, Bitmap image, ReaderLink link)
		{
			mSetup = setup;
			mImage = image;
			mLink = link;
		}

		/// <summary>
		/// Answers requests until the link closes. A refused request gets its 4xx status, a fault 500.
		/// </summary>
		public void Run()
		{
			Frame frame;
			while ((frame = mLink.ReadFrame()) != null)
			{
				Console.Error.WriteLine("reader: {0} {1} ({2} bytes)", frame.Verb, frame.Resource, frame.Payload.Length);
				try
				{
					Handle(frame);
				}
				catch (RequestException refusal)
				{
					Reply(frame, refusal.Status, refusal.Message);
				}
				catch (Exception fault)
				{
					Reply(frame, 500, fault.Message);
				}
			}
		}

		private void Handle(Frame frame)
		{
			string request = frame.Verb + " " + frame.Resource;
			string text = Encoding.UTF8.GetString(frame.Payload);
			switch (request)
			{
				case "GET /identify":
					Reply(frame, 200, mSetup.Get(0, "/Info/Device"));
					break;
				case "GET /setup":
					Reply(frame, 200, mSetup.ToXml());
					break;
				case "GET /values":
					Reply(frame, 200, mSetup.ValueLines(false, false));
					break;
				case "GET /value":
					string[] fields = text.TrimEnd('\n').Split('\t');
					if (fields.Length != 2)
					{
						throw new RequestException(400, "GET /value needs \"setup id<TAB>path\".");
					}
					Reply(frame, 200, mSetup.ValueLine(ReaderSetup.ParseSetupId(fields[0]), fields[1]));
					break;
				case "PUT /values":
				case "PUT /config":
					mSetup.SetValueLines(text, CodeQualityLicensed() ? null : CodeQualityPath);
					Reply(frame, 200, "");
					break;
				case "PUT /setupname":
					mSetup.SetName(text);
					Reply(frame, 200, "");
					break;
				case "PUT /apply":
					mSetup.Save();
					Reply(frame, 200, "");
					break;
				case "PUT /default":
					mSetup.ResetToDefaults(text.Length == 0 ? -1 : ReaderSetup.ParseSetupId(text));
					Reply(frame, 200, "");
					break;
				case "GET /config":
					Reply(frame, 200, "# ReaderSimulator configuration\n" + mSetup.ValueLines(true, false));
					break;
				case "PUT /firmware":
					Reboot(frame);
					break;
				case "PUT /license":
					throw new RequestException(403, "The reader cannot validate this licence key; no licence was enabled.");
				case "PUT /trigger":
					bool on = OnOff(text);
					bool overrun = on && mTriggerOn;
					mTriggerOn = on;
					Reply(frame, 200, "");
					if (overrun)
					{
						mMissed++;
					}
					else if (on)
					{
						ReadCode();
					}
					break;
				case "PUT /image":
					mImage = CodeReader.LoadImage(frame.Payload);
					Reply(frame, 200, "");
					ReadCode();
					break;
				case "GET /snapshot":
				case "GET /livestream":
					Reply(frame, 200, CodeReader.Png(mImage, mSetup.GetInt(0, ImageSizePath)));
					break;
				case "GET /statistics":
					Reply(frame, 200, Statistics() + "\n" + UsedSlots());
					break;
				case "PUT /statistics/clear":
					mGood = mBad = mMissed = mMissedSent = 0;
					Reply(frame, 200, "");
					break;
				case "PUT /imageslots/clear":
					Array.Clear(mSlots, 0, SlotCount);
					mNextSlot = 0;
					Reply(frame, 200, "");
					break;
				case "PUT /processmonitor":
					mProcessMonitor = OnOff(text);
					Reply(frame, 200, "");
					break;
				case "PUT /formattest":
					mFormatTest = OnOff(text);
					Reply(frame, 200, "");
					break;
				case "GET /configcode":
					Reply(frame, 200, ConfigurationCode());
					break;
				case "PUT /command":
					Reply(frame, 200, Command(text.Trim()));
					break;
				default:
					if (request.StartsWith("GET /buffered/", StringComparison.Ordinal))
					{
						Reply(frame, 200, BufferedImage(frame.Resource.Substring("/buffered/".Length)));
						break;
					}
					throw new RequestException(404, "The reader does not know the request " + request + ".");
			}
		}

		private static bool OnOff(string text)
		{
			if (text != "on" && text != "off")
			{
				throw new RequestException(400, "Expected \"on\" or \"off\", not \"" + text + "\".");
			}
			return text == "on";
		}

		private string Statistics()
		{
			return mGood + "\t" + mBad + "\t" + mMissed;
		}

		// The numbers of the image slots holding an image.
		private string UsedSlots()
		{
			string used = "";
			for (int slot = 0; slot < SlotCount; slot++)
			{
				if (mSlots[slot] != null)
				{
					used += (used.Length == 0 ? "" : "\t") + slot;
				}
			}
			return used;
		}

		// Stores the firmware, reboots: writes it (about 1 s after the reply), announces the reboot, ignores the link
		// for about 2 s, then starts again with the saved values and cleared counters.
		private void Reboot(Frame frame)
		{
			mFirmware = frame.Payload;
			Reply(frame, 200, "");
			System.Threading.Thread.Sleep(1000);
			mLink.Send("EVT", "/reboot", new byte[0]);
			Console.Error.WriteLine("reader: firmware of {0} bytes stored, rebooting", mFirmware.Length);
			mLink.Ignore(TimeSpan.FromSeconds(2));
			mSetup.Restore();
			mGood = mBad = mMissed = mMissedSent = 0;
			mTriggerOn = mProcessMonitor = mFormatTest = false;
			mActiveSetup = 0;
			Console.Error.WriteLine("reader: running again");
		}

		// Decodes what the reader sees with every enabled setup in turn (the main setup when none is enabled) and
		// sends the result: EVT /info (the name of the setup that read it), EVT /result, EVT /formatted (formatting test on),
		// EVT /resultimage (not while the process monitor runs; the image then goes to the image slots only).
		private void ReadCode()
		{
			long triggerTime = mClock.ElapsedMilliseconds;
			Stopwatch decodeTime = Stopwatch.StartNew();
			CodeRead read = null;
			bool anyEnabled = false;
			for (int id = 0; id < ReaderSetup.SetupCount && read == null; id++)
			{
				if (mSetup.GetBool(id, ReaderSetup.SetupEnabledPath))
				{
					anyEnabled = true;
					read = CodeReader.Decode(mImage, mSetup, id);
				}
			}
			if (!anyEnabled)
			{
				read = CodeReader.Decode(mImage, mSetup, 0);
			}
			decodeTime.Stop();
			Optimize(read);
			int imageType = mSetup.GetInt(0, ImageTypePath);
			int slot = -1;
			if (imageType == 2 || (imageType == 1 && read == null))
			{
				slot = mNextSlot;
				mSlots[slot] = new Bitmap(mImage);
				mNextSlot = (mNextSlot + 1) % SlotCount;
			}
			string times = triggerTime + "\t" + decodeTime.ElapsedMilliseconds + "\t" + slot + "\t" + (mMissed - mMissedSent) + "\t";
			mMissedSent = mMissed;
			if (read != null)
			{
				mGood++;
				mActiveSetup = read.SetupId;
				string status = Calibrate() ? "good,cq=available" : "good";
				// A reader that reports /Info/BaseVersion names the setup that read (older ones send its index).
				mLink.Send("EVT", "/info", Encoding.UTF8.GetBytes(mSetup.Name(mActiveSetup)));
				Validate(read);
				mLink.Send("EVT", "/result", Encoding.UTF8.GetBytes(status + "\t" + CodeReader.SymbologyName(read.Format) + "\t" + times + read.Code));
			}
			else
			{
				mBad++;
				mLink.Send("EVT", "/result", Encoding.UTF8.GetBytes("noread\t\t" + times));
			}
			if (mFormatTest)
			{
				string formatted = read != null
					? CodeReader.Format(read, mSetup, triggerTime, decodeTime.ElapsedMilliseconds)
					: mSetup.Get(mActiveSetup, NoReadPath);
				mLink.Send("EVT", "/formatted", Encoding.UTF8.GetBytes(formatted));
			}
			if (!mProcessMonitor && mSetup.GetBool(0, TransferImagePath))
			{
				mLink.Send("EVT", "/resultimage", CodeReader.Png(mImage, mSetup.GetInt(0, ImageSizePath)));
			}
		}

		// Checks a code against the data validation its symbology group has on in the setup that read it: a pattern
		// match (the pattern as a regular expression for the whole code) or a match string (the code must equal it).
		// The outcome goes out as EVT /validation right before the code's EVT /result: "valid\t<pattern>" or
		// "invalid\t<position of the first wrong character, 1-based>\t<error code 1>\t<message>".
		private void Validate(CodeRead read)
		{
			string group = read.Format == BarcodeFormat.DATA_MATRIX ? "/Data Matrix"
				: read.Format == BarcodeFormat.QR_CODE ? "/QR" : "/1D Barcode";
			string path = group + "/Data Validation/";
			string expected;
			int position;
			if (mSetup.GetBool(read.SetupId, path + "Pattern match"))
			{
				expected = mSetup.Get(read.SetupId, path + "Match pattern");
				Match match = Match.Empty;
				try
				{
					match = Regex.Match(read.Code, "^(?:" + expected + ")");
				}
				catch (ArgumentException)
				{
					// A pattern that is no regular expression matches nothing.
				}
				position = match.Success && match.Length == read.Code.Length ? 0 : match.Length + 1;
			}
			else if (mSetup.GetBool(read.SetupId, path + "Match String Validation/Enabled"))
			{
				expected = mSetup.Get(read.SetupId, path + "Match String Validation/Match string");
				position = 0;
				while (position < read.Code.Length && position < expected.Length && read.Code[position] == expected[position])
				{
					position++;
				}
				position = (position == read.Code.Length && position == expected.Length) ? 0 : position + 1;
				expected = "";
			}
			else
			{
				return;
			}
			string outcome = position == 0 ? "valid\t" + expected
				: "invalid\t" + position + "\t1\tThe code does not match from position " + position + ".";
			mLink.Send("EVT", "/validation", Encoding.UTF8.GetBytes(outcome));
		}

		// With "Optimize decoder" on, a good read teaches the reader its code: its symbology (an item of "Learned
		// symbology"; EAN and UPC codes are "UPC/EAN", others it cannot learn) and its length. With "Optimize brightness"
		// on, a read sets the exposure so that the image's mean grey comes to the target brightness, the image standing
		// for what the reader sees at the default exposure. The changed values go out as EVT /values.
		private void Optimize(CodeRead read)
		{
			int id = read != null ? read.SetupId : mActiveSetup;
			StringBuilder changed = new StringBuilder();
			if (read != null && mSetup.GetInt(id, "/Decoder/Optimize decoder") == 1)
			{
				string name = CodeReader.SymbologyName(read.Format);
				int item = mSetup.Definition(LearnedSymbologyPath).Items.IndexOf(name.StartsWith("EAN", StringComparison.Ordinal) || name.StartsWith("UPC", StringComparison.Ordinal) ? "UPC/EAN" : name);
				if (item > 0)
				{
					changed.Append(Change(id, "/Decoder/Learned info", "(" + read.Code.Length + " characters)"));
					changed.Append(Change(id, LearnedSymbologyPath, item.ToString(CultureInfo.InvariantCulture)));
				}
			}
			if (mSetup.GetInt(id, "/Camera/Optimize brightness") == 1)
			{
				ParameterDefinition exposure = mSetup.Definition(ExposurePath);
				double wanted = Seconds(exposure.Items[int.Parse(exposure.Default, CultureInfo.InvariantCulture)])
					* mSetup.GetInt(id, "/Camera/Target brightness") / Math.Max(1, CodeReader.MeanGrey(mImage));
				int best = 0;
				for (int i = 1; i < exposure.Items.Count; i++)
				{
					if (Math.Abs(Math.Log(Seconds(exposure.Items[i]) / wanted)) < Math.Abs(Math.Log(Seconds(exposure.Items[best]) / wanted)))
					{
						best = i;
					}
				}
				changed.Append(Change(id, ExposurePath, best.ToString(CultureInfo.InvariantCulture)));
			}
			if (changed.Length > 0)
			{
				mLink.Send("EVT", "/values", Encoding.UTF8.GetBytes(changed.ToString()));
			}
		}

		private static double Seconds(string item)
		{
			return double.Parse(item, CultureInfo.InvariantCulture);
		}

		// Sets a value on the reader's side; returns its value line.
		private string Change(int id, string path, string value)
		{
			mSetup.Set(id, path, value);
			return mSetup.ValueLine(id, path) + "\n";
		}

		// Whether the enabled licences allow code quality work (HHMQA or HHVerification).
		private bool CodeQualityLicensed()
		{
			return Regex.IsMatch(mSetup.Get(0, LicensesPath), "HHMQA|HHVerification");
		}

		// With code quality on and its mode "Calibrate System", a code read calibrates the reader: it notes the
		// calibration date and switches the mode to "Protect other settings". Returns whether it calibrated (the
		// result then tells that it carries code quality data). Without a code quality licence it never calibrates.
		private bool Calibrate()
		{
			if (CodeQualityLicensed() && mSetup.GetBool(0, CodeQualityPath + "Enabled") && mSetup.GetInt(0, CodeQualityPath + "Code Quality Mode") == CalibrateSystem)
			{
				mSetup.Set(0, CodeQualityPath + "Calibration date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
				mSetup.Set(0, CodeQualityPath + "Code Quality Mode", ProtectOtherSettings.ToString(CultureInfo.InvariantCulture));
				return true;
			}
			return false;
		}

		private byte[] BufferedImage(string slotText)
		{
			int slot;
			if (!int.TryParse(slotText, NumberStyles.None, CultureInfo.InvariantCulture, out slot) || slot >= SlotCount || mSlots[slot] == null)
			{
				throw new RequestException(404, "Image slot " + slotText + " holds no image.");
			}
			return CodeReader.Png(mSlots[slot], 0);
		}

		// A QR code of the settings that differ from the defaults (lines "setupId\tpath\tvalue").
		private byte[] ConfigurationCode()
		{
			string content = "ReaderSimulator configuration\n" + mSetup.ValueLines(true, true);
			try
			{
				using (Bitmap code = CodeReader.Draw(BarcodeFormat.QR_CODE, content, 400, 400))
				{
					return CodeReader.Png(code, 0);
				}
			}
			catch (WriterException)
			{
				throw new RequestException(500, "Too many changed settings to fit in one configuration code.");
			}
		}

		// The plain commands: "GET [setupId] path", "ECHO text", "VERSION", "STATISTICS".
		private string Command(string command)
		{
			int space = command.IndexOf(' ');
			string word = (space < 0 ? command : command.Substring(0, space)).ToUpperInvariant();
			string rest = space < 0 ? "" : command.Substring(space + 1).Trim();
			switch (word)
			{
				case "GET":
					int id = 0;
					int pathStart = rest.IndexOf('/');
					if (pathStart > 0)
					{
						id = ReaderSetup.ParseSetupId(rest.Substring(0, pathStart).Trim());
						rest = rest.Substring(pathStart);
					}
					mSetup.ValueLine(id, rest);
					return mSetup.Get(id, rest);
				case "ECHO":
					return rest;
				case "VERSION":
					return mSetup.Get(0, "/Info/Version");
				case "STATISTICS":
					return Statistics();
				default:
					throw new RequestException(400, "Unknown command \"" + command + "\".");
			}
		}

		private void Reply(Frame frame, int status, string text)
		{
			Reply(frame, status, Encoding.UTF8.GetBytes(text));
		}

		private void Reply(Frame frame, int status, byte[] payload)
		{
			mLink.Send(status.ToString(CultureInfo.InvariantCulture), frame.Resource, payload);
		}
	}
}
