using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// Shows an image in a picture box (by default an SvgOverlayPicutreBox, so overlay graphics
	/// can be drawn on it) placed as ImageSizeMode says. In SizeMode.Normal the image is fitted
	/// into the viewer and can be zoomed; a zoomed image larger than the viewer scrolls. The
	/// viewer's BackColor shows around the image, its ContextMenu also opens on the image.
	/// </summary>
	public class Viewer : System.Windows.Forms.UserControl
	{
		private PictureBox mPictureBox;
		private SizeMode mSizeMode = SizeMode.Normal;
		private float mZoomFactor = 1.0f;

		/// <summary>
		/// Creates an empty viewer.
		/// </summary>
		public Viewer()
		{
			PictureBox = new SvgOverlayPicutreBox();
		}

		/// <summary>
		/// The picture box that shows the image. Setting another one replaces the current one.
		/// </summary>
		public PictureBox PictureBox
		{
			get { return mPictureBox; }
			set
			{
				if (mPictureBox != null)
				{
					Controls.Remove(mPictureBox);
				}
				mPictureBox = value;
				mPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
				mPictureBox.ContextMenu = ContextMenu;
				Controls.Add(mPictureBox);
				UpdateImageBounds();
			}
		}

		/// <summary>
		/// The image shown (null: only the background, or the overlay).
		/// </summary>
		public Image Image
		{
			get { return mPictureBox.Image; }
			set
			{
				mPictureBox.Image = value;
				UpdateImageBounds();
			}
		}

		/// <summary>
		/// How the image is placed.
		/// </summary>
		public SizeMode ImageSizeMode
		{
			get { return mSizeMode; }
			set
			{
				mSizeMode = value;
				UpdateImageBounds();
			}
		}

		/// <summary>
		/// The menu of the viewer, shown on the image as well.
		/// </summary>
		public override ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			set
			{
				base.ContextMenu = value;
				if (mPictureBox != null)
				{
					mPictureBox.ContextMenu = value;
				}
			}
		}

		/// <summary>
		/// Sets the zoom factor of SizeMode.Normal (1 = fitted into the viewer) and scrolls so that
		/// the image point under centerPos (viewer coordinates; (-1,-1) = the middle of the viewer)
		/// comes to the middle of the viewer.
		/// </summary>
		public void Zoom(Point centerPos, float zoomFactor)
		{
			if (centerPos.X < 0 || centerPos.Y < 0)
			{
				centerPos = new Point(ClientSize.Width / 2, ClientSize.Height / 2);
			}
			Rectangle old = mPictureBox.Bounds;
			float relX = (old.Width > 0) ? (centerPos.X - old.X) / (float)old.Width : 0.5f;
			float relY = (old.Height > 0) ? (centerPos.Y - old.Y) / (float)old.Height : 0.5f;

			Zoom2(centerPos, zoomFactor);

			Size size = mPictureBox.Size;
			AutoScrollPosition = new Point((int)(relX * size.Width) - ClientSize.Width / 2,
				(int)(relY * size.Height) - ClientSize.Height / 2);
			UpdateImageBounds();
		}

		/// <summary>
		/// Sets the zoom factor of SizeMode.Normal (1 = fitted into the viewer) and lays the image
		/// out again without scrolling; centerPos is not used.
		/// </summary>
		public void Zoom2(Point centerPos, float zoomFactor)
		{
			mZoomFactor = zoomFactor;
			UpdateImageBounds();
		}

		/// <summary>
		/// Lays the image out again for the new size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateImageBounds();
		}

		/// <summary>
		/// Places the picture box as the size mode and the zoom factor say.
		/// </summary>
		private void UpdateImageBounds()
		{
			if (mPictureBox == null)
			{
				return;
			}
			bool scrolls = (mSizeMode == SizeMode.Normal || mSizeMode == SizeMode.Fixed);
			if (AutoScroll != scrolls)
			{
				AutoScroll = scrolls;
			}
			Size client = ClientSize;
			Image image = mPictureBox.Image;
			Size size;
			if (image == null || mSizeMode == SizeMode.StretchImage)
			{
				size = client;
			}
			else if (mSizeMode == SizeMode.Fixed || mSizeMode == SizeMode.CenterImage || mSizeMode == SizeMode.Center)
			{
				size = image.Size;
			}
			else
			{
				float factor = Math.Min(client.Width / (float)image.Width, client.Height / (float)image.Height);
				if (mSizeMode == SizeMode.Normal)
				{
					factor *= mZoomFactor;
				}
				size = new Size(Math.Max(1, (int)(image.Width * factor)), Math.Max(1, (int)(image.Height * factor)));
			}

			Point location = Point.Empty;
			if (mSizeMode != SizeMode.Fixed)
			{
				location = new Point((client.Width - size.Width) / 2, (client.Height - size.Height) / 2);
				if (scrolls)
				{
					location = new Point(Math.Max(0, location.X), Math.Max(0, location.Y));
				}
			}
			if (scrolls)
			{
				location.Offset(AutoScrollPosition.X, AutoScrollPosition.Y);
			}
			mPictureBox.Bounds = new Rectangle(location, size);
		}
	}
}
