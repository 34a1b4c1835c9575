// Stand-in for the barcode reader device: what the simulated reader does with images. It decodes them with
// ZXing.Net (only the symbologies whose Enabled parameters are on), draws codes with ZXing.Net, encodes images as
// PNG and formats a code read the way the setup's code parsing parameters say.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ZXing;
using ZXing.QrCode;

namespace ReaderSimulator
{
	/// <summary>
	/// A code read: the decoded text, its symbology and the setup whose settings read it.
	/// </summary>
	internal class CodeRead
	{
		/// <summary>The decoded text.</summary>
		public string Code;
		/// <summary>The symbology as ZXing names it.</summary>
		public BarcodeFormat Format;
		/// <summary>The setup that read the code.</summary>
		public int SetupId;
	}

	/// <summary>
	/// Decoding, drawing and formatting of codes.
	/// </summary>
	internal static class CodeReader
	{
		private const string Decoder1D = "/1D Barcode/Decoder/";

		// Each symbology ZXing reads and the Boolean parameters that must all be on to read it.
		private static readonly Dictionary<BarcodeFormat, string[]> mEnabledPaths = new Dictionary<BarcodeFormat, string[]>
		{
			{ BarcodeFormat.DATA_MATRIX, new string[] { "/Decoder/Data Matrix" } },
			{ BarcodeFormat.QR_CODE, new string[] { "/Decoder/QR", "/QR/Decoder/Model-2 enabled" } },
			{ BarcodeFormat.CODE_128, new string[] { "/Decoder/1D Barcode", Decoder1D + "Code 128/Enabled" } },
			{ BarcodeFormat.CODE_39, new string[] { "/Decoder/1D Barcode", Decoder1D + "Code 39/Enabled" } },
			{ BarcodeFormat.CODE_93, new string[] { "/Decoder/1D Barcode", Decoder1D + "Code 93/Enabled" } },
			{ BarcodeFormat.ITF, new string[] { "/Decoder/1D Barcode", Decoder1D + "Interleaved 2 of 5/Enabled" } },
			{ BarcodeFormat.CODABAR, new string[] { "/Decoder/1D Barcode", Decoder1D + "Codabar/Enabled" } },
			{ BarcodeFormat.EAN_8, new string[] { "/Decoder/1D Barcode", Decoder1D + "UPC/EAN/Enabled" } },
			{ BarcodeFormat.EAN_13, new string[] { "/Decoder/1D Barcode", Decoder1D + "UPC/EAN/Enabled" } },
			{ BarcodeFormat.UPC_A, new string[] { "/Decoder/1D Barcode", Decoder1D + "UPC/EAN/Enabled" } },
			{ BarcodeFormat.UPC_E, new string[] { "/Decoder/1D Barcode", Decoder1D + "UPC/EAN/Enabled" } },
			{ BarcodeFormat.PDF_417, new string[] { "/Decoder/1D Barcode", Decoder1D + "PDF417/Enabled" } },
			{ BarcodeFormat.RSS_14, new string[] { "/Decoder/1D Barcode", Decoder1D + "RSS/Enabled" } },
			{ BarcodeFormat.RSS_EXPANDED, new string[] { "/Decoder/1D Barcode", Decoder1D + "RSS/Enabled" } },
		};

		// Symbologies with "Any" and "Code size min/max" parameters.
		private static readonly Dictionary<BarcodeFormat, string> mSizePaths = new Dictionary<BarcodeFormat, string>
		{
			{ BarcodeFormat.CODE_128, Decoder1D + "Code 128/" },
			{ BarcodeFormat.CODE_39, Decoder1D + "Code 39/" },
			{ BarcodeFormat.CODE_93, Decoder1D + "Code 93/" },
			{ BarcodeFormat.ITF, Decoder1D + "Interleaved 2 of 5/" },
			{ BarcodeFormat.CODABAR, Decoder1D + "Codabar/" },
		};

