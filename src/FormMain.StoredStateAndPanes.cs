using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;

namespace Cognex.GalnoRia.DataMan.UI
{
	public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
	{
		#region Methods: For Storing Main-Form-State

		private MainFormState FormState
		{
			get
			{
				MainFormState state = new MainFormState();
				state.HelpPaneVisible = containerBarHelp.Visible;
				state.TaskPaneVisible = containerBarBasicView.Visible;
				state.TaskToolbarVisible = toolBarTasks.Visible;
				state.WindowState = this.WindowState;
				state.StartPosition = this.StartPosition;
				// The last normal-state bounds, so a maximized window comes back at its restored size.
				state.FormLocation = new Point(formLocationX, formLocationY);
				state.FormSize = new Size(formSizeX, formSizeY);
				return state;
			}
			set
			{
				// Set the general form appearance
				containerBarHelp.Visible = value.HelpPaneVisible;
				menuButtonItemHelp.Checked = containerBarHelp.Visible;

				containerBarBasicView.Visible = value.TaskPaneVisible;

				toolBarTasks.Visible = value.TaskToolbarVisible;

				// Set form position and size

				this.StartPosition = value.StartPosition;
				// Location and Size are applied before the screen check, because the check reads
				// Left, Right, Top and Bottom from them.
				this.Location = value.FormLocation;
				this.Size = value.FormSize;
				// A minimized window is restored as Normal so the application never starts
				// iconified.
				if (value.WindowState != FormWindowState.Minimized)
				{
					this.WindowState = value.WindowState;
				}
				else
				{
                    this.WindowState = FormWindowState.Normal;
				}

				// now comes the check if the complete window rect is visible
				bool LocationValid = false;

				// The window counts as visible if its rectangle overlaps at least one screen's
				// working area by any amount; a monitor removed since the last save leaves no
				// overlap.
				foreach (Screen s in Screen.AllScreens)
				{
					if ((this.Right > s.WorkingArea.Left) && (this.Left < s.WorkingArea.Right) &&
						(this.Bottom > s.WorkingArea.Top) && (this.Top < s.WorkingArea.Bottom))
					{
						LocationValid = true;
					}
				}

				// With no overlapping screen the saved size is kept and only the position moves to
				// the top-left of the primary working area.
				if (!LocationValid)
				{
					this.Location = Screen.PrimaryScreen.WorkingArea.Location;
				}
			}
		}

		// save states of dialogs of panes
		private void SavePaneFormStates()
		{
			foreach (PaneBase pane in this.panes.Values)
			{
				if (pane.Dialogs != null)
				{
					foreach (PaneDialogBase paneDialog in pane.Dialogs.Values)
					{
						paneDialog.SaveFormState();
					}
				}
			}
		}
		public void SaveFormState()
		{
			BinaryFormatter b = new BinaryFormatter();
			FileStream stream = null;

			try
			{
				try
				{
					// The directory is created first because FileStream does not create missing
					// folders.
					if (!Directory.Exists(filePathWoName))
					{
						Directory.CreateDirectory(filePathWoName);
					}

					// FileMode.Create truncates an existing file, so a failing Serialize can leave
					// a partial file; loading then fails and falls back to the current layout.
					stream = new FileStream(filePath, System.IO.FileMode.Create);
					b.Serialize(stream, FormState);
				}
				catch (SerializationException ex3)
				{
					Debug.print(this, 2, ex3);
				}
				catch (Exception ex1)
				{
					Debug.print(this, 2, ex1);
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		public void LoadStoredFormState()
		{
			BinaryFormatter b = new BinaryFormatter();
			b.Binder = new FormStateBinder();
			FileStream stream = null;
			MainFormState state = null;

			try
			{
				if (System.IO.File.Exists(filePath))
				{
					stream = new FileStream(filePath, FileMode.Open);
				}
				else
				{
					return;
				}

				try
				{
					// The binder set above can throw for a disallowed type; that failure lands
					// here and leaves state null, so the stored layout is simply not applied.
					state = (MainFormState)b.Deserialize(stream);
				}
				catch (System.Exception)
				{
					state = null;
				}
			
			}
			catch (Exception ex2)
			{
				Debug.print(this, 2, ex2);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}

			// A missing, unreadable or rejected file leaves the current layout untouched, because
			// the setter only runs for a state that deserialized.
			if (state != null)
			{
				this.FormState = state;
			}
		}

		#region Languages

		// Possibility to add new languages

		/// <summary>
		/// Saves actual Language-Settings
		/// </summary>
		public void SaveLanguageSetting()
		{
			StreamWriter stream = null;

			try
			{
				if (!Directory.Exists(filePathWoName))
				{
					Directory.CreateDirectory(filePathWoName);
				}

				string filenameTemp = Path.Combine(filePathWoName, languageSettingFileName);
				stream = new StreamWriter(filenameTemp, false);
				stream.WriteLine(CurLanguage);
			} // try
			catch (Exception ex)
			{
				Debug.print(this, 2, ex);
			} // catch
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			} // finally
		} // SaveLanguage

		/// <summary>
		/// Loads last stored Language-Setting
		/// </summary>
		public void LoadStoredLanguageSetting()
		{
			StreamReader stream = null;

			try
			{
				// where license is OEM_ML
				if (mOnlyEnglish)
				{
					CurLanguage = "en";
					SetResourceBase("Strings_en");
					return;
				}

				// This looks for the file next to the executable; it is migrated once to
				// filePathWoName and then deleted, so later starts take the else branch.
				string filenameTemp = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), languageSettingFileName);

				// If this file exists, it comes from an old version, we delete it after we read out the language setting. Then this file will not be used again
				if (System.IO.File.Exists(filenameTemp))
				{
					stream = new StreamReader(filenameTemp);

					try
					{
						CurLanguage = stream.ReadLine();
					} // try
					catch (Exception)
					{
						CurLanguage = "en";
					}
					finally
					{
						if (stream != null)
						{
							stream.Close();
						}
					}

					// The value is accepted only if it is one of the six known codes and
					// AvailableLanguages lists it with a true flag; anything else, including a
					// null from an empty file, falls back to English.
					if ((CurLanguage == null) || !((CurLanguage.Equals("en")) || (CurLanguage.Equals("de")) || (CurLanguage.Equals("fr")) || (CurLanguage.Equals("es")) || (CurLanguage.Equals("ja")) || (CurLanguage.Equals("zh"))) || !AvailableLanguages.Contains(CurLanguage) || !((bool)AvailableLanguages[CurLanguage]))
					{
						CurLanguage = "en";
						SetResourceBase("Strings_en");
					} // if
					else
					{
						SetResourceBase("Strings_" + CurLanguage);
					} // else

					// save the setting in the new location
					SaveLanguageSetting();
					// delete the language file from the exectuable path
					System.IO.File.Delete(filenameTemp);
				}
				else // the new file-name is the one if we came from a newer vrsions, so we read out this file
				{
					// Without a file in the settings folder English is used and nothing is written
					// until SaveLanguageSetting is called.
					filenameTemp = Path.Combine(filePathWoName, languageSettingFileName);

					if (System.IO.File.Exists(filenameTemp))
					{
						stream = new StreamReader(filenameTemp);
					} // if
					else
					{
						CurLanguage = "en";
						SetResourceBase("Strings_" + CurLanguage);
						return;
					} // else

					try
					{
						CurLanguage = stream.ReadLine();
					} // try
					catch (Exception)
					{
						CurLanguage = "en";
					} // catch

					if ((CurLanguage == null) || !((CurLanguage.Equals("en")) || (CurLanguage.Equals("de")) || (CurLanguage.Equals("fr")) || (CurLanguage.Equals("es")) || (CurLanguage.Equals("ja")) || (CurLanguage.Equals("zh"))) || !AvailableLanguages.Contains(CurLanguage) || !((bool)AvailableLanguages[CurLanguage]))
					{
						CurLanguage = "en";
						SetResourceBase("Strings_en");
					} // if
					else
					{	
						SetResourceBase("Strings_" + CurLanguage);
					} // else

				} // else

			} // try
			catch (Exception ex)
			{
				Debug.print(this, 2, ex);
				// Only CurLanguage is reset here; SetResourceBase is not called on this path, so
				// the resource base may stay unset if the exception came before it.
				CurLanguage = "en";
			} // catch
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			} // finally
		} // LoadStoredLanguage
		#endregion Languages
        #endregion Methods

