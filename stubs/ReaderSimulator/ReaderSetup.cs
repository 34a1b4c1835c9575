// Stand-in for the barcode reader device: the parameters of the simulated reader. The description is read from
// setup.xml (one parameter list), copied into the main setup and the three additional setups, and holds the
// current, saved and default value of every parameter of every setup.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace ReaderSimulator
{
	/// <summary>
	/// A request the reader refuses: the status code and a message a user can read.
	/// </summary>
	internal class RequestException : Exception
	{
		/// <summary>The status code of the reply (4xx or 5xx).</summary>
		public readonly int Status;

		/// <summary>Creates the refusal.</summary>
		public RequestException(int status, string message) : base(message)
		{
			Status = status;
		}
	}

	/// <summary>
	/// The description of one parameter (the same in every setup).
	/// </summary>
	internal class ParameterDefinition
	{
		/// <summary>Path, class, default value text, Show and State expressions, unit.</summary>
		public string Path, Class, Default, Show, State, Unit;
		/// <summary>Range of an Integer, text length and field width of a Text.</summary>
		public int Min, Max, Step, Length, Width;
		/// <summary>Items of an Enumeration.</summary>
		public List<string> Items = new List<string>();
	}

	/// <summary>
	/// The setups of the reader and their values.
	/// </summary>
	internal class ReaderSetup
	{
		/// <summary>Number of setups: the main setup (id 0) and three additional setups.</summary>
		public const int SetupCount = 4;

		/// <summary>Parameter that switches a setup on; additional setups start switched off.</summary>
		public const string SetupEnabledPath = "/Setup control/Enabled";

		private readonly List<ParameterDefinition> mParameters = new List<ParameterDefinition>();
		private readonly List<ParameterDefinition> mInfo = new List<ParameterDefinition>();
		private readonly Dictionary<string, ParameterDefinition> mByPath = new Dictionary<string, ParameterDefinition>();
		private readonly Dictionary<string, string>[] mDefaults = new Dictionary<string, string>[SetupCount];
		private readonly Dictionary<string, string>[] mValues = new Dictionary<string, string>[SetupCount];
		private readonly Dictionary<string, string>[] mSaved = new Dictionary<string, string>[SetupCount];
		private readonly string[] mNames = new string[SetupCount];

		/// <summary>
		/// Reads the description file and sets every value to its default. deviceId is the value of "/Info/DeviceID".
		/// </summary>
		public ReaderSetup(string file, int deviceId)
		{
			XmlDocument document = new XmlDocument();
			document.Load(file);
			foreach (XmlElement element in document.SelectNodes("/Device/Setup[@id='0']/Parameter"))
			{
				mParameters.Add(ReadDefinition(element));
			}
			foreach (XmlElement element in document.SelectNodes("/Device/DeviceInfo/Parameter"))
			{
				mInfo.Add(ReadDefinition(element));
			}
			mParameters.AddRange(mInfo);
			foreach (ParameterDefinition definition in mParameters)
			{
				mByPath.Add(definition.Path, definition);
			}
			mByPath["/Info/DeviceID"].Default = deviceId.ToString(CultureInfo.InvariantCulture);
			for (int id = 0; id < SetupCount; id++)
			{
				mDefaults[id] = new Dictionary<string, string>();
				foreach (ParameterDefinition definition in mParameters)
				{
					mDefaults[id][definition.Path] = definition.Default;
				}
				if (id > 0 && mDefaults[id].ContainsKey(SetupEnabledPath))
				{
					mDefaults[id][SetupEnabledPath] = "false";
				}
				mValues[id] = new Dictionary<string, string>(mDefaults[id]);
				mSaved[id] = new Dictionary<string, string>(mDefaults[id]);
				mNames[id] = SetupName(id);
			}
		}

		private static ParameterDefinition ReadDefinition(XmlElement element)
		{
			ParameterDefinition definition = new ParameterDefinition();
			definition.Path = element.GetAttribute("path");
			definition.Class = element.GetAttribute("class");
			definition.Default = element.GetAttribute("value");
			definition.Show = element.GetAttribute("show");
			definition.State = element.GetAttribute("state");
			definition.Unit = element.GetAttribute("unit");
			definition.Min = Number(element, "min");
			definition.Max = Number(element, "max");
			definition.Step = Number(element, "step");
			definition.Length = Number(element, "length");
			definition.Width = Number(element, "width");
			foreach (XmlElement item in element.SelectNodes("Item"))
			{
				definition.Items.Add(item.InnerText);
			}
			return definition;
		}

		private static int Number(XmlElement element, string name)
		{
			string text = element.GetAttribute(name);
			return text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>Name a setup starts with ("Setup 1".."Setup 4").</summary>
		public static string SetupName(int id)
		{
			return "Setup " + (id + 1);
		}

		/// <summary>The name a setup has now.</summary>
		public string Name(int id)
		{
			return mNames[id];
		}

		/// <summary>
		/// Renames a setup from the line "setupId\tname"; refuses (400) a malformed line or a name over 32 characters.
		/// </summary>
		public void SetName(string line)
		{
			string[] fields = line.Split(new char[] { '\t' }, 2);
			if (fields.Length != 2 || fields[1].Length > 32)
			{
				throw new RequestException(400, "A setup name must read \"setup id<TAB>name\" with at most 32 characters.");
			}
			mNames[ParseSetupId(fields[0])] = fields[1];
		}

		/// <summary>The current value text of a parameter of a setup.</summary>
		public string Get(int id, string path)
		{
			return mValues[id][path];
		}

		/// <summary>The current value of a Boolean parameter.</summary>
		public bool GetBool(int id, string path)
		{
			return Get(id, path) == "true";
		}

		/// <summary>The current value of an Integer or the index of an Enumeration.</summary>
		public int GetInt(int id, string path)
		{
			return int.Parse(Get(id, path), CultureInfo.InvariantCulture);
		}

		/// <summary>The item text of the current value of an Enumeration.</summary>
		public string GetItem(int id, string path)
		{
			return mByPath[path].Items[GetInt(id, path)];
		}

		/// <summary>The description of a parameter.</summary>
		public ParameterDefinition Definition(string path)
		{
			return mByPath[path];
		}

		/// <summary>Changes a value on the reader's side (a valid value text of the parameter).</summary>
		public void Set(int id, string path, string value)
		{
			mValues[id][path] = value;
		}

		/// <summary>
		/// The setup id given as text; refuses (400) what is no setup id.
		/// </summary>
		public static int ParseSetupId(string text)
		{
			int id;
			if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out id) || id >= SetupCount)
			{
				throw new RequestException(400, "There is no setup \"" + text + "\".");
			}
			return id;
		}

		/// <summary>
		/// The line "setupId\tpath\tvalue" of one parameter; refuses (404) an unknown path.
		/// </summary>
		public string ValueLine(int id, string path)
		{
			if (!mByPath.ContainsKey(path))
			{
				throw new RequestException(404, "The reader has no parameter \"" + path + "\".");
			}
			return id + "\t" + path + "\t" + Get(id, path);
		}

		/// <summary>
		/// Lines "setupId\tpath\tvalue" of every parameter of every setup; without the display parameters when
		/// writableOnly is set, and only the values that differ from the defaults when changedOnly is set.
		/// </summary>
		public string ValueLines(bool writableOnly, bool changedOnly)
		{
			StringBuilder text = new StringBuilder();
			for (int id = 0; id < SetupCount; id++)
			{
				foreach (ParameterDefinition definition in mParameters)
				{
					if (writableOnly && definition.Class == "Display")
					{
						continue;
					}
					if (changedOnly && Get(id, definition.Path) == mDefaults[id][definition.Path])
					{
						continue;
					}
					text.Append(ValueLine(id, definition.Path)).Append('\n');
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Sets the values of lines "setupId\tpath\tvalue" (empty lines and lines starting with '#' are skipped).
		/// Every line is checked before any value changes: 400 for a malformed line or an invalid value, 404 for
		/// an unknown path, 403 for a change of a value under unlicensed (a path start that needs a licence the
		/// reader lacks; null: none).
		/// </summary>
		public void SetValueLines(string text, string unlicensed)
		{
			List<KeyValuePair<int, KeyValuePair<string, string>>> changes = new List<KeyValuePair<int, KeyValuePair<string, string>>>();
			foreach (string line in text.Split('\n'))
			{
				if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
				{
					continue;
				}
				string[] fields = line.Split(new char[] { '\t' }, 3);
				if (fields.Length != 3)
				{
					throw new RequestException(400, "A value line must read \"setup id<TAB>path<TAB>value\": \"" + line + "\"");
				}
				int id = ParseSetupId(fields[0]);
				string value = CheckValue(fields[1], fields[2]);
				if (unlicensed != null && fields[1].StartsWith(unlicensed, StringComparison.Ordinal) && value != Get(id, fields[1]))
				{
					throw new RequestException(403, "The reader's licences do not cover \"" + fields[1] + "\"; it was not changed.");
				}
				changes.Add(new KeyValuePair<int, KeyValuePair<string, string>>(id, new KeyValuePair<string, string>(fields[1], value)));
			}
			foreach (KeyValuePair<int, KeyValuePair<string, string>> change in changes)
			{
				mValues[change.Key][change.Value.Key] = change.Value.Value;
			}
		}

		// The value text in its normal form, or a refusal (404 unknown path, 400 invalid or read-only).
		private string CheckValue(string path, string text)
		{
			ParameterDefinition definition;
			if (!mByPath.TryGetValue(path, out definition))
			{
				throw new RequestException(404, "The reader has no parameter \"" + path + "\".");
			}
			string invalid = "\"" + text + "\" is no valid value of \"" + path + "\"";
			int number;
			switch (definition.Class)
			{
				case "Boolean":
					bool flag;
					if (!bool.TryParse(text, out flag))
					{
						throw new RequestException(400, invalid + " (true or false).");
					}
					return flag ? "true" : "false";
				case "Enumeration":
					if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number) || number >= definition.Items.Count)
					{
						throw new RequestException(400, invalid + " (an item index from 0 to " + (definition.Items.Count - 1) + ").");
					}
					return number.ToString(CultureInfo.InvariantCulture);
				case "Integer":
					if (!int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number) || number < definition.Min || number > definition.Max)
					{
						throw new RequestException(400, invalid + " (a number from " + definition.Min + " to " + definition.Max + ").");
					}
					return number.ToString(CultureInfo.InvariantCulture);
				case "Text":
					if (definition.Length > 0 && text.Length > definition.Length)
					{
						throw new RequestException(400, invalid + " (at most " + definition.Length + " characters).");
					}
					return text;
				default:
					throw new RequestException(400, "\"" + path + "\" cannot be changed.");
			}
		}

		/// <summary>Keeps the current values as the saved ones.</summary>
		public void Save()
		{
			for (int id = 0; id < SetupCount; id++)
			{
				mSaved[id] = new Dictionary<string, string>(mValues[id]);
			}
		}

		/// <summary>Returns to the saved values (after a reboot).</summary>
		public void Restore()
		{
			for (int id = 0; id < SetupCount; id++)
			{
				mValues[id] = new Dictionary<string, string>(mSaved[id]);
			}
		}

		/// <summary>Sets the values of one setup, or of all setups when id is negative, to their defaults.</summary>
		public void ResetToDefaults(int id)
		{
			for (int i = 0; i < SetupCount; i++)
			{
				if (id < 0 || id == i)
				{
					mValues[i] = new Dictionary<string, string>(mDefaults[i]);
				}
			}
		}

		/// <summary>
		/// The setup description with the current values (the reply to GET /setup).
		/// </summary>
		public byte[] ToXml()
		{
			MemoryStream stream = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(stream, settings))
			{
				writer.WriteStartElement("Device");
				for (int id = 0; id < SetupCount; id++)
				{
					writer.WriteStartElement("Setup");
					writer.WriteAttributeString("id", id.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("name", mNames[id]);
					foreach (ParameterDefinition definition in mParameters)
					{
						WriteParameter(writer, definition, Get(id, definition.Path));
					}
					writer.WriteEndElement();
				}
				writer.WriteStartElement("DeviceInfo");
				foreach (ParameterDefinition definition in mInfo)
				{
					WriteParameter(writer, definition, Get(0, definition.Path));
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			return stream.ToArray();
		}

		private static void WriteParameter(XmlWriter writer, ParameterDefinition definition, string value)
		{
			writer.WriteStartElement("Parameter");
			writer.WriteAttributeString("path", definition.Path);
			writer.WriteAttributeString("class", definition.Class);
			writer.WriteAttributeString("value", value);
			WriteText(writer, "show", definition.Show);
			WriteText(writer, "state", definition.State);
			if (definition.Class == "Integer")
			{
				writer.WriteAttributeString("min", definition.Min.ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("max", definition.Max.ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("step", definition.Step.ToString(CultureInfo.InvariantCulture));
			}
			WriteText(writer, "unit", definition.Unit);
			if (definition.Length > 0)
			{
				writer.WriteAttributeString("length", definition.Length.ToString(CultureInfo.InvariantCulture));
			}
			if (definition.Width > 0)
			{
				writer.WriteAttributeString("width", definition.Width.ToString(CultureInfo.InvariantCulture));
			}
			foreach (string item in definition.Items)
			{
				writer.WriteElementString("Item", item);
			}
			writer.WriteEndElement();
		}

		private static void WriteText(XmlWriter writer, string name, string text)
		{
			if (text.Length > 0)
			{
				writer.WriteAttributeString(name, text);
			}
		}
	}
}
