/*
 * Re-labels the main window whenever the user interface language changes, and checks at startup
 * which languages the machine can display. A language menu handler first checks that the language
 * is allowed in AvailableLanguages, then records it in CurLanguage and calls SetResourceBase.
 * SetResourceBase points every resource consumer at the same string table, updates the language
 * menu and calls SetLanguage. SetLanguage re-translates the fixed controls, tells each pane to
 * translate itself, and then rebuilds the pane-driven tree views, task toolbar, task menu and
 * view-mode table from the translated pane names. It ends with the status bar, the help page and
 * the setup name.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.Utils;
	using TD.SandBar;
	

	public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
	{
			private void SetLanguage()
			{
					menuBar1.Text = UIResources.GetString("MenuBarM");
					menuButtonItemTasks.Text = UIResources.GetString("MenuButtonItemTasks");
					menuButtonItemViewTaskToolBar.Text = UIResources.GetString("MenuButtonItemTaskToolBar");
					toolBarFile.Text = UIResources.GetString("ToolBarFileText");
					toolBarTasks.Text = UIResources.GetString("ToolBarTaskText");
					toolBarCodeQuality.Text = UIResources.GetString("ToolBarCodeQualityText");
					menuButtonItemRAResults.Text = UIResources.GetString("menuButtonItemRAResults");
					// The chained assignment gives the container bar and its selected panel the
					// same caption.
					containerBarResults.Text = containerBarResults.SelectedClientPanel.Text
						= UIResources.GetString("containerBarResultsName");
					
					// A few labels in this method are literal strings and read the same in every
					// language.
					menuBarItemCognex.Text = "&Developer-only";
					menuBarItemEdit.Text = UIResources.GetString("MenuButtonItemEdit");
					menuBarItemFile.Text = UIResources.GetString("MenuButtonItemFile");
					menuBarItemHelp.Text = UIResources.GetString("MenuButtonItemHelp");
					menuBarItemSystem.Text = UIResources.GetString("MenuButtonItemSystem");
					menuBarItemView.Text = UIResources.GetString("MenuButtonItemView");
					
					menuButtonItemAbout.Text = UIResources.GetString("MenuButtonItemAbout");
					menuButtonItemApply.Text = UIResources.GetString("MenuButtonItemSaveSettings");
					menuButtonItemCopy.Text = UIResources.GetString("MenuButtonItemCopy");
					menuButtonItemCut.Text = UIResources.GetString("MenuButtonItemCut");
					menuButtonItemDefaultAll.Text = UIResources.GetString("MenuButtonItemResetDevice");
					menuButtonItemDisableGrabber.Text = "Disable Grabber";
					menuButtonItemExit.Text = UIResources.GetString("MenuButtonItemExit");
					menuButtonItemFirmwareUpdate.Text = UIResources.GetString("MenuButtonItemUpdateFirmware");
					menuButtonItemGetAll.Text = "Get All Parameters";
					menuButtonItemHelp.Text = UIResources.GetString("MenuButtonItemQAHelp");
					menuButtonItemLoadImage.Text = "Load Image...";
					menuButtonItemOpenConfig.Text = UIResources.GetString("MenuButtonItemOpenConfig");
					menuButtonItemPaste.Text = UIResources.GetString("MenuButtonItemPaste");
					menuButtonItemSaveConfig.Text = UIResources.GetString("MenuButtonItemSaveConfig");
					menuButtonItemPrintConfigurationCode.Text = UIResources.GetString("MenuButtonItemPrintConfigurationCode");
					menuButtonItemSaveDeviceInfo.Text = "Save Device Info";
					menuButtonItemSaveImage.Text = UIResources.GetString("MenuButtonItemSaveImage");
					menuButtonItemSystemInfo.Text = UIResources.GetString("MenuButtonItemSystemInfo");
					menuButtonItemViewSecret.Text = UIResources.GetString("MenuButtonItemViewSecret");
					menuBarItemTasks.Text = UIResources.GetString("MenuBarItemTasks");
					menuButtonItemViewGeneralToolBar.Text = UIResources.GetString("MenuButtonItemGeneralToolBar");
				
					// currentViewMode must be Basic or Advanced; any other value throws, and the rest of the
					// relabelling is skipped.
					switch(currentViewMode)
					{
						// The container panel gets the name of the mode currently shown, while the
						// toggle item further down gets the name of the other mode.
						case ViewMode.Basic:
							containerBarBasicView.SelectedClientPanel.Text = 
								UIResources.GetString("MenuButtonItemViewBasic");
							break;
						case ViewMode.Advanced:
							containerBarBasicView.SelectedClientPanel.Text = 
								UIResources.GetString("MenuButtonItemViewAdvanced");
							break;
						default:
							Debug.print(this, 5, 
								"Unknown view mode in SetLanguage()");
							throw new System.Data.InvalidExpressionException(
								"Unknown view mode in SetLanguage()");
					}
					containerBarBasicView.Text = 
						UIResources.GetString("MenuButtonItemTasks");

					String strHelp = UIResources.GetString("MenuButtonItemQAHelp");
					containerBarHelp.SelectedClientPanel.Text = strHelp;
					containerBarHelp.Text = strHelp;

					menuButtonItemGetAndSaveImage.Text = "Get and Save Image...";
					buttonItemSave.ToolTipText = UIResources.GetString("tttButtonItemSaveImage");
					buttonItemViewToggle.ToolTipText = 
						UIResources.GetString("tttButtonItemViewToggle");
					buttonItemViewSecret.ToolTipText = 
						"Developer View Mode";
					buttonItemZoomIn.ToolTipText = UIResources.GetString("tttButtonItemZoomIn");
					buttonItemZoomOut.ToolTipText = UIResources.GetString("tttButtonItemZoomOut");
					buttonItemFitImage.ToolTipText = UIResources.GetString("tttButtonItemFitImage");

					menuBarItemLanguage.Text = UIResources.GetString("MenuButtonItemLanguage");
					menuButtonItemEnglish.Text = UIResources.GetString("MenuButtonItemEnglish");
					menuButtonItemGerman.Text = UIResources.GetString("MenuButtonItemGerman");
					menuButtonItemFrench.Text = UIResources.GetString("MenuButtonItemFrench");
					menuButtonItemSpanish.Text = UIResources.GetString("MenuButtonItemSpanish");

					menuButtonItemConfigureUltraLight.Text = UIResources.GetString("MenuButtonItemConfigureUltraLight");
					buttonItemCodeQuality.ToolTipText = UIResources.GetString("btnToolBarCodeQualityOn");
					menuButtonItemUploadLicenseFile.Text = UIResources.GetString("mbiUploadLicense");
				
					buttonItemTrigger.ToolTipText = UIResources.GetString("tbTrigger");

					// A language counts as usable only if it is a key and its value is true;
					// otherwise the alternative resource key for the item caption is used.
					if(AvailableLanguages.Contains("ja") && ((bool)AvailableLanguages["ja"])) // if supported by machine and application
					{
						menuButtonItemJapanese.Text = UIResources.GetString("MenuButtonItemJapanese");
					}
					else
					{
						menuButtonItemJapanese.Text = UIResources.GetString("MenuButtonItemJapaneseInEn");
					}

					if(AvailableLanguages.Contains("zh") && ((bool)AvailableLanguages["zh"])) // if supported by machine and application
					{
						menuButtonItemChinese.Text = UIResources.GetString("MenuButtonItemSimplifiedChinese");
					}
					else
					{
						menuButtonItemChinese.Text = UIResources.GetString("MenuButtonItemSimplifiedChineseInEn");
					}

					// The toggle item names the mode it switches to, so in Basic mode it reads as
					// the Advanced label and vice versa.
					if(currentViewMode == ViewMode.Basic)
					{
						menuButtonItemViewToggle.Text = UIResources.GetString("MenuButtonItemViewAdvanced");
					}
					else
					{
						menuButtonItemViewToggle.Text = UIResources.GetString("MenuButtonItemViewBasic");
					}

					// Panes translate themselves before the rebuild below, so the tree nodes,
					// buttons and menu items created there take the already translated
					// MenuItemName.
					foreach (PaneBase pane in panes.Values)
					{
						pane.SetLanguage();
					}

					raResultsPane.SetLanguage();
				
					// Sets language and reconstructs treeview and toolbar
					// and menus
					panes.Clear();
					treeViewBasic.Nodes.Clear();
					treeViewAdvanced.Nodes.Clear();
					imageListTreeViewIcons.Images.Clear();
					imageListTreeViewIconsGr.Images.Clear();

					// Handlers are unhooked from the old items before the collections are cleared,
					// so the discarded items no longer hold subscriptions to this form; each
					// rebuilt item gets a fresh one. The foreach cast requires every toolbar item
					// to be a ButtonItem.
					foreach (ButtonItem button in toolBarTasks.Items)
					{
						button.Activate -= new System.EventHandler(this.bi_Activate);
					}

					toolBarTasks.Items.Clear();
					foreach (MenuButtonItem menuItem in menuBarItemTasks.Items)
					{
						menuItem.Activate -= new System.EventHandler(this.mbi_Activate);
					}
					menuBarItemTasks.Items.Clear();

					// When panes are initialised, currentPane must be set, because every iteration
					// compares against its MenuItemName.
					if(panesInitialised) // normally, treeview etc. are already set up
					{
						PaneBase paneToAdd;
						// Starting at -1 puts the connection pane first, so image and node indexes
						// are paneIndex+1: the connection pane gets image 0, and panesOrdered[2]
						// gets image 3. Images are added in this same order, so each index matches
						// its icon in both image lists.
						for (int paneIndex = -1 /* for connection pane*/; paneIndex < panesOrdered.Count; paneIndex++)
						{
							if(paneIndex == -1)
								paneToAdd = connectionPane;
							else
								paneToAdd = panesOrdered[paneIndex] as PaneBase;
							imageListTreeViewIcons.Images.Add(paneToAdd.MenuItemImage);
							imageListTreeViewIconsGr.Images.Add(paneToAdd.MenuItemImageGr);
							panes.Add(paneToAdd.MenuItemName, paneToAdd);

							// Create tree views:
							TreeNode tn = new TreeNode(paneToAdd.MenuItemName,paneIndex+1,paneIndex+1);
							treeViewBasic.Nodes.Add(tn);
							if(paneToAdd.MenuItemName.Equals(currentPane.MenuItemName))
							{
								treeViewBasic.SelectedNode = tn;
							}

							TreeNode tn2 = new TreeNode(paneToAdd.MenuItemName,paneIndex+1,paneIndex+1);
							treeViewAdvanced.Nodes.Add(tn2);
							if(paneToAdd.MenuItemName.Equals(currentPane.MenuItemName))
							{
								treeViewAdvanced.SelectedNode = tn2;
							}

							ButtonItem newTaskBarButton = new ButtonItem();
							newTaskBarButton.ImageIndex = paneIndex+1;
							newTaskBarButton.ToolTipText = paneToAdd.MenuItemName;
							toolBarTasks.Items.Add(newTaskBarButton);
							newTaskBarButton.Activate +=new EventHandler(bi_Activate);

							MenuButtonItem newMenuBarTaskButton = new MenuButtonItem();
							newMenuBarTaskButton.Text = paneToAdd.MenuItemName;
							menuBarItemTasks.Items.Add(newMenuBarTaskButton);
							newMenuBarTaskButton.Activate +=new EventHandler(mbi_Activate);

							// pane dialogs:
							if (paneToAdd.DialogNamesOrdered != null)
							{
								// DialogNamesOrdered takes precedence; Dialogs is read only when
								// it is null. Dialog nodes use image index 255, and Nodes[Count -
								// 1] is the pane node added just above.
								foreach(Object dialogName in paneToAdd.DialogNamesOrdered)
								{
									//Add to advanced tree:

									String name = dialogName as String;
									TreeNode dialogNode = new TreeNode(name, 255, 255);
									treeViewAdvanced.Nodes[treeViewAdvanced.Nodes.Count - 1].Nodes.Add(dialogNode);
								}
							}
							else if (paneToAdd.Dialogs != null)
							{
								foreach (Object dialogObject in paneToAdd.Dialogs.Values)
								{
									//Add to advanced tree:

									PaneDialogBase dialog = dialogObject as PaneDialogBase;
									TreeNode dialogNode = new TreeNode(dialog.TitleText, 255, 255);
									treeViewAdvanced.Nodes[treeViewAdvanced.Nodes.Count - 1].Nodes.Add(dialogNode);
								}
							}
						}
					}
					else  // do it manually
					{
						// Before initialisation only the connection pane is translated and added
						// through AddPane.
						connectionPane.SetLanguage();
						AddPane(connectionPane, true);
					}
				
					// This runs after the rebuild so it applies to the newly created nodes.
					ChangeTreeNodeColor(Color.Black);

					// view:
					viewModes.Clear();
					viewModes.Add(UIResources.GetString("MenuButtonItemViewBasic"), panelBasic);
					viewModes.Add(UIResources.GetString("MenuButtonItemViewAdvanced"), panelAdvanced);

					advancedPane.SetLanguage();
					viewModes.Add(UIResources.GetString("MenuButtonItemViewSecret"), advancedPane);
					// The current pane is shown again in its current Basic or Advanced state
					// unless the developer view is checked, which is re-entered at the end
					// instead.
					if (!menuButtonItemViewSecret.Checked && panesInitialised)
					{
						SetCurrentPane(currentPane, currentPane.Advanced);
					}
					// If there is no last read result yet, the exception is logged and the arrival
					// and code texts keep their previous values.
					try
					{
						statusBarPanelArrival.Text = 
							UIResources.GetString("StatusBarHeadingTimeStamp") + " " + 
							this.lastCodeReadResult.TimeStamp.ToLongTimeString();
						mCodeStringOrig = 
							UIResources.GetString("StatusBarHeadingReadCode") + " " + 
							this.lastCodeReadResult.CodeString;
						this.toolTip1.SetToolTip(this.statusBar, this.mCodeStringOrig);
						statusBar_Resize(this, EventArgs.Empty);
					}
					catch (Exception e)
					{
						Debug.print(this, 3, e);
					}
					// The status text reflects the connection pane state: disconnected,
					// connecting, or otherwise connected.
					if (this.connectionPane.IsDisconnected())
						this.statusBarPanelStatus.Text = UIResources.GetString("FormMainDisconnected");
					else if (this.connectionPane.IsConnecting())
						this.statusBarPanelStatus.Text = UIResources.GetString("connectingString");
					else
						this.statusBarPanelStatus.Text = UIResources.GetString("FormMainConnected");
				
					object oArr = null;
					Object oEmpty = "";
					string startupUrl;
					try
					{
						// The help page is resolved per language and pane. With curLanguage "de"
						// and a pane named PaneA this is StartupPath/HTML-Files/de/PaneA.html,
						// falling back to the en folder when that file is missing. Any failure
						// during navigation is silently ignored.
						startupUrl = Application.StartupPath 
							+ "/HTML-Files/" 
							+ curLanguage 
							+ "/" 
							+ currentPane.Name + ".html";
						if (!File.Exists(startupUrl))
						{
							startupUrl = Application.StartupPath + "/HTML-Files/" + "en/" + currentPane.Name + ".html";
						}
						axWebBrowserHelp.Navigate(startupUrl, ref oArr, ref oEmpty, ref oEmpty, ref oEmpty);
					}
					catch(Exception)
					{
					}

					if (panesInitialised && menuButtonItemViewSecret.Checked)
					{
						SecretViewMode();
					}
					TranslateStatusBarPanelSetup();
			}

			private void TranslateStatusBarPanelSetup()
			{
				// Runs only when the setup container, its main setup, its additional setups and
				// the last info text are all present; otherwise the setup panel keeps its text.
				if (this.mManager.SetupContainer != null && 
					this.mManager.SetupContainer.MainSetup != null && 
					this.mManager.SetupContainer.AdditionalSetups != null &&
					lastInfoTxt != null)
				{
					// Without a base-version entry, the info text is a setup index, with "0"
					// meaning the main setup.
					if (this.mManager.SetupContainer.MainSetup.ContentDataObjects["/Info/BaseVersion"] == null)
					{

						if (lastInfoTxt == "0")
						{
							if(this.mManager.SetupContainer.MainSetup.NameTranslated != null)
								this.statusBarPanelSetup.Text = this.mManager.SetupContainer.MainSetup.NameTranslated;
							else
								this.statusBarPanelSetup.Text = UIResources.GetString("MainSetupName");
						}
						else if (lastInfoTxt != null)
						{
							try
							{
								// Any other text is parsed as an index into the additional setups.
								// A null entry is logged and the method returns. A text that does
								// not parse, or a failed lookup, is caught and logged.
								if (null == this.mManager.SetupContainer.AdditionalSetups[int.Parse(lastInfoTxt)])
								{
									Debug.print(this, 3, lastInfoTxt);
									return;
								}
								// Untranslated setups are shown as the default name plus the
								// index, so "3" becomes the DefaultSetupName text followed by 3.
								if(this.mManager.SetupContainer.AdditionalSetups[int.Parse(lastInfoTxt)].NameTranslated != null)
									this.statusBarPanelSetup.Text = 
										this.mManager.SetupContainer.AdditionalSetups[int.Parse(lastInfoTxt)].NameTranslated;
								else
									this.statusBarPanelSetup.Text = 
										UIResources.GetString("DefaultSetupName") + lastInfoTxt;
							
							}
							catch (Exception)
							{
								Debug.print(this, 3, "mManager_infoarrived info wasn't good");
							}
						}
					}
					else
					{
						if (lastInfoTxt != null)
						{
							String nameTranslationID = lastInfoTxt;
					
							// The info text is turned into a resource key by keeping only ASCII
							// letters and digits: "Setup-1 (A)" becomes "Setup1A". Empty matches
							// add nothing to the key.
							System.Text.RegularExpressions.Regex re = 
								new System.Text.RegularExpressions.Regex(@"[A-Za-z0-9]*");
							System.Text.RegularExpressions.MatchCollection matches = re.Matches(nameTranslationID);
						
							String resourceKey = "";
							for (int i = 0; i < matches.Count; i++)
								resourceKey += matches[i].Value;
						
							String translatedNameString;
							try
							{
								translatedNameString = UIResources.GetString(resourceKey);
							}
							catch (Exception)
							{
								translatedNameString = null;
							}
							// If the lookup throws or returns null, the raw info text is shown
							// instead.
							if (translatedNameString == null)
								translatedNameString = nameTranslationID;
							this.statusBarPanelSetup.Text = translatedNameString;
						}
					}
				}
			}

			#region Language

			/// <summary>
			/// Each resource consumer is switched to the same table, so later strings from the UI,
			/// the manager, debug output and setups all come from one language.
			/// </summary>
			private void SetResourceBase(String s)
			{
				UIResources.ResourceBase = s;
				mManager.SetResourceBase(s);
				Debug.SetResourceBase(s);
				SetupContainer.SetResourceBase(s);

				// All language items are re-enabled first, and then only the one matching the new
				// table is disabled, so the active language cannot be chosen again. An
				// unrecognised table name leaves all of them enabled.
				menuButtonItemEnglish.Enabled = true;
				menuButtonItemGerman.Enabled = true;
				menuButtonItemFrench.Enabled = true;
				menuButtonItemSpanish.Enabled = true;
				menuButtonItemJapanese.Enabled = true;
				menuButtonItemChinese.Enabled = true;

				// Visibility depends only on whether the code is a key, not on its value.
				// CheckAvailableLanguages adds all six codes, so unusable languages stay visible
				// and are refused by their handlers.
				menuButtonItemEnglish.Visible = AvailableLanguages.Contains("en");
				menuButtonItemGerman.Visible = AvailableLanguages.Contains("de");
				menuButtonItemFrench.Visible = AvailableLanguages.Contains("fr");
				menuButtonItemSpanish.Visible = AvailableLanguages.Contains("es");
				menuButtonItemJapanese.Visible = AvailableLanguages.Contains("ja");
				menuButtonItemChinese.Visible = AvailableLanguages.Contains("zh");

				switch(s)
				{
					case "Strings_en":
						menuButtonItemEnglish.Enabled = false;
						break;
					case "Strings_de":
						menuButtonItemGerman.Enabled = false;
						break;
					case "Strings_fr":
						menuButtonItemFrench.Enabled = false;
						break;
					case "Strings_es":
						menuButtonItemSpanish.Enabled = false;
						break;
					case "Strings_ja":
						menuButtonItemJapanese.Enabled = false;
						break;
					case "Strings_zh":
						menuButtonItemChinese.Enabled = false;
						break;
				}

				// Re-translation comes last, after the resource base and menu state are set.
				SetLanguage();
			}

			private void menuButtonItemEnglish_Activate(object sender, System.EventArgs e)
			{
				// CurLanguage is set before SetResourceBase because SetLanguage builds the help
				// page path from curLanguage. Disallowed languages only show a message and change
				// nothing.
				if((bool)AvailableLanguages["en"])
				{
					CurLanguage = "en";
					SetResourceBase("Strings_en");
				}
				else
				{
					MessageBox.Show(this, UIResources.GetString("ErrorOnLanguageNotAllowed"));
				}
			}

			private void menuButtonItemGerman_Activate(object sender, System.EventArgs e)
			{
				if((bool)AvailableLanguages["de"])
				{
					CurLanguage = "de";
					SetResourceBase("Strings_de");
				}
				else
				{
					MessageBox.Show(this, UIResources.GetString("ErrorOnLanguageNotAllowed"));
				}
			}

			private void menuButtonItemFrench_Activate(object sender, System.EventArgs e)
			{
				if((bool)AvailableLanguages["fr"])
				{
					CurLanguage = "fr";
					SetResourceBase("Strings_fr");
				}
				else
				{
					MessageBox.Show(this, UIResources.GetString("ErrorOnLanguageNotAllowed"));
				}
			}

			private void menuButtonItemSpanish_Activate(object sender, System.EventArgs e)
			{
				if((bool)AvailableLanguages["es"])
				{
					CurLanguage = "es";
					SetResourceBase("Strings_es");
				}
				else
				{
					MessageBox.Show(this, UIResources.GetString("ErrorOnLanguageNotAllowed"));
				}
			}

			private void menuButtonItemJapanese_Activate(object sender, System.EventArgs e)
			{
				if((bool)AvailableLanguages["ja"])
				{
					CurLanguage = "ja";
					SetResourceBase("Strings_ja");
				}
				else
				{
					MessageBox.Show(this, UIResources.GetString("ErrorOnLanguageNotAllowed"));
				}
			}

			private void menuButtonItemChinese_Activate(object sender, System.EventArgs e)
			{
				if((bool)AvailableLanguages["zh"])
				{
					CurLanguage = "zh";
					SetResourceBase("Strings_zh");
				}
				else
				{
					MessageBox.Show(this, UIResources.GetString("ErrorOnLanguageNotAllowed"));
				}
			}

			/// <summary>
			/// Marks each supported language code true when the machine has a matching installed
			/// Win32 culture or a culture whose parent has that name.
			/// </summary>
			private void CheckAvailableLanguages()
			{
				// Check, if the given culture is avaiable
                CultureInfo[] ci = CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures);

				// StringDictionary lowercases its keys, so the lookups below ignore case.
				System.Collections.Specialized.StringDictionary sd = new StringDictionary();
				
				foreach (CultureInfo ciSpecialized in ci)
				{
					// Parent names repeat across specific cultures, so each is added only once.
					if (sd.ContainsKey(ciSpecialized.Parent.Name) == false)
					{
						sd.Add(ciSpecialized.Parent.Name , null);
					}
				}

				// Every code starts as false and is set to true only by a match below.
				AvailableLanguages.Add("en", false);
				AvailableLanguages.Add("de", false);
				AvailableLanguages.Add("fr", false);
				AvailableLanguages.Add("es", false);
				AvailableLanguages.Add("ja", false);
				AvailableLanguages.Add("zh", false);

				// The keys are copied first because the loop writes to AvailableLanguages, and
				// writing to a collection while enumerating its own key view would throw.
				ArrayList keyList = new ArrayList();
				keyList.AddRange(AvailableLanguages.Keys);

				foreach (String k in keyList)
				{
					bool available = true;
                    String cultureName = k;
					// Chinese is looked up under the culture name "zh-CHS" but is stored under
					// "zh".
					if (k.Equals("zh"))
					{
						cultureName = "zh-CHS";
					}

					// A match among parent names settles the language, and the culture list is
					// scanned only as a second chance.
					if (sd.ContainsKey(cultureName))
					{
						AvailableLanguages[k] = available;
						continue;
					}

					foreach (CultureInfo aci in ci)
					{
						if (cultureName == aci.Name)
						{
							AvailableLanguages[k] = available;
						}
					}
				}
			}

			#endregion

			#region getter and setter

			#region LanguageHandling

		/// <summary>
		/// Setting a value stores the previous one in lastLanguage: going from "en" to "de" leaves
		/// LastLanguage as "en". Setting the same value twice makes both equal.
		/// </summary>
		public string CurLanguage
		{
			get { return curLanguage; }
			set
			{
				lastLanguage = curLanguage;
				curLanguage = value;
			}
		}

		public string LastLanguage
		{
			get { return lastLanguage; }
		}
		#endregion

		public event EventHandler ConnectionWanted;

		/// <summary>
		/// The null check avoids invoking the event when it has no subscribers.
		/// </summary>
		private void OnConnectionWanted(EventArgs e)
		{
			if (ConnectionWanted != null)
				ConnectionWanted(this, e);
		}

		#endregion

		#region Dispose (Heaphandling)

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are disposed only on an explicit dispose, before the base class. An
			// InvalidOperationException from either step is logged and not rethrown.
			try
			{
				if (disposing)
					if (components != null) { components.Dispose(); }
				base.Dispose(disposing);
			}
			catch (InvalidOperationException ioe)
			{
				Debug.print(this, 3, ioe);
			}
		}

		#endregion
	}
}
