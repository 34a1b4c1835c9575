/*
 * Drives FormMain's menu handlers by reflection against a simulated reader and checks what reaches
 * the reader, the disk or the screen. A handler that may open a dialog is posted with Menu, which
 * leaves the test thread free to find that dialog among Application.OpenForms and answer it
 * through Answer or AnswerMessage. Handlers that open no dialog are called directly through OnUi.
 * Reader-side values are confirmed by fetching them with a get-one worker, and Set waits until the
 * reader reports a new value before the test goes on. Each test gets its own ProgramFixture and
 * temporary folder, and Dispose removes both.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using TD.SandBar;
using Xunit;

/// <summary>
/// The jobs of the File, System, View and developer menus, run as FormMain joins them against the
/// simulated reader. Dialogs the program opens are answered from the test thread as a user would.
/// Each test has a program and a reader of its own: a menu leaves views, modes and values behind.
/// </summary>
public class MenuJobTests : IDisposable
{
	/// <summary>
	/// Keys into the main setup's ContentDataObjects for two BooleanParameters, which the reader
	/// reports as "true" or "false".
	/// </summary>
	private const string Codabar = "/1D Barcode/Decoder/Codabar/Enabled";
	private const string Code39 = "/1D Barcode/Decoder/Code 39/Enabled";
	private readonly ProgramFixture mProgram;
	private readonly string mDir;

	public MenuJobTests()
	{
		mProgram = new ProgramFixture();
		// A fresh folder per test, so the folder that Load Images scans holds only the files this
		// test writes.
		mDir = Path.Combine(Path.GetTempPath(), "setuptool-menu-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(mDir);
	}

	public void Dispose()
	{
		mProgram.Dispose();
		// The delete is recursive because tests leave saved configurations, images and firmware
		// files in the folder.
		Directory.Delete(mDir, true);
	}

	private FormMain Form
	{
		get { return mProgram.Form; }
	}

	private T Field<T>(string name)
	{
		return ProgramFixture.Get<T>(Form, name);
	}

	/// <summary>Runs a menu handler of the form on its UI thread without waiting (it may open a dialog).</summary>
	private void Menu(string handler)
	{
		// BeginInvoke posts the call and returns at once. A Send through OnUi would block the test
		// thread until a modal dialog opened by the handler closed, so nothing could answer that
		// dialog.
		Form.BeginInvoke(new MethodInvoker(delegate { ProgramFixture.Call(Form, handler, Form, EventArgs.Empty); }));
	}

	private BooleanParameter Parameter(string path)
	{
		// The cast throws InvalidCastException if the path names a parameter that is not boolean.
		return mProgram.OnUi(delegate { return (BooleanParameter)mProgram.Manager.SetupContainer.MainSetup.ContentDataObjects[path]; });
	}

	/// <summary>The value of a parameter as the reader holds it now.</summary>
	private string ReaderValue(string path)
	{
		// The get-one worker first refreshes the parameter from the reader, so the ValueString
		// read next reflects the reader's answer.
		Assert.Equal("Completed", mProgram.Run(mProgram.OnUi(delegate { return mProgram.Manager.GetGetOneWorker(path); })));
		return mProgram.OnUi(delegate { return mProgram.Manager.SetupContainer.MainSetup.ContentDataObjects[path].ValueString; });
	}

	/// <summary>Waits until the reader holds the value.</summary>
	private void WaitForReader(string path, bool value)
	{
		// bool.ToString gives "True" or "False", which is lowered to match the reader's text. Each
		// pass asks the reader again, up to 100 passes about 100 ms apart, which is about ten
		// seconds plus the round trips.
		for (int i = 0; ReaderValue(path) != value.ToString().ToLower(); i++)
		{
			Assert.True(i < 100, "the reader did not take the value");
			System.Threading.Thread.Sleep(100);
		}
	}

	private void Set(string path, bool value)
	{
		// The change is made on the UI thread, where the manager's objects are used. WaitForReader
		// then blocks until a fresh read shows the value, so later steps do not race the
		// transmission.
		mProgram.OnUi(delegate { Parameter(path).Value = value; });
		WaitForReader(path, value);
	}

	/// <summary>The shown form of a type other than the main window.</summary>
	private Form Open(string typeName)
	{
		Form found = null;
		// WaitFor evaluates this on the UI thread, where OpenForms and Visible are read. Contains
		// matches part of the full type name, and if several forms fit, the last one listed wins.
		mProgram.WaitFor(delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form != Form && form.Visible && form.GetType().FullName.Contains(typeName))
				{
					found = form;
				}
			}
			return found != null;
		});
		return found;
	}

	private static void Click(Control parent, string text)
	{
		// Only direct children are searched. A text with no matching button throws, so the test
		// fails if the dialog has no such button.
		foreach (Control control in parent.Controls)
		{
			if (control is Button && control.Text == text)
			{
				((Button)control).PerformClick();
				return;
			}
		}
		throw new ArgumentException("no button " + text);
	}

	/// <summary>Answers the open file or folder dialog with a path.</summary>
	private void Answer(string path)
	{
		Form dialog = Open("CommonDialog");
		// Closing Mono's file dialog while it still makes the thumbnails of the folder's images deadlocks.
		System.Threading.Thread.Sleep(1000);
		// Each pass types the path and presses the accept button again until the dialog is no
		// longer visible. The test fails after 50 passes about 200 ms apart.
		for (int i = 0; mProgram.OnUi(delegate { return dialog.Visible; }); i++)
		{
			Assert.True(i < 50, "the dialog did not take the path");
			mProgram.OnUi(delegate
			{
				foreach (Control control in dialog.Controls)
				{
					ComboBox box = control as ComboBox;
					// Only editable (DropDown style) combo boxes take typed text, and the path
					// goes into each of them.
					if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
					{
						box.Text = path;
					}
				}
				foreach (Control control in dialog.Controls)
				{
					// Pressing whichever of Open, Save or OK the dialog shows lets one helper
					// answer open, save and folder dialogs.
					if (control is Button && (control.Text == "Open" || control.Text == "Save" || control.Text == "OK"))
					{
						((Button)control).PerformClick();
					}
				}
				// The dialog's private owner field is a FolderBrowserDialog only for folder
				// dialogs, and for those the path is also set on it directly. For file dialogs the
				// as-cast yields null and this step is skipped.
				FolderBrowserDialog folder = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).GetValue(dialog) as FolderBrowserDialog;
				if (folder != null)
				{
					folder.SelectedPath = path;
				}
			});
			System.Threading.Thread.Sleep(200);
		}
	}

	/// <summary>Presses a button of the open message box; returns its text.</summary>
	private string AnswerMessage(string button)
	{
		Form box = Open("MessageBoxForm");
		return mProgram.OnUi(delegate
		{
			// The private message text is read before the click closes the box.
			string text = ProgramFixture.Get<string>(box, "msgbox_text");
			Click(box, button);
			return text;
		});
	}

	private void ShowPane(string name)
	{
		mProgram.OnUi(delegate
		{
			// Selecting a top-level node of the basic tree switches the shown pane, as a user's
			// click would. A name with no node leaves the selection unchanged.
			TreeView tree = Field<TreeView>("treeViewBasic");
			foreach (TreeNode node in tree.Nodes)
			{
				if (node.Text == name)
				{
					tree.SelectedNode = node;
				}
			}
		});
	}

	[Fact]
	public void SavedConfigurationOpenedAgainRestoresTheReader()
	{
		string file = Path.Combine(mDir, "settings.cfg");
		// Codabar is cleared before saving and set afterwards, so only opening the saved file can
		// bring the reader back to false.
		Set(Codabar, false);
		Menu("menuButtonItemSaveConfig_Activate");
		Answer(file);
		// A file that exists but is still empty counts as not yet written.
		mProgram.WaitFor(delegate { return File.Exists(file) && new FileInfo(file).Length > 0; });
		Set(Codabar, true);

		Menu("menuButtonItemOpenConfig_Activate");
		Answer(file);
		// The local parameter is checked first, and ReaderValue then confirms that the reader
		// holds the value too.
		mProgram.WaitFor(delegate { return !Parameter(Codabar).Value; });
		Assert.Equal("false", ReaderValue(Codabar));
	}

	[Fact]
	public void PrintCodeShowsTheConfigurationCodeOfTheReader()
	{
		Set(Codabar, true);
		Menu("menuButtonItemPrintConfigurationCode_Activate");
		PrintConfigurationCodeDialog dialog = (PrintConfigurationCodeDialog)Open("PrintConfigurationCodeDialog");
		// The code holds the reader's settings that differ from its defaults, a line "setup id, path, value" each.
		Assert.Equal("ReaderSimulator configuration\n0\t" + Codabar + "\ttrue\n", mProgram.OnUi(delegate { return Decode(dialog.Image); }));
		mProgram.OnUi(delegate { dialog.Close(); });
	}

	/// <summary>The text of the code in an image (ZXing.Net, as the simulated reader decodes).</summary>
	private static string Decode(System.Drawing.Image image)
	{
		// TryHarder makes ZXing search the image more thoroughly at the cost of speed. A failed
		// decode returns null, which then fails the comparing assertion.
		ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
		reader.Options.TryHarder = true;
		ZXing.Result result = reader.Decode((System.Drawing.Bitmap)image);
		return result == null ? null : result.Text;
	}

	[Fact]
	public void SaveImageWritesTheResultsPicture()
	{
		string file = Path.Combine(mDir, "read.png");
		ShowPane("Results");
		// Seen keeps the first SnapshotArrived and asserts that it came on the UI thread. Pressing
		// and releasing the trigger while the Results pane is shown makes the reader send one
		// picture.
		Seen<bool> image = new Seen<bool>(mProgram);
		SnapShotHandler arrived = delegate { image.Set(true); };
		mProgram.OnUi(delegate
		{
			mProgram.Manager.SnapshotArrived += arrived;
			ProgramFixture.Call(Form, "Trigger", true);
			ProgramFixture.Call(Form, "Trigger", false);
		});
		image.Wait();
		// Detaching the handler leaves the manager's event as it was before the test.
		mProgram.OnUi(delegate { mProgram.Manager.SnapshotArrived -= arrived; });
		// Save Image must be enabled once a picture has arrived.
		Assert.True(mProgram.OnUi(delegate { return Field<MenuButtonItem>("menuButtonItemSaveImage").Enabled; }));
		Menu("menuButtonItemSaveImage_Activate");
		Answer(file);
		mProgram.WaitFor(delegate { return File.Exists(file) && new FileInfo(file).Length > 0; });
		// The file is the shown picture: of its size, with the code the reader read in it.
		System.Drawing.Size shown = mProgram.OnUi(delegate { return ((ResultsPane)Field<Hashtable>("panes")["Results"]).GetPictureBoxImage.Size; });
		using (System.Drawing.Bitmap saved = new System.Drawing.Bitmap(file))
		{
			Assert.Equal(shown, saved.Size);
			Assert.Equal("SIM-0123456789", Decode(saved));
		}
	}

	[Fact]
	public void ResetDeviceSetsTheReaderBackToItsDefaults()
	{
		Set(Codabar, true);
		// The handler is called directly through OnUi, which waits until it returns; this works
		// because the handler opens no dialog that the test must answer.
		mProgram.OnUi(delegate { ProgramFixture.Call(Form, "menuButtonItemDefaultAll_Activate", Form, EventArgs.Empty); });
		mProgram.WaitFor(delegate { return !Parameter(Codabar).Value; });
		Assert.Equal("false", ReaderValue(Codabar));
	}

	[Fact]
	public void SavedSettingsOutlastTheRebootOfAFirmwareUpdateAndTheProgramReconnects()
	{
		string firmware = Path.Combine(mDir, "reader.bin.gz");
		File.WriteAllBytes(firmware, new byte[3000]);
		// Both decoders are true when Apply runs. Code39 is cleared only afterwards, so after the
		// update's reboot both must read true: the applied state survives, and the later unapplied
		// edit does not.
		Set(Codabar, true);
		Set(Code39, true);
		mProgram.OnUi(delegate { ProgramFixture.Call(Form, "menuButtonItemApply_Activate", Form, EventArgs.Empty); });
		// The value is read only to make one more round trip to the reader after Apply, before
		// Code39 changes.
		ReaderValue(Codabar);
		Set(Code39, false);

		Menu("menuButtonItemFirmwareUpdate_Activate");
		Answer(firmware);
		ProgressDialog progress = Field<ProgressDialog>("progressDialog");
		// The timeout is 30 s rather than the default 20 s, because the wait covers the transfer,
		// the reboot and the reconnection.
		mProgram.WaitFor(delegate { return progress.LabelMessages.Text.Contains("complete"); }, 30000);
		Assert.True(mProgram.OnUi(delegate { return mProgram.Manager.Connected; }));
		Assert.Equal("true", ReaderValue(Codabar));
		Assert.Equal("true", ReaderValue(Code39));

		// Cancel closes the finished progress dialog, and the main form must then be enabled
		// again.
		mProgram.OnUi(delegate { progress.ButtonCancel.PerformClick(); });
		mProgram.WaitFor(delegate { return !progress.Visible && Form.Enabled; });
	}

	[Fact]
	public void LicenceUploadShowsTheReadersRefusalAndRejectsAMalformedFile()
	{
		string licence = Path.Combine(mDir, "licence.xml");
		// This well-formed file reaches the reader, whose refusal comes back in a message box.
		File.WriteAllText(licence, "<Licenses><LicenseKey>ABCD-1234</LicenseKey></Licenses>");
		Menu("menuButtonItemUploadLicenseFile_Activate");
		Answer(licence);
		Assert.Contains("cannot validate", AnswerMessage("OK"));
		// After the refusal, the progress dialog must be closed, the form enabled and the
		// connection still up.
		mProgram.WaitFor(delegate { return !Field<ProgressDialog>("progressDialog").Visible && Form.Enabled && mProgram.Manager.Connected; });

		// The truncated XML is refused with the program's own message.
		File.WriteAllText(licence, "<Licenses><LicenseKey>ABCD");
		Menu("menuButtonItemUploadLicenseFile_Activate");
		Answer(licence);
		Assert.Equal("The license file is not valid.", AnswerMessage("OK"));
	}

	[Fact]
	public void ViewMenuTogglesTheTreeAndTheBarsAndHelpFollowsThePane()
	{
		mProgram.OnUi(delegate
		{
			// Advanced is toggled twice: the first call shows the advanced panel with dialog nodes
			// under its top-level nodes, and the second returns to the basic panel.
			ProgramFixture.Call(Form, "menuButtonItemViewAdvanced_Activate", Form, EventArgs.Empty);
			Assert.True(Field<Panel>("panelAdvanced").Visible);
			int dialogs = 0;
			foreach (TreeNode node in Field<TreeView>("treeViewAdvanced").Nodes)
			{
				dialogs += node.Nodes.Count;
			}
			Assert.True(dialogs > 0);
			ProgramFixture.Call(Form, "menuButtonItemViewAdvanced_Activate", Form, EventArgs.Empty);
			Assert.True(Field<Panel>("panelBasic").Visible);

			// Each row names the handler, the bar it shows or hides, and the menu item whose check
			// mark follows it. Each handler runs twice, so every bar ends as it started.
			foreach (string[] bar in new string[][] {
				new string[] { "menuButtonItemTasks_Activate", "containerBarBasicView", "menuButtonItemTasks" },
				new string[] { "menuButtonItemViewTaskToolBar_Activate", "toolBarTasks", "menuButtonItemViewTaskToolBar" },
				new string[] { "menuButtonItemViewGeneralToolBar_Activate", "toolBarFile", "menuButtonItemViewGeneralToolBar" },
				new string[] { "menuButtonItemHelp_Activate", "containerBarHelp", "menuButtonItemHelp" } })
			{
				bool shown = Field<MenuButtonItem>(bar[2]).Checked;
				ProgramFixture.Call(Form, bar[0], Form, EventArgs.Empty);
				Assert.Equal(!shown, Field<MenuButtonItem>(bar[2]).Checked);
				Assert.Equal(!shown, Shown(Field<Control>(bar[1])));
				ProgramFixture.Call(Form, bar[0], Form, EventArgs.Empty);
				Assert.Equal(shown, Shown(Field<Control>(bar[1])));
			}
		});
		// The help view shows the page of the current pane (or, without the page beside the test host, its name).
		ShowPane("Connection");
		// The Connection page must not mention Data Validation, so the later check cannot pass on
		// leftover content.
		Assert.DoesNotContain("Data Validation", mProgram.OnUi(delegate { return Field<Control>("axWebBrowserHelp").Controls[0].Text; }));
		ShowPane("Data Validation");
		Assert.Contains("Data Validation", mProgram.OnUi(delegate { return Field<Control>("axWebBrowserHelp").Controls[0].Text; }));
	}

	private static bool Shown(Control bar)
	{
		// Only ContainerBar and ToolBar are handled; any other control type throws
		// InvalidCastException.
		return bar is ContainerBar ? ((ContainerBar)bar).Visible : ((TD.SandBar.ToolBar)bar).Visible;
	}

	[Fact]
	public void SystemInfoShowsTheDevice()
	{
		Menu("menuButtonItemSystemInfo_Activate");
		Form info = Open("SystemInfo");
		mProgram.OnUi(delegate
		{
			// These are the serial number and version that the simulated reader reports for its
			// device.
			Assert.Equal("SIM0000001", ProgramFixture.Get<Label>(info, "labelSNVal").Text);
			Assert.Equal("3.1.0", ProgramFixture.Get<Label>(info, "labelVersionVal").Text);
			info.Close();
		});
	}

	[Fact]
	public void CutAndPasteReachTheTextOfTheCurrentPane()
	{
		ShowPane("Data Validation");
		mProgram.OnUi(delegate
		{
			DataValidationPane pane = (DataValidationPane)Field<Hashtable>("panes")["Data Validation"];
			TextBox from = null;
			TextBox to = null;
			// The loop keeps the text boxes of the visible validation settings control. If none is
			// visible, from stays null and the test fails at its first use.
			foreach (string name in new string[] { "validationSettingsUPC", "validationSettingsDataMatrix", "validationSettingsQRCode" })
			{
				ValidationSettings settings = ProgramFixture.Get<ValidationSettings>(pane, name);
				if (settings.Visible)
				{
					from = ProgramFixture.Get<TextBox>(settings, "textBoxMSVMatchString");
					to = ProgramFixture.Get<TextBox>(settings, "textBoxPattern");
				}
			}
			from.Text = "AB12";
			from.SelectAll();
			// Cut acts on the selected text, so the source box must end up empty with its text on
			// the clipboard.
			ProgramFixture.Call(Form, "menuButtonItemCut_Activate", Form, EventArgs.Empty);
			Assert.Equal("", from.Text);
			to.Text = "";
			// Paste targets the focused box, which is why the target gets focus first.
			to.Focus();
			ProgramFixture.Call(Form, "menuButtonItemPaste_Activate", Form, EventArgs.Empty);
			Assert.Equal("AB12", to.Text);
		});
	}

	/// <summary>Ctrl+Alt+G while connected opens the developer menu and view.</summary>
	private void DeveloperMode(bool on)
	{
		mProgram.OnUi(delegate
		{
			// The shortcut toggles developer mode, so it is sent only when the menu's visibility
			// differs from the wanted state.
			if (Field<MenuBarItem>("menuBarItemCognex").Visible != on)
			{
				ProgramFixture.Call(Form, "FormMain_KeyDown", Form, new KeyEventArgs(Keys.G | Keys.Control | Keys.Alt));
			}
			Assert.Equal(on, Field<MenuBarItem>("menuBarItemCognex").Visible);
		});
	}

	[Fact]
	public void DeveloperViewEditorsChangeTheReadersValues()
	{
		Set(Codabar, false);
		DeveloperMode(true);
		CheckBox box = mProgram.OnUi(delegate
		{
			ProgramFixture.Call(Form, "menuButtonItemViewSecret_Activate", Form, EventArgs.Empty);
			Assert.True(Field<AdvancedPane>("advancedPane").Visible);
			return Check(Field<AdvancedPane>("advancedPane"), Codabar);
		});
		Assert.NotNull(box);
		// Ticking the editor must reach the reader on its own, with no Apply.
		WaitForReader(Codabar, true);
		// The editor follows its parameter.
		Set(Codabar, false);
		Assert.False(mProgram.OnUi(delegate { return box.Checked; }));
	}

	/// <summary>Ticks the check box editor of a parameter shown in a control; returns it (null: none).</summary>
	private static CheckBox Check(Control parent, string path)
	{
		// This is a depth-first search of the control tree. The first Janus2CheckBox bound to the
		// path is ticked through its inner CheckBox, as a click would.
		foreach (Control control in parent.Controls)
		{
			Janus2CheckBox editor = control as Janus2CheckBox;
			if (editor != null && editor.Parameter.ParameterPathIdentifier == path)
			{
				((CheckBox)editor.Controls[0]).Checked = true;
				return (CheckBox)editor.Controls[0];
			}
			CheckBox box = Check(control, path);
			if (box != null)
			{
				return box;
			}
		}
		return null;
	}

	[Fact]
	public void DeveloperMenuSavesDeviceInfoGetsAllAndDisablesTheGrabber()
	{
		DeveloperMode(true);
		// The handler writes into the user's Personal folder, so any file from an earlier run is
		// deleted first.
		string info = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DeviceInfo.txt");
		File.Delete(info);
		mProgram.OnUi(delegate { ProgramFixture.Call(Form, "menuButtonItemSaveDeviceInfo_Activate", Form, EventArgs.Empty); });
		mProgram.WaitFor(delegate { return File.Exists(info) && File.ReadAllText(info).Contains("/Info/Serial number: SIM0000001"); });

		mProgram.OnUi(delegate
		{
			// With auto transmit off, the local change stays unsent and the reader keeps false,
			// which Get All must then restore locally.
			mProgram.Manager.AutoTransmitParameterChanges = false;
			Parameter(Codabar).Value = true;
			mProgram.Manager.AutoTransmitParameterChanges = true;
			ProgramFixture.Call(Form, "menuButtonItemGetAll_Activate", Form, EventArgs.Empty);
		});
		mProgram.WaitFor(delegate { return !Parameter(Codabar).Value; });

		const string freeze = "/Communication/Interfaces/Input/Freeze image";
		// The grabber handler flips Freeze image on the reader, so the expected value is the
		// opposite of the one read before.
		bool before = ReaderValue(freeze) == "true";
		mProgram.OnUi(delegate { ProgramFixture.Call(Form, "menuButtonItemDisableGrabber_Activate", Form, EventArgs.Empty); });
		WaitForReader(freeze, !before);
	}

	[Fact]
	public void DeveloperMenuGetsSnapshotsAndTheReaderDecodesLoadedImages()
	{
		DeveloperMode(true);
		string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		// Snapshots already in Documents are noted, so only the file this run adds is converted
		// and deleted.
		ArrayList before = new ArrayList(Directory.GetFiles(documents, "Snapshot *.png"));
		Menu("menuButtonItemGetAndSaveImage_Activate");
		GetSnapshotDialog snapshot = (GetSnapshotDialog)Open("GetSnapshotDialog");
		mProgram.OnUi(delegate { snapshot.Hide(); });
		string image = Path.Combine(mDir, "code.jpg");
		foreach (string saved in Directory.GetFiles(documents, "Snapshot *.png"))
		{
			if (!before.Contains(saved))
			{
				using (System.Drawing.Image png = System.Drawing.Image.FromFile(saved))
				{
					// The snapshot is saved as JPEG into the test folder as the input for Load
					// Image.
					png.Save(image, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				File.Delete(saved);
			}
		}

		Menu("menuButtonItemLoadImage_Activate");
		Answer(image);
		mProgram.WaitFor(delegate { return Field<StatusBarPanel>("statusBarPanelCode").Text.Contains("SIM-0123456789") && Form.Enabled; });

		// The copy gives the folder two images, so Load Images must write two result lines, each
		// starting with the folder path and ending with the decoded text.
		File.Copy(image, Path.Combine(mDir, "second.jpg"));
		string results = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "load_images_result.txt");
		Menu("menuButtonItemLoadImages_Activate");
		Answer(mDir);
		mProgram.WaitFor(delegate
		{
			return File.Exists(results) && Array.FindAll(File.ReadAllLines(results), delegate(string line)
			{
				return line.StartsWith(mDir) && line.EndsWith("; SIM-0123456789");
			}).Length == 2;
		});
		// Waiting for the form's private loadImagesRunning flag to clear keeps the run from
		// outliving the test's Dispose.
		mProgram.WaitFor(delegate { return !ProgramFixture.Get<bool>(Form, "loadImagesRunning"); });
	}

	[Fact]
	public void DeveloperMenuSetsTheImageAreaAndTransmitsCommands()
	{
		DeveloperMode(true);
		Menu("menuButtonItemImageArea_Activate");
		Form area = Open("ImageAreaDialog");
		mProgram.OnUi(delegate
		{
			// The third box of the ROI container is the one whose value the command below reads
			// back as /Camera/ROI/Width.
			TextBox width = ProgramFixture.Get<TextBox[]>(ProgramFixture.Get<ROIContainer>(area, "roiContainer"), "mTextBoxes")[2];
			width.Text = "640";
			area.Close();
		});
		Menu("menuButtonItemTransmitCommand_Activate");
		Form command = Open("TransmitCommandDialog");
		mProgram.OnUi(delegate
		{
			ProgramFixture.Get<TextBox>(command, "textBoxCommand").Text = "GET /Camera/ROI/Width";
			ProgramFixture.Get<Button>(command, "buttonSend").PerformClick();
			// The answer box must show the reader's reply to the GET, which holds the width typed
			// into the area dialog.
			Assert.Contains("640", ProgramFixture.Get<TextBox>(command, "textBoxAnswers").Text);
			command.Close();
		});
	}
}
