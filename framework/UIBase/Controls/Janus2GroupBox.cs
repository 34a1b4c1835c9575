using System;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The group of editors of one node of the dynamic GUI: the editors of the node's parameters,
	/// then the groups of its sub-nodes.
	/// </summary>
	public class Janus2GroupBox : GroupBox
	{
		private int mEditorsBottom;

		/// <summary>
		/// Creates an empty group.
		/// </summary>
		public Janus2GroupBox()
		{
		}

		/// <summary>Where the editors end and the groups of the sub-nodes start.</summary>
		internal int EditorsBottom
		{
			get { return mEditorsBottom; }
			set { mEditorsBottom = value; }
		}
	}
}