        #region Methods: For Panes

		private void InitDynamicPanels()
		{
			foreach (PaneBase p in panes.Values)
			{
				p.Manager = mManager;

				// Now set for the internal dialogs of the pane also the Manager
				if (p.Dialogs != null)
				{
					foreach (PaneDialogBase d in p.Dialogs.Values)
					{
						d.Manager = mManager;
					}
				}
			}
			panesInitialised = true;
		}

		private void AddDynamicPanels(PaneBase[] dynamicPanes)
		{
			// This flag makes repeated calls do nothing until RemoveAllDynamicPanes clears it.
			if (!dynamicPanesAdded)
			{
				panesOrdered.Clear();

				// The first DoEvents lets pending paint messages run before panes are added, the
				// second before the tree selections are activated.
				Application.DoEvents();

				// We have to call DoEvents between a split of Add and Activate, because otherwise the main-window is not completly drawn
				// this leads to an empty area on the right side of the main-window

				for (int i = 0; i < dynamicPanes.Length; i++)
				{
					PaneBase p = dynamicPanes[i];
					this.AddPane(p, false);
					this.panesOrdered.Add(p);
				}

				Application.DoEvents();
				dynamicPanesAdded = true;
				// we are interested in the results pane zoom changes
				if (this.panes.Contains(UIResources.GetString("ResultsPaneName")))
				{
					((ResultsPane)this.panes[UIResources.GetString("ResultsPaneName")]).ZoomFacChanged += new System.EventHandler(this.FormMain_ZoomFacChanged);
				}

				// Setting the selections here assumes both trees already have at least one node,
				// such as the connection pane added earlier.
				treeViewBasic.SelectedNode = treeViewBasic.Nodes[0];
				this.treeViewAdvanced.SelectedNode = this.treeViewAdvanced.Nodes[0];

				// Because of the zoom facor, the results pane have to know if the image-history is cleared or changed.
				if (this.panes.Contains(UIResources.GetString("ResultsPaneName")))
				{
					((ResultsPane)this.panes[UIResources.GetString("ResultsPaneName")]).ImageHistoryChanged += new CodeHandler(this.FormMain_ImageHistoryChanged);
					((ResultsPane)this.panes[UIResources.GetString("ResultsPaneName")]).ImageHistoryCleared += new System.EventHandler(this.FormMain_ImageHistoryCleared);
				}
			}
		}

