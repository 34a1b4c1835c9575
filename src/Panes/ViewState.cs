namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Level of detail a settings pane shows: the standard controls only, or the advanced ones too.
	/// </summary>
	public enum ViewState
	{
		/// <summary>The standard controls.</summary>
		Standard,
		/// <summary>The standard and the advanced controls.</summary>
		Advanced
	}
}