		/// <summary>
		/// Decodes the image with the settings of one setup; null when no enabled symbology is read.
		/// </summary>
		public static CodeRead Decode(Bitmap image, ReaderSetup setup, int id)
		{
			List<BarcodeFormat> formats = new List<BarcodeFormat>();
			foreach (KeyValuePair<BarcodeFormat, string[]> entry in mEnabledPaths)
			{
				if (Array.TrueForAll(entry.Value, delegate(string path) { return setup.GetBool(id, path); }))
				{
					formats.Add(entry.Key);
				}
			}
			if (formats.Count == 0)
			{
				return null;
			}
			BarcodeReader reader = new BarcodeReader();
			reader.AutoRotate = true;
			reader.Options.TryHarder = true;
			reader.Options.PossibleFormats = formats;
			reader.Options.UseCode39ExtendedMode = setup.GetBool(id, Decoder1D + "Code 39/Full ASCII");
			reader.Options.AssumeCode39CheckDigit = setup.GetBool(id, Decoder1D + "Code 39/Check character");
			Result result = reader.Decode(image);
			if (result == null)
			{
				return null;
			}
			string sizePath;
			if (mSizePaths.TryGetValue(result.BarcodeFormat, out sizePath) && !setup.GetBool(id, sizePath + "Any"))
			{
				int length = result.Text.Length;
				if (length < setup.GetInt(id, sizePath + "Code size min") || length > setup.GetInt(id, sizePath + "Code size max"))
				{
					return null;
				}
			}
			CodeRead read = new CodeRead();
			read.Code = result.Text;
			read.Format = result.BarcodeFormat;
			read.SetupId = id;
			return read;
		}

		/// <summary>The name of a symbology as the reader reports it.</summary>
		public static string SymbologyName(BarcodeFormat format)
		{
			switch (format)
			{
				case BarcodeFormat.DATA_MATRIX: return "Data Matrix";
				case BarcodeFormat.QR_CODE: return "QR Code";
				case BarcodeFormat.CODE_128: return "Code 128";
				case BarcodeFormat.CODE_39: return "Code 39";
				case BarcodeFormat.CODE_93: return "Code 93";
				case BarcodeFormat.ITF: return "Interleaved 2 of 5";
				case BarcodeFormat.CODABAR: return "Codabar";
				case BarcodeFormat.EAN_8: return "EAN-8";
				case BarcodeFormat.EAN_13: return "EAN-13";
				case BarcodeFormat.UPC_A: return "UPC-A";
				case BarcodeFormat.UPC_E: return "UPC-E";
				case BarcodeFormat.PDF_417: return "PDF417";
				case BarcodeFormat.RSS_14: return "RSS-14";
				default: return "RSS Expanded";
			}
		}

		/// <summary>
		/// The formatted output of a code read ("/…/Code parsing/*" of its symbology): Mode 0 gives the code,
		/// 1 header + data formatting + trailer (+ CR LF), 2 the regular expression substitution.
		/// </summary>
		public static string Format(CodeRead read, ReaderSetup setup, long triggerTime, long decodeTime)
		{
			string prefix = read.Format == BarcodeFormat.DATA_MATRIX ? "/Data Matrix" : read.Format == BarcodeFormat.QR_CODE ? "/QR" : "/1D Barcode";
			string parsing = prefix + "/Code parsing/";
			int id = read.SetupId;
			switch (setup.GetInt(id, parsing + "Mode"))
			{
				case 1:
					string format = setup.Get(id, parsing + "Data formatting");
					string data = format.Length == 0 ? read.Code : ExpandTokens(format, read, triggerTime, decodeTime);
					return setup.Get(id, parsing + "Header") + data + setup.Get(id, parsing + "Trailer") + (setup.GetBool(id, parsing + "CRLF") ? "\r\n" : "");
				case 2:
					string pattern = setup.Get(id, parsing + "Match pattern");
					if (pattern.Length == 0)
					{
						pattern = setup.Get(id, parsing + "Regexp");
					}
					try
					{
						Regex regex = new Regex(pattern);
						if (!regex.IsMatch(read.Code))
						{
							return setup.GetBool(id, parsing + "Discard unmatched data") ? "" : read.Code;
						}
						return regex.Replace(read.Code, setup.Get(id, parsing + "Substitute pattern"));
					}
					catch (ArgumentException)
					{
						return read.Code;
					}
				default:
					return read.Code;
			}
		}

