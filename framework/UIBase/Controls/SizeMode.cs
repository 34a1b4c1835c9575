namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// How a Viewer places its image.
	/// </summary>
	public enum SizeMode
	{
		/// <summary>Fitted into the viewer with its proportions kept, times the zoom factor;
		/// scrollable when larger than the viewer.</summary>
		Normal = 0,
		/// <summary>Stretched to fill the viewer.</summary>
		StretchImage = 1,
		/// <summary>At its own size in the top left corner, scrollable.</summary>
		Fixed = 2,
		/// <summary>At its own size, centred (cut off at the edges when larger).</summary>
		CenterImage = 3,
		/// <summary>Fitted into the viewer with its proportions kept, centred.</summary>
		Zoom = 4,
		/// <summary>Same as CenterImage.</summary>
		Center = 5,
		/// <summary>Same as Zoom.</summary>
		ProportionalCentered = 6
	}
}
