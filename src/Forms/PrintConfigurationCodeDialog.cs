/*
 * Displays a configuration code image and prints it on one page. The caller sets Image and
 * Manager, may call SetText for translated captions, and shows the dialog. Print opens the printer
 * dialog; the page handler then writes the reader's name and serial number from the main setup and
 * draws the image below them, scaled down to fit if needed. Errors while printing are shown in a
 * message box instead of being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// Shows the configuration code the reader made of its settings and prints it: the printer
	/// dialog picks the printer, then one page holds the reader's name and serial number and the
	/// code, one image pixel per 1/100 inch (smaller if the page is too small).
	/// </summary>
	public class PrintConfigurationCodeDialog : System.Windows.Forms.Form
	{
		private ManagerBase mManager;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonClose;
		private System.Drawing.Printing.PrintDocument printDocument;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the dialog without a code.
		/// </summary>
		public PrintConfigurationCodeDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The configuration code image.
		/// </summary>
		public Image Image
		{
			get { return pictureBox.Image; }
			set { pictureBox.Image = value; }
		}

		/// <summary>
		/// The manager of the reader the code comes from (its name goes on the page).
		/// </summary>
		public ManagerBase Manager
		{
			get { return mManager; }
			set { mManager = value; }
		}

		/// <summary>
		/// Sets the texts in the current language.
		/// </summary>
		public void SetText()
		{
			string caption = UIResources.GetString("MenuButtonItemPrintConfigurationCode");
			if (caption != null)
			{
				// Menu captions carry an accelerator '&' and a trailing "..."; both are removed,
				// so "&Print..." becomes "Print". A null resource keeps the designer text.
				Text = caption.Replace("&", "").Replace("...", "").Trim();
			}
			string close = UIResources.GetString("ProgressDialogCancelButtonCloseText");
			if (close != null)
			{
				buttonClose.Text = close;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.components.Add(this.printDocument);
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.Color.White;
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonPrint);
			this.panelButtons.Controls.Add(this.buttonClose);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(320, 40);
			this.panelButtons.TabIndex = 1;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonPrint.Location = new System.Drawing.Point(152, 8);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(75, 23);
			this.buttonPrint.TabIndex = 0;
			this.buttonPrint.Text = "Print...";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(235, 8);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// PrintConfigurationCodeDialog
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(320, 360);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.panelButtons);
			this.MinimizeBox = false;
			this.Name = "PrintConfigurationCodeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Configuration Code";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// "Name, serial number" of the connected reader, or "" when not known.
		/// </summary>
		private string GetDeviceText()
		{
			// Without a loaded main setup there are no parameters to read, so the page gets no
			// header line.
			if (mManager == null || mManager.SetupContainer == null || mManager.SetupContainer.MainSetup == null)
			{
				return "";
			}
			string text = "";
			foreach (string pathId in new string[] { "/Info/Device", "/Info/Serial number" })
			{
				ContentParameter param = mManager.SetupContainer.MainSetup.ContentDataObjects[pathId];
				if (param != null && param.ValueString.Length > 0)
				{
					// Empty values are skipped and the separator goes only between found values: a
					// device "X" with an empty serial number gives "X", not "X, ".
					text += (text.Length > 0 ? ", " : "") + param.ValueString;
				}
			}
			return text;
		}

		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			// Nothing to print without an image; the page handler relies on Image being non-null.
			if (Image == null)
			{
				return;
			}
			try
			{
				using (PrintDialog printDialog = new PrintDialog())
				{
					printDialog.Document = printDocument;
					if (printDialog.ShowDialog(this) == DialogResult.OK)
					{
						// Print raises PrintPage for the page, using the printer chosen in the
						// dialog.
						printDocument.Print();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle margins = e.MarginBounds;
			float top = margins.Top;
			string deviceText = GetDeviceText();
			if (deviceText.Length > 0)
			{
				e.Graphics.DrawString(deviceText, Font, Brushes.Black, margins.Left, top);
				// Two line heights leave a blank line between the header and the code.
				top += Font.GetHeight(e.Graphics) * 2;
			}
			Image image = Image;
			// Page units are hundredths of an inch, so at scale 1 each pixel takes 1/100 inch; the
			// scale only shrinks, never enlarges. For example, a 600 px wide image in a
			// 650-unit-wide margin area prints at full size, while a 1300 px wide image gets scale
			// 0.5.
			float scale = Math.Min(1f, Math.Min(margins.Width / (float)image.Width, (margins.Bottom - top) / image.Height));
			// Nearest-neighbor keeps the edges of the code's modules sharp instead of blurring
			// them when scaled.
			e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			e.Graphics.DrawImage(image, margins.Left, top, image.Width * scale, image.Height * scale);
			// The whole code always fits on this single page.
			e.HasMorePages = false;
		}
	}
}
