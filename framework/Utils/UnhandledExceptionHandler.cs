using System;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Last stop for exceptions nobody caught: on the GUI thread (Application.ThreadException), in any
	/// other thread (AppDomain.UnhandledException) and around the start of the program. The error is
	/// traced and shown to the user; then the program ends unless <see cref="DoNotExit"/> is set.
	/// </summary>
	public static class UnhandledExceptionHandler
	{
		private static bool mDoNotExit;
		private static bool mIgnoreExceptions;

		/// <summary>
		/// Keep the program running after an unhandled exception (start option no-shutdown:true), so
		/// the user can still save the configuration.
		/// </summary>
		public static bool DoNotExit
		{
			get { return mDoNotExit; }
			set { mDoNotExit = value; }
		}

		/// <summary>
		/// Ignore unhandled exceptions altogether (set while the program shuts down, e.g. at the end of
		/// the Windows session).
		/// </summary>
		public static bool IgnoreExceptions
		{
			get { return mIgnoreExceptions; }
			set { mIgnoreExceptions = value; }
		}

		/// <summary>
		/// Traces the exception, shows it in a message box and ends the program unless
		/// <see cref="DoNotExit"/> is set. Does nothing while <see cref="IgnoreExceptions"/> is set.
		/// </summary>
		/// <param name="e">The exception (null when the runtime reported a non-exception object).</param>
		public static void HandleUnhandledException(Exception e)
		{
			if (mIgnoreExceptions)
			{
				return;
			}
			Debug.print(null, Debug.ExceptionLevel.HIGH, e);
			string text = "An unexpected error occurred:\n\n" + (e == null ? "(unknown error)" : e.Message);
			if (mDoNotExit)
			{
				text += "\n\nThe program keeps running so that you can save the configuration.";
			}
			else
			{
				text += "\n\nThe program will close.";
			}
			try
			{
				MessageBox.Show(text, "Unexpected Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception)
			{
				// No display to show it on: the trace holds the error.
			}
			if (!mDoNotExit)
			{
				Environment.Exit(1);
			}
		}

		/// <summary>
		/// Handler for AppDomain.UnhandledException.
		/// </summary>
		public static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			HandleUnhandledException(e.ExceptionObject as Exception);
		}

		/// <summary>
		/// Handler for Application.ThreadException (an exception on the GUI thread).
		/// </summary>
		public static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e)
		{
			HandleUnhandledException(e.Exception);
		}
	}
}