		private void AddSubPaneIcons()
		{
			foreach (TreeNode n in this.treeViewAdvanced.Nodes)
			{
				// Assumes each top-level node text is a key in panes; subnodes of an unknown pane
				// make pane null and fall into the catch below.
				PaneBase pane = (PaneBase)this.panes[n.Text];
				if ((n.Nodes != null) && (n.Nodes.Count > 0))
				{
					foreach (TreeNode subN in n.Nodes)
					{
						try
						{
							PaneDialogBase dia = (PaneDialogBase)pane.Dialogs[subN.Text];
							// if a dialog is not yet activated, simply add the icon in grey tones
							if (!dia.Active)
							{
								// The three image lists are always appended together, so one index
								// selects the matching icon in each of them.
								this.imageListTreeViewIcons.Images.Add(dia.MenuItemImageGr);
							}
							else
							{
								this.imageListTreeViewIcons.Images.Add(dia.MenuItemImage);
							}
							this.imageListTreeViewIconsGr.Images.Add(dia.MenuItemImageGr);

							// use bright icon for process monitor and dark icons for others
							if (pane.MenuItemName.Equals(UIResources.GetString("ProcessMonitorPaneName")))
							{
								this.imageListTreeViewIconsGrForProcessMonitor.Images.Add(dia.MenuItemImage);
							}
							else
							{
								this.imageListTreeViewIconsGrForProcessMonitor.Images.Add(dia.MenuItemImageGr);
							}

							// The icon just added is the last entry, so Count - 1 is its index;
							// with 10 images it is 9.
							subN.ImageIndex = this.imageListTreeViewIcons.Images.Count - 1;
							subN.SelectedImageIndex = this.imageListTreeViewIcons.Images.Count - 1;
						}
						catch (Exception)
						{
							// dialog does not exist (e.g. edit barcode setting)
							subN.ImageIndex = 255;
							subN.SelectedImageIndex = 255;
						}
					}
				}
			}
		}

