using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// A picture box that draws overlay graphics (the lines and texts of SvgOverlay, each group in
	/// its colour) over its image. The overlay canvas is scaled onto the rectangle the image is
	/// drawn in; without an image, onto the largest rectangle of the canvas' proportions that
	/// fits the box.
	/// </summary>
	public class SvgOverlayPicutreBox : System.Windows.Forms.PictureBox
	{
		private SvgData mSvgOverlay;

		/// <summary>
		/// The overlay graphics (null: none). Setting it repaints the box.
		/// </summary>
		public SvgData SvgOverlay
		{
			get { return mSvgOverlay; }
			set
			{
				mSvgOverlay = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Paints the image, then the overlay.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (mSvgOverlay == null)
			{
				return;
			}
			SizeF canvas = new SizeF(mSvgOverlay.SvgWidth, mSvgOverlay.SvgHeight);
			if (Image != null && (canvas.Width <= 0 || canvas.Height <= 0))
			{
				canvas = Image.Size;
			}
			if (canvas.Width <= 0 || canvas.Height <= 0)
			{
				return;
			}
			RectangleF target = GetImageRectangle(canvas);
			float scaleX = target.Width / canvas.Width;
			float scaleY = target.Height / canvas.Height;
			foreach (SvgGroup group in mSvgOverlay.Groups)
			{
				DrawGroup(pe.Graphics, group, target.Location, scaleX, scaleY);
			}
		}

		/// <summary>
		/// The rectangle the image is drawn in under the current SizeMode.
		/// </summary>
		private RectangleF GetImageRectangle(SizeF canvas)
		{
			Rectangle client = ClientRectangle;
			if (Image == null || SizeMode == PictureBoxSizeMode.Zoom)
			{
				SizeF content = (Image == null) ? canvas : (SizeF)Image.Size;
				float factor = Math.Min(client.Width / content.Width, client.Height / content.Height);
				SizeF size = new SizeF(content.Width * factor, content.Height * factor);
				return new RectangleF((client.Width - size.Width) / 2, (client.Height - size.Height) / 2, size.Width, size.Height);
			}
			if (SizeMode == PictureBoxSizeMode.StretchImage)
			{
				return client;
			}
			if (SizeMode == PictureBoxSizeMode.CenterImage)
			{
				return new RectangleF((client.Width - Image.Width) / 2, (client.Height - Image.Height) / 2, Image.Width, Image.Height);
			}
			return new RectangleF(0, 0, Image.Width, Image.Height);
		}

		/// <summary>
		/// Draws the lines and texts of the group and of its subgroups.
		/// </summary>
		private void DrawGroup(Graphics g, SvgGroup group, PointF origin, float scaleX, float scaleY)
		{
			Color color = Color.FromArgb(255, Color.FromArgb(group.Stroke & 0xFFFFFF));
			using (Pen pen = new Pen(color))
			{
				foreach (SvgLine line in group.Lines)
				{
					g.DrawLine(pen, origin.X + line.X1 * scaleX, origin.Y + line.Y1 * scaleY,
						origin.X + line.X2 * scaleX, origin.Y + line.Y2 * scaleY);
				}
			}
			using (Brush brush = new SolidBrush(color))
			{
				foreach (SvgText text in group.Texts)
				{
					float size = Math.Max(1f, text.Size * scaleY);
					using (Font font = new Font((text.Family == null || text.Family.Length == 0) ? FontFamily.GenericSansSerif.Name : text.Family,
						size, GraphicsUnit.Pixel))
					{
						g.DrawString(text.Text, font, brush, origin.X + text.X * scaleX, origin.Y + text.Y * scaleY);
					}
				}
			}
			foreach (SvgGroup subGroup in group.SubGroups)
			{
				DrawGroup(g, subGroup, origin, scaleX, scaleY);
			}
		}
	}
}
