using System;
using System.Diagnostics;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Levels of a trace message (the panes pass Warn and Info).
	/// </summary>
	public enum DebugMessageLevel
	{
		/// <summary>Something expected is missing or wrong; the program goes on.</summary>
		Warn,
		/// <summary>Information only.</summary>
		Info
	}

	/// <summary>
	/// Trace levels in the form some panes name them.
	/// </summary>
	public enum DebugLevel
	{
		/// <summary>A warning.</summary>
		TRACE_LEVEL_WARNING,
		/// <summary>Information only.</summary>
		TRACE_LEVEL_INFO,
		/// <summary>A message meant for the official log.</summary>
		OFFICIAL
	}

	/// <summary>
	/// The program's trace output. Every message goes to <see cref="System.Diagnostics.Trace"/> as one
	/// line with the time, the level, the sender's type and the message (an exception with its stack).
	/// </summary>
	public static class Debug
	{
		/// <summary>Message types.</summary>
		public enum MsgType
		{
			/// <summary>An error.</summary>
			Error
		}

		/// <summary>Kinds of a failed call.</summary>
		public enum MC_TYPE
		{
			/// <summary>An internal error.</summary>
			intError,
			/// <summary>A call made in a state that does not allow it.</summary>
			badCall
		}

		/// <summary>Importance of a message.</summary>
		public enum level
		{
			/// <summary>An important message.</summary>
			important
		}

		/// <summary>Trace levels.</summary>
		public enum TraceLevels
		{
			/// <summary>Second level of detail.</summary>
			Level2
		}

		/// <summary>Level ids.</summary>
		public enum LevelId
		{
			/// <summary>Two things disagree.</summary>
			Conflict
		}

		/// <summary>Message levels.</summary>
		public enum MessageLevel
		{
			/// <summary>A diagnostic meant for the product.</summary>
			ProdDiagnostic
		}

		/// <summary>Levels of a caught exception.</summary>
		public enum ExceptionLevel
		{
			/// <summary>An exception.</summary>
			Exception,
			/// <summary>A serious fault.</summary>
			HIGH
		}

		/// <summary>Log levels.</summary>
		public enum LogLevel
		{
			/// <summary>A warning.</summary>
			Warning
		}

		private static string mBrandingFolder;

		/// <summary>
		/// The branding folder (set from the company's application data folder); null until set.
		/// </summary>
		public static string BrandingFolder
		{
			get { return mBrandingFolder; }
			set { mBrandingFolder = value; }
		}

		/// <summary>
		/// Notes a change of the user interface language in the trace (the trace itself is not
		/// translated).
		/// </summary>
		/// <param name="resourceBase">"Strings_" + language, e.g. "Strings_en".</param>
		public static void SetResourceBase(string resourceBase)
		{
			print(null, DebugMessageLevel.Info, "Resource base " + resourceBase);
		}

		/// <summary>
		/// Writes one trace line.
		/// </summary>
		/// <param name="sender">The object that reports (may be null).</param>
		/// <param name="level">The level: a number or one of the level enums.</param>
		/// <param name="message">A text, an exception or any other object (its ToString is written).</param>
		public static void print(object sender, object level, object message)
		{
			string who = (sender == null) ? "-" : sender.GetType().Name;
			Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + who + ": " + message);
		}
	}
}
