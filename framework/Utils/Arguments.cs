using System;
using System.Collections;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// The program's command line options, each written <c>name:value</c> (e.g. <c>no-shutdown:true</c>,
	/// <c>dev-mode-key:k</c>). The value is everything after the first colon; a later option with
	/// the same name replaces an earlier one. Arguments without a colon are not options and are ignored.
	/// </summary>
	public class Arguments
	{
		private Hashtable mOptions = new Hashtable();

		/// <summary>
		/// Reads the options from the command line.
		/// </summary>
		/// <param name="argv">The arguments as the program got them (may be null).</param>
		public Arguments(string[] argv)
		{
			if (argv == null)
			{
				return;
			}
			foreach (string arg in argv)
			{
				int colon = (arg == null) ? -1 : arg.IndexOf(':');
				if (colon > 0)
				{
					mOptions[arg.Substring(0, colon)] = arg.Substring(colon + 1);
				}
			}
		}

		/// <summary>
		/// The value of an option, exactly as written; null when the option was not given.
		/// </summary>
		public string this[string name]
		{
			get { return (string)mOptions[name]; }
		}
	}
}
