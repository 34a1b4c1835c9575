/*
 * Checks, with the program the shared ProgramFixture starts, that FormMain's panes table holds at
 * least as many entries as PaneManager.GetPanes lists, and that the status bar text contains
 * "Connected".
 */
using System.Collections;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Xunit;

/// <summary>The program starts, connects through its Connection pane and builds the reader's panes.</summary>
public class StartTests : IClassFixture<ProgramFixture>
{
	private readonly ProgramFixture mProgram;

	public StartTests(ProgramFixture program)
	{
		mProgram = program;
	}

	[Fact]
	public void ConnectBuildsThePanesOfTheReader()
	{
		Hashtable panes = ProgramFixture.Get<Hashtable>(mProgram.Form, "panes");
		// The >= check still passes when the table holds more entries than PaneManager lists.
		Assert.True(mProgram.OnUi(delegate { return panes.Count; }) >= PaneManager.GetPanes().Length);
		Assert.Contains("Connected", mProgram.OnUi(delegate { return ProgramFixture.Get<StatusBarPanel>(mProgram.Form, "statusBarPanelStatus").Text; }));
	}
}
