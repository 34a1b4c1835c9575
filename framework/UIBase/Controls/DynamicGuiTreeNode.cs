using System;
using System.Collections;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// A node of the dynamic GUI's tree: one segment of the parameter paths. It holds the
	/// parameters directly below it; DynamicGuiManager.GetNodesGroupBox makes their editors.
	/// </summary>
	public class DynamicGuiTreeNode : TreeNode
	{
		private ArrayList mParameters = new ArrayList();
		private Janus2GroupBox mGroupBox;
		private int mLabelWidth;

		/// <summary>
		/// Creates a node.
		/// </summary>
		public DynamicGuiTreeNode(string text) : base(text)
		{
		}

		/// <summary>The parameters directly below this node, in the order of the description.</summary>
		internal ArrayList Parameters
		{
			get { return mParameters; }
		}

		/// <summary>The group of editors, once made.</summary>
		internal Janus2GroupBox GroupBox
		{
			get { return mGroupBox; }
			set { mGroupBox = value; }
		}

		/// <summary>The width of the widest parameter name of this node.</summary>
		internal int LabelWidth
		{
			get { return mLabelWidth; }
			set { mLabelWidth = value; }
		}
	}
}
