using System;
using System.Collections;
using System.Xml;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// Everything the reader's setup description holds: the main setup, up to three additional
	/// setups and the device information, plus the reader's status.
	/// </summary>
	public class SetupContainer
	{
		private static string mResourceBase = "Strings_en";

		private SetupTree mMainSetup;
		private SetupTreeCollection mAdditionalSetups;
		private ParameterTree mDeviceInfo;
		private StatusContainer mStatusContainer = new StatusContainer();

		/// <summary>
		/// Raised for every change of a parameter of any tree of the container; the sender is the
		/// parameter.
		/// </summary>
		public event ParameterValueChangedHandler ParameterValueChanged;

		private SetupContainer()
		{
			mAdditionalSetups = new SetupTreeCollection(this);
		}

		/// <summary>
		/// The main setup (id 0).
		/// </summary>
		public SetupTree MainSetup
		{
			get { return mMainSetup; }
		}

		/// <summary>
		/// The additional setups; the indexer takes a setup id (0 gives the main setup).
		/// </summary>
		public SetupTreeCollection AdditionalSetups
		{
			get { return mAdditionalSetups; }
		}

		/// <summary>
		/// All setups (SetupTree), the main setup first, then the additional ones by id.
		/// </summary>
		public ArrayList AllSetups
		{
			get
			{
				ArrayList all = new ArrayList();
				all.Add(mMainSetup);
				all.AddRange(mAdditionalSetups.ToArray());
				return all;
			}
		}

		/// <summary>
		/// The read-only device information, or null if the description has none.
		/// </summary>
		public ParameterTree DeviceInfo
		{
			get { return mDeviceInfo; }
		}

		/// <summary>
		/// The reader's statistics and image slots.
		/// </summary>
		public StatusContainer StatusContainer
		{
			get { return mStatusContainer; }
		}

		/// <summary>
		/// The resource base name of the language the program shows (e.g. "Strings_en").
		/// </summary>
		public static string ResourceBase
		{
			get { return mResourceBase; }
		}

		/// <summary>
		/// Records the language the program shows ("Strings_" + language).
		/// </summary>
		public static void SetResourceBase(string resBaseName)
		{
			mResourceBase = resBaseName;
		}

		internal void OnParameterValueChanged(ContentParameter parameter, ParameterValueChangedEventArgs e)
		{
			if (ParameterValueChanged != null)
			{
				ParameterValueChanged(parameter, e);
			}
		}

		/// <summary>
		/// Reads a setup description (the reply to GET /setup). Throws XmlException when the text is
		/// not XML and FormatException when the description is malformed (unknown class, enumeration
		/// without items, value out of range, no main setup, ...).
		/// </summary>
		public static SetupContainer Parse(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement root = doc.DocumentElement;
			if (root.Name != "Device")
			{
				throw new FormatException("The setup description must start with <Device>, not <" + root.Name + ">.");
			}
			SetupContainer container = new SetupContainer();
			SortedList additional = new SortedList();
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null)
				{
					continue;
				}
				if (e.Name == "Setup")
				{
					int id = ParameterTree.IntAttribute(e, "id");
					if (id < 0 || id > 3 || additional.Contains(id) || (id == 0 && container.mMainSetup != null))
					{
						throw new FormatException("Setup id " + id + " is out of range 0..3 or appears twice.");
					}
					SetupTree setup = new SetupTree(container, id, e.GetAttribute("name"));
					setup.Load(e);
					if (id == 0)
					{
						container.mMainSetup = setup;
					}
					else
					{
						additional.Add(id, setup);
					}
				}
				else if (e.Name == "DeviceInfo" && container.mDeviceInfo == null)
				{
					container.mDeviceInfo = new ParameterTree(container);
					container.mDeviceInfo.Load(e);
				}
				else
				{
					throw new FormatException("Unexpected element <" + e.Name + "> in <Device>.");
				}
			}
			if (container.mMainSetup == null)
			{
				throw new FormatException("The setup description has no main setup (<Setup id=\"0\">).");
			}
			foreach (SetupTree setup in additional.Values)
			{
				container.mAdditionalSetups.Add(setup);
			}
			return container;
		}
	}

	/// <summary>
	/// The additional setups of a container, in id order. The indexer takes a setup id: 1..3 give
	/// the additional setups (null if the reader has none with that id), 0 gives the main setup.
	/// </summary>
	public class SetupTreeCollection : CollectionBase
	{
		private SetupContainer mContainer;

		internal SetupTreeCollection(SetupContainer container)
		{
			mContainer = container;
		}

		/// <summary>
		/// The setup with this id (0 = main setup), or null. Throws ArgumentOutOfRangeException for
		/// an id outside 0..3.
		/// </summary>
		public SetupTree this[int id]
		{
			get
			{
				if (id < 0 || id > 3)
				{
					throw new ArgumentOutOfRangeException("id", id, "Setup ids are 0..3.");
				}
				if (id == 0)
				{
					return mContainer.MainSetup;
				}
				foreach (SetupTree setup in InnerList)
				{
					if (setup.Id == id)
					{
						return setup;
					}
				}
				return null;
			}
		}

		internal void Add(SetupTree setup)
		{
			InnerList.Add(setup);
		}

		/// <summary>
		/// The additional setups (without the main setup).
		/// </summary>
		public SetupTree[] ToArray()
		{
			return (SetupTree[])InnerList.ToArray(typeof(SetupTree));
		}
	}
}
