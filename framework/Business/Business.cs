using System;

namespace Cognex.GalnoRia.DataMan.Business
{
	/// <summary>
	/// The state a serial trigger is set to.
	/// </summary>
	public enum TriggerState
	{
		/// <summary>Trigger released.</summary>
		Off,
		/// <summary>Trigger pressed.</summary>
		On
	}

	/// <summary>
	/// Values (item indexes) of the "/Code Quality Settings/Code Quality Mode" parameter that the
	/// calibration uses: On starts calibrating; the reader switches to ProtectOtherSettings when done.
	/// </summary>
	public enum CodeQualityModeValue
	{
		/// <summary>Code quality calibration on.</summary>
		On,
		/// <summary>Calibrated; other settings protected.</summary>
		ProtectOtherSettings
	}
}
