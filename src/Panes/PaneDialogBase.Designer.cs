namespace Cognex.GalnoRia.DataMan.UI.Panes
{
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

	public partial class PaneDialogBase : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelBaseTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Drawing.Icon mImage;
		private System.Drawing.Icon mImageGr;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected System.Collections.ArrayList mContentParameters = new ArrayList();

		protected bool mActive = true;

		public PaneDialogBase()
		{
			
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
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
            this.panelBaseTitle.Size = new System.Drawing.Size(292, 32);
            this.panelBaseTitle.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(292, 32);
            this.labelTitle.TabIndex = 100;
            this.labelTitle.Text = "label1";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PaneDialogBase
            // 
            this.Controls.Add(this.panelBaseTitle);
            this.Name = "PaneDialogBase";
            this.panelBaseTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region Logik der Klasse

		/// <summary>
		/// Thats the Title Text
		/// </summary>
		/// 
		[Category("Appearance"),Browsable(true),
		 Description("Thats the Title Text")]
		public String TitleText
		{
			get {
				return labelTitle.Text;
			}
			set {
				labelTitle.Text = value;
			}
		}

		/// <summary>
		/// true if at least one param from mContentParameters is not null
		/// </summary>
		/// 
		public virtual bool Active
		{
			get {
				foreach (ContentParameter paramToCheck in mContentParameters)
				{
					if (paramToCheck != null)
					{
						return true;
					}
				}
				return false;
			}
			set {
				mActive = value;
			}
		}

		[Browsable(false),ReadOnly(true),
		 Description("Set the language for a pane.")]
		public virtual void SetLanguage()
		{
		}

		[Browsable(false),ReadOnly(true),
		 Description("Saves the FormState")]
		public virtual void SaveFormState()
		{

		}

		/// <summary>
		/// This is the Image of the pane as it shold appear in the applications menu
		/// </summary>
		/// 
		[Browsable(true),Category("Appearance"),
		 Description("This is the Image of the pane as it shold appear in the applications menu")]
		public virtual System.Drawing.Icon MenuItemImage
		{
			get
			{
				return(mImage);
			}
			set
			{
				mImage = value;
			}
		}
		/// <summary>
		/// This is the Grey Image of the pane as it shold appear in the applications menu
		/// </summary>
		[Browsable(true),Category("Appearance"),
		 Description("This is the Grey Image of the pane as it shold appear in the applications menu")]
		public virtual System.Drawing.Icon MenuItemImageGr
		{
			get
			{
				return(mImageGr);
			}
			set
			{
				mImageGr = value;
			}
		}

		protected virtual int GetLargestBottomValue(Control container)
		{
			int bottomMax = 0;

			foreach(Control cControl in container.Controls)
			{
				if (cControl != panelBaseTitle)
				{
					if (cControl.Bottom > bottomMax)
						bottomMax = cControl.Bottom;
				}
			}
			return(bottomMax);
		}

		protected virtual int GetLargestRightValue(Control container)
		{
			int rightMax = 0;

			foreach(Control cControl in container.Controls)
			{
				if (cControl != panelBaseTitle)
				{
					if (cControl.Right > rightMax)
						rightMax = cControl.Right;
				}
			}
			return(rightMax);
		}

		protected int GetTitleBottom()
		{
			return(panelBaseTitle.Bottom);
		}

		#region clipboard handling
		[Browsable(false),ReadOnly(true),
		 Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual void Cut()
		{
		}
		[Browsable(false),ReadOnly(true),
		 Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual void Copy()
		{
		}

		[Browsable(false),ReadOnly(true),
		 Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual void Paste()
		{
		}
		#endregion
		#endregion
	}
}
