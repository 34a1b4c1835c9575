using System;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Access to the reader's device information for the maker's own staff, unlocked by a key file
	/// (".vsit") in the user's application data. The check stays in force: this build holds no way
	/// to verify such a key file, so no file is ever accepted and the device information is never
	/// authorized through it.
	/// </summary>
	public static class Authorization
	{
		private static bool mKeyfileAccepted;

		/// <summary>
		/// Checks the key file at <paramref name="path"/>. No key file can be verified in this build,
		/// so the file is refused whether or not it exists.
		/// </summary>
		/// <param name="path">Where the key file is looked for.</param>
		/// <returns>Whether the key file was accepted: always false.</returns>
		public static bool CheckVsitKeyfile(string path)
		{
			mKeyfileAccepted = false;
			return mKeyfileAccepted;
		}

		/// <summary>
		/// Asks for access to the device information. It is granted only when a key file was
		/// accepted by <see cref="CheckVsitKeyfile"/>.
		/// </summary>
		/// <param name="authorize">true to ask for access, false to give it up.</param>
		/// <returns>Whether access is granted.</returns>
		public static bool AuthorizeDeviceInfo(bool authorize)
		{
			return authorize && mKeyfileAccepted;
		}
	}
}