		/// <summary>
		/// Remove all dynamic panes except of the connection-pane
		/// </summary>
		private void RemoveAllDynamicPanes()
		{
			panesInitialised = false;
			dynamicPanesAdded = false;

			if (this.panes.Contains(UIResources.GetString("ResultsPaneName")))
			{
				((ResultsPane)this.panes[UIResources.GetString("ResultsPaneName")]).ZoomFacChanged -= new System.EventHandler(this.FormMain_ZoomFacChanged);
			}

			// remove the results pane change check
			if (this.panes.Contains(UIResources.GetString("ResultsPaneName")))
			{
				((ResultsPane)this.panes[UIResources.GetString("ResultsPaneName")]).ImageHistoryChanged -= new CodeHandler(this.FormMain_ImageHistoryChanged);
				((ResultsPane)this.panes[UIResources.GetString("ResultsPaneName")]).ImageHistoryCleared -= new System.EventHandler(this.FormMain_ImageHistoryCleared);
			}

			foreach (PaneBase pane in this.panes.Values)
			{
				// Handlers are detached before panes.Clear so the removed panes no longer update
				// the status bar.
				pane.ProgressChanged -= new ProgressReportHandler(this.pane_ProgressChanged);
			}

			this.panes.Clear();
			this.toolBarTasks.Items.Clear();
			this.menuBarItemTasks.Items.Clear();
			this.panesOrdered.Clear();

			// Some TreeViews select each next node while clearing; BeforeSelect would then refuse
			// every pane node (panesInitialised is false) and reselect node 0 again and again.
			this.treeViewBasic.BeforeSelect -= new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);
			this.treeViewAdvanced.BeforeSelect -= new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);
			this.treeViewBasic.Nodes.Clear();
			this.treeViewAdvanced.Nodes.Clear();
			this.treeViewBasic.BeforeSelect += new TreeViewCancelEventHandler(treeViewBasic_BeforeSelect);
			this.treeViewAdvanced.BeforeSelect += new TreeViewCancelEventHandler(treeViewAdvanced_BeforeSelect);

			this.imageListTreeViewIcons.Images.Clear();
			this.imageListTreeViewIconsGr.Images.Clear();
			this.imageListTreeViewIconsGrForProcessMonitor.Images.Clear();

			// now add the connection pane back again, to have it
			this.AddPane(this.connectionPane, true);

			// Go back to the connection pane-icon when the basic treeview has the focus
			this.treeViewBasic.SelectedNode = this.treeViewBasic.Nodes[0];
			this.treeViewAdvanced.SelectedNode = this.treeViewAdvanced.Nodes[0];

			this.treeViewBasic.Focus();
			this.treeViewAdvanced.Focus();
		}

		private void AddPane(PaneBase pane, bool isStartPane)
		{
			// Add the pane to the cache
			this.panes.Add(pane.MenuItemName, pane);

			// Add the pane with all internal dialogs to the task bar
			this.imageListTreeViewIcons.Images.Add(pane.MenuItemImage);
			// The connection pane keeps its coloured icon in the grey list, so it is never shown
			// greyed out.
			if (pane.MenuItemName.Equals(UIResources.GetString("ConnectionPaneName")))
			{
				this.imageListTreeViewIconsGr.Images.Add(pane.MenuItemImage);
			}
			else
			{
				this.imageListTreeViewIconsGr.Images.Add(pane.MenuItemImageGr);
			}
			if (pane.MenuItemName.Equals(UIResources.GetString("ProcessMonitorPaneName")))
			{
				this.imageListTreeViewIconsGrForProcessMonitor.Images.Add(pane.MenuItemImage);
			}
			else
			{
				this.imageListTreeViewIconsGrForProcessMonitor.Images.Add(pane.MenuItemImageGr);
			}

			// Both tree nodes, the toolbar button and the pane share the index of the image just
			// added.
			TreeNode nodeBasic = new TreeNode(
				pane.MenuItemName,
				this.imageListTreeViewIcons.Images.Count - 1,
				this.imageListTreeViewIcons.Images.Count - 1);

			this.treeViewBasic.Nodes.Add(nodeBasic);
			
			TreeNode node = new TreeNode(
				pane.MenuItemName,
				this.imageListTreeViewIcons.Images.Count - 1,
				this.imageListTreeViewIcons.Images.Count - 1);

			this.treeViewAdvanced.Nodes.Add(node);

			// Add the pane to the toolbar
			TD.SandBar.ButtonItem bi = new TD.SandBar.ButtonItem();
			bi.ImageIndex = imageListTreeViewIcons.Images.Count - 1;
			bi.ToolTipText = pane.MenuItemName;
			this.toolBarTasks.Items.Add(bi);
            bi.Activate += new EventHandler(bi_Activate);

			// Add the pane to the menu
			TD.SandBar.MenuButtonItem mbi = new TD.SandBar.MenuButtonItem();
			mbi.Text = pane.MenuItemName;
			this.menuBarItemTasks.Items.Add(mbi);
			mbi.Activate += new EventHandler(mbi_Activate);

			if (pane.DialogNamesOrdered != null)
			{
				foreach (object o in pane.DialogNamesOrdered)
				{
					// Add the subpane to the task panel. There is no icon available at the moment, but it will be added after the dynamic languages got initialised.
					string txt = o as string;
					TreeNode subNode = new TreeNode(
						txt,
						255,
						255);

					// Subnodes go under the node just appended, which is the last one in the
					// advanced tree.
					this.treeViewAdvanced.Nodes[this.treeViewAdvanced.Nodes.Count - 1].Nodes.Add(subNode);
				}
			}
			else if (pane.Dialogs != null)
			{
				foreach (object o in pane.Dialogs.Values)
				{
					// Add the subpane to the task panel
					PaneDialogBase dlg = o as PaneDialogBase;
					TreeNode subNode = new TreeNode(
						dlg.Text,
						255,
						255);

					this.treeViewAdvanced.Nodes[this.treeViewAdvanced.Nodes.Count - 1].Nodes.Add(subNode);
				}
			}

			if (isStartPane)
			{
				pane.Visible = true;
			}
			else
			{
				pane.Visible = false;
			}

			pane.Dock = pane.RecommendedDockStyle;

			pane.ProgressChanged += new ProgressReportHandler(this.pane_ProgressChanged);

			// The Contains check keeps a pane that was re-added, such as the connection pane, from
			// being added to panelMain twice.
			if (!(this.panelMain.Controls.Contains(pane)))
			{
				this.panelMain.Controls.Add(pane);
			}

			// Show all dialogs of that pane in the correct other panel
			if (pane.Dialogs != null)
			{
				foreach (PaneDialogBase dialog in pane.Dialogs.Values)
				{
					// Dialogs start hidden and are only parented to panelMain here.
					dialog.Visible = false;
					if (!(this.panelMain.Controls.Contains(dialog)))
					{
						this.panelMain.Controls.Add(dialog);
					}
				}
			}
		}

		// Add and Remove Beta-Panes, only add these panes if we have in the local directory the SetupToolBeta-dll
		private void AddBetaPane(PaneBase pane)
		{
			// only add the panes if they are not already there
			if (this.panes.Contains(pane.MenuItemName))
			{
				return;
			}

			// Add the pane to the cache
			this.panes.Add(pane.MenuItemName, pane);

			// set for the internal text the correct resource
			// For Beta-Panes set the language individual
			pane.SetLanguage();

			// Add the pane with all internal dialogs to the task bar
			this.imageListTreeViewIcons.Images.Add(pane.MenuItemImage);

			TreeNode node = new TreeNode(
				pane.MenuItemName,
				this.imageListTreeViewIcons.Images.Count - 1,
				this.imageListTreeViewIcons.Images.Count - 1);

			// The beta pane appears only in the advanced tree; no basic node, toolbar button or
			// menu entry is created.
			this.treeViewAdvanced.Nodes.Add(node);

			// Add the dialog also to the advanced tree-view
			if (pane.DialogNamesOrdered != null)
			{
				foreach (object o in pane.DialogNamesOrdered)
				{
					// Add the subpane to the task panel. There is no icon available at the moment, but it will be added after the dynamic languages got initialised.
					string txt = o as string;
					TreeNode subNode = new TreeNode(
						txt,
						255,
						255);

					this.treeViewAdvanced.Nodes[this.treeViewAdvanced.Nodes.Count - 1].Nodes.Add(subNode);
				}
			}
			else if (pane.Dialogs != null)
			{
				foreach (object o in pane.Dialogs.Values)
				{
					// Add the subpane to the task panel
					Form dlg = o as Form;
					TreeNode subNode = new TreeNode(
						dlg.Text,
						255,
						255);

					this.treeViewAdvanced.Nodes[this.treeViewAdvanced.Nodes.Count - 1].Nodes.Add(subNode);
				}
			}

			pane.Visible = false;
			pane.Dock = pane.RecommendedDockStyle;

			pane.ProgressChanged += new ProgressReportHandler(this.pane_ProgressChanged);

			if (!(this.panelMain.Controls.Contains(pane)))
			{
				this.panelMain.Controls.Add(pane);
			}

			// finally add the manager to the pane
			pane.Manager = mManager;
		}

		private void RemoveBetaPane(string paneName)
		{
			// only remove the panes if they are there
			if (!this.panes.Contains(paneName))
			{
				return;
			}

			try
			{
				// Switching to the connection pane first keeps the current pane from pointing at a
				// control that is removed.
				if (this.currentPane.Name.Equals(paneName))
				{
					SetCurrentPane(connectionPane, false);
				}

				// Remove the pane to the task bar
				// Currently we hard-code this icon index and use always the seventh pane (old position of the beta pane)
				// This is no problem, because the beta-dll is only attached, when the old dll is in place
				if (this.imageListTreeViewIcons.Images.Count > 7)
				{
					this.imageListTreeViewIcons.Images.RemoveAt(7);
				}

				if (this.treeViewAdvanced.Nodes.Count > 7)
				{
					this.treeViewAdvanced.Nodes.Remove(this.treeViewAdvanced.Nodes[7]);
				}

				// Remove the pane from the main
				if (this.panelMain.Controls.Contains(((PaneBase)this.panes[paneName])))
				{
					this.panelMain.Controls.Remove(((PaneBase)this.panes[paneName]));
				}

				// Remove the pane from cache
				this.panes.Remove(paneName);
			}
			catch (ObjectDisposedException)
			{
				// Ignore it
			}
		}
		#endregion

		#region Methods: Addtional LicenseBit-panes
		private void AddLicenseBitPane(PaneBase pane)
		{
			// only add the panes if they are not already there
			if (this.panes.Contains(pane.MenuItemName))
			{
				return;
			}

			// Add the pane to the cache
			this.panes.Add(pane.MenuItemName, pane);

			// set for the internal text the correct resource
			pane.SetLanguage();

			// finally add the manager to the pane
			pane.Manager = mManager;

			// Add the pane with all internal dialogs to the task bar
			this.imageListTreeViewIcons.Images.Add(pane.MenuItemImage);

			TreeNode node = new TreeNode(
				pane.MenuItemName,
				this.imageListTreeViewIcons.Images.Count - 1,
				this.imageListTreeViewIcons.Images.Count - 1);
			node.ForeColor = Color.Black;
			if (!pane.Active)
			{
				node.ForeColor = Color.Gray;
			}

			// License panes are inserted at position 5 in both trees, so the trees must already
			// hold at least five nodes or Insert throws.
			this.treeViewBasic.Nodes.Insert(5, node);

			TreeNode node2 = new TreeNode(
				pane.MenuItemName,
				this.imageListTreeViewIcons.Images.Count - 1,
				this.imageListTreeViewIcons.Images.Count - 1);
			node2.ForeColor = Color.Black;
			if (!pane.Active)
			{
				node2.ForeColor = Color.Gray;
			}

			this.treeViewAdvanced.Nodes.Insert(5, node2);

			// Add the dialog also to the advanced tree-view
			if (pane.DialogNamesOrdered != null)
			{
				foreach (object o in pane.DialogNamesOrdered)
				{
					// Add the subpane to the task panel. There is no icon available at the moment, but it will be added after the dynamic languages got initialised.
					string txt = o as string;
					TreeNode subNode = new TreeNode(
						txt,
						255,
						255);

					// Subnodes go under index 5 because the node was inserted there, not appended
					// at the end.
					this.treeViewAdvanced.Nodes[5].Nodes.Add(subNode);
				}
			}
			else if (pane.Dialogs != null)
			{
				foreach (object o in pane.Dialogs.Values)
				{
					// Add the subpane to the task panel
					Form dlg = o as Form;
					TreeNode subNode = new TreeNode(
						dlg.Text,
						255,
						255);

					this.treeViewAdvanced.Nodes[5].Nodes.Add(subNode);
				}
			}

			pane.Visible = false;
			pane.Dock = pane.RecommendedDockStyle;

			pane.ProgressChanged += new ProgressReportHandler(this.pane_ProgressChanged);

			if (!(this.panelMain.Controls.Contains(pane)))
			{
				this.panelMain.Controls.Add(pane);
			}
		}

		private void RemoveLicenseBitPane(string paneName)
		{
			// only remove the panes if they are there
			if (!this.panes.Contains(paneName))
			{
				return;
			}

			try
			{
				if (this.currentPane.Name.Equals(paneName))
				{
					SetCurrentPane(connectionPane, false);
				}

				// Removal uses image index 8 and node index 5, fixed positions that match only the
				// layout built by AddLicenseBitPane.
				if (this.imageListTreeViewIcons.Images.Count > 8)
				{
					this.imageListTreeViewIcons.Images.RemoveAt(8);
				}

				// The count guard checks more than 8 nodes while the node at 5 is removed.
				if (this.treeViewBasic.Nodes.Count > 8)
				{
					this.treeViewBasic.Nodes.Remove(this.treeViewBasic.Nodes[5]);
				}

				if (this.treeViewAdvanced.Nodes.Count > 8)
				{
					this.treeViewAdvanced.Nodes.Remove(this.treeViewAdvanced.Nodes[5]);
				}

				// Remove the pane from the main
				if (this.panelMain.Controls.Contains(((PaneBase)this.panes[paneName])))
				{
					this.panelMain.Controls.Remove(((PaneBase)this.panes[paneName]));
				}

				// Remove the pane from cache
				this.panes.Remove(paneName);
			}
			catch (ObjectDisposedException)
			{
				// Ignore it
			}
		}

		#endregion

		#region Methods: EventHandler

		private void pane_ProgressChanged(object sender, TaskProgressArgs e)
		{
			try
			{
				PaneBase pane = sender as PaneBase;
				if (pane != null)
				{
					// an update can only be done to the visible pane or for the results pane
					if ((pane.Visible) || (pane.MenuItemName.Equals(UIResources.GetString("ResultsPaneName"))))
					{
						// Minimum and Maximum are set before Value; a Value outside the range
						// throws, which the catch below logs.
						this.statusBar.Minimum = e.Minimum;
						this.statusBar.Maximum = e.Maximum;
						this.statusBar.Value = e.Value;

						if (sender is ResultsPane)
						{
							this.statusBarPanelStatus.Text = e.Message;
						}

						// if the progress dialog is visible, we have also to update it
						if ((sender is ConnectionPane)&& (this.progressDialog.Visible))
						{
							progressDialog.Minimum = e.Minimum;
							progressDialog.Maximum = e.Maximum;
							progressDialog.Value = e.Value;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, 3, ex);
			}
		}

		#endregion Methods

		// Restricts the types that may be read back from the stored form state
		private sealed class FormStateBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Resolves the name only if the caller's assembly and the stored type name still
				// match; a null result (throwOnError is false) falls through to the rejection
				// below instead of throwing a type-load error.
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				// Only types from the assembly that defines MainFormState, primitives, enums,
				// strings and the three drawing structs are accepted; any other type named in the
				// file ends deserialization with a SerializationException.
				if ((type != null) &&
					((type.Assembly == typeof(MainFormState).Assembly) || type.IsPrimitive || type.IsEnum ||
					(type == typeof(string)) || (type == typeof(Point)) || (type == typeof(Size)) || (type == typeof(Rectangle))))
				{
					return type;
				}
				throw new SerializationException("Type not allowed in form state: " + typeName);
			}
		}
	}
}
