/*
 * Sends typed commands to the reader through the manager and keeps a read-only log of each command
 * with its answer or error message. Enter fires Send through AcceptButton, and Escape closes the
 * dialog through CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// Developer dialog: sends a typed command to the reader and lists each command with the
	/// reader's answer (or the error that came instead).
	/// </summary>
	public class TransmitCommandDialog : System.Windows.Forms.Form
	{
		private ManagerBase mManager;
		private System.Windows.Forms.TextBox textBoxCommand;
		private System.Windows.Forms.Button buttonSend;
		private System.Windows.Forms.TextBox textBoxAnswers;
		private System.Windows.Forms.Button buttonClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the dialog for the reader the manager talks to.
		/// </summary>
		public TransmitCommandDialog(ManagerBase manager)
		{
			mManager = manager;
			InitializeComponent();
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
			this.textBoxCommand = new System.Windows.Forms.TextBox();
			this.buttonSend = new System.Windows.Forms.Button();
			this.textBoxAnswers = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxCommand
			// 
			this.textBoxCommand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxCommand.Location = new System.Drawing.Point(12, 12);
			this.textBoxCommand.Name = "textBoxCommand";
			this.textBoxCommand.Size = new System.Drawing.Size(328, 20);
			this.textBoxCommand.TabIndex = 0;
			// 
			// buttonSend
			// 
			this.buttonSend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonSend.Location = new System.Drawing.Point(348, 10);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(75, 23);
			this.buttonSend.TabIndex = 1;
			this.buttonSend.Text = "Send";
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// textBoxAnswers
			// 
			this.textBoxAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAnswers.Location = new System.Drawing.Point(12, 44);
			this.textBoxAnswers.Multiline = true;
			this.textBoxAnswers.Name = "textBoxAnswers";
			this.textBoxAnswers.ReadOnly = true;
			this.textBoxAnswers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxAnswers.Size = new System.Drawing.Size(411, 200);
			this.textBoxAnswers.TabIndex = 2;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(348, 252);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			// 
			// TransmitCommandDialog
			// 
			this.AcceptButton = this.buttonSend;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(435, 287);
			this.Controls.Add(this.textBoxCommand);
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.textBoxAnswers);
			this.Controls.Add(this.buttonClose);
			this.MinimizeBox = false;
			this.Name = "TransmitCommandDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Transmit Command";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sends the command and appends it with the answer, or with the error message when the
		/// reader refuses it or cannot be reached.
		/// </summary>
		private void buttonSend_Click(object sender, System.EventArgs e)
		{
			string command = textBoxCommand.Text;
			// An empty command sends nothing and leaves the log unchanged.
			if (command.Length == 0)
			{
				return;
			}
			string answer;
			try
			{
				answer = mManager.TransmitCommand(command);
			}
			catch (Exception ex)
			{
				// Any failure is logged as its message, so the dialog stays usable.
				answer = ex.Message;
			}
			// Line ends become CRLF so the multiline box breaks lines: "a\nb" becomes "a\r\nb";
			// turning CRLF into LF first keeps "\r\n" from becoming "\r\r\n".
			textBoxAnswers.AppendText("> " + command + "\r\n" + answer.Replace("\r\n", "\n").Replace("\n", "\r\n") + "\r\n");
			// Selecting the command lets the next one typed replace it.
			textBoxCommand.SelectAll();
			textBoxCommand.Focus();
		}
	}
}
