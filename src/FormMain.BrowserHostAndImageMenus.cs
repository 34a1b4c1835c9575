/*
 * Hosts an embedded HTML browser control by acting as its OLE client site, document site and UI
 * handler, and handles the form's menu, toolbar and status-bar events for images, zoom, clipboard,
 * autosave, trigger and uploads. The browser calls the interface members below. GetHostInfo adds
 * host flags, ShowContextMenu suppresses the menu, and TranslateAccelerator intercepts key
 * messages to toggle developer mode and drive the trigger. Image handlers look up the results pane
 * in the panes collection by its resource name and copy its zoom-enabled state into the toolbar.
 * Long-running actions get a worker from mManager, subscribe to its events, start it and show a
 * modal progress dialog; the worker's handlers reset the dialog and status bar.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Data;
	using System.IO;
	using System.Resources;
	using System.Text.RegularExpressions;
	using System.Diagnostics;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Xml;
	using mshtml;

	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using static Cognex.GalnoRia.DataMan.UIBase.ManagerBase;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;
	using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;

	#endregion

	#region OleClientSite Interface

	/// <summary>
	/// COM client-site contract the form implements for the browser control; with
	/// InterfaceIsIUnknown the methods map to native vtable slots in declaration order, so members
	/// must not be reordered.
	/// </summary>
	[ComVisible(true),
	Guid("B722BCCB-4E68-101B-A2BC-00AA00404770"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleClientSite
	{
		void SaveObject();
		void GetMoniker(uint dwAssign, uint dwWhichMoniker, ref object ppmk);
		void GetContainer(ref object ppContainer);
		void ShowObject();
		void OnShowWindow(Boolean fShow);
		void RequestNewObjectLayout();
	}

	#endregion

	#region DocHostUIInfo Structure

	/// <summary>
	/// Sequential layout makes the managed fields line up with the native structure the browser
	/// passes by reference to GetHostInfo; the two strings are marshalled as wide-character
	/// pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DOCHOSTUIINFO
	{
		public Int32 cbInfo;
		public uint dwFlags;
		public uint dwDoubleClick;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pchHostCss;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pchHostNS;
	}

	#endregion

	#region OleObject Interface, DocHostUIFlag and window message values

	/// <summary>
	/// The browser control's IOleObject; only SetClientSite (the first slot after IUnknown) is called.
	/// </summary>
	[ComVisible(true),
	Guid("00000112-0000-0000-C000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleObject
	{
		void SetClientSite(IOleClientSite pClientSite);
	}

	/// <summary>
	/// DOCHOSTUIINFO.dwFlags values used by GetHostInfo.
	/// </summary>
	[Flags]
	public enum DOCHOSTUIFLAG : uint
	{
		DOCHOSTUIFLAG_NO3DBORDER = 0x4,
		DOCHOSTUIFLAG_DISABLE_SCRIPT_INACTIVE = 0x10
	}

	/// <summary>
	/// Window messages read by TranslateAccelerator.
	/// </summary>
	public enum WM : uint
	{
		WM_KEYDOWN = 0x100,
		WM_KEYUP = 0x101
	}

	#endregion

	#region DocHostUIHandler Interface

	/// <summary>
	/// Native UI-handler contract; as with the other IUnknown-based interfaces here, declaration
	/// order fixes the vtable slot each method occupies. The drag-and-drop and data-object types
	/// are nested in FormMain.
	/// </summary>
	[ComVisible(true),
	Guid("BD3F23C0-D43E-11CF-893B-00AA00BDCE1A"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDocHostUIHandler
	{
		uint ShowContextMenu(uint dwID, ref tagPOINT ppt, object pcmdtReserved, object pdispReserved);
		void GetHostInfo(ref DOCHOSTUIINFO theHostUIInfo);
		void ShowUI(uint dwID, ref object pActiveObject, ref object pCommandTarget, ref object pFrame, ref object pDoc);
		void HideUI();
		void UpdateUI();
		void EnableModeless(int fEnable);
		void OnDocWindowActivate(int fActivate);
		void OnFrameWindowActivate(int fActivate);
		void ResizeBorder(ref tagRECT prcBorder, int pUIWindow, int fRameWindow);
		uint TranslateAccelerator(ref tagMSG lpMsg, ref Guid pguidCmdGroup, uint nCmdID);
		void GetOptionKeyPath(ref string pchKey, uint dw);
		int GetDropTarget(FormMain.IDropTarget pDropTarget, out FormMain.IDropTarget ppDropTarget);
		object GetExternal();
		uint TranslateUrl(uint dwTranslate, [MarshalAs(UnmanagedType.LPWStr)]
		string URLIn, ref string URLOut);
		[return: MarshalAs(UnmanagedType.Interface)]
		FormMain.IDataObject FilterDataObject(FormMain.IDataObject pDO);
	}

	#endregion

	#region DocHostShowUI Interface
	/// <summary>
	/// Lets the host intercept message boxes and help requests raised by the browser content.
	/// </summary>
	[ComVisible(true),
	Guid("c4d244b0-d43e-11cf-893b-00aa00bdce1a"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDocHostShowUI
	{
		uint ShowMessage(IntPtr hwnd,
			[MarshalAs(UnmanagedType.LPWStr)]
			String msgText,
			[MarshalAs(UnmanagedType.LPWStr)]
			String msgCaption,
			uint dwType,
			String lpstrHelpFile,
			uint dwHelpContext,
			out int lpResult);
		uint ShowHelp(IntPtr hwnd,
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszHelpFile,
			uint uCommand,
			uint dwData,
			tagPOINT ptMouse,
			[MarshalAs(UnmanagedType.IUnknown)]
			Object pDispatchObjectHit);
	}
	#endregion
	
	#region OleDocumentSite Interface

	[ComVisible(true),
	Guid("B722BCC8-4E68-101B-A2BC-00AA00404770"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleDocumentSite
	{
		void ActivateMe([MarshalAs(UnmanagedType.Interface)]
		ref Object pViewToActivate);
	}

	#endregion

	#region Summary

	/// <summary>
	/// Uber-form for demonstrating a SetupTool UI.  Functionality is spread across several panes, but is all contained within a single explorer bar.
	/// </summary>

	public partial class FormMain : System.Windows.Forms.Form, IOleClientSite, IDocHostUIHandler, IOleDocumentSite, IDocHostShowUI
	{
		/// <summary>
		/// Enable save image button as soon as an image arrives from the reader.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mManagerSaveImage_Enabled(object sender, SnapShotEventArgs e)
		{
			// Enable save button on tool bar if result pane is on top
			if (currentPane.MenuItemName.Equals(UIResources.GetString("ResultsPaneName")))
			{
				// Chained assignment enables both the toolbar button and the menu item; when
				// another pane is on top, both keep their current state.
				buttonItemSave.Enabled = menuButtonItemSaveImage.Enabled = true;
			}
		}

		/// <summary>
		/// Disable save image button after the next code arrived.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mManagerSaveImage_Disabled(object sender, CodeReadEventArgs e)
		{
			// Disable save buttons because we can only save our image once
			buttonItemSave.Enabled = menuButtonItemSaveImage.Enabled = false;
		}

		/// <summary>
		/// Check or uncheck the "freeze image" menu item 
		/// depending on the reader status.
		/// </summary>
		private void freezeImageParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			// Mirrors the parameter's boolean value into the grabber menu item's check mark.
			menuButtonItemDisableGrabber.Checked = freezeImageParameter.Value;
		}

		/// <summary>
		/// Check or uncheck the "single step" menu item 
		/// depending on the reader status.
		/// </summary>
		private void singleStepParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			// Drives the same menu item as the freeze-image handler, so the check mark shows
			// whichever of the two parameters changed last.
			menuButtonItemDisableGrabber.Checked = singleStepParameter.Value;
		}

		#region IOleClientSite Members

		/// <summary>
		/// Client-site notifications the form does not act on; returning normally reports success
		/// to the browser.
		/// </summary>
		void IOleClientSite.SaveObject()
		{	
		}

		void IOleClientSite.GetMoniker(
			uint dwAssign, uint dwWhichMoniker, ref object ppmk)
		{
			
		}

		/// <summary>
		/// Hands the browser the form itself as its container object.
		/// </summary>
		void IOleClientSite.GetContainer(ref object ppContainer)
		{
			//return the current form
			ppContainer = this;
		}

		void IOleClientSite.ShowObject()
		{
		}

		void IOleClientSite.OnShowWindow(Boolean fShow)
		{
		}

		void IOleClientSite.RequestNewObjectLayout()
		{
		}

		#endregion IOleClientSite Members

		#region IDocHostUIHandler Members
		/// <summary>
		/// Gets called when the Html is trying to show its context/toolbar menu.
		/// We need this implementation so that we show no context menu when the user right-clicks on the Html surface.
		/// </summary>
		/// <param name="dwID"></param>
		/// <param name="ppt"></param>
		/// <param name="pcmdtReserved"></param>
		/// <param name="pdispReserved"></param>
		/// <returns></returns>
		public uint ShowContextMenu(uint dwID, ref tagPOINT ppt, object pcmdtReserved, object pdispReserved)
		{
			// The result is reported by throwing a COMException with error code 0 rather than by
			// returning a value; the interop layer turns the exception's error code into the
			// status the browser receives.
			throw new COMException("", 0);
		}

		/// <summary>
		/// Gets called when the Html is trying to get information about the host.
		/// We need this implementation so that we set the DOCHOSTUIFLAG_NO3DBORDER and
		/// DOCHOSTUIFLAG_DISABLE_SCRIPT_INACTIVE flags.
		/// </summary>
		/// <param name="theHostUIInfo"></param>
		public void GetHostInfo(ref DOCHOSTUIINFO theHostUIInfo)
		{
			// ORs into the existing flags instead of assigning, so flags the browser already set
			// are kept; for example, incoming 0x1 becomes 0x1 | 0x4 | 0x10 = 0x15.
			theHostUIInfo.dwFlags |= (uint)(
				DOCHOSTUIFLAG.DOCHOSTUIFLAG_NO3DBORDER |
				DOCHOSTUIFLAG.DOCHOSTUIFLAG_DISABLE_SCRIPT_INACTIVE);

		}

		/// <summary>
		/// Empty handlers: these browser UI notifications are accepted and ignored.
		/// </summary>
		public void ShowUI(uint dwID, ref object pActiveObject,
						   ref object pCommandTarget,
						   ref object pFrame,
						   ref object pDoc)
		{
		}
		public void HideUI()
		{
		}
		public void UpdateUI()
		{
		}
		public void EnableModeless(int fEnable)
		{
		}
		public void OnDocWindowActivate(int fActivate)
		{
		}
		public void OnFrameWindowActivate(int fActivate)
		{
		}
		public void ResizeBorder(ref tagRECT prcBorder, int pUIWindow, int fRameWindow)
		{
		}
    
		/// <summary>
		/// Gets called when the Html is trying to do a command translation.  We provide
		/// our own implementation to handle the developer mode and trigger shortcut keys.
		/// </summary>
		/// <param name="lpMsg"></param>
		/// <param name="pguidCmdGroup"></param>
		/// <param name="nCmdID"></param>
		/// <returns></returns>
		public uint TranslateAccelerator(ref tagMSG lpMsg,
										 ref Guid pguidCmdGroup,
										 uint nCmdID)
		{
			// Developer-mode key defaults to G and is replaced by mDevModeKey's character when
			// that string has exactly one character. The character code is compared as a virtual
			// key code, which equals the Keys value for uppercase letters and digits, e.g. 'K' is
			// 75 = Keys.K.
			uint devModeKeyCode = ((uint)Keys.G);
			if(mDevModeKey.Length == 1)
			{
				devModeKeyCode = (uint)mDevModeKey.ToCharArray()[0];
			}
			// Toggle developer mode (ctrl-alt-g)
			if (lpMsg.message == (uint)WM.WM_KEYDOWN)
			{
				//
				// mask off any offending high order bits
				//
				lpMsg.wParam = lpMsg.wParam & 0x000000ff;

				// After masking, wParam holds only its low byte, e.g. 0x147 becomes 0x47 (Keys.G).
				// Because lpMsg is passed by ref, the masked value is also written back to the
				// caller's message. GetAsyncKeyState is negative while a key is held, so this
				// branch needs both Ctrl and Alt (Keys.Menu) down.
				if (lpMsg.wParam == devModeKeyCode
					&& ((GetAsyncKeyState((int)Keys.ControlKey) < 0)
					&& (GetAsyncKeyState((int)Keys.Menu) < 0)))
				{
					SwitchPaneAccessMethod();	//sets us into developer mode
				}
				// Ctrl+T key-down starts the trigger, but only while the process monitor is off.
				if (lpMsg.wParam == (uint)Keys.T
					&& ((GetAsyncKeyState((int)Keys.ControlKey) < 0)
					&& (mProcessMonitorOn == false)))
				{
					Trigger(true);
				}
			}
			// Trigger (ctrl-t)
			else if (lpMsg.message == (uint)WM.WM_KEYUP)
			{
				// Ends the trigger on T key-up only if Ctrl is still held; releasing Ctrl first
				// skips this branch. FormMain_KeyUp separately ends the trigger on T when
				// currentTriggerState is set.
				if (lpMsg.wParam == (uint)Keys.T
					&& (GetAsyncKeyState((int)Keys.ControlKey) < 0 &&
					(mProcessMonitorOn == false)))
				{
					Trigger(false);
				}
			}
			// Every message path returns the same S_OK value, whether or not a shortcut matched.
			return HRESULT.S_OK;
		}
		public void GetOptionKeyPath(ref string pchKey, uint dw)
		{

		}
		public int GetDropTarget(IDropTarget pDropTarget,
								 out IDropTarget ppDropTarget)
		{
			// Replaces the browser's drop target with the form's myDropTarget.
			ppDropTarget = myDropTarget;
			return HRESULT.S_OK;
		}
		public object GetExternal()
		{
			// Script in the page gets no external object from the host.
			return null;
		}
		public uint TranslateUrl(uint dwTranslate,
								 string URLIn,
								 ref string URLOut)
		{
			// S_FALSE leaves the URL untranslated.
			return HRESULT.S_FALSE;
		}
		/// <summary>
		/// Gets called when the Html hosted control does a drag-drop.  Currently two are supported:
		/// - drop one jpg image onto the html surface to make it the new background image
		/// - drop one bmp/jpg image onto a placeholder area to replace that placeholder with your image
		/// We need this implementation so that we can return null (so that we don't allow these to happen)
		/// </summary>
		/// <param name="pDO">The IDataObject of the dropped object</param>
		/// <returns>An IDataObject interface representing the filtered object</returns>
		public IDataObject FilterDataObject(IDataObject pDO)
		{			
			return null;
		}
		/// <summary>
		/// Document-site activation request; nothing is done here.
		/// </summary>
		public void ActivateMe( ref Object pViewToActivate)
		{
		}
		#endregion IDocHostUIHandler (Above) and IOleDocumentSite (Below) Members

		#region IDocHostShowUI Members

		public uint ShowMessage(IntPtr hwnd,
								String msgText,
								String msgCaption,
								uint dwType,
								String lpstrHelpFile,
								uint dwHelpContext,
								out int lpResult)
		{
			//
			// Note:  Returning S_FALSE will display the standard MessageBox
			//
			lpResult = 0;
			return HRESULT.S_FALSE;
		}
		public uint ShowHelp(IntPtr hwnd,
							 String pszHelpFile,
							 uint uCommand,
							 uint dwData,
							 tagPOINT ptMouse,
							 Object pDispatchObjectHit)
		{
			//
			// Note:  Returning S_FALSE will display the standard Help page
			//
			return HRESULT.S_FALSE;
		}
		#endregion    // IDocHostShowUI Members

		/// <summary>
		/// Zoom into the center of the picture box.
		/// </summary>
		private void buttonItemZoomIn_Activate(object sender, System.EventArgs e)
		{
			// Assumes a ResultsPane is registered under the localized results-pane name; the
			// as-cast gives null for any other type, and the next call would then throw.
			ResultsPane resPane = panes[UIResources.GetString("ResultsPaneName")] as ResultsPane;
			resPane.ZoomIn(new Point(-1,-1));
			// Enable states are re-read from the pane after every zoom, so each button follows the
			// pane's own ZIEnabled and ZOEnabled values.
			buttonItemZoomIn.Enabled = resPane.ZIEnabled;
			buttonItemZoomOut.Enabled = resPane.ZOEnabled;
		}

		/// <summary>
		/// Zoom out of the center of the picture box.
		/// </summary>
		private void buttonItemZoomOut_Activate(object sender, System.EventArgs e)
		{
			ResultsPane resPane = panes[UIResources.GetString("ResultsPaneName")] as ResultsPane;
			resPane.ZoomOut(new Point(-1,-1));

			// Same refresh as after zooming in.
			buttonItemZoomIn.Enabled = resPane.ZIEnabled;
			buttonItemZoomOut.Enabled = resPane.ZOEnabled;
		}

		/// <summary>
		/// Fit the current image in the picture box.
		/// </summary>
		private void buttonItemFitImage_Activate(object sender, System.EventArgs e)
		{
			ResultsPane resPane = panes[UIResources.GetString("ResultsPaneName")] as ResultsPane;
			resPane.FitImage(new Point(-1,-1));

			// Fitting changes the zoom factor, so both zoom buttons are refreshed.
			buttonItemZoomIn.Enabled = resPane.ZIEnabled;
			buttonItemZoomOut.Enabled = resPane.ZOEnabled;
		}
		/// <summary>
		/// Toggle no zoom.
		/// </summary>
		private void buttonItemZoomNone_Activate(object sender, System.EventArgs e)
		{
			ResultsPane resPane = ( panes[UIResources.GetString("ResultsPaneName")] as ResultsPane );
			// The check mark holds the current mode: unchecked switches the pane to CenterImage,
			// and checked returns it to Normal.
			if( !buttonItemZoomNone.Checked )
			{
				buttonItemZoomNone.Checked = true;
				resPane.ImageSizeMode = SizeMode.CenterImage;
			}
			else
			{
				buttonItemZoomNone.Checked = false;
				resPane.ImageSizeMode = SizeMode.Normal;
			}
		}


		/// <summary>
		/// Enable zoom buttons if image can be enlarged.
		/// </summary>
		private void FormMain_ZoomFacChanged(object sender, System.EventArgs e)
		{
			// Raised when the zoom factor changes from any source, keeping the buttons in step
			// with zooming that does not come from the toolbar.
			ResultsPane resPane = panes[UIResources.GetString("ResultsPaneName")] as ResultsPane;
			buttonItemZoomIn.Enabled = resPane.ZIEnabled;
			buttonItemZoomOut.Enabled = resPane.ZOEnabled;
		}


		private void menuButtonItemSystemInfo_Activate(object sender, System.EventArgs e)
		{
			try
			{
                // The dialog is re-initialised with the current manager and its text refreshed
                // before each display; any failure in the three calls is logged and reported with
                // one generic message.
                systemInfo.Init(this.mManager);
                systemInfo.SetText();
                
				systemInfo.ShowDialog(this);
			}
			catch(System.Exception exc)
			{
				Debug.print(this,Debug.ExceptionLevel.Exception,exc);
				MessageBox.Show(this,UIResources.GetString("SystemInfoError"));
			}
		}

		/// <summary>
		/// History image changed.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="e">Code event.</param>
		private void FormMain_ImageHistoryChanged(object sender, CodeReadEventArgs e)
		{
			ResultsPane resPane = panes[UIResources.GetString("ResultsPaneName")] as ResultsPane;
			// Save buttons follow whether the pane now shows an image; the read result of the
			// selected history entry is then passed to the results pane.
			if(resPane.GetPictureBoxImage == null)
			{
				menuButtonItemSaveImage.Enabled = false;
				buttonItemSave.Enabled = false;
			}
			else
			{
				menuButtonItemSaveImage.Enabled = true;
				buttonItemSave.Enabled = true;
			}

			raResultsPane.DoCurrentCode(e.Result);
		}

		/// <summary>
		/// Opens the online knowlegdebase.
		/// </summary>
		private void menuButtonItemKnowledgebase_Activate(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, mKnowledgeBaseFile);
		}

		/// <summary>
		/// Save device infos to a file.
		/// </summary>
		private void menuButtonItemSaveDeviceInfo_Activate(object sender, System.EventArgs e)
		{
			// Starts the save worker only when a manager exists and is connected; otherwise the
			// click does nothing.
			if( mManager != null && mManager.Connected )
			{
                mManager.GetSaveDeviceInfoWorker().StartWorker();
			}
		}


		/// <summary>
		/// Reduce the displayed string in the status bar
		/// if the status bar panel is too short to show
		/// the whole string.
		/// </summary>
		private void statusBar_Resize(object sender, System.EventArgs e)
		{
			// No code string means nothing to shorten. mCodeStringOrig must not be null here,
			// because Equals is called on it.
			if (mCodeStringOrig.Equals(""))
			{
				return;
			}

			int panelWidth = statusBarPanelCode.Width;
			Graphics graphics =	statusBar.CreateGraphics();
			Font myFont = statusBar.Font;

			// A leading "W" adds a margin of one wide character, and "..." reserves room for the
			// ellipsis; if even that fits, the full string is shown without an ellipsis.
			SizeF sizeString = graphics.MeasureString("W" + mCodeStringOrig + "...", myFont);
			
			if (sizeString.Width < panelWidth)
			{
				statusBarPanelCode.Text = mCodeStringOrig;
				return;
			}

			string newCodeString = mCodeStringOrig;
			// Removes one trailing character at a time until "W" + text + "..." is narrower than
			// the panel. For example, "ABCDEF" might shrink to "ABC", shown as "ABC...".
			while (graphics.MeasureString("W" + newCodeString + "...", myFont).Width >= panelWidth)
			{
				// Stops at the empty string, so a very narrow panel shows just "...".
				if (newCodeString.Length == 0)
				{
					break;
				}

				newCodeString = newCodeString.Substring(0, newCodeString.Length - 1);
			}

			newCodeString = newCodeString + "...";
			statusBarPanelCode.Text = newCodeString;
		}

		private void menuButtonItemCut_Activate(object sender, System.EventArgs e)
		{
			// The cut is sent to every pane, to each dialog of a pane that has a dialog
			// collection, and finally to the separate results pane; what each target does is up to
			// its own Cut.
			foreach( PaneBase pb in panes.Values )
			{
				pb.Cut();
				if( pb.Dialogs != null )
				{
					foreach( PaneDialogBase pdb in pb.Dialogs.Values )
					{
						pdb.Cut();
					}
				}
			}
			raResultsPane.Cut();
		}

		private void menuButtonItemCopy_Activate(object sender, System.EventArgs e)
		{
			// Same broadcast pattern as Cut, for Copy.
			foreach( PaneBase pb in panes.Values )
			{
				pb.Copy();
				if( pb.Dialogs != null )
				{
					foreach( PaneDialogBase pdb in pb.Dialogs.Values )
					{
						pdb.Copy();
					}
				}
			}
			raResultsPane.Copy();
		}

		private void menuButtonItemPaste_Activate(object sender, System.EventArgs e)
		{
			// Same broadcast pattern as Cut, for Paste.
			foreach( PaneBase pb in panes.Values )
			{
				pb.Paste();
				if( pb.Dialogs != null )
				{
					foreach( PaneDialogBase pdb in pb.Dialogs.Values )
					{
						pdb.Paste();
					}
				}
			}
			raResultsPane.Paste();
		}

		private void panelMain_Resize(object sender, System.EventArgs e)
		{
			// Setup pane width is 95% of the panel width minus 10 pixels, truncated; for a
			// 1000-pixel panel, (1000 - 10) * 0.95 = 940.5 gives 940.
			if(this.panes.Contains(UIResources.GetString("SetupPaneName")))
			{
				((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).Width = (int)((this.panelMain.Width - 10) * .95);
			}
		}

		private void FormMain_Activated(object sender, System.EventArgs e)
		{
			// Forces a layout pass each time the form is activated.
			PerformLayout();
		}

		private void progressDialogImgUpload_Cancelled(object sender,System.EventArgs e)
		{
			// Hides the dialog and zeroes both the status bar and the dialog progress in one
			// chained assignment.
			progressDialogImgUpload.Hide();
			statusBar.Value = progressDialogImgUpload.Value=0;
			if(lastImageUploadWorker != null)
			{
				lastImageUploadWorker.Cancel();
				// Removing with a newly created delegate works because delegates compare equal by
				// target and method; this unsubscribes one registration.
				progressDialogImgUpload.Cancelled-=new
					System.EventHandler(this.progressDialogImgUpload_Cancelled);
			}
		}

		private void progressDialogImagesUpload_Cancelled(object sender,System.EventArgs e)
		{
			// Only records the request in progressDialogImagesUploadCanceled; nothing here stops
			// any work.
			progressDialogImagesUploadCanceled = true;
		}

		private void menuButtonItemGetAndSaveImage_Activate(object sender, System.EventArgs e)
		{
			GetAndSaveSnapshotWorker getAndSaveSnapshotWorker 
                = mManager.GetGetAndSaveSnapshotWorker();
			// Kept in a field so the dialog's cancel handler can reach and cancel this worker.
			lastGetAndSaveSnapshotWorker = getAndSaveSnapshotWorker;
			getAndSaveSnapshotWorker.ProgressChanged+=new ProgressReportHandler(getAndSaveSnapshotWorker_ProgressChanged);
			getAndSaveSnapshotWorker.Completed+=new System.EventHandler(getAndSaveSnapshotWorker_Completed);
			getAndSaveSnapshotWorker.Failed+=new TaskMessageHandler(getAndSaveSnapshotWorker_Failed);
			getAndSaveSnapshotDialog.Cancelled+=new System.EventHandler(getAndSaveSnapshotDialog_Cancelled);
			getAndSaveSnapshotDialog.Text=UIResources.GetString("GetAndSaveSnapshotDialogCaption");
            // The worker starts before the dialog is prepared. ShowDialog then blocks this handler
            // until the completion, failure or cancel handler hides the dialog.
            getAndSaveSnapshotWorker.StartWorker();
			getAndSaveSnapshotDialog.LabelPercent.Visible = true;
			getAndSaveSnapshotDialog.LabelMessages.Visible = false;
			getAndSaveSnapshotDialog.ButtonCancel.Enabled = true;
			getAndSaveSnapshotDialog.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");
			getAndSaveSnapshotDialog.Value=0;
			getAndSaveSnapshotDialog.LabelMessages.Text="";
			getAndSaveSnapshotDialog.ShowDialog();
		}

		/// <summary>
		/// Copies the reported minimum, maximum and value into both the status bar and the dialog,
		/// so both show the same progress.
		/// </summary>
		private void getAndSaveSnapshotWorker_ProgressChanged(object sender, TaskProgressArgs e)
		{
			//Update status bar:
			statusBar.Minimum=e.Minimum;
			statusBar.Maximum=e.Maximum;
			statusBar.Value=e.Value;

			//Update progress dialog:
			getAndSaveSnapshotDialog.Minimum=e.Minimum;
			getAndSaveSnapshotDialog.Maximum=e.Maximum;
			getAndSaveSnapshotDialog.Value=e.Value;
		}

		/// <summary>
		/// Completion and failure both hide the dialog and zero both progress displays; failure
		/// also shows the worker's message.
		/// </summary>
		private void getAndSaveSnapshotWorker_Completed(object sender, EventArgs e)
		{
			getAndSaveSnapshotDialog.Hide();
			getAndSaveSnapshotDialog.Value=0;
			statusBar.Value=0;
		}

		private void getAndSaveSnapshotWorker_Failed(object sender, TaskMessageArgs e)
		{
			getAndSaveSnapshotDialog.Hide();
			getAndSaveSnapshotDialog.Value=0;
			statusBar.Value=0;
			MessageBox.Show(this,e.Message,UIResources.GetString("Error"));
		}

		private void getAndSaveSnapshotDialog_Cancelled(object sender,System.EventArgs e)
		{
			getAndSaveSnapshotDialog.Hide();
			statusBar.Value=getAndSaveSnapshotDialog.Value=0;
			if(lastGetAndSaveSnapshotWorker != null)
			{
				lastGetAndSaveSnapshotWorker.Cancel();
				getAndSaveSnapshotDialog.Cancelled-=new
					System.EventHandler(this.getAndSaveSnapshotDialog_Cancelled);
			}
		}

		/// <summary>
		/// The four autosave items act as a radio group, so exactly one is checked. The parent item
		/// is checked for every choice except None.
		/// </summary>
		private void menuButtonItemAutosaveCodesAll_Activate(object sender, System.EventArgs e)
		{
			menuButtonItemAutosaveCodesAll.Checked = true;
			menuButtonItemAutosaveCodesGoodRead.Checked = false;
			menuButtonItemAutosaveCodesBadRead.Checked = false;
			menuButtonItemAutosaveCodesNone.Checked = false;
			menuButtonItemAutosaveCodes.Checked = true;
		}

		private void menuButtonItemAutosaveCodesGoodRead_Activate(object sender, System.EventArgs e)
		{
			menuButtonItemAutosaveCodesAll.Checked = false;
			menuButtonItemAutosaveCodesGoodRead.Checked = true;
			menuButtonItemAutosaveCodesBadRead.Checked = false;
			menuButtonItemAutosaveCodesNone.Checked = false;
			menuButtonItemAutosaveCodes.Checked = true;
		}

		private void menuButtonItemAutosaveCodesBadRead_Activate(object sender, System.EventArgs e)
		{
			menuButtonItemAutosaveCodesAll.Checked = false;
			menuButtonItemAutosaveCodesGoodRead.Checked = false;
			menuButtonItemAutosaveCodesBadRead.Checked = true;
			menuButtonItemAutosaveCodesNone.Checked = false;
			menuButtonItemAutosaveCodes.Checked = true;
		}

		private void menuButtonItemAutosaveCodesNone_Activate(object sender, System.EventArgs e)
		{
			menuButtonItemAutosaveCodesAll.Checked = false;
			menuButtonItemAutosaveCodesGoodRead.Checked = false;
			menuButtonItemAutosaveCodesBadRead.Checked = false;
			menuButtonItemAutosaveCodesNone.Checked = true;
			menuButtonItemAutosaveCodes.Checked = false;
		}

		/// <summary>
		/// The received bitmap is always stored in the print dialog, but the dialog is shown only
		/// if no error was flagged during the download.
		/// </summary>
		private void mManager_vsBmpArrived(object sender, vsBmpEventArgs e)
		{
			printConfigurationCodeDialog.Image = e.vsBmp;
			if(!mErrorArrivedDuringVsBmpDownload)
			{
				printConfigurationCodeDialog.ShowDialog();
			}
		}

		private void menuButtonItemPrintConfigurationCode_Activate(object sender, System.EventArgs e)
		{
			// The error flag is reset before the worker starts, so an error from an earlier
			// download cannot suppress this one's dialog.
			mErrorArrivedDuringVsBmpDownload = false;
			mManager.GetVsBmpWorker().StartWorker();
			printConfigurationCodeDialog.SetText();
			printConfigurationCodeDialog.Manager = mManager;		
		}

		private void menuButtonItemConfigureUltraLight_Activate(object sender, System.EventArgs e)
		{
			// Builds the path to a helper executable under Media\Help in the application's
			// directory; if the file is missing, nothing happens and no message is shown.
			string pathToReadbackExecutable = Path.Combine(
				Path.GetDirectoryName(Application.ExecutablePath),
				"Media" + Path.DirectorySeparatorChar + "Help" + 
				Path.DirectorySeparatorChar + "Dataman.exe");

			if(File.Exists(pathToReadbackExecutable))
			{
				Process.Start(pathToReadbackExecutable);
			}
		}

		private void FormMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Unlike TranslateAccelerator, this ends the trigger on T key-up without checking
			// Ctrl, but only while currentTriggerState is true.
			if(e.KeyCode.Equals(Keys.T) 
				&& (currentTriggerState == true))
			{	
				Trigger(false);
			}
		}

		private void menuBarItemCognex_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
		
		}

		private void containerBarResults_VisibleChanged(object sender, System.EventArgs e)
		{
			// The menu check follows the results bar. When the bar is hidden while the results
			// pane is current and the secret view is unchecked, the help bar goes back to its
			// remembered state.
			menuButtonItemRAResults.Checked = this.containerBarResults.Visible;
			if(this.containerBarResults.Visible == false 
				&& this.currentPane.MenuItemName.Equals(UIResources.GetString("ResultsPaneName")) 
				&& this.buttonItemViewSecret.Checked == false)
			{
				//help for results pane
				this.containerBarHelp.Visible = helpCurrentlyOpen;
			}
		}
		private void menuButtonItemRAResults_Activate(object sender, System.EventArgs e)
		{
			// The results and help bars take turns. Showing results saves the help bar's
			// visibility in helpCurrentlyOpen and hides it; hiding results restores that saved
			// visibility.
			if(this.containerBarResults.Visible == true)
			{
				this.containerBarHelp.Visible = helpCurrentlyOpen;
				this.containerBarResults.Visible = false;
			}
			else
			{
				helpCurrentlyOpen = this.containerBarHelp.Visible;
				this.containerBarResults.Visible = true;
				this.containerBarHelp.Visible = false;
			}
		}

		private void menuButtonItemTriggerOn_Activate(object sender, EventArgs e)
		{
			this.TriggerF(true);
		}

		private void menuButtonItemTriggerOff_Activate(object sender, EventArgs e)
		{
			this.TriggerF(false);
		}

		private void menuButtonItemUploadLicenseFile_Activate(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// Filter string is "description|*.xml", so the dialog lists only XML files.
			openFileDialog.Filter = UIResources.GetString("FileDialogLicenseBit")+"|*.xml";
			openFileDialog.FilterIndex = 1;
			

			DialogResult dialogResult = openFileDialog.ShowDialog(this);
			if(dialogResult != DialogResult.OK)
			{
				return;
			}
				
			try
			{	XmlDocument xmlDoc = new XmlDocument();
				// With a null resolver, external DTDs or entities referenced by the file are not
				// fetched.
				xmlDoc.XmlResolver = null;
				StreamReader sr = new StreamReader(openFileDialog.FileName);
				string xmlString = sr.ReadToEnd();
				sr.Close();
				xmlDoc.LoadXml(xmlString);
				XmlElement xmlRoot = xmlDoc.DocumentElement;
				string licenseKey = "";
				// Each LicenseKey child of the root starts its own upload and its own modal
				// progress dialog, so several keys are uploaded one after another. A file with no
				// such element produces no upload and no message.
				foreach (XmlNode node in xmlRoot.ChildNodes)
				{
					if(node.Name == "LicenseKey")
					{
						licenseKey = node.InnerText;
						this.lbuw = mManager.GetLicenseBitUploadWorker(licenseKey);
						lbuw.Completed+=new System.EventHandler(this.lbuw_Completed);
						lbuw.ProgressChanged+=new ProgressReportHandler(this.lbuw_ProgressChanged);
						// Stays false until lbuw_Completed runs for this upload.
						featurekeyUploadCompleted = false;
						this.progressDialog = new ProgressDialog();
						this.progressDialog.Cancelled+=new System.EventHandler(this.progressDialog_Cancelled);
						progressDialog.Text = UIResources.GetString("ProgressDialogCaptionFK");
						progressDialog.LabelFilename.Text = UIResources.GetString("ProgressDialogLabelFilenameText")
						+ "\n" + Path.GetFileName(openFileDialog.FileName);
						progressDialog.LabelPercent.Visible = true;
						progressDialog.LabelMessages.Visible = false;
						progressDialog.ButtonCancel.Enabled = true;
						progressDialog.LabelFilename.Visible = true;
						progressDialog.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");
						progressDialog.Value=0;
						progressDialog.LabelMessages.Text="";
						// The worker is started before the modal dialog opens; ShowDialog blocks
						// the loop until the dialog is closed.
						lbuw.StartWorker();
						this.progressDialog.ShowDialog();
					}
				}
			}
			catch(System.Exception exception)
			{
				// Any failure while reading, parsing or starting an upload ends up here with one
				// generic invalid-file message.
				Debug.print(this,Debug.ExceptionLevel.Exception,exception);
				MessageBox.Show(this,UIResources.GetString("InvalidLicenseBitXmlFile"));
			}	
		}
			
		/// <summary>
		/// The dialog is not hidden here. It switches to its message view with Cancel disabled, and
		/// the reboot reason is recorded as a feature-key upload.
		/// </summary>
		private void lbuw_Completed(object sender, EventArgs e)
		{
			this.statusBar.Value=0;
			this.progressDialog.Value=0;
			progressDialog.LabelPercent.Visible = false;
			progressDialog.LabelFilename.Visible = false;
			progressDialog.LabelMessages.Visible = true;
			progressDialog.ButtonCancel.Enabled = false;
			featurekeyUploadCompleted = true;
			lastRebootReason = LastRebootReason.FeatureKeyUpload;
		}

		private void menuButtonItemImageArea_Activate(object sender, EventArgs e)
		{
			// A new dialog is created for each click, bound to the current manager and shown
			// modally.
			ImageAreaDialog iad = new ImageAreaDialog();
			iad.Manager = this.mManager;
			iad.ShowDialog(this);
		}

		/// <summary>
		/// Informs the UI that the image history has been cleared
		/// and image acquisition started again.
		/// </summary>
		private void FormMain_ImageHistoryCleared(object sender, EventArgs e)
		{
			raResultsPane.Clear();
		}

		private void toolBarCodeQuality_VisibleChanged(object sender, EventArgs e)
		{
			if (toolBarCodeQuality.Visible == true)
			{
				// The toolbar may stay visible only if the enabled-licenses value contains HHMQA
				// or HHVerification (e.g. "X,HHMQA" matches) and the panes are initialised.
				// Otherwise it is hidden again; that re-raises this event with Visible false,
				// which does nothing.
				Regex regex = new Regex("HHMQA|HHVerification");
				if ((enabledLicensesParameter == null)
					|| (regex.IsMatch(enabledLicensesParameter.Value) == false) 
					|| (panesInitialised == false))
				{
					MessageBox.Show(this, UIResources.GetString("Unavailable"));
					toolBarCodeQuality.Visible = false;
				}
			}
		}

		/// <summary>
		/// Retrieve the form size when it is resized.
		/// </summary>
		private void FormMain_SizeChanged(object sender, EventArgs e)
		{
			// Only normal-state sizes are kept, so maximizing or minimizing does not overwrite the
			// last restored size.
			if ((this.WindowState == FormWindowState.Maximized)
				||(this.WindowState == FormWindowState.Minimized))
			{
				return;
			}

			formSizeX = this.Width;
			formSizeY = this.Height;
		}

		/// <summary>
		/// Retrieve the form location when it is moved.
		/// </summary>
		private void FormMain_LocationChanged(object sender, EventArgs e)
		{
			// Location is kept only in the normal window state, for the same reason as the size.
			if ((this.WindowState == FormWindowState.Maximized)
				||(this.WindowState == FormWindowState.Minimized))
			{
				return;
			}

			formLocationX = this.Location.X;
			formLocationY = this.Location.Y;
		}
	}

	#endregion
}
