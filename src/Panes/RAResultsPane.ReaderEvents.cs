/*
 * Subscribes the pane to a manager's code-read events so each arriving result goes to
 * DoCurrentCode; assigning null to Manager unsubscribes, guarded by a flag.
 */
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Microsoft.Win32;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class RAResultsPane : System.Windows.Forms.UserControl
	{
		private void InitControlValues()
		{
			mManager.CodeReadArrived += new CodeHandler(mManager_CodeReadArrived);
			mInitialised = true;
		}

		private void UnInitControlValues()
		{
			if ( mInitialised )
			{
				// A fresh delegate still removes the earlier subscription, because delegates
				// compare equal by target and method.
				mManager.CodeReadArrived -= new CodeHandler(mManager_CodeReadArrived);
			}
			mInitialised = false;
		}

		public ManagerBase Manager
		{
			set
			{
				if ( value != null )
				{
					mManager = value;
					InitControlValues();
				}
				else
				{
					UnInitControlValues();
				}
			}
		}

		private void RAResultsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Panel height follows the pane, e.g. a 400-pixel pane gives 288.
			panelResults.Height = this.Height - 112;
		}

		private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
		{
			DoCurrentCode(e.Result);
		}

	}
}
