using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// A status bar that draws a progress bar (Value within Minimum..Maximum) in the panel at
	/// ProgressBarPanelIndex; that panel must have the style StatusBarPanelStyle.OwnerDraw.
	/// </summary>
	public class StatusBarProgress : System.Windows.Forms.StatusBar
	{
		private int mMinimum = 0;
		private int mMaximum = 100;
		private int mValue = 0;
		private int mProgressBarPanelIndex = -1;

		/// <summary>
		/// Lower end of the progress range.
		/// </summary>
		public int Minimum
		{
			get { return mMinimum; }
			set
			{
				mMinimum = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Upper end of the progress range.
		/// </summary>
		public int Maximum
		{
			get { return mMaximum; }
			set
			{
				mMaximum = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The progress; drawn at the nearer end when outside Minimum..Maximum.
		/// </summary>
		public int Value
		{
			get { return mValue; }
			set
			{
				mValue = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Index of the panel that shows the progress bar (-1: none).
		/// </summary>
		public int ProgressBarPanelIndex
		{
			get { return mProgressBarPanelIndex; }
			set
			{
				mProgressBarPanelIndex = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Draws the progress bar into its panel.
		/// </summary>
		protected override void OnDrawItem(StatusBarDrawItemEventArgs sbdevent)
		{
			base.OnDrawItem(sbdevent);
			if (Panels.IndexOf(sbdevent.Panel) != mProgressBarPanelIndex)
			{
				return;
			}
			Rectangle bounds = sbdevent.Bounds;
			sbdevent.Graphics.FillRectangle(SystemBrushes.Control, bounds);
			int range = mMaximum - mMinimum;
			if (range <= 0)
			{
				return;
			}
			int value = Math.Max(mMinimum, Math.Min(mMaximum, mValue)) - mMinimum;
			int width = (int)((long)(bounds.Width - 2) * value / range);
			if (width > 0)
			{
				sbdevent.Graphics.FillRectangle(SystemBrushes.Highlight, bounds.X + 1, bounds.Y + 1, width, bounds.Height - 2);
			}
		}
	}
}
