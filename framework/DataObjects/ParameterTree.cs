using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// A tree of parameters (a setup, or the device information), reached by path.
	/// </summary>
	public class ParameterTree
	{
		private ParameterDictionary mContentDataObjects = new ParameterDictionary();
		private SetupContainer mSetupContainer;

		internal ParameterTree(SetupContainer container)
		{
			mSetupContainer = container;
		}

		/// <summary>
		/// The parameters by path, in the order of the setup description.
		/// </summary>
		public ParameterDictionary ContentDataObjects
		{
			get { return mContentDataObjects; }
		}

		/// <summary>
		/// The container holding this tree.
		/// </summary>
		public SetupContainer SetupContainer
		{
			get { return mSetupContainer; }
		}

		internal void OnParameterValueChanged(ContentParameter parameter, ParameterValueChangedEventArgs e)
		{
			if (mSetupContainer != null)
			{
				mSetupContainer.OnParameterValueChanged(parameter, e);
			}
		}

		/// <summary>
		/// Reads the &lt;Parameter&gt; children of a setup description element into the tree.
		/// </summary>
		internal void Load(XmlElement element)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null)
				{
					continue;
				}
				if (e.Name != "Parameter")
				{
					throw new FormatException("Unexpected element <" + e.Name + "> in <" + element.Name + ">.");
				}
				ContentParameter p = CreateParameter(e);
				if (mContentDataObjects.Contains(p.ParameterPathIdentifier))
				{
					throw new FormatException("Parameter " + p.ParameterPathIdentifier + " appears twice in <" + element.Name + ">.");
				}
				p.InitValue(e.GetAttribute("value"));
				p.Attach(this);
				mContentDataObjects.Add(p.ParameterPathIdentifier, p);
			}
		}

		private static ContentParameter CreateParameter(XmlElement e)
		{
			string path = e.GetAttribute("path");
			string show = e.GetAttribute("show");
			string state = e.GetAttribute("state");
			if (path.Length == 0)
			{
				throw new FormatException("A <Parameter> has no path.");
			}
			string cls = e.GetAttribute("class");
			switch (cls)
			{
				case "Boolean":
					return new BooleanParameter(path, show, state);
				case "Enumeration":
					ArrayList items = new ArrayList();
					foreach (XmlNode item in e.GetElementsByTagName("Item"))
					{
						items.Add(item.InnerText);
					}
					if (items.Count == 0)
					{
						throw new FormatException("Enumeration parameter " + path + " has no items.");
					}
					return new EnumerationParameter(path, show, state, items);
				case "Integer":
					return new IntegerParameter(path, show, state, IntAttribute(e, "min"), IntAttribute(e, "max"),
						IntAttribute(e, "step"), e.GetAttribute("unit"));
				case "Text":
					return new TextParameter(path, show, state, IntAttribute(e, "length"), IntAttribute(e, "width"));
				case "Display":
					return new DisplayParameter(path, show, state);
				default:
					throw new FormatException("Parameter " + path + " has the unknown class \"" + cls + "\".");
			}
		}

		/// <summary>
		/// An integer attribute; absent = 0.
		/// </summary>
		internal static int IntAttribute(XmlElement e, string name)
		{
			string text = e.GetAttribute(name);
			int i;
			if (text.Length == 0)
			{
				return 0;
			}
			if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			{
				throw new FormatException("Attribute " + name + "=\"" + text + "\" of <" + e.Name + " path=\""
					+ e.GetAttribute("path") + "\"> is not a whole number.");
			}
			return i;
		}
	}

	/// <summary>
	/// Parameters by path, in insertion order. The string indexer gives null for an unknown or
	/// null path.
	/// </summary>
	public class ParameterDictionary : OrderedDictionary
	{
		/// <summary>
		/// The parameter with this path, or null.
		/// </summary>
		public ContentParameter this[string path]
		{
			get { return path == null ? null : (ContentParameter)base[(object)path]; }
		}
	}
}
