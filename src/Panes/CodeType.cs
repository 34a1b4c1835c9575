namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The code families the symbology chooser offers.
	/// </summary>
	public enum CodeType
	{
		/// <summary>Data Matrix.</summary>
		DataMatrx,
		/// <summary>QR Code.</summary>
		QRCode,
		/// <summary>Code 128.</summary>
		Code128,
		/// <summary>UPC/EAN.</summary>
		UPCCode
	}
}
