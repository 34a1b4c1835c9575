using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{

	/// <summary>
	/// Base form for setup dialogs: a title strip across the top, a single OK button at the bottom,
	/// and a list of content parameters that subclasses fill in.
	/// </summary>
	public class DialogBase : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelBaseTitle;
		private System.Windows.Forms.Label labelTitle;
		protected System.Windows.Forms.Panel panelOK;
		protected System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Subclasses add their parameters here, including null for ones the setup lacks; Active
        /// looks only for entries that are not null.
        /// </summary>
        protected System.Collections.ArrayList mContentParameters = new ArrayList();
        /// <summary>
        /// The Active setter stores into this field, but the Active getter never reads it.
        /// </summary>
        protected bool mActive = true;

		public DialogBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			buttonOK.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("OK");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBaseTitle = new System.Windows.Forms.Panel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelOK = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelBaseTitle.SuspendLayout();
			this.panelOK.SuspendLayout();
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
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(292, 32);
			this.labelTitle.TabIndex = 100;
			this.labelTitle.Text = "label1";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// panelOK
			// 
			this.panelOK.Controls.Add(this.buttonOK);
			this.panelOK.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelOK.Location = new System.Drawing.Point(0, 241);
			this.panelOK.Name = "panelOK";
			this.panelOK.Size = new System.Drawing.Size(292, 32);
			this.panelOK.TabIndex = 100;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(0, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// DialogBase
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.panelOK);
			this.Controls.Add(this.panelBaseTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelBaseTitle.ResumeLayout(false);
			this.panelOK.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        #region Context Specific Code
        ///<summary> The manager is the object that really does the work of the SetupTool.  This pane itself is merely the 
        ///view.  This pane is going to be pretty tough to work with if it does not have a manager.</summary>
        [Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")]
        public virtual Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            get
            {
                // The base has no manager and ignores assignment; subclasses override this to hold
                // one.
                return null;
            }

            set
            {
            }
        }

        ///<summary>This Property allows you to change or get the Title Text of your pane. 
        ///The pane itself has a Label that can be useful in Titling your pane.</summary>
        [Browsable(true),
        Description("Thats the Title Text"),
        Category("Appearance")]
        public string TitleText
        {
            get
            {
                return labelTitle.Text;
            }
            set
            {
                labelTitle.Text = value;
            }
        }

        /// <summary>AppState:  Active is true when at least one of the content parameters
        /// of this dialog is present in the Setup.
        ///</summary> 
        public virtual bool Active
        {
            get
            {
                // With an empty list or only nulls this returns false, so a dialog whose
                // parameters are all missing from the setup reports itself inactive.
                bool result = false;
                foreach (ContentParameter param in mContentParameters)
                {
                    if (param != null)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
            set
            {
                this.mActive = value;
            }
        }
        [Browsable(false), 
        ReadOnly(true),
        Description("Set the language for a pane.")]
        public virtual void SetLanguage()
        {}
        #endregion

        #region Layout Code

        protected virtual int GetLargestBottomValue( Control container )
        {
            int height = 0;
            foreach (Control control in container.Controls)
            {
                // The title and OK panels are left out so that only content controls set the size
                // the content needs.
                if (control != this.panelBaseTitle && 
                    control != this.panelOK &&
                    control.Bottom > height)
                {
                    height = control.Bottom;
                }
            }
            return height;
        }

        protected virtual int GetLargestRightValue( Control container)
        {
            int width = 0;
            foreach (Control control in container.Controls)
            {
                if (control != this.panelBaseTitle && 
                    control != this.panelOK &&
                    control.Right > width)
                {
                    width = control.Right;
                }
            }
            return width;
        }

        protected int GetTitleBottom()
        {
            return panelBaseTitle.Bottom;
        }

        #endregion

        //This was a click handler for the ok button.  The DialogResult OK should make this 
        //pane hide its self.  We just get in the way by trying to call .Close()
        protected virtual void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is Cancel and it is also the form's CancelButton, so OK,
			// Enter and Esc all just hide the form; it stays around to be shown again.
			this.Hide();
		}

        #region Commands
        ///<summary>AppState:  This Method Cut's (removes the item from the Setup and 
        ///stores it for future paste.  Currently the console automatically handles cut and
        ///paste.  The Controlers on the otherhand will get the enable property from the
        ///DataMan object and thus will need to have cut and paste handled.</summary>
        [Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")]
        public virtual void Cut()
        {
        }
       
        ///<summary>AppState:  This Method Copies an Item from the Camera Setup to the 
        ///list.  
        ///</summary> 
        [Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")]
        public virtual void Copy()
        {
        }

        ///<summary>AppState:  This Method Paste's a Copy from the Recipe Entries
        ///to a seleted item within the Camera Setup.  
        ///</summary> 
        [Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
            "It is analgous to the Model from the MVC pattern.")]
        public virtual void Paste()
        {
        }
        #endregion
    }
}
