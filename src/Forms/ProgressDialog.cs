using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI
{
	/// <summary>
	/// Shows the progress of a transfer to or from the reader (file name, bar, percentage) and,
	/// once it is done, the messages the reader sends. The owner chooses which labels are
	/// visible. The button raises Cancelled; the owner then cancels its worker and hides the
	/// dialog.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelFilename;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.Label labelMessages;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised when the user presses the button (Cancel, or Close/OK once the task is done).
		/// </summary>
		public event EventHandler Cancelled;

		/// <summary>
		/// Creates the dialog at 0 %, with the file name hidden.
		/// </summary>
		public ProgressDialog()
		{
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
			this.labelFilename = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.labelPercent = new System.Windows.Forms.Label();
			this.labelMessages = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelFilename
			// 
			this.labelFilename.Location = new System.Drawing.Point(12, 12);
			this.labelFilename.Name = "labelFilename";
			this.labelFilename.Size = new System.Drawing.Size(360, 32);
			this.labelFilename.TabIndex = 0;
			this.labelFilename.Visible = false;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 48);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(300, 20);
			this.progressBar.TabIndex = 1;
			// 
			// labelPercent
			// 
			this.labelPercent.Location = new System.Drawing.Point(318, 50);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(54, 16);
			this.labelPercent.TabIndex = 2;
			this.labelPercent.Text = "0 %";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelMessages
			// 
			this.labelMessages.Location = new System.Drawing.Point(12, 76);
			this.labelMessages.Name = "labelMessages";
			this.labelMessages.Size = new System.Drawing.Size(360, 112);
			this.labelMessages.TabIndex = 3;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(148, 196);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// ProgressDialog
			// 
			this.ClientSize = new System.Drawing.Size(384, 230);
			this.ControlBox = false;
			this.Controls.Add(this.labelFilename);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.labelMessages);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The button that raises Cancelled.
		/// </summary>
		public Button ButtonCancel
		{
			get { return buttonCancel; }
		}

		/// <summary>
		/// The lines of messages shown after the transfer.
		/// </summary>
		public Label LabelMessages
		{
			get { return labelMessages; }
		}

		/// <summary>
		/// The percentage beside the bar.
		/// </summary>
		public Label LabelPercent
		{
			get { return labelPercent; }
		}

		/// <summary>
		/// The name of the file being transferred (hidden until the owner shows it).
		/// </summary>
		public Label LabelFilename
		{
			get { return labelFilename; }
		}

		/// <summary>
		/// Lower end of the progress range.
		/// </summary>
		public int Minimum
		{
			get { return progressBar.Minimum; }
			set
			{
				progressBar.Minimum = value;
				UpdatePercent();
			}
		}

		/// <summary>
		/// Upper end of the progress range.
		/// </summary>
		public int Maximum
		{
			get { return progressBar.Maximum; }
			set
			{
				progressBar.Maximum = value;
				UpdatePercent();
			}
		}

		/// <summary>
		/// The progress; a value outside Minimum..Maximum is shown at the nearer end.
		/// </summary>
		public int Value
		{
			get { return progressBar.Value; }
			set
			{
				progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
				UpdatePercent();
			}
		}

		private void UpdatePercent()
		{
			int range = progressBar.Maximum - progressBar.Minimum;
			int percent = (range > 0) ? (int)((long)(progressBar.Value - progressBar.Minimum) * 100 / range) : 0;
			labelPercent.Text = percent + " %";
		}

		/// <summary>
		/// The owner ends the modal dialog by hiding it. Mono's Windows Forms enables the forms that
		/// ShowDialog disabled only when the dialog closes, so hiding a modal dialog closes it too.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			if (!value && Modal && !mClosingModal)
			{
				mClosingModal = true;
				Close();
				mClosingModal = false;
			}
			base.SetVisibleCore(value);
		}

		private bool mClosingModal;

		/// <summary>
		/// Raises Cancelled; with nobody listening the dialog just closes.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (Cancelled != null)
			{
				Cancelled(this, e);
			}
			else
			{
				Hide();
			}
		}
	}
}
