/*
 * Fills a system information dialog with values read from a device's setup parameters and works
 * out the latest firmware version the device may take. After construction, Init must be called
 * with a manager. It looks up each display parameter by its path in the main setup's content
 * objects, hides the caption and value labels of any parameter that is missing, and fills in the
 * rest. It also merges the shipped and base versions from the setup with any matching entry in an
 * upgrade key file, keeping the highest major.minor. SetText loads localized captions, and the
 * Layout handler fits the panel and dialog around the labels and places the OK button below them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects;
using System.Text.RegularExpressions;
using System.IO;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Dialog pane with one caption label and one value label per setup entry, all inside
	/// panelBack.
	/// </summary>
	public class SystemInfo : DialogBase
	{
		/// <summary>
		/// Stored by Init; nothing else shown in this class reads it.
		/// </summary>
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter deviceParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter SNParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter versionParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter bootloaderVersionParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter licenseBitParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter startupVersionParameter;

		private System.Windows.Forms.Label labelDevice;
		private System.Windows.Forms.Label labelSN;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelBootloader;
		private System.Windows.Forms.Label labelDeviceVal;
		private System.Windows.Forms.Label labelSNVal;
		private System.Windows.Forms.Label labelVersionVal;
		private System.Windows.Forms.Label labelBootloaderVal;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Label labelStartupVersion;
		private System.Windows.Forms.Label labelStartupVersionVal;
		private System.Windows.Forms.Label labelLatestAllowedVersion;
		private System.Windows.Forms.Label labelLatestAllowedVersionVal;

		/// <summary>
		/// Keys into the main setup's ContentDataObjects, one for each caption and value label pair
		/// below.
		/// </summary>
		private String devicePathId = "/Info/Device";
		private String SNPathId = "/Info/Serial number";
		private String versionPathId = "/Info/Version";
		private String bootloaderVersionPathId = "/Info/Bootloader version";
		private String licenseBitPathId = "/Info/Software/Enabled licenses";
		private String startupVersionPathId = "/Info/Startup version";

        
        private Label labelLicenseBitVal;
        private Label labelLicenseBit;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the controls. The value labels stay empty until Init runs.
		/// </summary>
		public SystemInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Replaces the designer's default captions with localized resource strings; it does not
        /// touch the value labels. The same resource fills both the window Text and TitleText.
        /// </summary>
        public void SetText()
        {
            this.labelLatestAllowedVersion.Text = UIResources.GetString("lblLatestAllowedVersion");
            this.labelLicenseBit.Text = UIResources.GetString("lblLicenseBits");
            this.labelDevice.Text = UIResources.GetString("lblSystemInfoDialogDevice");
            this.labelSN.Text = UIResources.GetString("lblSystemInfoDialogSerialNumber");
            this.labelVersion.Text = UIResources.GetString("lblSystemInfoDialogVersion");
            this.labelBootloader.Text = UIResources.GetString("lblSystemInfoDialogBootloaderVersion");
            this.labelStartupVersion.Text = UIResources.GetString("lblSystemInfoDialogStartupVersion");
            this.Text = UIResources.GetString("SystemInfoDialogName");
            TitleText = UIResources.GetString("SystemInfoDialogName");
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on an explicit dispose, and the base class
			// always cleans up after.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelSN = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelBootloader = new System.Windows.Forms.Label();
            this.labelDeviceVal = new System.Windows.Forms.Label();
            this.labelSNVal = new System.Windows.Forms.Label();
            this.labelVersionVal = new System.Windows.Forms.Label();
            this.labelBootloaderVal = new System.Windows.Forms.Label();
            this.panelBack = new System.Windows.Forms.Panel();
            this.labelLicenseBit = new System.Windows.Forms.Label();
            this.labelLicenseBitVal = new System.Windows.Forms.Label();
            this.labelLatestAllowedVersionVal = new System.Windows.Forms.Label();
            this.labelLatestAllowedVersion = new System.Windows.Forms.Label();
            this.labelStartupVersionVal = new System.Windows.Forms.Label();
            this.labelStartupVersion = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDevice
            // 
            this.labelDevice.Location = new System.Drawing.Point(16, 8);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(176, 23);
            this.labelDevice.TabIndex = 5;
            this.labelDevice.Text = "Device";
            // 
            // labelSN
            // 
            this.labelSN.Location = new System.Drawing.Point(16, 32);
            this.labelSN.Name = "labelSN";
            this.labelSN.Size = new System.Drawing.Size(176, 23);
            this.labelSN.TabIndex = 6;
            this.labelSN.Text = "Serial number";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(16, 56);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(176, 23);
            this.labelVersion.TabIndex = 7;
            this.labelVersion.Text = "Version";
            // 
            // labelBootloader
            // 
            this.labelBootloader.Location = new System.Drawing.Point(16, 104);
            this.labelBootloader.Name = "labelBootloader";
            this.labelBootloader.Size = new System.Drawing.Size(176, 24);
            this.labelBootloader.TabIndex = 8;
            this.labelBootloader.Text = "Bootloader version";
            // 
            // labelDeviceVal
            // 
            this.labelDeviceVal.Location = new System.Drawing.Point(192, 8);
            this.labelDeviceVal.Name = "labelDeviceVal";
            this.labelDeviceVal.Size = new System.Drawing.Size(232, 23);
            this.labelDeviceVal.TabIndex = 1;
            // 
            // labelSNVal
            // 
            this.labelSNVal.Location = new System.Drawing.Point(192, 32);
            this.labelSNVal.Name = "labelSNVal";
            this.labelSNVal.Size = new System.Drawing.Size(232, 23);
            this.labelSNVal.TabIndex = 2;
            // 
            // labelVersionVal
            // 
            this.labelVersionVal.Location = new System.Drawing.Point(192, 56);
            this.labelVersionVal.Name = "labelVersionVal";
            this.labelVersionVal.Size = new System.Drawing.Size(232, 23);
            this.labelVersionVal.TabIndex = 3;
            // 
            // labelBootloaderVal
            // 
            this.labelBootloaderVal.Location = new System.Drawing.Point(192, 104);
            this.labelBootloaderVal.Name = "labelBootloaderVal";
            this.labelBootloaderVal.Size = new System.Drawing.Size(232, 23);
            this.labelBootloaderVal.TabIndex = 4;
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.labelLicenseBit);
            this.panelBack.Controls.Add(this.labelLicenseBitVal);
            this.panelBack.Controls.Add(this.labelLatestAllowedVersionVal);
            this.panelBack.Controls.Add(this.labelLatestAllowedVersion);
            this.panelBack.Controls.Add(this.labelStartupVersionVal);
            this.panelBack.Controls.Add(this.labelStartupVersion);
            this.panelBack.Controls.Add(this.labelDevice);
            this.panelBack.Controls.Add(this.labelSN);
            this.panelBack.Controls.Add(this.labelDeviceVal);
            this.panelBack.Controls.Add(this.labelSNVal);
            this.panelBack.Controls.Add(this.labelBootloaderVal);
            this.panelBack.Controls.Add(this.labelVersionVal);
            this.panelBack.Controls.Add(this.labelVersion);
            this.panelBack.Controls.Add(this.labelBootloader);
            this.panelBack.Location = new System.Drawing.Point(16, 40);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(432, 208);
            this.panelBack.TabIndex = 14;
            // 
            // labelLicenseBit
            // 
            this.labelLicenseBit.Location = new System.Drawing.Point(16, 128);
            this.labelLicenseBit.Name = "labelLicenseBit";
            this.labelLicenseBit.Size = new System.Drawing.Size(176, 24);
            this.labelLicenseBit.TabIndex = 14;
            this.labelLicenseBit.Text = "License Bits";
            // 
            // labelLicenseBitVal
            // 
            this.labelLicenseBitVal.Location = new System.Drawing.Point(192, 128);
            this.labelLicenseBitVal.Name = "labelLicenseBitVal";
            this.labelLicenseBitVal.Size = new System.Drawing.Size(232, 48);
            this.labelLicenseBitVal.TabIndex = 13;
            // 
            // labelLatestAllowedVersionVal
            // 
            this.labelLatestAllowedVersionVal.Location = new System.Drawing.Point(192, 80);
            this.labelLatestAllowedVersionVal.Name = "labelLatestAllowedVersionVal";
            this.labelLatestAllowedVersionVal.Size = new System.Drawing.Size(232, 23);
            this.labelLatestAllowedVersionVal.TabIndex = 12;
            // 
            // labelLatestAllowedVersion
            // 
            this.labelLatestAllowedVersion.Location = new System.Drawing.Point(16, 80);
            this.labelLatestAllowedVersion.Name = "labelLatestAllowedVersion";
            this.labelLatestAllowedVersion.Size = new System.Drawing.Size(176, 24);
            this.labelLatestAllowedVersion.TabIndex = 11;
            this.labelLatestAllowedVersion.Text = "Latest allowed Version";
            // 
            // labelStartupVersionVal
            // 
            this.labelStartupVersionVal.Location = new System.Drawing.Point(192, 176);
            this.labelStartupVersionVal.Name = "labelStartupVersionVal";
            this.labelStartupVersionVal.Size = new System.Drawing.Size(232, 23);
            this.labelStartupVersionVal.TabIndex = 10;
            // 
            // labelStartupVersion
            // 
            this.labelStartupVersion.Location = new System.Drawing.Point(16, 176);
            this.labelStartupVersion.Name = "labelStartupVersion";
            this.labelStartupVersion.Size = new System.Drawing.Size(176, 24);
            this.labelStartupVersion.TabIndex = 9;
            this.labelStartupVersion.Text = "Startup";
            // 
            // SystemInfo
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemInfo";
            this.Size = new System.Drawing.Size(456, 264);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SystemInfo_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region SystemInfo.cs
        /// <summary>
        /// Fills every value label for the device the manager describes. The Device, Serial number,
        /// Version, Bootloader, Enabled licenses and Startup version entries are each handled the
        /// same way: a missing entry hides its label pair and logs a message, and a present entry
        /// shows the pair and copies in its value. The latest allowed version label is always
        /// computed and set.
        /// </summary>
        public void Init(ManagerBase manager)
        {
            mManager = manager;
            // A direct cast lets a missing (null) entry through to the null check, but an entry of
            // another type would throw here.
            deviceParameter = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObjects[devicePathId];

            if (deviceParameter == null)
            {
                labelDevice.Visible = false;
                labelDeviceVal.Visible = false;
                Debug.print(this, 2, "Device parameter not present for Setup");
                
            }
            else
            {
                labelDevice.Visible = labelDeviceVal.Visible = true;
                labelDeviceVal.Text = deviceParameter.Value;
            }

            SNParameter = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObjects[SNPathId];

            if (SNParameter == null)
            {
                labelSN.Visible = labelSNVal.Visible = false;
                Debug.print(this, 2, "SN parameter not present for Setup");
            }
            else
            {
                labelSN.Visible = labelSNVal.Visible = true;
                labelSNVal.Text = SNParameter.Value;
            }

            versionParameter = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObjects[versionPathId];

            if (versionParameter == null)
            {
                labelVersion.Visible = labelVersionVal.Visible = false;
                Debug.print(this, 2, "version parameter not present for Setup");
            }
            else
            {
                labelVersion.Visible = labelVersionVal.Visible = true;
                labelVersionVal.Text = versionParameter.Value;
            }

            // getting the latest version Number
            String installDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            // The subfolder value is appended as it is, with no separator added, so it must begin
            // with its own separator.
            if (Cognex.GalnoRia.DataMan.Utils.CompanySpecificResources.ProgramFilesSubFolder == null)
            {
                // ProgramFilesSubFolder wasn't found, so use a default.
                installDir = installDir + System.IO.Path.DirectorySeparatorChar +
                                "Cognex" + System.IO.Path.DirectorySeparatorChar + "DataMan";
            }
            else
            {
                installDir = installDir + Cognex.GalnoRia.DataMan.Utils.CompanySpecificResources.ProgramFilesSubFolder;
            }
            // Key file path: installDir, then License, then upgradekey.txt.
            String keystore = installDir + System.IO.Path.DirectorySeparatorChar +
                            "License" + System.IO.Path.DirectorySeparatorChar + "upgradekey.txt";

            // Stays true only when both the License folder and the key file exist; only then is
            // the key store read below.
            bool installationInvalid = true;
            if (!Directory.Exists(Path.GetDirectoryName(keystore)))
            {
                installationInvalid = false;
            }

            if (!File.Exists(keystore))
            {
                installationInvalid = false;
            }

            // Each of the four optional info entries is read as its ValueString when present and
            // left null otherwise, so the defaults below can fill the gaps.
            String shippedVersionStr = null;
            if (manager.SetupContainer.MainSetup.ContentDataObjects["/Info/Shipped version"] != null)
            {
                shippedVersionStr = manager.SetupContainer.MainSetup.ContentDataObjects["/Info/Shipped version"].ValueString;
            }

            String baseVersionStr = null;
            if (manager.SetupContainer.MainSetup.ContentDataObjects["/Info/BaseVersion"] != null)
            {
                baseVersionStr = manager.SetupContainer.MainSetup.ContentDataObjects["/Info/BaseVersion"].ValueString;
            }

            String manufacturerId = null;
            if (manager.SetupContainer.MainSetup.ContentDataObjects["/Info/ManufacturerID"] != null)
            {
                manufacturerId = manager.SetupContainer.MainSetup.ContentDataObjects["/Info/ManufacturerID"].ValueString;
            }

            String deviceIdStr = null;
            if (manager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"] != null)
            {
                deviceIdStr = manager.SetupContainer.MainSetup.ContentDataObjects["/Info/DeviceID"].ValueString;
            }
            // With both defaults in use, the shipped version parses to 2.1 and the base version to
            // 2.0.
            if (shippedVersionStr == null)
            {
                shippedVersionStr = "2.1";
            }
            if (baseVersionStr == null)
            {
                baseVersionStr = "2.0";
            }
            // Without a ManufacturerID entry, the vendor becomes "1" if the device name starts
            // with "DM" and "4" otherwise. This reads the Device entry directly.
            if (manufacturerId == null)
            {
                manufacturerId = "1";
                if (!manager.SetupContainer.MainSetup.ContentDataObjects["/Info/Device"].ValueString.StartsWith("DM"))
                {
                    manufacturerId = "4";
                }

            }
            // Without a DeviceID entry, the id is derived from the device name. Each id is reached
            // by exactly two names, and any other name gives "0" with the text "All". If an
            // exception is thrown, it is logged and the id stays null.
            if (deviceIdStr == null)
            {//get it from device
                try
                {
                    String device = manager.SetupContainer.MainSetup.ContentDataObjects["/Info/Device"].ValueString;
                    if (device.Equals("DM7500") || device.Equals("6300"))
                    {
                        deviceIdStr = "13";
                    }
                    else if (device.Equals("DM7550") || device.Equals("6320"))
                    {
                        deviceIdStr = "12";
                    }
                    else if (device.Equals("DM7500LR") || device.Equals("6300ILR"))
                    {
                        deviceIdStr = "18";
                    }
                    else if (device.Equals("DM7550LR") || device.Equals("6320ILR"))
                    {
                        deviceIdStr = "17";
                    }
                    else
                    {
                        deviceIdStr = "0";
                        labelLatestAllowedVersionVal.Text = "All";
                    }
                }
                catch (System.Exception)
                {
                    Debug.print(this, 3, "No Device Id on uploading Firmware");
                }
            }

            // Stays 0.0 unless a key matches, and 0.0 never beats the computed latest version
            // below.
            int requestedMajorVersion = 0;
            int requestedMinorVersion = 0;
            if (installationInvalid)
            {
                UpgradeKeyStore upgradeKeyStore = new UpgradeKeyStore(keystore);
                // Every key whose device and vendor both match overwrites the requested version,
                // so the last match wins. A null device id never matches.
                foreach (UpgradeKey upgradeKey in upgradeKeyStore)
                {
                    if (upgradeKey.Device.Equals(deviceIdStr) &&
                        manufacturerId.Equals(upgradeKey.Vendor))
                    {
                        // Takes the first two runs of digits as major and minor, so "3.4" gives 3
                        // and 4. The key's version must hold at least two digit runs, or the
                        // indexing throws.
                        Regex shippedVersionReg = new Regex("\\d+");
                        MatchCollection shippedVersionMatching = shippedVersionReg.Matches(upgradeKey.Version);
                        requestedMajorVersion = int.Parse(shippedVersionMatching[0].Value);
                        requestedMinorVersion = int.Parse(shippedVersionMatching[1].Value);
                        labelLatestAllowedVersionVal.Text = upgradeKey.Version;
                    }
                }
            }

            // The same digit-run parsing is applied to the shipped and base version strings. Each
            // must hold at least two numbers.
            Regex reg = new Regex("\\d+");
            MatchCollection matching = reg.Matches(shippedVersionStr);
            int shippedMajorVersion = int.Parse(matching[0].Value);
            int shippedMinorVersion = int.Parse(matching[1].Value);

            matching = reg.Matches(baseVersionStr);
            int baseMajorVersion = int.Parse(matching[0].Value);
            int baseMinorVersion = int.Parse(matching[1].Value);

            int latestMajorVersion = 0;
            int latestMinorVersion = 0;
            // Keeps whichever of base and shipped has the higher major. On equal majors it takes
            // the larger minor; for example, base 2.0 and shipped 2.1 give 2.1.
            if (baseMajorVersion > shippedMajorVersion)
            {
                latestMajorVersion = baseMajorVersion;
                latestMinorVersion = baseMinorVersion;
            }
            else if (baseMajorVersion < shippedMajorVersion)
            {
                latestMajorVersion = shippedMajorVersion;
                latestMinorVersion = shippedMinorVersion;
            }
            else
            {
                latestMajorVersion = shippedMajorVersion;
                latestMinorVersion = Math.Max(baseMinorVersion, shippedMinorVersion);
            }

            int allowedMajor = 0;
            int allowedMinor = 0;
            // The same rule picks between the latest version and the requested one from the key
            // file. For example, latest 2.1 and requested 3.0 give 3.0, while latest 2.1 and
            // requested 2.3 give 2.3.
            if (latestMajorVersion > requestedMajorVersion)
            {
                allowedMajor = latestMajorVersion;
                allowedMinor = latestMinorVersion;
            }
            else if (latestMajorVersion < requestedMajorVersion)
            {
                allowedMajor = requestedMajorVersion;
                allowedMinor = requestedMinorVersion;
            }
            else
            {
                allowedMajor = requestedMajorVersion;
                allowedMinor = Math.Max(latestMinorVersion, requestedMinorVersion);
            }
            // Replaces any text set earlier by a matching key or by the "All" case.
            labelLatestAllowedVersionVal.Text = allowedMajor + "." + allowedMinor;

            bootloaderVersionParameter = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObjects[bootloaderVersionPathId];

            if (bootloaderVersionParameter == null)
            {
                labelBootloader.Visible = labelBootloaderVal.Visible = false;
                Debug.print(this, 2, "Bootloader parameter not present for Setup");
            }
            else
            {
                labelBootloader.Visible = labelBootloaderVal.Visible = true;
                labelBootloaderVal.Text = bootloaderVersionParameter.Value;
            }
            // Shows the enabled licenses as a comma-joined list of localized names.
            licenseBitParameter = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObjects[licenseBitPathId];

            if (licenseBitParameter == null)
            {
                labelLicenseBit.Visible = labelLicenseBitVal.Visible = false;
                Debug.print(this, 2, "licenseBitParameter not present for Setup");
            }
            else
            {
                labelLicenseBit.Visible = labelLicenseBitVal.Visible = true;
                labelLicenseBitVal.Text = "";
                // Splits on commas and skips empty pieces, so "A,,B" yields just two entries.
                String[] splitvals = licenseBitParameter.Value.Split(',');
                // The pattern can also match empty strings, which add nothing. Joining the matches
                // keeps only the letters and digits, so " Ab-1" becomes the resource key "Ab1".
                Regex reg2 = new Regex("[A-Za-z0-9]*");
                int idx = 0;
                for (int i = 0; i < splitvals.Length; i++)
                {
                    if (splitvals[i] != null && !(splitvals[i].Equals("")))
                    {
                        MatchCollection matchCollection2 = reg2.Matches(splitvals[i]);
                        String res = "";
                        for (int j = 0; j < matchCollection2.Count; j++)
                        {
                            res += matchCollection2[j].Value;
                        }
                        String resNameId = UIResources.GetString(res);
                        // If no resource exists for that key, the raw piece is shown, including
                        // any spaces or punctuation.
                        if (resNameId == null)
                        {
                            resNameId = splitvals[i];
                        }
                        // idx counts only the pieces actually shown, so ", " appears only between
                        // entries and never before the first.
                        if (idx++ != 0)
                        {
                            resNameId = ", " + resNameId;
                        }
                        labelLicenseBitVal.Text += resNameId;
                    }
                }

            }
            startupVersionParameter = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObjects[startupVersionPathId];

            if (startupVersionParameter == null)
            {
                labelStartupVersion.Visible = labelStartupVersionVal.Visible = false;
                Debug.print(this, 2, "startup version parameter not present for Setup");
            }
            else
            {
                labelStartupVersion.Visible = labelStartupVersionVal.Visible = true;
                labelStartupVersionVal.Text = startupVersionParameter.Value;
            }
        }
        #endregion


        #region Layout functions
        /// <summary>
        /// Runs on every layout pass and sizes the panel and then the whole dialog to fit their
        /// contents, so moving or adding labels needs no size changes here.
        /// </summary>
        private void SystemInfo_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            int bottom = 0;
            int right = 0;
            int width = 2;  // extra pixels due to border width in Win XP
            int height = 5; // extra pixels due to border width in Win XP

            // The panel is sized from the largest bottom and right values of its contents plus the
            // border padding.
            bottom = GetLargestBottomValue(panelBack);
            right = GetLargestRightValue(panelBack);
            panelBack.Size = new Size(right + width, bottom + height);

            // The panel is placed flush left just under the title area, so the dialog's own
            // measurement below includes it.
            int totalTop = GetTitleBottom();
            panelBack.Location = new Point(0, totalTop);

            // These measurements are taken after the panel has been resized and moved, so they
            // reflect its new extent.
            bottom = GetLargestBottomValue(this);
            right = GetLargestRightValue(this);
            // move the OK button
            this.Size = new Size(right + width, bottom + panelOK.Height + totalTop);
            // The OK panel sits at the measured bottom, and the dialog height adds that panel's
            // height and the title offset.
            panelOK.Location = new Point(0, bottom);
            // Centers the button horizontally. For example, a 456-wide dialog and an 80-wide
            // button give x = 188, and the button sits 8 pixels down inside the OK panel.
            buttonOK.Location = new Point((int)((this.Width - buttonOK.Width) / 2.0), 8);

        }
        #endregion


    }
}
