using System;
using System.Drawing;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Branding of the program for a company that ships it under its own name: title, icon, about
	/// texts and folders. Every value is optional; the program keeps its own default where a value is
	/// null. This build carries no company branding, so every value is null.
	/// </summary>
	public static class CompanySpecificResources
	{
		/// <summary>The main window's title, or null.</summary>
		public static string ApplicationTitle
		{
			get { return null; }
		}

		/// <summary>The main window's icon, or null.</summary>
		public static Icon ApplicationIcon
		{
			get { return null; }
		}

		/// <summary>The text of the about dialog, or null.</summary>
		public static string AboutText
		{
			get { return null; }
		}

		/// <summary>The link shown in the about dialog, or null.</summary>
		public static string AboutLinkText
		{
			get { return null; }
		}

		/// <summary>The copyright holder shown in the about dialog, or null.</summary>
		public static string AboutCopyrightText
		{
			get { return null; }
		}

		/// <summary>The knowledge base file, or null.</summary>
		public static string KnowledgebaseLocation
		{
			get { return null; }
		}

		/// <summary>The folder under the user's application data folder for the program's files, or null.</summary>
		public static string ApplicationDataFolder
		{
			get { return null; }
		}

		/// <summary>The folder under the common program files folder (starting with a separator), or null.</summary>
		public static string ProgramFilesSubFolder
		{
			get { return null; }
		}
	}
}
