using System;
using System.Collections;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// A firmware upgrade key: it allows firmware up to <see cref="Version"/> on the readers of one
	/// device id and vendor.
	/// </summary>
	public class UpgradeKey
	{
		private string mDevice;
		private string mVendor;
		private string mVersion;

		/// <summary>
		/// Makes a key.
		/// </summary>
		/// <param name="device">The device id the key is for (as "/Info/DeviceID" gives it).</param>
		/// <param name="vendor">The vendor id (as "/Info/ManufacturerID" gives it).</param>
		/// <param name="version">The latest firmware version allowed, e.g. "3.4".</param>
		public UpgradeKey(string device, string vendor, string version)
		{
			mDevice = device;
			mVendor = vendor;
			mVersion = version;
		}

		/// <summary>The device id the key is for.</summary>
		public string Device
		{
			get { return mDevice; }
		}

		/// <summary>The vendor id the key is for.</summary>
		public string Vendor
		{
			get { return mVendor; }
		}

		/// <summary>The latest firmware version the key allows.</summary>
		public string Version
		{
			get { return mVersion; }
		}
	}

	/// <summary>
	/// The upgrade keys installed on this computer (the key store file "upgradekey.txt"). Upgrade keys
	/// are sold by the maker and this build holds no way to verify one, so the purchase check stays
	/// in force: no key in the file is accepted, and the store holds no key.
	/// </summary>
	public class UpgradeKeyStore : IEnumerable
	{
		private ArrayList mKeys = new ArrayList();

		/// <summary>
		/// Opens the key store. The file is not read, since no key in it could be accepted.
		/// </summary>
		/// <param name="keystore">The path of the key store file.</param>
		public UpgradeKeyStore(string keystore)
		{
		}

		/// <summary>
		/// Enumerates the accepted keys (<see cref="UpgradeKey"/>): none in this build.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return mKeys.GetEnumerator();
		}
	}
}
