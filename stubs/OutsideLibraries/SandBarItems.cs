// Stand-in for the TD.SandBar toolbar/menu library: the items that toolbars and menus hold.
namespace TD.SandBar
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// How a bar arranges itself in its dock; a stretched bar takes the dock's whole width or height.
	/// </summary>
	public enum ToolBarLayout
	{
		/// <summary>The bar fills its dock line.</summary>
		Stretch
	}

	/// <summary>
	/// Names the dock areas of a form. Kept for callers that alias it; the docks themselves are
	/// ToolBarContainer controls.
	/// </summary>
	public enum ToolBarDockArea
	{
	}

	/// <summary>
	/// Carries no data; raised before a menu drops down so the owner can update its entries.
	/// </summary>
	public class MenuPopupEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Base of every toolbar and menu entry. All state is kept as set, whether or not the entry is
	/// on screen, so callers can read it back as state.
	/// </summary>
	public abstract class ToolbarItemBase : Component
	{
		private string mText = "";
		private bool mEnabled = true;
		private bool mVisible = true;
		private bool mChecked;
		private Icon mIcon;
		private Bitmap mIconBitmap;
		private int mImageIndex = -1;
		internal ToolbarItemCollection mCollection;

		/// <summary>Raised when the user clicks the entry or presses its shortcut while it is enabled.</summary>
		public event EventHandler Activate;

		/// <summary>The entry's caption; an ampersand marks the mnemonic letter.</summary>
		public string Text
		{
			get { return mText; }
			set { mText = value == null ? "" : value; OnChanged(); }
		}

		/// <summary>A disabled entry is drawn greyed and does not activate.</summary>
		public bool Enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; OnChanged(); }
		}

		/// <summary>A hidden entry takes no space in its bar or menu.</summary>
		public bool Visible
		{
			get { return mVisible; }
			set { mVisible = value; OnChanged(); }
		}

		/// <summary>A checked entry is drawn pressed (toolbar) or with a check mark (menu).</summary>
		public bool Checked
		{
			get { return mChecked; }
			set { mChecked = value; OnChanged(); }
		}

		/// <summary>The 16x16 picture of the entry; it wins over ImageIndex.</summary>
		public Icon Icon
		{
			get { return mIcon; }
			set
			{
				mIcon = value;
				if (mIconBitmap != null)
				{
					mIconBitmap.Dispose();
					mIconBitmap = null;
				}
				OnChanged();
			}
		}

		/// <summary>Index into the image list of the bar that shows the entry; -1 for none.</summary>
		public int ImageIndex
		{
			get { return mImageIndex; }
			set { mImageIndex = value; OnChanged(); }
		}

		/// <summary>
		/// The picture to draw: the icon, else (menu entries) the entry's image, else the bar's list image.
		/// The result belongs to the item or the list and must not be disposed.
		/// </summary>
		internal virtual Image GetImage(ImageList list)
		{
			if (mIcon != null)
			{
				if (mIconBitmap == null)
				{
					using (Icon small = new Icon(mIcon, 16, 16))
					using (Bitmap picture = small.ToBitmap())
					{
						mIconBitmap = new Bitmap(picture, 16, 16);
					}
				}
				return mIconBitmap;
			}
			if (list != null && mImageIndex >= 0 && mImageIndex < list.Images.Count)
			{
				return list.Images[mImageIndex];
			}
			return null;
		}

		/// <summary>Raises Activate when the entry is enabled.</summary>
		internal void PerformActivate()
		{
			if (mEnabled && Activate != null)
			{
				Activate(this, EventArgs.Empty);
			}
		}

		/// <summary>Tells the bar that shows the entry to lay out and redraw.</summary>
		internal void OnChanged()
		{
			if (mCollection != null)
			{
				mCollection.OnItemChanged();
			}
		}

		/// <summary>Frees the cached icon picture.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && mIconBitmap != null)
			{
				mIconBitmap.Dispose();
				mIconBitmap = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The entries of a bar or a menu, in display order.
	/// </summary>
	public class ToolbarItemCollection : CollectionBase
	{
		private object mOwner;

		internal ToolbarItemCollection(object owner)
		{
			mOwner = owner;
		}

		/// <summary>Appends an entry.</summary>
		public int Add(ToolbarItemBase item)
		{
			return List.Add(item);
		}

		/// <summary>Appends the entries in their order.</summary>
		public void AddRange(ToolbarItemBase[] items)
		{
			foreach (ToolbarItemBase item in items)
			{
				List.Add(item);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ToolbarItemBase)value).mCollection = this;
			OnItemChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ToolbarItemBase)value).mCollection = null;
			OnItemChanged();
		}

		protected override void OnClear()
		{
			foreach (ToolbarItemBase item in InnerList)
			{
				item.mCollection = null;
			}
		}

		protected override void OnClearComplete()
		{
			OnItemChanged();
		}

		internal void OnItemChanged()
		{
			ToolBar bar = mOwner as ToolBar;
			if (bar != null)
			{
				bar.OnItemsChanged();
			}
			else
			{
				((ToolbarItemBase)mOwner).OnChanged();
			}
		}
	}

	/// <summary>
	/// An entry that drops down a menu of further entries.
	/// </summary>
	public abstract class MenuItemBase : ToolbarItemBase
	{
		/// <summary>Handler of BeforePopup.</summary>
		public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

		private ToolbarItemCollection mItems;

		/// <summary>Raised just before the entry's menu drops down.</summary>
		public event BeforePopupEventHandler BeforePopup;

		protected MenuItemBase()
		{
			mItems = new ToolbarItemCollection(this);
		}

		/// <summary>The entries of the drop-down menu.</summary>
		public ToolbarItemCollection Items
		{
			get { return mItems; }
		}

		internal void OnBeforePopup()
		{
			if (BeforePopup != null)
			{
				BeforePopup(this, new MenuPopupEventArgs());
			}
		}
	}

	/// <summary>
	/// A top-level entry of a menu bar (File, Edit, ...).
	/// </summary>
	public class MenuBarItem : MenuItemBase
	{
	}

	/// <summary>
	/// An entry in a drop-down menu; with entries of its own it opens a sub-menu.
	/// </summary>
	public class MenuButtonItem : MenuItemBase
	{
		private Image mImage;
		private bool mBeginGroup;
		private Shortcut mShortcut = Shortcut.None;

		/// <summary>A picture shown when the entry has no icon.</summary>
		public Image Image
		{
			get { return mImage; }
			set { mImage = value; OnChanged(); }
		}

		/// <summary>Draws a separator above the entry.</summary>
		public bool BeginGroup
		{
			get { return mBeginGroup; }
			set { mBeginGroup = value; OnChanged(); }
		}

		/// <summary>The key that activates the entry from anywhere in the menu bar's owner form.</summary>
		public Shortcut Shortcut
		{
			get { return mShortcut; }
			set { mShortcut = value; OnChanged(); }
		}

		internal override Image GetImage(ImageList list)
		{
			if (Icon == null && mImage != null)
			{
				return mImage;
			}
			return base.GetImage(list);
		}
	}

	/// <summary>
	/// A picture button of a toolbar.
	/// </summary>
	public class ButtonItem : ToolbarItemBase
	{
		private string mToolTipText = "";

		/// <summary>Shown while the mouse rests on the button.</summary>
		public string ToolTipText
		{
			get { return mToolTipText; }
			set { mToolTipText = value == null ? "" : value; OnChanged(); }
		}
	}
}
