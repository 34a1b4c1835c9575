/*
 * A dialog with OK and Cancel buttons for entering a sub-string range, with an example caption
 * "1,4-" meaning the first character plus characters 4 to the end. The caller puts the current
 * range in through SubStringText, shows the form, and reads the edited text back the same way.
 * Each edit passes through the TextChanged handler. That handler strips every character other than
 * digits, commas, semicolons and hyphens, and shrinks each doubled separator to one. When the form
 * is activated, the focus moves to the text box. SetLanguage swaps the designer captions for
 * localized resource strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for FormSubString.
	/// </summary>
	public class FormSubString : FormOkCancel
	{
		#region private member variables
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelContents;
		private System.Windows.Forms.TextBox textBoxSubString;
		private System.Windows.Forms.Label labelSubString;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		#region Constructors.
		//----------------------------------------------------------------------
		// Constructors.
		//----------------------------------------------------------------------
		public FormSubString()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion


		#region Public functions.
		//----------------------------------------------------------------------
		// Public functions.
		//----------------------------------------------------------------------
		/// <summary>
		/// Set the necessary language strings.
		/// </summary>
		public void SetLanguage() 
		{
			// Text here is the window caption, so the title and both labels follow the current
			// language.
			Text = UIResources.GetString("btnSubStringRange");
			labelSubString.Text = UIResources.GetString("lblSubStringRange");
			label1.Text = UIResources.GetString("lblSubStringExample");
		}
		#endregion

		
		#region Dispose
		//----------------------------------------------------------------------
		// Dispose
		//----------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true are managed components released; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelContents = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.labelSubString = new System.Windows.Forms.Label();
			this.textBoxSubString = new System.Windows.Forms.TextBox();
			this.panelBack.SuspendLayout();
			this.panelContents.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelContents);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(296, 119);
			this.panelBack.TabIndex = 0;
			// 
			// panelContents
			// 
			this.panelContents.Controls.Add(this.label1);
			this.panelContents.Controls.Add(this.labelSubString);
			this.panelContents.Controls.Add(this.textBoxSubString);
			this.panelContents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContents.Location = new System.Drawing.Point(0, 0);
			this.panelContents.Name = "panelContents";
			this.panelContents.Size = new System.Drawing.Size(296, 119);
			this.panelContents.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 40);
			this.label1.TabIndex = 2;
			this.label1.Text = "e.g. 1,4- for first character and characters 4 to end";
			// 
			// labelSubString
			// 
			this.labelSubString.Location = new System.Drawing.Point(24, 24);
			this.labelSubString.Name = "labelSubString";
			this.labelSubString.Size = new System.Drawing.Size(248, 16);
			this.labelSubString.TabIndex = 1;
			this.labelSubString.Text = "Sub-string range:";
			// 
			// textBoxSubString
			// 
			this.textBoxSubString.Location = new System.Drawing.Point(24, 42);
			this.textBoxSubString.Name = "textBoxSubString";
			this.textBoxSubString.Size = new System.Drawing.Size(248, 20);
			this.textBoxSubString.TabIndex = 0;
			this.textBoxSubString.Text = "";
			this.textBoxSubString.TextChanged += new System.EventHandler(this.textBoxSubString_TextChanged);
			// 
			// FormSubString
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 159);
			this.Controls.Add(this.panelBack);
			this.Name = "FormSubString";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set sub-string range";
			this.Activated += new System.EventHandler(this.FormSubString_Activated);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelContents.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void textBoxSubString_TextChanged(object sender, EventArgs e)
		{
			// Setting Text puts the caret at the start: it is put back after the characters kept.
			int caret = textBoxSubString.SelectionStart;
			// The length before filtering is kept so the number of removed characters can be
			// worked out afterwards.
			int length = textBoxSubString.Text.Length;
			// The filtering runs first, so the doubled-separator passes below see only allowed
			// characters.
			textBoxSubString.Text = Regex.Replace(textBoxSubString.Text, "[^0-9,;-]", "");
			textBoxSubString.Text = Regex.Replace(textBoxSubString.Text, ",,", ",");
			textBoxSubString.Text = Regex.Replace(textBoxSubString.Text, ";;", ";");
			textBoxSubString.Text = Regex.Replace(textBoxSubString.Text, "--", "-");
			// The caret moves back by as many characters as were removed. For example, with "1a,4"
			// and the caret after 'a', caret is 2 and length is 4; the result is "1,4" of length
			// 3, so the caret goes to 2 - 1 = 1, right after "1".
			textBoxSubString.SelectionStart = Math.Max(0, caret - (length - textBoxSubString.Text.Length));
		}

		//------------------------------------------------------------------
		// Put the input focus on the range text box.
		//------------------------------------------------------------------
		private void FormSubString_Activated(object sender, EventArgs e)
		{
			textBoxSubString.Focus();
		}

		/// <summary>
		/// The range text goes in and out unchanged; values set here also pass through the
		/// TextChanged filter.
		/// </summary>
		public string SubStringText 
		{
			get 
			{
				return textBoxSubString.Text;
			}
			set 
			{
				textBoxSubString.Text = value;
			}
		}
	}
}
