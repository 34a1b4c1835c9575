using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// A text column that paints one row (SelectedRow) in the selection colours, so the row
	/// whose result is shown stays marked when the grid loses its selection.
	/// </summary>
	public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn
	{
		private int mSelectedRow = -1;

		/// <summary>
		/// The row painted highlighted (-1: none). Setting it repaints the grid.
		/// </summary>
		public int SelectedRow
		{
			set
			{
				mSelectedRow = value;
				if (DataGridTableStyle != null && DataGridTableStyle.DataGrid != null)
				{
					DataGridTableStyle.DataGrid.Invalidate();
				}
			}
		}

		/// <summary>
		/// Paints the cell, with the highlight colours in the selected row.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
			Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			if (rowNum == mSelectedRow)
			{
				backBrush = SystemBrushes.Highlight;
				foreBrush = SystemBrushes.HighlightText;
			}
			base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}
	}
}
