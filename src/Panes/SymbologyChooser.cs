/*
 * A user control that lets the user pick one of four symbologies from a combo box and shows a
 * sample picture for the choice. The selection handler matches the combo text against the four
 * text fields, stores the matching CodeType for SelectedCode, shows only the matching picture and
 * raises SymbologyChanged. The constructor selects the first entry, so Data Matrix is selected and
 * shown from the start.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

#endregion

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for SymbologyChooser.
	/// </summary>
	public class SymbologyChooser : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Windows.Forms.PictureBox pictureBoxUPCCode;
		private System.Windows.Forms.PictureBox pictureBoxCode128;
		private System.Windows.Forms.PictureBox pictureBoxQRCode;
		private System.Windows.Forms.PictureBox pictureBoxDataMatrix;

			
		private System.Windows.Forms.Label label;
		public event EventHandler SymbologyChanged;

		#region Initialisation
		/// <summary>
		/// The selection handler compares the combo text with these, and the constructor lists
		/// them, so changing one changes both the entry and its match.
		/// </summary>
		private string dataMatrixText = "Data Matrix";
		private string qrCodeText = "QR Code";
		private string code128Text = "Code 128";
		private string upcText = "UPC Code";

		/// <summary>
		/// Starts as Data Matrix; only the selection handler changes it.
		/// </summary>
		private CodeType mSelectedCode = CodeType.DataMatrx;
		public CodeType SelectedCode
		{
			get
			{
				return mSelectedCode;
			}
		}
		#region Default constructor

		public SymbologyChooser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the designer's entries with the text fields so the listed texts equal what
			// the handler compares against.
			comboBoxCode.Items.Clear();
			comboBoxCode.Items.Add(dataMatrixText);
			comboBoxCode.Items.Add(qrCodeText);
			comboBoxCode.Items.Add(code128Text);
			comboBoxCode.Items.Add(upcText);
			// Changing the index from -1 to 0 raises SelectedIndexChanged, so the Data Matrix
			// picture is shown before the control is displayed.
			comboBoxCode.SelectedIndex = 0;		

		}
		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SymbologyChooser));
			this.label = new System.Windows.Forms.Label();
			this.comboBoxCode = new System.Windows.Forms.ComboBox();
			this.pictureBoxUPCCode = new System.Windows.Forms.PictureBox();
			this.pictureBoxCode128 = new System.Windows.Forms.PictureBox();
			this.pictureBoxQRCode = new System.Windows.Forms.PictureBox();
			this.pictureBoxDataMatrix = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(24, 16);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(192, 23);
			this.label.TabIndex = 1;			

			this.comboBoxCode.Items.AddRange(new object[] {
															  "Data Matrix",
															  "QR Code",
															  "Code 128",
															  "UPC Code"});
			this.comboBoxCode.Location = new System.Drawing.Point(48, 56);
			this.comboBoxCode.Name = "comboBoxCode";
			this.comboBoxCode.Size = new System.Drawing.Size(144, 21);
			this.comboBoxCode.TabIndex = 2;
			this.comboBoxCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxCode_SelectedIndexChanged);
			// 
			// pictureBoxUPCCode
			// 
			this.pictureBoxUPCCode.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUPCCode.Image")));
			this.pictureBoxUPCCode.Location = new System.Drawing.Point(232, 16);
			this.pictureBoxUPCCode.Name = "pictureBoxUPCCode";
			this.pictureBoxUPCCode.Size = new System.Drawing.Size(208, 96);
			this.pictureBoxUPCCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxUPCCode.TabIndex = 11;
			this.pictureBoxUPCCode.TabStop = false;
			// 
			// pictureBoxCode128
			// 
			this.pictureBoxCode128.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCode128.Image")));
			this.pictureBoxCode128.Location = new System.Drawing.Point(232, 16);
			this.pictureBoxCode128.Name = "pictureBoxCode128";
			this.pictureBoxCode128.Size = new System.Drawing.Size(208, 96);
			this.pictureBoxCode128.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxCode128.TabIndex = 10;
			this.pictureBoxCode128.TabStop = false;
			// 
			// pictureBoxQRCode
			// 
			this.pictureBoxQRCode.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxQRCode.Image")));
			this.pictureBoxQRCode.Location = new System.Drawing.Point(232, 16);
			this.pictureBoxQRCode.Name = "pictureBoxQRCode";
			this.pictureBoxQRCode.Size = new System.Drawing.Size(96, 96);
			this.pictureBoxQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxQRCode.TabIndex = 9;
			this.pictureBoxQRCode.TabStop = false;
			// 
			// pictureBoxDataMatrix
			// 
			this.pictureBoxDataMatrix.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDataMatrix.Image")));
			this.pictureBoxDataMatrix.Location = new System.Drawing.Point(232, 16);
			this.pictureBoxDataMatrix.Name = "pictureBoxDataMatrix";
			this.pictureBoxDataMatrix.Size = new System.Drawing.Size(96, 96);
			this.pictureBoxDataMatrix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDataMatrix.TabIndex = 8;
			this.pictureBoxDataMatrix.TabStop = false;
			// 
			// SymbologyChooser
			// 
			this.Controls.Add(this.pictureBoxUPCCode);
			this.Controls.Add(this.pictureBoxQRCode);
			this.Controls.Add(this.pictureBoxDataMatrix);
			this.Controls.Add(this.pictureBoxCode128);
			this.Controls.Add(this.comboBoxCode);
			this.Controls.Add(this.label);
			this.Name = "SymbologyChooser";
			this.Size = new System.Drawing.Size(456, 136);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		#endregion
		#region Event Handling
		private void comboBoxCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// If the text matches none of the four, mSelectedCode keeps its previous value and all
			// pictures are hidden.
			if (comboBoxCode.Text.Equals(dataMatrixText))
			{
				mSelectedCode = CodeType.DataMatrx;
			}
			else if (comboBoxCode.Text.Equals(qrCodeText))
			{
				mSelectedCode = CodeType.QRCode;
			}
			else if (comboBoxCode.Text.Equals(code128Text))
			{
				mSelectedCode =  CodeType.Code128;
			}
			else if (comboBoxCode.Text.Equals(upcText))
			{
				mSelectedCode =  CodeType.UPCCode;
			}
			
			// Update the pictures
			this.pictureBoxDataMatrix.Visible = comboBoxCode.Text.Equals(dataMatrixText);
			this.pictureBoxQRCode.Visible		= comboBoxCode.Text.Equals(qrCodeText);
			this.pictureBoxCode128.Visible	= comboBoxCode.Text.Equals(code128Text);
			this.pictureBoxUPCCode.Visible	= comboBoxCode.Text.Equals(upcText);

			if (SymbologyChanged != null)
				SymbologyChanged(this, e);
		}

		#endregion

		#region Property-Access
		
		public string LabelText
		{
			get
			{
				return this.label.Text;
			}
			set
			{
				this.label.Text = value;
			}
		}

		#endregion

	}


}
