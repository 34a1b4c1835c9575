/*
 * Drives the Results pane, the RA results bar and the Process Monitor pane of a main window
 * connected to a simulated reader with device id 14. It calls the window's private handlers
 * through ProgramFixture's reflection helpers on the UI thread. Reads are triggered with F11,
 * reader parameters are set with Change, and Show, Call, Values and Parameter come from the
 * statically imported JobSteps. All tests share one fixture and therefore one window and one
 * reader, so what a test switches on the reader stays for the tests after it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Xunit;
using ZXing;
using static JobSteps;

/// <summary>The program on a reader with device id 14 (it has the Process Monitor pane).</summary>
public class Program14Fixture : ProgramFixture
{
	/// <summary>
	/// The reader options go through the protected base constructor to the reader fixture; the
	/// window starts without the all-panes option.
	/// </summary>
	public Program14Fixture() : base(false, "--device-id 14")
	{
	}
}

/// <summary>
/// The Results pane, the RA results bar and the Process Monitor pane, run through FormMain.
/// </summary>
public class ResultsJobTests : IClassFixture<Program14Fixture>
{
	/// <summary>
	/// This is the code the simulated reader's good reads carry; labels, clipboard, log and monitor
	/// text are checked against it.
	/// </summary>
	private const string Code = "SIM-0123456789";
	private readonly ProgramFixture mProgram;

	public ResultsJobTests(Program14Fixture program)
	{
		mProgram = program;
	}

	[Fact]
	public void HistoryShowsNewestFirstSelectsCopiesZoomsOffersTheImageAndClears()
	{
		ResultsPane results = Show<ResultsPane>(mProgram, "ResultsPaneName");
		PictureBox picture = ProgramFixture.Get<Viewer>(results, "viewer").PictureBox;
		DataGrid grid = ProgramFixture.Get<DataGrid>(results, "dataGridResultHistory");
		// The first read is kept for its time stamp, which the history must show again once this
		// read is selected.
		DataManReadResult older = F11(mProgram);
		mProgram.WaitFor(delegate { return picture.Image != null; });
		// With Code 128 off the second read finds no code, giving one good read and one no-read in
		// the history. Turning it back on lets later reads find the code again.
		Change(mProgram, "/1D Barcode/Decoder/Code 128/Enabled", "false");
		F11(mProgram);
		Change(mProgram, "/1D Barcode/Decoder/Code 128/Enabled", "true");
		mProgram.WaitFor(delegate { return picture.Image != null; });
		mProgram.OnUi(delegate
		{
			ArrayList history = ProgramFixture.Get<ArrayList>(results, "readHistory");
			// The grid lists the history reversed: the last entry of readHistory is row 0.
			Assert.Same(history[history.Count - 1], ((ArrayList)grid.DataSource)[0]);
			Assert.True(ProgramFixture.Get<TD.SandBar.MenuButtonItem>(mProgram.Form, "menuButtonItemSaveImage").Enabled);
			Assert.Equal(ImageFormat.Bmp.Guid, results.GetPictureBoxImage.RawFormat.Guid);

			// The newest, a no-read, is on top. Select the older read: its code, time and image come
			// back; Copy puts its code on the clipboard.
			picture.Image = null;
			// Row 1 is the older, good read. The image was cleared just before, so a non-null
			// image afterwards shows the click loaded it again.
			grid.CurrentCell = new DataGridCell(1, 0);
			Call(results, "dataGridResultHistory_Click", grid, EventArgs.Empty);
			Assert.Equal(Code, ProgramFixture.Get<Label>(results, "labelCode").Text);
			Assert.Equal(older.TimeStamp.ToLongTimeString(), ProgramFixture.Get<Label>(results, "labelArrivalTime").Text);
			Assert.NotNull(picture.Image);
			Clipboard.Clear();
			results.Copy();
			Assert.Equal(Code, Clipboard.GetText());

			// Zoom in stops at 8, zoom out at 1/8; fit goes back to 1 (toolbar buttons).
			for (int i = 0; i < 4; i++)
			{
				Call(mProgram.Form, "buttonItemZoomIn_Activate", mProgram.Form, EventArgs.Empty);
			}
			// The asserted 8 with the zoom-in button disabled shows the pane stops there. Likewise
			// 0.125 with zoom-out disabled is the lower stop.
			Assert.Equal(8f, ProgramFixture.Get<float>(results, "zoomFac"));
			Assert.False(results.ZIEnabled);
			for (int i = 0; i < 7; i++)
			{
				Call(mProgram.Form, "buttonItemZoomOut_Activate", mProgram.Form, EventArgs.Empty);
			}
			Assert.Equal(0.125f, ProgramFixture.Get<float>(results, "zoomFac"));
			Assert.False(results.ZOEnabled);
			Call(mProgram.Form, "buttonItemFitImage_Activate", mProgram.Form, EventArgs.Empty);
			Assert.Equal(1f, ProgramFixture.Get<float>(results, "zoomFac"));

			// Clearing empties the grid, the code label and the image together.
			Call(results, "buttonClearHistory_Click", results, EventArgs.Empty);
			Assert.Empty((ArrayList)grid.DataSource);
			Assert.Equal("", ProgramFixture.Get<Label>(results, "labelCode").Text);
			Assert.Null(results.GetPictureBoxImage);
		});
	}

	[Fact]
	public void SetupButtonsLearnCodeAndOptimizeBrightnessSetTheReader()
	{
		ResultsPane results = Show<ResultsPane>(mProgram, "ResultsPaneName");
		mProgram.OnUi(delegate { Call(results, "buttonXP2_Click", results, EventArgs.Empty); });
		// The four values read back for this path show that XP2 enables only the second entry and
		// XP1 only the first.
		Assert.Equal(new string[] { "false", "true", "false", "false" }, Values(mProgram, "/Setup control/Enabled"));
		mProgram.OnUi(delegate { Call(results, "buttonXP1_Click", results, EventArgs.Empty); });
		Assert.Equal(new string[] { "true", "false", "false", "false" }, Values(mProgram, "/Setup control/Enabled"));

		mProgram.OnUi(delegate
		{
			// Each button toggles its option. This first press turns both on ("1"); the presses
			// further down turn them off ("0").
			Call(results, "buttonXPLearnCode_Click", results, EventArgs.Empty);
			Call(results, "buttonXPOptBrightness_Click", results, EventArgs.Empty);
		});
		Assert.Equal("1", Values(mProgram, "/Decoder/Optimize decoder")[0]);
		Assert.Equal("1", Values(mProgram, "/Camera/Optimize brightness")[0]);

		// Now each read teaches the reader its code and sets its exposure from the image's brightness; the status bar
		// and the buttons' tooltips show them. A dark QR code, then the bright Code 128 the reader saw before.
		string bright = Path.GetTempFileName(), dark = Path.GetTempFileName();
		F11(mProgram);
		mProgram.WaitFor(delegate { return results.GetPictureBoxImage != null; });
		mProgram.OnUi(delegate { results.GetPictureBoxImage.Save(bright, ImageFormat.Png); });
		// LEARN-QR has 8 characters, matching the first expected text. A black fill with alpha 200
		// over the whole 200 by 200 code makes the image dark.
		BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE };
		writer.Options.Width = writer.Options.Height = 200;
		using (Bitmap qr = writer.Write("LEARN-QR"))
		{
			using (Graphics g = Graphics.FromImage(qr))
			{
				g.FillRectangle(new SolidBrush(Color.FromArgb(200, Color.Black)), 0, 0, 200, 200);
			}
			qr.Save(dark, ImageFormat.Png);
		}
		ToolTip tips = ProgramFixture.Get<ToolTip>(results, "toolTipButtons");
		// The dark QR image is uploaded first and the saved Code 128 image second. Code has 14
		// characters, which gives the second text.
		string[] learned = { "QR Code (8 characters)", "Code 128 (14 characters)" };
		double[] exposure = new double[2];
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal("Completed", mProgram.Run(mProgram.Manager.GetImageUploadWorker(i == 0 ? dark : bright)));
			mProgram.WaitFor(delegate
			{
				// Both the status bar panel and the learn button's tooltip must show the learned
				// code before the exposure is read.
				return ProgramFixture.Get<StatusBarPanel>(mProgram.Form, "statusBarPanelTrain").Text == learned[i]
					&& tips.GetToolTip(ProgramFixture.Get<Control>(results, "buttonXPLearnCode")) == learned[i];
			});
			string seconds = mProgram.OnUi(delegate { return ((Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)Parameter(mProgram, "/Camera/Exposure [s]")).ValueDescription; });
			Assert.EndsWith(": " + seconds, mProgram.OnUi(delegate { return tips.GetToolTip(ProgramFixture.Get<Control>(results, "buttonXPOptBrightness")); }));
			// The exposure description is parsed as seconds in the invariant culture. The
			// brightness button's tooltip must end with that same text.
			exposure[i] = double.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture);
		}
		Assert.True(exposure[0] > exposure[1], "the dark image gets the longer exposure");
		File.Delete(bright);
		File.Delete(dark);

		mProgram.OnUi(delegate
		{
			Call(results, "buttonXPLearnCode_Click", results, EventArgs.Empty);
			Call(results, "buttonXPOptBrightness_Click", results, EventArgs.Empty);
		});
		Assert.Equal("0", Values(mProgram, "/Decoder/Optimize decoder")[0]);
		Assert.Equal("0", Values(mProgram, "/Camera/Optimize brightness")[0]);
	}

	[Fact]
	public void AutosaveAppendsTheChosenReadsToCodesLog()
	{
		// codes.log in the user's Personal folder gets one line per logged read.
		string log = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\codes.log";
		string[] options = { "All", "GoodRead", "BadRead", "None" };
		// All logs the good read and then the no-read as an empty code, GoodRead only the code,
		// BadRead only the empty one, and None nothing.
		string[][] expected = { new string[] { Code, "" }, new string[] { Code }, new string[] { "" }, new string[0] };
		for (int i = 0; i < options.Length; i++)
		{
			mProgram.OnUi(delegate { Call(mProgram.Form, "menuButtonItemAutosaveCodes" + options[i] + "_Activate", mProgram.Form, EventArgs.Empty); });
			// Lines already in the file are counted first, so only the lines appended by this
			// round are checked.
			int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
			F11(mProgram);
			Change(mProgram, "/1D Barcode/Decoder/Code 128/Enabled", "false");
			F11(mProgram);
			Change(mProgram, "/1D Barcode/Decoder/Code 128/Enabled", "true");
			string[] lines = File.Exists(log) ? File.ReadAllLines(log) : new string[0];
			Assert.Equal(expected[i].Length, lines.Length - before);
			for (int line = 0; line < expected[i].Length; line++)
			{
				// Each line is a time with milliseconds, a space, then the code or nothing.
				Assert.Matches(@"^\d\d:\d\d:\d\d\.\d\d\d " + expected[i][line] + "$", lines[before + line]);
			}
		}
	}

	[Fact]
	public void ResultsBarShowsTheValidationOfAReadWhenPatternMatchIsOn()
	{
		Show<ResultsPane>(mProgram, "ResultsPaneName");
		RAResultsPane bar = ProgramFixture.Get<RAResultsPane>(mProgram.Form, "raResultsPane");
		// The pattern is set before pattern matching is switched on.
		Change(mProgram, "/1D Barcode/Data Validation/Match pattern", "SIM-[0-9]+");
		Change(mProgram, "/1D Barcode/Data Validation/Pattern match", "true");
		Assert.Equal(DataManResultAvailability.Valid, F11(mProgram).ValidationStatus);
		mProgram.OnUi(delegate
		{
			Assert.True(ProgramFixture.Get<Control>(mProgram.Form, "containerBarResults").Visible);
			Assert.True(ProgramFixture.Get<Panel>(bar, "panelValidationValid").Visible);
			// The bar shows the pattern in this text box.
			Assert.Equal("SIM-[0-9]+", ProgramFixture.Get<TextBox>(bar, "textBoxConcatenatedUID").Text);
		});

		// SIM-0123 covers the first eight characters of the code; the bar reports error position
		// 9.
		Change(mProgram, "/1D Barcode/Data Validation/Match pattern", "SIM-0123");
		Assert.Equal(DataManResultAvailability.Invalid, F11(mProgram).ValidationStatus);
		mProgram.OnUi(delegate
		{
			Assert.True(ProgramFixture.Get<Panel>(bar, "panelValidationInvalid").Visible);
			Assert.False(ProgramFixture.Get<Panel>(bar, "panelValidationValid").Visible);
			Assert.Equal("9", ProgramFixture.Get<TextBox>(bar, "textBoxVaErrorPos").Text);
		});
		Change(mProgram, "/1D Barcode/Data Validation/Pattern match", "false");
		// With pattern matching off, reads carry no validation.
		Assert.Equal(DataManResultAvailability.NotAvailable, F11(mProgram).ValidationStatus);
	}

	[Fact]
	public void ProcessMonitorLogsCountsBuffersSavesAndClears()
	{
		ProcessMonitorPane monitor = Show<ProcessMonitorPane>(mProgram, "ProcessMonitorPaneName");
		RichTextBox log = ProgramFixture.Get<RichTextBox>(monitor, "richTextBoxReadResultHistory");

		// Buffer all reads' images, starting from an empty buffer and cleared counts.
		mProgram.OnUi(delegate
		{
			Call(monitor, "buttonClearImageBuffer_Click", monitor, EventArgs.Empty);
			Call(monitor, "buttonClearStatistics_Click", monitor, EventArgs.Empty);
			// Index 2 buffers all reads' images, which the reader holds as image type 2.
			ProgramFixture.Get<ComboBox>(monitor, "comboBoxImagesToBuffer").SelectedIndex = 2;
		});
		Assert.Equal("2", Values(mProgram, "/Image storage/Image type")[0]);
		StartStop(monitor, true);
		// Trigger On twice: the second comes while the trigger is on and is missed; the next read tells it.
		mProgram.OnUi(delegate
		{
			// Three On presses count as three triggers. The second On comes while the trigger is
			// on and is missed, so two reads are taken.
			foreach (string item in new string[] { "On", "On", "Off", "On", "Off" })
			{
				Call(mProgram.Form, "menuButtonItemTrigger" + item + "_Activate", mProgram.Form, EventArgs.Empty);
			}
		});
		// The missed trigger is only counted once a later read reports it, so the label is polled.
		mProgram.WaitFor(delegate { return ProgramFixture.Get<Label>(monitor, "labelMissedTriggersNo").Text == "1"; });
		StartStop(monitor, false);
		mProgram.OnUi(delegate
		{
			Assert.Contains(Code, log.Text);
			Call(monitor, "buttonClearReadHistory_Click", monitor, EventArgs.Empty);
			Assert.Equal("", log.Text);
		});

		// Disconnect and connect again: the pane shows the same counts and the slots the reader holds.
		string[] shown = Shown(monitor);
		// Two reads, one missed, three triggers, and the first two image slots used by the two
		// buffered reads.
		Assert.Equal(new string[] { "2", "1", "3", "True True False False False False" }, shown);
		mProgram.Run(mProgram.Manager.GetDisconnectWorker());
		mProgram.Connect();
		// The pane is fetched again after reconnecting and must show the same values.
		monitor = Show<ProcessMonitorPane>(mProgram, "ProcessMonitorPaneName");
		Assert.Equal(shown, Shown(monitor));

		// Save the buffered images into the folder the Results Logging dialog names.
		string folder = Path.Combine(Path.GetTempPath(), "setuptool-buffered-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		mProgram.OnUi(delegate
		{
			foreach (PaneBase pane in ProgramFixture.Get<Hashtable>(mProgram.Form, "panes").Values)
			{
				// Panes without dialogs have Dialogs set to null. The path is written into every
				// ResultsLoggingDialog of every pane.
				foreach (object dialog in pane.Dialogs == null ? new ArrayList() : pane.Dialogs.Values)
				{
					if (dialog is ResultsLoggingDialog)
					{
						ProgramFixture.Get<TextBox>(dialog, "textBoxSaveBufferedImagesPath").Text = folder;
					}
				}
			}
			Call(monitor, "buttonSaveImagesToDisk_Click", monitor, EventArgs.Empty);
		});
		// The dialog joins folder and name with a backslash: without MONO_IOMAP the file lands beside the folder.
		ArrayList saved = null;
		mProgram.WaitFor(delegate
		{
			saved = new ArrayList(Directory.GetFiles(folder));
			// Files beside the folder whose names start with the folder's name are counted too;
			// the wait ends when both slots' images are found.
			saved.AddRange(Directory.GetFiles(Path.GetDirectoryName(folder), Path.GetFileName(folder) + "*"));
			return saved.Count == 2;
		});
		// Sorting puts the slot0 file before the slot1 file.
		saved.Sort();
		Assert.EndsWith("_slot0.bmp", (string)saved[0]);
		Assert.EndsWith("_slot1.bmp", (string)saved[1]);
		foreach (string file in saved)
		{
			File.Delete(file);
		}
		Directory.Delete(folder, true);

		// Clear statistics and the image buffer (here and on the reader).
		mProgram.OnUi(delegate
		{
			Call(monitor, "buttonClearStatistics_Click", monitor, EventArgs.Empty);
			Call(monitor, "buttonClearImageBuffer_Click", monitor, EventArgs.Empty);
			// Index 1 stops buffering all reads' images again.
			ProgramFixture.Get<ComboBox>(monitor, "comboBoxImagesToBuffer").SelectedIndex = 1;
		});
		Assert.Equal(new string[] { "0", "0", "0", "False False False False False False" }, Shown(monitor));
		// Clearing also goes to the reader, so the manager must be idle before a command is sent.
		mProgram.WaitFor(delegate { return !mProgram.Manager.Busy; });
		// The reader's own STATISTICS reply holds three tab-separated zeros once its counts are
		// cleared.
		Assert.Equal("0\t0\t0", mProgram.OnUi(delegate { return mProgram.Manager.TransmitCommand("STATISTICS"); }));
		// Slot 0 was cleared on the reader, so fetching it no longer completes.
		Assert.NotEqual("Completed", mProgram.Run(mProgram.Manager.GetBufferedImageWorker(0)));
	}

	/// <summary>The pane's reads, missed and total triggers, and which image slots it shows as used.</summary>
	private string[] Shown(ProcessMonitorPane monitor)
	{
		return mProgram.OnUi(delegate
		{
			// The slot flags are joined with spaces as True or False.
			return new string[] { ProgramFixture.Get<Label>(monitor, "labelTotalReadsNo").Text, ProgramFixture.Get<Label>(monitor, "labelMissedTriggersNo").Text,
				ProgramFixture.Get<Label>(monitor, "labelTotalTriggersNo").Text, string.Join(" ", ProgramFixture.Get<bool[]>(monitor, "usedImageSlots")) };
		});
	}

	/// <summary>Presses Start or Stop and waits until the reader's process monitor is in that state.</summary>
	private void StartStop(ProcessMonitorPane monitor, bool on)
	{
		mProgram.OnUi(delegate { Call(monitor, "buttonStartStopProcessMonitor_Click", monitor, EventArgs.Empty); });
		// The window's flag alone is not enough: the manager must also be idle before the next
		// step talks to the reader.
		mProgram.WaitFor(delegate { return ProgramFixture.Get<bool>(mProgram.Form, "mProcessMonitorOn") == on && !mProgram.Manager.Busy; });
	}
}
