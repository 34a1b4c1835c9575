/*
 * Hosts one Janus2GroupBox inside a DialogBase-style dialog. Assigning the Janus2GroupBox property
 * swaps it into the fill-docked back panel and resizes the form to fit it. The Layout handler then
 * puts the panel below the title bar and centers the OK button. The Manager is only stored here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;




namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class PropertiesDialog : Cognex.GalnoRia.DataMan.UI.Panes.DialogBase
	{
        #region member variables
        private System.Windows.Forms.Panel panelBack;

        /// <summary>
        /// The group box currently shown in panelBack; null until the Janus2GroupBox property is
        /// set.
        /// </summary>
        private Janus2GroupBox mJanus2GroupBox;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager=null;
        #endregion
        
        #region Constructor
		///<summary>
		///Default Constructor.  This constructor sets some members of this class.
		///Set the Data property to get this class to update the control.
		///</summary>
		public PropertiesDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #endregion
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
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelOK.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOK
			// 
			this.panelOK.Location = new System.Drawing.Point(0, 158);
			this.panelOK.Name = "panelOK";
			this.buttonOK.Name = "buttonOK";
			// 
			// panelBack
			// 
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(292, 190);
			this.panelBack.TabIndex = 1;
			// 
			// PropertiesDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 190);
			this.Controls.Add(this.panelBack);
			this.Name = "PropertiesDialog";
			this.ShowInTaskbar = false;
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PropertiesDialog_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.Controls.SetChildIndex(this.panelOK, 0);
			this.panelOK.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void PropertiesDialog_Layout(object sender, LayoutEventArgs e)
        {
            panelBack.Location = new Point( 0, GetTitleBottom());
            // Centering uses the form's outer Width, borders included, and the point is relative
            // to panelOK, so y 8 is inside that panel. For example, Width 300 and a button 80 wide
            // give x 110.
            int xLoc = (this.Width - buttonOK.Width)/2;
            int yLoc = 8;
            buttonOK.Location = new Point( xLoc, yLoc);
        }

        public Janus2GroupBox Janus2GroupBox
        {
            get 
            {
                return mJanus2GroupBox;
            }

            set 
            {
                mJanus2GroupBox = value;
                if (value != null)
                {
                    // Controls.Clear removes the previous box without disposing it, so only one
                    // box is ever hosted.
                    panelBack.Controls.Clear();
                    this.panelBack.Controls.Add(value);
                    mJanus2GroupBox.Top = this.GetTitleBottom();
                    // The height adds the title and OK panels plus a 50 pixel margin. For example,
                    // a 240x100 box with a title bottom of 32 and an OK panel height of 32 gives a
                    // form of 245x214.
                    int height = mJanus2GroupBox.Height + panelOK.Height + GetTitleBottom() + 50;
                    int width = mJanus2GroupBox.Width + 5;                        
                    this.Size = new Size( width,height);
                    // Forces the Layout handler to run now so the panel and button are placed for
                    // the new size.
                    this.PerformLayout();
                }
            }
        }

        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            get 
            {
                return mManager;
            }

            set 
            {
                // Unlike PostalDialog, setting the Manager here subscribes to nothing and needs no
                // uninit.
                mManager = value;
            }
        }
	}
}
