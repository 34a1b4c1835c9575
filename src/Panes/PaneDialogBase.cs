using System.ComponentModel;

using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class PaneDialogBase
	{
		private ManagerBase mManager;

		/// <summary>
		/// The manager whose setups the dialog shows. Dialogs override it to init their controls
		/// on a manager with setups and to release them on null.
		/// </summary>
		[Browsable(false),ReadOnly(true),
		 Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual ManagerBase Manager
		{
			get
			{
				return(mManager);
			}
			set
			{
				mManager = value;
			}
		}
	}
}
