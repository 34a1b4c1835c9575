namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// The progress dialog of image transfers (image upload, snapshot download). It is a
	/// ProgressDialog whose file name line stays hidden; it is shown modal or, for a series of
	/// images, modeless.
	/// </summary>
	public class ProgressDialogImgUpload : ProgressDialog
	{
	}
}
