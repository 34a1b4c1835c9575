/*
 * Serves as the base user control for panes: a title bar docked to the top, whose label holds the
 * pane's Text, plus properties for menu icons, dialog tables, the manager and the advanced level.
 * Derived panes override the virtual members, and cut, copy, paste and SetLanguage do nothing in
 * the base. A ProgressChanged event, with locked subscription, lets a pane report task progress to
 * the components above it. Layout helpers measure how far the child controls extend, ignoring the
 * title panel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for PaneBase.
	/// </summary>
	public class PaneBase : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelBaseTitle;
		/// <summary>
		/// Backing delegate for ProgressChanged; null until the first handler is added.
		/// </summary>
		private ProgressReportHandler ProgressChangedEvent;
		private System.Drawing.Icon			mImage;
		private System.Drawing.Icon			mImageGr;
		/// <summary>
		/// Dialogs and DialogNamesOrdered start null; nothing here creates them, so readers must
		/// allow for null.
		/// </summary>
		private Hashtable				mDialogs;
		private ArrayList				mDialogNamesOrdered;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PaneBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.panelBaseTitle = new System.Windows.Forms.Panel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelBaseTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBaseTitle
			// 
			this.panelBaseTitle.Controls.Add(this.labelTitle);
			this.panelBaseTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBaseTitle.Location = new System.Drawing.Point(0, 0);
			this.panelBaseTitle.Name = "panelBaseTitle";
			this.panelBaseTitle.Size = new System.Drawing.Size(424, 32);
			this.panelBaseTitle.TabIndex = 0;
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(424, 32);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Title Text";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// PaneBase
			// 
			this.Controls.Add(this.panelBaseTitle);
			this.Name = "PaneBase";
			this.Size = new System.Drawing.Size(424, 424);
			this.panelBaseTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Text is stored in the title label, not in the control's own text, and MenuItemName reads
		/// it from there.
		/// </summary>
		public override string Text
		{
			get{ return labelTitle.Text; }
			set{ labelTitle.Text = value; }
		}

		#region inform overlying components

		public event ProgressReportHandler ProgressChanged
		{
			// Synchronized locks the instance during add and remove, so handlers added at the same
			// time from different threads are each kept in the combined delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				ProgressChangedEvent = (ProgressReportHandler)Delegate.Combine(ProgressChangedEvent, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ProgressChangedEvent = (ProgressReportHandler)Delegate.Remove(ProgressChangedEvent, value);
			}
		}
		 
		protected virtual void OnProgressChanged(TaskProgressArgs e)
		{
			// With no handlers the event is not raised at all.
			if(ProgressChangedEvent != null)
			{
				ProgressChangedEvent(this, e);
			}
		}
		#endregion
		protected ArrayList mContentParameters = new ArrayList();
		protected bool mActive = true;

		/// <summary>
		/// The base getter reports true whatever was set; the stored mActive is left for derived
		/// panes to read.
		/// </summary>
		public virtual bool Active
		{
			get{return true;}
			set{mActive = value;}
		}

		[Category("Appearance"),
		Description("This is the Image of the pane as it shold appear in the applications menu"),
		Browsable(true)]
		public virtual Icon MenuItemImage
		{
			get{return mImage;}
			set{mImage = value;}
		}

		[Category("Appearance"),
		Description("This is the Grey Image of the pane as it shold appear in the applications menu"),
		Browsable(true)]
		public virtual Icon MenuItemImageGr
		{
			get{return mImageGr;}
			set{mImageGr = value;}
		}

		[Category("Appearance"),
		Description("This is the Image of the pane as it shold appear in the applications menu"),
		Browsable(true)]
		public virtual Hashtable Dialogs
		{
			get{return mDialogs;}
			set{mDialogs = value;}
		}

		[Category("Appearance"),
		Description("This is the Image of the pane as it shold appear in the applications menu"),
		Browsable(true)]
		public virtual ArrayList DialogNamesOrdered
		{
			get{return mDialogNamesOrdered;}
			set{mDialogNamesOrdered = value;}
		}

		private ManagerBase				mManager;
		private bool					mAdvanced;

		/// <summary>
		/// The manager whose setups the pane shows; panes override it to init their controls on a
		/// manager with setups and to release them on null.
		/// </summary>
		[Browsable(false),
		ReadOnly(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual ManagerBase Manager
		{
			get{return mManager;}
			set{mManager = value;}
		}

		/// <summary>
		/// The name of the pane in the applications menu; the title text unless overridden.
		/// </summary>
		[Category("Appearance"),
		Description("This is the name of the pane as it shold appear in the applications menu"),
		Browsable(true)]
		public virtual string MenuItemName
		{
			get{return Text;}
		}

		/// <summary>
		/// Standard (false) or advanced (true) level of detail.
		/// </summary>
		public virtual bool Advanced
		{
			get{return mAdvanced;}
			set{mAdvanced = value;}
		}

		/// <summary>
		/// The dock style the pane was designed to have.
		/// </summary>
		[Category("Layout"),
		Description("This is the dockstyle that the pane was designed to have"),
		Browsable(true)]
		public virtual DockStyle RecommendedDockStyle
		{
			// Panes that need docking override this; the base asks for none.
			get{return DockStyle.None;}
		}

		/// <summary>
		/// Empty in the base, so calling it on a pane that does not override it has no effect.
		/// </summary>
		[ReadOnly(true),
		Description("This provides cut functionality."),
		Browsable(false)]
		public virtual void Cut()
		{
		}
		[ReadOnly(true),
		Description("This provides copy functionality."),
		Browsable(false)]
		public virtual void Copy()
		{
		}
		[ReadOnly(true),
		Description("This provides paste functionality."),
		Browsable(false)]
		public virtual void Paste()
		{
		}
		[ReadOnly(true),
		Description("Set the language for a pane."),
		Browsable(false)]
		public virtual void SetLanguage()
		{
		}

		/// <summary>
		/// Returns the value of the largest bottom value of all controls in the container.
		/// </summary>
		protected virtual int GetLargestBottomValue(Control container)
		{
			// Starting at 0 means an empty container, or one whose controls all end at or above 0,
			// gives 0.
			int pos = 0;
			foreach(Control control in container.Controls)
			{
				// Example: the title panel ending at 32 and children ending at 120 and 200 give
				// 200; the title panel is skipped by reference, which only matters when the
				// container is the pane itself.
				if((control != this.panelBaseTitle) && (control.Bottom > pos))
				{
					pos = control.Bottom;
				}
			}
			return pos;
		}
		protected virtual int GetLargestRightValue(Control container)
		{
			// Same scan as the bottom value, using each control's right edge.
			int pos = 0;
			foreach(Control control in container.Controls)
			{
				if((control != this.panelBaseTitle) && (control.Right > pos))
				{
					pos = control.Right;
				}
			}
			return pos;
		}

		protected int GetTitleBottom()
		{
			// The bottom of the title bar, 32 at design size, is where the pane's content can
			// start.
			return(this.panelBaseTitle.Bottom);
		}

	}
}