		// Replaces the tokens of a data formatting text: <r> the code, <r1,4-> parts of it (1-based positions),
		// <itdc> decode time, <ittr> trigger time, <isym> symbology, <t…> escaped text; other tokens give nothing.
		private static string ExpandTokens(string format, CodeRead read, long triggerTime, long decodeTime)
		{
			return Regex.Replace(format, "<([^>]*)>", delegate(Match token)
			{
				string name = token.Groups[1].Value;
				if (name == "r")
				{
					return read.Code;
				}
				if (name == "itdc")
				{
					return decodeTime.ToString(CultureInfo.InvariantCulture);
				}
				if (name == "ittr")
				{
					return triggerTime.ToString(CultureInfo.InvariantCulture);
				}
				if (name == "isym")
				{
					return SymbologyName(read.Format);
				}
				if (name.StartsWith("t", StringComparison.Ordinal) && name.Length > 1)
				{
					try
					{
						return Regex.Unescape(name.Substring(1));
					}
					catch (ArgumentException)
					{
						return name.Substring(1);
					}
				}
				if (Regex.IsMatch(name, "^r[0-9,;-]+$"))
				{
					return SubString(read.Code, name.Substring(1));
				}
				return "";
			});
		}

		// The parts of the code that ranges like "1,4-" or "2-5;7" name.
		private static string SubString(string code, string ranges)
		{
			StringBuilder text = new StringBuilder();
			foreach (string range in ranges.Split(',', ';'))
			{
				if (range.Length == 0)
				{
					continue;
				}
				string[] ends = range.Split('-');
				int first = ends[0].Length == 0 ? 1 : int.Parse(ends[0], CultureInfo.InvariantCulture);
				int last = ends.Length == 1 ? first : ends[1].Length == 0 ? code.Length : int.Parse(ends[1], CultureInfo.InvariantCulture);
				for (int position = Math.Max(first, 1); position <= Math.Min(last, code.Length); position++)
				{
					text.Append(code[position - 1]);
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Draws a code with ZXing.Net on a white image with a margin.
		/// </summary>
		public static Bitmap Draw(BarcodeFormat format, string content, int width, int height)
		{
			BarcodeWriter writer = new BarcodeWriter();
			writer.Format = format;
			if (format == BarcodeFormat.QR_CODE)
			{
				QrCodeEncodingOptions options = new QrCodeEncodingOptions();
				options.CharacterSet = "UTF-8";
				writer.Options = options;
			}
			writer.Options.Width = width;
			writer.Options.Height = height;
			writer.Options.Margin = 10;
			return writer.Write(content);
		}

		/// <summary>
		/// Reads an uploaded image file (png, bmp, jpg); refuses (400) bytes that are no image.
		/// </summary>
		public static Bitmap LoadImage(byte[] bytes)
		{
			try
			{
				using (Image image = Image.FromStream(new MemoryStream(bytes)))
				{
					return new Bitmap(image);
				}
			}
			catch (ArgumentException)
			{
				throw new RequestException(400, "The uploaded file is no image the reader can read.");
			}
		}

		/// <summary>
		/// The mean grey of an image, 0 (black) to 255 (white).
		/// </summary>
		public static double MeanGrey(Bitmap image)
		{
			Rectangle all = new Rectangle(0, 0, image.Width, image.Height);
			using (Bitmap rgb = image.Clone(all, PixelFormat.Format24bppRgb))
			{
				BitmapData data = rgb.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				byte[] bytes = new byte[data.Stride * data.Height];
				Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
				rgb.UnlockBits(data);
				long sum = 0;
				for (int y = 0; y < data.Height; y++)
				{
					for (int x = 0; x < data.Width * 3; x++)
					{
						sum += bytes[y * data.Stride + x];
					}
				}
				return sum / (3.0 * data.Width * data.Height);
			}
		}

		/// <summary>
		/// The image as PNG bytes, scaled down by 2^sizeIndex ("/Graphic/Image size": full, half, quarter).
		/// </summary>
		public static byte[] Png(Bitmap image, int sizeIndex)
		{
			MemoryStream stream = new MemoryStream();
			int scale = 1 << sizeIndex;
			if (scale == 1)
			{
				image.Save(stream, ImageFormat.Png);
			}
			else
			{
				using (Bitmap small = new Bitmap(image, Math.Max(1, image.Width / scale), Math.Max(1, image.Height / scale)))
				{
					small.Save(stream, ImageFormat.Png);
				}
			}
			return stream.ToArray();
		}
	}
}
