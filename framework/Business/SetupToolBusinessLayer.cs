using System;
using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer
{
	/// <summary>Handles a read result.</summary>
	public delegate void CodeHandler(object sender, CodeReadEventArgs e);

	/// <summary>Carries a read result.</summary>
	public class CodeReadEventArgs : EventArgs
	{
		private DataManReadResult mResult;

		/// <summary>Creates the arguments (result may be null).</summary>
		public CodeReadEventArgs(DataManReadResult result)
		{
			mResult = result;
		}

		/// <summary>The result, or null.</summary>
		public DataManReadResult Result { get { return mResult; } }
	}

	/// <summary>Handles a snapshot.</summary>
	public delegate void SnapShotHandler(object sender, SnapShotEventArgs e);

	/// <summary>Carries a snapshot.</summary>
	public class SnapShotEventArgs : EventArgs
	{
		private Snapshot mSnapshot;

		/// <summary>Creates the arguments (snapshot may be null).</summary>
		public SnapShotEventArgs(Snapshot snapshot)
		{
			mSnapshot = snapshot;
		}

		/// <summary>The snapshot, or null.</summary>
		public Snapshot Snapshot { get { return mSnapshot; } }
	}
}
