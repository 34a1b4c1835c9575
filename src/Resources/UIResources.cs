using System;
using System.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Resources
{
	/// <summary>
	/// The texts of the user interface. Each language is one embedded string table named after its
	/// resource base ("Strings_en" for English); only English is shipped.
	/// </summary>
	public static class UIResources
	{
		private static string mResourceBase = "Strings_en";
		private static ResourceManager mResourceManager = CreateManager(mResourceBase);

		/// <summary>
		/// The string table in use, "Strings_" + language (default "Strings_en"). Setting it loads
		/// that table.
		/// </summary>
		public static string ResourceBase
		{
			get { return mResourceBase; }
			set
			{
				mResourceManager = CreateManager(value);
				mResourceBase = value;
			}
		}

		/// <summary>
		/// The text of a key in the current language.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The text, or null when the key is unknown.</returns>
		public static string GetString(string key)
		{
			return mResourceManager.GetString(key);
		}

		/// <summary>
		/// The text of a key with its placeholders ({0}, {1}, ...) filled in.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="args">The values for the placeholders.</param>
		public static string FormatString(string key, params object[] args)
		{
			return string.Format(GetString(key), args);
		}

		private static ResourceManager CreateManager(string resourceBase)
		{
			return new ResourceManager(typeof(UIResources).Namespace + "." + resourceBase, typeof(UIResources).Assembly);
		}
	}
}
