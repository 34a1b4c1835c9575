using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// The manager of the program. Besides the work of ManagerBase it builds the dynamic GUI of the
	/// developer interface: a tree of the parameter paths of a setup and, for each node, a group of
	/// editors bound to the parameters.
	/// </summary>
	public class DynamicGuiManager : ManagerBase
	{
		private const int Margin = 8;

		/// <summary>
		/// Creates a manager without a connection.
		/// </summary>
		public DynamicGuiManager()
		{
		}

		/// <summary>
		/// Builds the tree of a parameter tree: one DynamicGuiTreeNode per path segment, each
		/// holding the parameters directly below it.
		/// </summary>
		/// <param name="tree">a setup or the device information</param>
		/// <param name="g">measures the parameter names</param>
		/// <returns>the root node</returns>
		public TreeNode CreateDynamicGui(ParameterTree tree, Graphics g)
		{
			SetupTree setup = tree as SetupTree;
			string name = setup == null ? "Device Info"
				: (setup.Name != null && setup.Name.Length > 0 ? setup.Name : "Setup " + (setup.Id + 1));
			DynamicGuiTreeNode root = new DynamicGuiTreeNode(name);
			foreach (ContentParameter parameter in tree.ContentDataObjects.Values)
			{
				string[] segments = parameter.ParameterPathIdentifier.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
				DynamicGuiTreeNode node = root;
				for (int i = 0; i < segments.Length - 1; i++)
				{
					node = ChildNode(node, segments[i]);
				}
				node.Parameters.Add(parameter);
				int width = (int)Math.Ceiling(g.MeasureString(LabelText(parameter), Control.DefaultFont).Width) + 4;
				node.LabelWidth = Math.Max(node.LabelWidth, width);
			}
			return root;
		}

		/// <summary>
		/// The group of editors of a node: one editor per parameter of the node, then the groups
		/// of its sub-nodes. The group is made once and kept; each call puts the sub-nodes' groups
		/// back into it.
		/// </summary>
		public Janus2GroupBox GetNodesGroupBox(DynamicGuiTreeNode node)
		{
			Janus2GroupBox box = node.GroupBox;
			int width = 0;
			if (box == null)
			{
				box = new Janus2GroupBox();
				box.Text = node.Text;
				int y = 20;
				foreach (ContentParameter parameter in node.Parameters)
				{
					Control editor = CreateEditor(parameter, node.LabelWidth);
					editor.Location = new Point(Margin, y);
					box.Controls.Add(editor);
					y += editor.Height + 4;
				}
				box.EditorsBottom = y;
				node.GroupBox = box;
			}
			foreach (Control control in box.Controls)
			{
				if (!(control is Janus2GroupBox))
				{
					width = Math.Max(width, control.Right);
				}
			}

			int bottom = box.EditorsBottom;
			foreach (TreeNode child in node.Nodes)
			{
				Janus2GroupBox childBox = GetNodesGroupBox((DynamicGuiTreeNode)child);
				if (childBox.Parent != box)
				{
					box.Controls.Add(childBox);
				}
				childBox.Location = new Point(Margin, bottom);
				bottom += childBox.Height + 4;
				width = Math.Max(width, childBox.Right);
			}
			box.Size = new Size(width + Margin, bottom + Margin);
			return box;
		}

		private static DynamicGuiTreeNode ChildNode(DynamicGuiTreeNode node, string text)
		{
			foreach (DynamicGuiTreeNode child in node.Nodes)
			{
				if (child.Text == text)
				{
					return child;
				}
			}
			DynamicGuiTreeNode newChild = new DynamicGuiTreeNode(text);
			node.Nodes.Add(newChild);
			return newChild;
		}

		/// <summary>
		/// The name shown beside an editor: the last segment of the path, with the unit if there is one.
		/// </summary>
		private static string LabelText(ContentParameter parameter)
		{
			string path = parameter.ParameterPathIdentifier;
			string text = path.Substring(path.LastIndexOf('/') + 1);
			IntegerParameter integer = parameter as IntegerParameter;
			if (integer != null && integer.Unit != null && integer.Unit.Length > 0)
			{
				text += " [" + integer.Unit + "]";
			}
			return text;
		}

		private static Control CreateEditor(ContentParameter parameter, int labelWidth)
		{
			string label = LabelText(parameter);
			if (parameter is BooleanParameter)
			{
				return new Janus2CheckBox((BooleanParameter)parameter, label, labelWidth);
			}
			if (parameter is EnumerationParameter)
			{
				return new Janus2ComboBox((EnumerationParameter)parameter, label, labelWidth);
			}
			if (parameter is IntegerParameter)
			{
				return new Janus2IntSelector((IntegerParameter)parameter, label, labelWidth);
			}
			if (parameter is TextParameter)
			{
				return new Janus2TextBox((TextParameter)parameter, label, labelWidth);
			}
			return new Janus2ReadOnlyTextBox(parameter, label, labelWidth);
		}
	}
}
