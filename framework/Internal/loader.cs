using System;

namespace Cognex.GalnoRia.DataMan.Internal
{
	/// <summary>
	/// Loader of hidden strings and resources, started first thing in Main. Nothing in this build
	/// is hidden: strings and resources are embedded as they are, so there is nothing to load.
	/// </summary>
	public static class loader
	{
		/// <summary>
		/// Starts the loader. Does nothing, since nothing in this build is hidden.
		/// </summary>
		public static void init()
		{
		}
	}
}
