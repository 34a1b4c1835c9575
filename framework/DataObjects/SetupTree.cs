using System;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// One setup of the reader (id 0 = main setup, 1..3 = additional setups) with its parameters.
	/// </summary>
	public class SetupTree : ParameterTree
	{
		private int mId;
		private string mName;

		/// <summary>
		/// Raised when Name changes.
		/// </summary>
		public event EventHandler NameChanged;

		/// <summary>
		/// Raised when NameTranslated changes.
		/// </summary>
		public event EventHandler NameTranslatedChanged;

		internal SetupTree(SetupContainer container, int id, string name) : base(container)
		{
			mId = id;
			mName = name;
		}

		/// <summary>
		/// The setup number, 0-based (0 = main setup).
		/// </summary>
		public int Id
		{
			get { return mId; }
		}

		/// <summary>
		/// True for the main setup.
		/// </summary>
		public bool IsMainSetup
		{
			get { return mId == 0; }
		}

		/// <summary>
		/// The name of the setup as the reader gives it.
		/// </summary>
		public string Name
		{
			get { return mName; }
			set
			{
				if (mName == value)
				{
					return;
				}
				mName = value;
				if (NameChanged != null)
				{
					NameChanged(this, EventArgs.Empty);
				}
				if (NameTranslatedChanged != null)
				{
					NameTranslatedChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The name to show. The reader sends the names in the language it is set to, so this is
		/// the name itself.
		/// </summary>
		public string NameTranslated
		{
			get { return mName; }
		}
	}
}
