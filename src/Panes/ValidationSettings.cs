/*
 * Binds the data-validation settings of one symbology to a panel of WinForms controls and keeps
 * both sides in step. Init builds a settings path for each setting from the symbology name and
 * looks each one up in the setup tree. It hides the controls of any setting it does not find,
 * loads the values it does find into the controls, and subscribes to their ValueChanged events;
 * control events write edits back into the same parameter objects. The manager evaluates each
 * parameter's Show and State expressions to set each control's Visible and Enabled, and the pane
 * re-evaluates them whenever a parameter they read changes. UnInit removes those subscriptions and
 * needs the manager and parameter list that Init stored; SetLanguage relabels the controls and
 * refills the drop-downs from the parameters Init found.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// User control holding the validation-mode radio buttons (None, DoD, ISO, match string,
	/// pattern), their detail fields and the failure-action group. All five radio buttons sit
	/// directly in groupBoxType, so checking one, by click or in code, unchecks the others and
	/// fires their CheckedChanged handlers.
	/// </summary>
	public class ValidationSettings : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Only builds the controls; they show designer placeholder text and empty drop-downs until
		/// Init and SetLanguage run.
		/// </summary>
		public ValidationSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reapplies localized captions and rebuilds the four drop-downs from their enumeration
		/// parameters. A drop-down whose parameter Init did not find is left as it is, so calling
		/// this before Init only changes the captions.
		/// </summary>
		public void SetLanguage()
		{
			// static strings
			this.radioButtonNone.Text = UIResources.GetString("rbNoValidation");
			this.radioButtonPattern.Text = UIResources.GetString("rbValidateOnMatchPattern");
			this.radioButtonDod.Text = UIResources.GetString("rbDoDUID");
			this.groupBoxFailureAction.Text = UIResources.GetString("gbActionOnValidationFailure");
			this.labelPattern.Text = UIResources.GetString("lblPattern");
			// Both construct labels use one resource key, so they always show the same caption.
			this.labelConstructDoD.Text = UIResources.GetString("lblConstruct");
			this.checkBoxExpectedDodEid.Text = UIResources.GetString("cbCheckEid");
			this.checkBoxExpectedDodPn.Text = UIResources.GetString("cbCheckPn");
			this.radioButtonIso.Text = UIResources.GetString("rbIso");
			this.labelConstructIso.Text = UIResources.GetString("lblConstruct");
			this.checkBoxAppendCRLF.Text = UIResources.GetString("cbAppendCrlf");
			this.groupBoxMSV.Text = UIResources.GetString("gbMatchStringValidation");
			this.labelMSVMatchString.Text = UIResources.GetString("lblMSVMatchString");
			this.groupBoxIncrementDecrement.Text = UIResources.GetString("gbMSVIncrementDecrement");
			this.labelMSVStartPosition.Text = UIResources.GetString("lblMSVStartPosition");
			this.labelMSVLength.Text = UIResources.GetString("lblMSVLength");
			this.labelMSVStepSize.Text = UIResources.GetString("lblMSVStepSize");
			this.labelMSVWarning.Text = UIResources.GetString("labelMSVWarning");
			this.checkBoxUpdateOnNoRead.Text = UIResources.GetString("cbMSVUpdateOnNoRead");
			this.checkBoxUpdateOnValidationFailure.Text = UIResources.GetString("cbMSVUpdateOnValidationFailure");

			// comboboxes
			int i;
			// Scratch variables shared by all four drop-down blocks below.
			System.Text.RegularExpressions.Regex regex;
			System.Text.RegularExpressions.MatchCollection matchcollection;
			string str;
			string str1;


			// Items are cleared before refilling, so repeated calls do not duplicate entries.
			if(isoTypeParameter != null)
			{
				comboBoxIso.Items.Clear();
				string[] itemList = (string[])isoTypeParameter.Items.ToArray(typeof(string));

				// The pattern matches each run of letters and digits, and also an empty match at
				// each other position, so joining all matches strips spaces and punctuation. For
				// an item "Send No-Read" the matches are "Send", "", "No", "", "Read", "" and the
				// key becomes "SendNoRead".
				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					// The stripped text is the resource key; when no translation exists the raw
					// item text is shown, so the list keeps exactly one entry per item and
					// positions match the parameter's values.
					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxIso.Items.Add(str1);
				}
				// The parameter's Value is an index into Items. Changing the selection here runs
				// comboBoxIso_SelectedIndexChanged, which writes the same index back to the
				// parameter.
				comboBoxIso.SelectedIndex = isoTypeParameter.Value;
			}

			// Same localized rebuild as above, for the DoD UID type list.
			if(dodUidTypeParameter != null)
			{
				comboBoxDod.Items.Clear();
				string[] itemList = (string[])dodUidTypeParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxDod.Items.Add(str1);
				}
				comboBoxDod.SelectedIndex = dodUidTypeParameter.Value;
			}

			// Same rebuild, for the failure-action list.
			if(failureActionParameter != null)
			{
				comboBoxFailureAction.Items.Clear();
				string[] itemList = (string[])failureActionParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxFailureAction.Items.Add(str1);
				}
				comboBoxFailureAction.SelectedIndex = failureActionParameter.Value;
			}

			// Same rebuild, for the match-string length list; the length parameter stores the
			// selected position, not the item text.
			if(msvLengthParameter != null)
			{
				comboBoxMSVLength.Items.Clear();
				string[] itemList = (string[])msvLengthParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxMSVLength.Items.Add(str1);
				}
				comboBoxMSVLength.SelectedIndex = msvLengthParameter.Value;
			}
		}

		/// <summary>
		/// True only after Init has found the Check EID parameter; false before Init and for setups
		/// without that entry.
		/// </summary>
		public bool Active
		{
			get {return checkEidParameter != null;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Cuts the selection of every text box that has one, not only the focused box. Each Cut
		/// replaces the clipboard, so when several boxes hold a selection, the text of the last one
		/// in this order ends up there. The shortened text reaches its parameter only on Return or
		/// when the box loses focus.
		/// </summary>
		public void Cut()
		{
			// A hidden pane ignores the command, so only the visible pane's boxes react.
			if(!this.Visible)
				return;

			if(this.textBoxExpectedDodEid.SelectionLength > 0)
				this.textBoxExpectedDodEid.Cut();
			if(this.textBoxExpectedDodPn.SelectionLength > 0)
				this.textBoxExpectedDodPn.Cut();
			if(this.textBoxPattern.SelectionLength > 0)
				this.textBoxPattern.Cut();
			if(this.textBoxMSVMatchString.SelectionLength > 0)
				this.textBoxMSVMatchString.Cut();
			if(this.textBoxMSVStartPosition.SelectionLength > 0)
				this.textBoxMSVStartPosition.Cut();
		}

		/// <summary>
		/// Copies from each text box that has a selection, in the same order as Cut; the clipboard
		/// keeps the text of the last box copied.
		/// </summary>
		public void Copy()
		{
			if(!this.Visible)
				return;

			if(this.textBoxExpectedDodEid.SelectionLength > 0)
				this.textBoxExpectedDodEid.Copy();
			if(this.textBoxExpectedDodPn.SelectionLength > 0)
				this.textBoxExpectedDodPn.Copy();
			if(this.textBoxPattern.SelectionLength > 0)
				this.textBoxPattern.Copy();
			if(this.textBoxMSVMatchString.SelectionLength > 0)
				this.textBoxMSVMatchString.Copy();
			if(this.textBoxMSVStartPosition.SelectionLength > 0)
				this.textBoxMSVStartPosition.Copy();
		}

		/// <summary>
		/// Pastes only into the focused text box, and only when the clipboard holds text. As with
		/// Cut, the pasted text reaches the parameter on Return or when focus leaves the box.
		/// </summary>
		public void Paste()
		{
			if(!this.Visible)
				return;

			if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				if(this.textBoxExpectedDodEid.Focused)
					textBoxExpectedDodEid.Paste();
				if(this.textBoxExpectedDodPn.Focused)
					textBoxExpectedDodPn.Paste();
				if(this.textBoxPattern.Focused)
					textBoxPattern.Paste();
				if(this.textBoxMSVMatchString.Focused)
					textBoxMSVMatchString.Paste();
				if(this.textBoxMSVStartPosition.Focused)
					textBoxMSVStartPosition.Paste();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ValidationSettings));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelType = new System.Windows.Forms.Panel();
			this.groupBoxType = new System.Windows.Forms.GroupBox();
			this.comboBoxIso = new System.Windows.Forms.ComboBox();
			this.labelConstructIso = new System.Windows.Forms.Label();
			this.textBoxExpectedDodPn = new System.Windows.Forms.TextBox();
			this.textBoxExpectedDodEid = new System.Windows.Forms.TextBox();
			this.checkBoxExpectedDodPn = new System.Windows.Forms.CheckBox();
			this.checkBoxExpectedDodEid = new System.Windows.Forms.CheckBox();
			this.labelConstructDoD = new System.Windows.Forms.Label();
			this.labelPattern = new System.Windows.Forms.Label();
			this.comboBoxDod = new System.Windows.Forms.ComboBox();
			this.radioButtonDod = new System.Windows.Forms.RadioButton();
			this.textBoxPattern = new System.Windows.Forms.TextBox();
			this.radioButtonPattern = new System.Windows.Forms.RadioButton();
			this.radioButtonIso = new System.Windows.Forms.RadioButton();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.panelFailureAction = new System.Windows.Forms.Panel();
			this.groupBoxFailureAction = new System.Windows.Forms.GroupBox();
			this.checkBoxAppendCRLF = new System.Windows.Forms.CheckBox();
			this.comboBoxFailureAction = new System.Windows.Forms.ComboBox();
			this.panelMSV = new System.Windows.Forms.Panel();
			this.groupBoxMSV = new System.Windows.Forms.GroupBox();
			this.radioButtonMSV = new System.Windows.Forms.RadioButton();
			this.labelMSVMatchString = new System.Windows.Forms.Label();
			this.textBoxMSVMatchString = new System.Windows.Forms.TextBox();
			this.panelIncrementDecrement = new System.Windows.Forms.Panel();
			this.groupBoxIncrementDecrement = new System.Windows.Forms.GroupBox();
			this.checkBoxIncrementDecrement = new System.Windows.Forms.CheckBox();
			this.labelMSVStartPosition = new System.Windows.Forms.Label();
			this.labelMSVStepSize = new System.Windows.Forms.Label();
			this.labelMSVLength = new System.Windows.Forms.Label();
			this.textBoxMSVStartPosition = new System.Windows.Forms.TextBox();
			this.comboBoxMSVLength = new System.Windows.Forms.ComboBox();
			this.numericUpDownStepSize = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMSVWarning = new System.Windows.Forms.PictureBox();
			this.labelMSVWarning = new System.Windows.Forms.Label();
			this.checkBoxUpdateOnNoRead = new System.Windows.Forms.CheckBox();
			this.checkBoxUpdateOnValidationFailure = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.panelType.SuspendLayout();
			this.groupBoxType.SuspendLayout();
			this.panelFailureAction.SuspendLayout();
			this.groupBoxFailureAction.SuspendLayout();
			this.panelMSV.SuspendLayout();
			this.groupBoxMSV.SuspendLayout();
			this.panelIncrementDecrement.SuspendLayout();
			this.groupBoxIncrementDecrement.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepSize)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			//
			this.panelBack.Controls.Add(this.panelType);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0,0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(424, 552);
			this.panelBack.TabIndex = 0;
			// 
			// panelType
			//
			this.panelType.Controls.Add(this.groupBoxType);
			this.panelType.Location = new System.Drawing.Point(8, 0);
			this.panelType.Name = "panelType";
			this.panelType.Size = new System.Drawing.Size(408, 544);
			this.panelType.TabIndex = 1;
			// 
			// groupBoxType
			//
			this.groupBoxType.Controls.Add(this.radioButtonMSV);
			this.groupBoxType.Controls.Add(this.panelMSV);
			this.groupBoxType.Controls.Add(this.comboBoxIso);
			this.groupBoxType.Controls.Add(this.labelConstructIso);
			this.groupBoxType.Controls.Add(this.textBoxExpectedDodPn);
			this.groupBoxType.Controls.Add(this.textBoxExpectedDodEid);
			this.groupBoxType.Controls.Add(this.checkBoxExpectedDodPn);
			this.groupBoxType.Controls.Add(this.checkBoxExpectedDodEid);
			this.groupBoxType.Controls.Add(this.labelConstructDoD);
			this.groupBoxType.Controls.Add(this.labelPattern);
			this.groupBoxType.Controls.Add(this.comboBoxDod);
			this.groupBoxType.Controls.Add(this.radioButtonDod);
			this.groupBoxType.Controls.Add(this.textBoxPattern);
			this.groupBoxType.Controls.Add(this.radioButtonPattern);
			this.groupBoxType.Controls.Add(this.radioButtonIso);
			this.groupBoxType.Controls.Add(this.radioButtonNone);
			this.groupBoxType.Controls.Add(this.panelFailureAction);
			this.groupBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxType.Location = new System.Drawing.Point(0,0);
			this.groupBoxType.Name = "groupBoxType";
			this.groupBoxType.Size = new System.Drawing.Size(408, 544);
			this.groupBoxType.TabIndex = 0;
			this.groupBoxType.TabStop = false;
			// 
			// comboBoxIso
			//
			this.comboBoxIso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIso.Location = new System.Drawing.Point(112, 176);
			this.comboBoxIso.Name = "comboBoxIso";
			this.comboBoxIso.Size = new System.Drawing.Size(152, 21);
			this.comboBoxIso.TabIndex = 16;
			this.comboBoxIso.SelectedIndexChanged += new System.EventHandler(this.comboBoxIso_SelectedIndexChanged);
			// 
			// labelConstructIso
			//
			this.labelConstructIso.Location = new System.Drawing.Point(40, 173);
			this.labelConstructIso.Name = "labelConstructIso";
			this.labelConstructIso.Size = new System.Drawing.Size(72, 23);
			this.labelConstructIso.TabIndex = 15;
			this.labelConstructIso.Text = "label1";
			// 
			// textBoxExpectedDodPn
			//
			this.textBoxExpectedDodPn.Location = new System.Drawing.Point(168, 128);
			this.textBoxExpectedDodPn.Name = "textBoxExpectedDodPn";
			this.textBoxExpectedDodPn.Size = new System.Drawing.Size(208, 20);
			this.textBoxExpectedDodPn.TabIndex = 14;
			this.textBoxExpectedDodPn.Text = "";
			this.textBoxExpectedDodPn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExpectedDodPn_KeyDown);
			this.textBoxExpectedDodPn.Leave += new System.EventHandler(this.textBoxExpectedDodPn_Leave);
			// 
			// textBoxExpectedDodEid
			//
			this.textBoxExpectedDodEid.Location = new System.Drawing.Point(168, 104);
			this.textBoxExpectedDodEid.Name = "textBoxExpectedDodEid";
			this.textBoxExpectedDodEid.Size = new System.Drawing.Size(208, 20);
			this.textBoxExpectedDodEid.TabIndex = 13;
			this.textBoxExpectedDodEid.Text = "";
			this.textBoxExpectedDodEid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExpectedDodEid_KeyDown);
			this.textBoxExpectedDodEid.Leave += new System.EventHandler(this.textBoxExpectedDodEid_Leave);
			// 
			// checkBoxExpectedDodPn
			//
			this.checkBoxExpectedDodPn.Location = new System.Drawing.Point(48, 128);
			this.checkBoxExpectedDodPn.Name = "checkBoxExpectedDodPn";
			this.checkBoxExpectedDodPn.Size = new System.Drawing.Size(120, 24);
			this.checkBoxExpectedDodPn.TabIndex = 12;
			this.checkBoxExpectedDodPn.Text = "Expected PN";
			this.checkBoxExpectedDodPn.CheckedChanged += new System.EventHandler(this.checkBoxExpectedDodPn_CheckedChanged);
			// 
			// checkBoxExpectedDodEid
			//
			this.checkBoxExpectedDodEid.Location = new System.Drawing.Point(48, 104);
			this.checkBoxExpectedDodEid.Name = "checkBoxExpectedDodEid";
			this.checkBoxExpectedDodEid.Size = new System.Drawing.Size(120, 24);
			this.checkBoxExpectedDodEid.TabIndex = 11;
			this.checkBoxExpectedDodEid.Text = "Expected EID";
			this.checkBoxExpectedDodEid.CheckedChanged += new System.EventHandler(this.checkBoxExpectedDodEid_CheckedChanged);
			// 
			// labelConstructDoD
			//
			this.labelConstructDoD.Location = new System.Drawing.Point(40, 72);
			this.labelConstructDoD.Name = "labelConstructDoD";
			this.labelConstructDoD.Size = new System.Drawing.Size(72, 23);
			this.labelConstructDoD.TabIndex = 10;
			this.labelConstructDoD.Text = "labelConstructDoD";
			// 
			// labelPattern
			//
			this.labelPattern.Location = new System.Drawing.Point(40, 408);
			this.labelPattern.Name = "labelPattern";
			this.labelPattern.Size = new System.Drawing.Size(72, 23);
			this.labelPattern.TabIndex = 9;
			this.labelPattern.Text = "labelPattern";
			// 
			// comboBoxDod
			//
			this.comboBoxDod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDod.Location = new System.Drawing.Point(112, 72);
			this.comboBoxDod.Name = "comboBoxDod";
			this.comboBoxDod.Size = new System.Drawing.Size(152, 21);
			this.comboBoxDod.TabIndex = 8;
			this.comboBoxDod.SelectedIndexChanged += new System.EventHandler(this.comboBoxDod_SelectedIndexChanged);
			// 
			// radioButtonDod
			//
			this.radioButtonDod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDod.Location = new System.Drawing.Point(24, 48);
			this.radioButtonDod.Name = "radioButtonDod";
			this.radioButtonDod.Size = new System.Drawing.Size(352, 24);
			this.radioButtonDod.TabIndex = 7;
			this.radioButtonDod.Text = "DoD UID:";
			this.radioButtonDod.CheckedChanged += new System.EventHandler(this.radioButtonDod_CheckedChanged);
			// 
			// textBoxPattern
			//
			this.textBoxPattern.Location = new System.Drawing.Point(112, 408);
			this.textBoxPattern.Name = "textBoxPattern";
			this.textBoxPattern.Size = new System.Drawing.Size(264, 20);
			this.textBoxPattern.TabIndex = 6;
			this.textBoxPattern.Text = "";
			this.textBoxPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPattern_KeyDown);
			this.textBoxPattern.Leave += new System.EventHandler(this.textBoxPattern_Leave);
			// 
			// radioButtonPattern
			//
			this.radioButtonPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPattern.Location = new System.Drawing.Point(24, 384);
			this.radioButtonPattern.Name = "radioButtonPattern";
			this.radioButtonPattern.Size = new System.Drawing.Size(352, 24);
			this.radioButtonPattern.TabIndex = 5;
			this.radioButtonPattern.Text = "Valid If Matches The Following Pattern:";
			this.radioButtonPattern.CheckedChanged += new System.EventHandler(this.radioButtonPattern_CheckedChanged);
			// 
			// radioButtonIso
			//
			this.radioButtonIso.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIso.Location = new System.Drawing.Point(24, 152);
			this.radioButtonIso.Name = "radioButtonIso";
			this.radioButtonIso.Size = new System.Drawing.Size(352, 24);
			this.radioButtonIso.TabIndex = 3;
			this.radioButtonIso.Text = "ISO 15434 Standard";
			this.radioButtonIso.CheckedChanged += new System.EventHandler(this.radioButtonIso_CheckedChanged);
			// 
			// radioButtonNone
			//
			this.radioButtonNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonNone.Location = new System.Drawing.Point(24, 24);
			this.radioButtonNone.Name = "radioButtonNone";
			this.radioButtonNone.Size = new System.Drawing.Size(352, 24);
			this.radioButtonNone.TabIndex = 2;
			this.radioButtonNone.Text = "No Validation";
			this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
			// 
			// panelFailureAction
			//
			this.panelFailureAction.Controls.Add(this.groupBoxFailureAction);
			this.panelFailureAction.Location = new System.Drawing.Point(16, 448);
			this.panelFailureAction.Name = "panelFailureAction";
			this.panelFailureAction.Size = new System.Drawing.Size(376, 88);
			this.panelFailureAction.TabIndex = 0;
			// 
			// groupBoxFailureAction
			//
			this.groupBoxFailureAction.Controls.Add(this.checkBoxAppendCRLF);
			this.groupBoxFailureAction.Controls.Add(this.comboBoxFailureAction);
			this.groupBoxFailureAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxFailureAction.Location = new System.Drawing.Point(0,0);
			this.groupBoxFailureAction.Name = "groupBoxFailureAction";
			this.groupBoxFailureAction.Size = new System.Drawing.Size(376, 88);
			this.groupBoxFailureAction.TabIndex = 1;
			this.groupBoxFailureAction.TabStop = false;
			this.groupBoxFailureAction.Text = "Action on Validation Failure";
			// 
			// checkBoxAppendCRLF
			//
			this.checkBoxAppendCRLF.Location = new System.Drawing.Point(16, 56);
			this.checkBoxAppendCRLF.Name = "checkBoxAppendCRLF";
			this.checkBoxAppendCRLF.Size = new System.Drawing.Size(344, 24);
			this.checkBoxAppendCRLF.TabIndex = 1;
			this.checkBoxAppendCRLF.Text = "append crlf";
			this.checkBoxAppendCRLF.CheckedChanged += new System.EventHandler(this.checkBoxAppendCRLF_CheckedChanged);
			// 
			// comboBoxFailureAction
			//
			this.comboBoxFailureAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFailureAction.Location = new System.Drawing.Point(16, 24);
			this.comboBoxFailureAction.Name = "comboBoxFailureAction";
			this.comboBoxFailureAction.Size = new System.Drawing.Size(344, 21);
			this.comboBoxFailureAction.TabIndex = 0;
			this.comboBoxFailureAction.SelectedIndexChanged += new System.EventHandler(this.comboBoxFailureAction_SelectedIndexChanged);
			// 
			// panelMSV
			//
			this.panelMSV.Controls.Add(this.groupBoxMSV);
			this.panelMSV.Location = new System.Drawing.Point(40, 208);
			this.panelMSV.Name= "panelMSV";
			this.panelMSV.Size = new System.Drawing.Size(352, 168);
			this.panelMSV.TabIndex = 17;
			// 
			// groupBoxMSV
			//
			this.groupBoxMSV.Controls.Add(this.checkBoxIncrementDecrement);
			this.groupBoxMSV.Controls.Add(this.panelIncrementDecrement);
			this.groupBoxMSV.Controls.Add(this.textBoxMSVMatchString);
			this.groupBoxMSV.Controls.Add(this.labelMSVMatchString);
			this.groupBoxMSV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxMSV.Location = new System.Drawing.Point(0, 0);
			this.groupBoxMSV.Name = "groupBoxMSV";
			this.groupBoxMSV.Size = new System.Drawing.Size(352, 168);
			this.groupBoxMSV.TabIndex = 0;
			this.groupBoxMSV.TabStop = false;
			this.groupBoxMSV.Text = "MSV";
			// 
			// radioButtonMSV
			//
			this.radioButtonMSV.Location = new System.Drawing.Point(24, 208);
			this.radioButtonMSV.Name = "radioButtonMSV";
			this.radioButtonMSV.Size = new System.Drawing.Size(16, 24);
			this.radioButtonMSV.TabIndex = 18;
			this.radioButtonMSV.CheckedChanged += new System.EventHandler(this.radioButtonMSV_CheckedChanged);
			// 
			// labelMSVMatchString
			//
			this.labelMSVMatchString.Location = new System.Drawing.Point(16, 16);
			this.labelMSVMatchString.Name = "labelMSVMatchString";
			this.labelMSVMatchString.Size = new System.Drawing.Size(80, 23);
			this.labelMSVMatchString.TabIndex = 0;
			this.labelMSVMatchString.Text = "Match String";
			// 
			// textBoxMSVMatchString
			//
			this.textBoxMSVMatchString.Location = new System.Drawing.Point(104, 16);
			this.textBoxMSVMatchString.Name = "textBoxMSVMatchString";
			this.textBoxMSVMatchString.Size = new System.Drawing.Size(232, 20);
			this.textBoxMSVMatchString.TabIndex = 1;
			this.textBoxMSVMatchString.Text = "";
			this.textBoxMSVMatchString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMSVMatchString_KeyDown);
			this.textBoxMSVMatchString.Leave += new System.EventHandler(this.textBoxMSVMatchString_Leave);
			// 
			// panelIncrementDecrement
			//
			this.panelIncrementDecrement.Controls.Add(this.groupBoxIncrementDecrement); 
			this.panelIncrementDecrement.Location = new System.Drawing.Point(32, 48);
			this.panelIncrementDecrement.Name = "panelIncrementDecrement";
			this.panelIncrementDecrement.Size = new System.Drawing.Size(304, 112);
			this.panelIncrementDecrement.TabIndex = 2;
			// 
			// groupBoxIncrementDecrement
			//
			this.groupBoxIncrementDecrement.Controls.Add(this.checkBoxUpdateOnValidationFailure);
			this.groupBoxIncrementDecrement.Controls.Add(this.checkBoxUpdateOnNoRead);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVWarning);
			this.groupBoxIncrementDecrement.Controls.Add(this.pictureBoxMSVWarning);
			this.groupBoxIncrementDecrement.Controls.Add(this.numericUpDownStepSize);
			this.groupBoxIncrementDecrement.Controls.Add(this.comboBoxMSVLength);
			this.groupBoxIncrementDecrement.Controls.Add(this.textBoxMSVStartPosition);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVLength);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVStepSize);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVStartPosition);
			this.groupBoxIncrementDecrement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxIncrementDecrement.Location = new System.Drawing.Point(0, 0);
			this.groupBoxIncrementDecrement.Name = "groupBoxIncrementDecrement";
			this.groupBoxIncrementDecrement.Size = new System.Drawing.Size(304, 112);
			this.groupBoxIncrementDecrement.TabIndex = 0;
			this.groupBoxIncrementDecrement.TabStop = false;
			// 
			// checkBoxIncrementDecrement
			//
			this.checkBoxIncrementDecrement.Location = new System.Drawing.Point(16, 48);
			this.checkBoxIncrementDecrement.Name = "checkBoxIncrementDecrement";
			this.checkBoxIncrementDecrement.Size = new System.Drawing.Size(16, 24);
			this.checkBoxIncrementDecrement.TabIndex = 3;
			this.checkBoxIncrementDecrement.CheckedChanged += new System.EventHandler(this.checkBoxIncrementDecrement_CheckedChanged);
			// 
			// labelMSVStartPosition
			//
			this.labelMSVStartPosition.Location = new System.Drawing.Point(16, 16);
			this.labelMSVStartPosition.Name = "labelMSVStartPosition";
			this.labelMSVStartPosition.Size = new System.Drawing.Size(72, 23);
			this.labelMSVStartPosition.TabIndex = 0;
			this.labelMSVStartPosition.Text = "Start Position";
			// 
			// labelMSVStepSize
			//
			this.labelMSVStepSize.Location = new System.Drawing.Point(16, 80);
			this.labelMSVStepSize.Name = "labelMSVStepSize";
			this.labelMSVStepSize.Size = new System.Drawing.Size(72, 23);
			this.labelMSVStepSize.TabIndex = 1;
			this.labelMSVStepSize.Text = "Step Size";
			// 
			// labelMSVLength
			//
			this.labelMSVLength.Location = new System.Drawing.Point(16, 48);
			this.labelMSVLength.Name = "labelMSVLength";
			this.labelMSVLength.Size = new System.Drawing.Size(72, 23);
			this.labelMSVLength.TabIndex = 2;
			this.labelMSVLength.Text = "Length";
			// 
			// textBoxMSVStartPosition
			//
			this.textBoxMSVStartPosition.Location = new System.Drawing.Point(88, 16);
			this.textBoxMSVStartPosition.Name = "textBoxMSVStartPosition";
			this.textBoxMSVStartPosition.Size = new System.Drawing.Size(56, 20);
			this.textBoxMSVStartPosition.TabIndex = 3;
			this.textBoxMSVStartPosition.Text = "";
			this.textBoxMSVStartPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMSVStartPosition_KeyDown);
			this.textBoxMSVStartPosition.Leave += new System.EventHandler(this.textBoxMSVStartPosition_Leave);
			// 
			// comboBoxMSVLength
			//
			this.comboBoxMSVLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMSVLength.Location = new System.Drawing.Point(88, 48);
			this.comboBoxMSVLength.Name = "comboBoxMSVLength";
			this.comboBoxMSVLength.Size = new System.Drawing.Size(56, 21);
			this.comboBoxMSVLength.TabIndex = 4;
			this.comboBoxMSVLength.SelectedIndexChanged += new System.EventHandler(this.comboBoxMSVLength_SelectedIndexChanged);
			// 
			// numericUpDownStepSize
			//
			this.numericUpDownStepSize.Location = new System.Drawing.Point(88, 80);
			this.numericUpDownStepSize.Name = "numericUpDownStepSize";
			this.numericUpDownStepSize.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownStepSize.TabIndex = 5;
			this.numericUpDownStepSize.ValueChanged += new System.EventHandler(this.numericUpDownStepSize_ValueChanged);
			// 
			// pictureBoxMSVWarning
			//
			this.pictureBoxMSVWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMSVWarning.Image")));
			this.pictureBoxMSVWarning.Location = new System.Drawing.Point(160, 16);
			this.pictureBoxMSVWarning.Name = "pictureBoxMSVWarning";
			this.pictureBoxMSVWarning.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxMSVWarning.TabIndex = 6;
			this.pictureBoxMSVWarning.TabStop = false;
			// 
			// labelMSVWarning
			//
			this.labelMSVWarning.Location = new System.Drawing.Point(184, 16);
			this.labelMSVWarning.Name = "labelMSVWarning";
			this.labelMSVWarning.Size = new System.Drawing.Size(112, 32);
			this.labelMSVWarning.TabIndex = 7;
			this.labelMSVWarning.Text = "Invalid Start Position or Length";
			// 
			// checkBoxUpdateOnNoRead
			//
			this.checkBoxUpdateOnNoRead.Location = new System.Drawing.Point(160, 48);
			this.checkBoxUpdateOnNoRead.Name = "checkBoxUpdateOnNoRead";
			this.checkBoxUpdateOnNoRead.Size = new System.Drawing.Size(136, 24);
			this.checkBoxUpdateOnNoRead.TabIndex = 8;
			this.checkBoxUpdateOnNoRead.Text = "Update on No-Read";
			this.checkBoxUpdateOnNoRead.CheckedChanged += new System.EventHandler(this.checkBoxUpdateOnNoRead_CheckedChanged);
			// 
			// checkBoxUpdateOnValidationFailure
			//
			this.checkBoxUpdateOnValidationFailure.Location = new System.Drawing.Point(160, 72);
			this.checkBoxUpdateOnValidationFailure.Name = "checkBoxUpdateOnValidationFailure";
			this.checkBoxUpdateOnValidationFailure.Size = new System.Drawing.Size(136, 32);
			this.checkBoxUpdateOnValidationFailure.TabIndex = 9;
			this.checkBoxUpdateOnValidationFailure.Text = "Update on Validation Failure";
			this.checkBoxUpdateOnValidationFailure.CheckedChanged += new System.EventHandler(this.checkBoxUpdateOnValidationFailure_CheckedChanged);
			// 
			// ValidationSettings
			//
			this.Controls.Add(this.panelBack);
			this.Name = "ValidationSettings";
			this.Size = new System.Drawing.Size(424, 552);
			this.panelBack.ResumeLayout(false);
			this.panelType.ResumeLayout(false);
			this.groupBoxType.ResumeLayout(false);
			this.panelFailureAction.ResumeLayout(false);
			this.groupBoxFailureAction.ResumeLayout(false);
			this.panelMSV.ResumeLayout(false);
			this.groupBoxMSV.ResumeLayout(false);
			this.panelIncrementDecrement.ResumeLayout(false);
			this.groupBoxIncrementDecrement.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepSize)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Connects the control to one symbology's validation parameters and always returns true; a
		/// setting that is not found hides its controls instead of failing. Call it before
		/// SetLanguage and UnInit, and call UnInit before another Init, since each call adds every
		/// subscription again.
		/// </summary>
		public bool Init(SetupTree setup, string symbology, ManagerBase manager)
		{
			// Kept for the dependency subscriptions and for expression evaluation in
			// paramToSubscribe_ValueChanged.
			mManager = manager;

			// Each path is the symbology name followed by a fixed settings path; for example,
			// symbology "Sym" gives "Sym/Data Validation/DoD UID". The text must match the setup
			// tree's keys exactly.
			dodUidPathId = symbology + "/Data Validation/DoD UID";
			dodUidTypePathId = symbology + "/Data Validation/DoD UID type";
			isoPathId = symbology + "/Data Validation/ISO validation";
			isoTypePathId = symbology + "/Data Validation/ISO validation type";
			patternMatchPathId = symbology + "/Data Validation/Pattern match";
			matchPatternPathId = symbology + "/Data Validation/Match pattern";
			failureActionPathId = symbology + "/Data Validation/Failure action";
			checkEidPathId = symbology + "/Data Validation/Check EID";
			expectedEidPathId = symbology + "/Data Validation/Expected EID";
			checkPnPathId = symbology + "/Data Validation/Check PN";
			expectedPnPathId = symbology + "/Data Validation/Expected PN";
			appendCrlfPathId = symbology + "/Data Validation/Append CRLF";
			// The match string settings sit one level deeper, under "Match String Validation".
			msvPathId = symbology + "/Data Validation/Match String Validation/Enabled";
			msvMatchStringPathId = symbology + "/Data Validation/Match String Validation/Match string";
			msvIncrementDecrementPathId = symbology + "/Data Validation/Match String Validation/Increment numerical component";
			msvStartPositionPathId = symbology + "/Data Validation/Match String Validation/Start position";
			msvLengthPathId = symbology + "/Data Validation/Match String Validation/Length";
			msvStepSizePathId = symbology + "/Data Validation/Match String Validation/Step size";
			msvWarningPathId = symbology + "/Data Validation/Match String Validation/Invalid start position or length";
			msvUpdateOnNoReadPathId = symbology + "/Data Validation/Match String Validation/Update on no-read";
			msvUpdateOnValidationFailurePathId = symbology + "/Data Validation/Match String Validation/Update on validation failure";
			mSetup = mSetup;

			// These flags record which mode the stored values select; if none is true, None gets
			// checked. Modes load in the order DoD, ISO, pattern, match string. Checking a button
			// unchecks its siblings, and their handlers write false, so when several mode
			// parameters are stored true, the last one in that order stays true.
			bool isMSVSelected = false;
			bool isIsoSelected = false;
			bool isDoDSelected = false;
			bool isMPSelected = false;

			// Emptied so that a repeated Init rebuilds the list. Each lookup below is added even
			// when null, giving one slot per setting; the dependency loops skip the nulls.
			mContentParameters.Clear();

			// DoD UID
			dodUidParameter = (BooleanParameter)setup.ContentDataObjects[dodUidPathId];
			mContentParameters.Add(dodUidParameter);
			// When the lookup gives null, the radio button is hidden and a debug message is
			// logged; the null still stays in the list.
			if (dodUidParameter == null)
			{
				this.radioButtonDod.Visible = false;
				Debug.print(this, 1, "dod uid parameter not present in Setup!!");
			}
			else
			{
				this.radioButtonDod.Visible = true;
				// Only a true value is pushed to the button; the button is left unchanged when the
				// value is false. Checking it runs radioButtonDod_CheckedChanged, which writes the
				// same true back.
				if (dodUidParameter.Value == true)
				{
					this.radioButtonDod.Checked = dodUidParameter.Value;
					isDoDSelected = dodUidParameter.Value;
				}
				// Subscribed after the initial load, so the write-back from the button's handler
				// cannot call into dodUidParameter_ValueChanged.
				dodUidParameter.ValueChanged += new ParameterValueChangedHandler(dodUidParameter_ValueChanged);
			}

			// DoD Type
			dodUidTypeParameter = (EnumerationParameter)setup.ContentDataObjects[dodUidTypePathId];
			mContentParameters.Add(dodUidTypeParameter);
			if (dodUidTypeParameter == null)
			{
				this.comboBoxDod.Visible = false;
				Debug.print(this, 2, "dod uid type parameter not present for Setup");
			}
			else
			{
				this.comboBoxDod.Visible = true;
				int i;
				System.Text.RegularExpressions.Regex regex;
				System.Text.RegularExpressions.MatchCollection matchcollection;
				string str;
				string str1;
				// Same localized rebuild that SetLanguage performs; see there for how resource
				// keys are derived.
				comboBoxDod.Items.Clear();
				string[] itemList = (string[])dodUidTypeParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxDod.Items.Add(str1);
				}
				// Selecting the stored index runs comboBoxDod_SelectedIndexChanged, which writes
				// that index back.
				comboBoxDod.SelectedIndex = dodUidTypeParameter.Value;
				dodUidTypeParameter.ValueChanged += new ParameterValueChangedHandler(dodUidTypeParameter_ValueChanged);
			}

			// ISO
			isoParameter = (BooleanParameter)setup.ContentDataObjects[isoPathId];
			mContentParameters.Add(isoParameter);
			if (isoParameter == null)
			{
				// Without the ISO parameter, its radio button, construct label and type list are
				// all hidden.
				this.radioButtonIso.Visible = this.labelConstructIso.Visible = this.comboBoxIso.Visible = false;
				Debug.print(this, 2, "iso parameter not present for Setup");
			}
			else
			{
				this.radioButtonIso.Visible = this.labelConstructIso.Visible = this.comboBoxIso.Visible = true;
				// Unlike the DoD and pattern blocks, this assigns false as well. Assigning true
				// unchecks a DoD button checked above, and that button's handler then writes false
				// to the DoD parameter.
				this.radioButtonIso.Checked = isoParameter.Value;
				isIsoSelected = isoParameter.Value;
				isoParameter.ValueChanged += new ParameterValueChangedHandler(isoParameter_ValueChanged);
			}

			// ISO Type
			isoTypeParameter = (EnumerationParameter)setup.ContentDataObjects[isoTypePathId];
			mContentParameters.Add(isoTypeParameter);
			if (isoTypeParameter == null)
			{
				// Only the type list is hidden here; the radio button and label follow the ISO
				// parameter above.
				this.comboBoxIso.Visible = false;
				Debug.print(this, 2, "isoTypeParameter not present for Setup");
			}
			else
			{
				this.comboBoxIso.Visible = true;
				int i;
				System.Text.RegularExpressions.Regex regex;
				System.Text.RegularExpressions.MatchCollection matchcollection;
				string str;
				string str1;
				comboBoxIso.Items.Clear();
				string[] itemList = (string[])isoTypeParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxIso.Items.Add(str1);
				}
				// As with the DoD list, selecting the stored index writes it back through
				// comboBoxIso_SelectedIndexChanged.
				comboBoxIso.SelectedIndex = isoTypeParameter.Value;
				isoTypeParameter.ValueChanged += new ParameterValueChangedHandler(isoTypeParameter_ValueChanged);
			}

			// Match Pattern
			paternMatchParameter = (BooleanParameter)setup.ContentDataObjects[patternMatchPathId];
			mContentParameters.Add(paternMatchParameter);
			if (paternMatchParameter == null)
			{
				this.radioButtonPattern.Visible = false;
				Debug.print(this, 2, "pattern match parameter not present for Setup");
			}
			else
			{
				this.radioButtonPattern.Visible = true;
				// Same true-only loading as for DoD.
				if (paternMatchParameter.Value == true)
				{
					this.radioButtonPattern.Checked = paternMatchParameter.Value;
					isMPSelected = paternMatchParameter.Value;
				}
				paternMatchParameter.ValueChanged += new ParameterValueChangedHandler(paternMatchParameter_ValueChanged);
			}

			// Pattern
			matchPatternParameter = (TextParameter)setup.ContentDataObjects[matchPatternPathId];
			mContentParameters.Add(matchPatternParameter);
			if (matchPatternParameter == null)
			{
				this.textBoxPattern.Visible = false;
				Debug.print(this, 2, "match pattern parameter not present for Setup");
			}
			else
			{
				this.textBoxPattern.Visible = true;
				// The parameter's Width caps how many characters the user can type.
				this.textBoxPattern.MaxLength = matchPatternParameter.Width;
				// Setting Text does not write back; the pattern reaches the parameter only on
				// Return or when the box loses focus.
				this.textBoxPattern.Text = matchPatternParameter.Value;
				matchPatternParameter.ValueChanged += new ParameterValueChangedHandler(matchPatternParameter_ValueChanged);
			}

			// Failure Action
			failureActionParameter = (EnumerationParameter)setup.ContentDataObjects[failureActionPathId];
			mContentParameters.Add(failureActionParameter);
			if (failureActionParameter == null)
			{
				// Only the drop-down is hidden; the CRLF box and the group follow their own
				// parameters.
				this.comboBoxFailureAction.Visible = false;
				Debug.print(this, 2, "failure action parameter not present for Setup");
			}
			else
			{
				this.comboBoxFailureAction.Visible = true;
				int i;
				System.Text.RegularExpressions.Regex regex;
				System.Text.RegularExpressions.MatchCollection matchcollection;
				string str;
				string str1;
				comboBoxFailureAction.Items.Clear();
				string[] itemList = (string[])failureActionParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxFailureAction.Items.Add(str1);
				}
				comboBoxFailureAction.SelectedIndex = failureActionParameter.Value;
				failureActionParameter.ValueChanged += new ParameterValueChangedHandler(failureActionParameter_ValueChanged);
			}

			// Check EID
			checkEidParameter = (BooleanParameter)setup.ContentDataObjects[checkEidPathId];
			mContentParameters.Add(checkEidParameter);
			if (checkEidParameter == null)
			{
				this.checkBoxExpectedDodEid.Visible = false;
				Debug.print(this, 2, "checkEid Parameter not present for Setup");
			}
			else
			{
				this.checkBoxExpectedDodEid.Visible = true;
				// Loading a changed state runs checkBoxExpectedDodEid_CheckedChanged, which writes
				// the same value back.
				this.checkBoxExpectedDodEid.Checked = checkEidParameter.Value;
				checkEidParameter.ValueChanged += new ParameterValueChangedHandler(checkEidParameter_ValueChanged);
			}

			// Check PN
			checkPnParameter = (BooleanParameter)setup.ContentDataObjects[checkPnPathId];
			mContentParameters.Add(checkPnParameter);
			if (checkPnParameter == null)
			{
				this.checkBoxExpectedDodPn.Visible = false;
				Debug.print(this, 2, "checkPn Parameter not present for Setup");
			}
			else
			{
				this.checkBoxExpectedDodPn.Visible = true;
				this.checkBoxExpectedDodPn.Checked = checkPnParameter.Value;
				checkPnParameter.ValueChanged += new ParameterValueChangedHandler(checkPnParameter_ValueChanged);
			}

			// Expected EID
			expectedEidParameter = (TextParameter)setup.ContentDataObjects[expectedEidPathId];
			mContentParameters.Add(expectedEidParameter);
			if (expectedEidParameter == null)
			{
				this.textBoxExpectedDodEid.Visible = false;
				Debug.print(this, 2, "expectedEid Parameter not present for Setup");
			}
			else
			{
				this.textBoxExpectedDodEid.Visible = true;
				this.textBoxExpectedDodEid.Text = expectedEidParameter.Value;
				expectedEidParameter.ValueChanged += new ParameterValueChangedHandler(expectedEidParameter_ValueChanged);
			}

			// Expected PN
			expectedPnParameter = (TextParameter)setup.ContentDataObjects[expectedPnPathId];
			mContentParameters.Add(expectedPnParameter);
			if (expectedPnParameter == null)
			{
				this.textBoxExpectedDodPn.Visible = false;
				Debug.print(this, 2, "expectedPn Parameter not present for Setup");
			}
			else
			{
				this.textBoxExpectedDodPn.Visible = true;
				this.textBoxExpectedDodPn.Text = expectedPnParameter.Value;
				expectedPnParameter.ValueChanged += new ParameterValueChangedHandler(expectedPnParameter_ValueChanged);
			}

			// Append CRLF
			appendCrlfParameter = (BooleanParameter)setup.ContentDataObjects[appendCrlfPathId];
			mContentParameters.Add(appendCrlfParameter);
			if (appendCrlfParameter == null)
			{
				this.checkBoxAppendCRLF.Visible = false;
				Debug.print(this, 1, "appendCrlf parameter not present in Setup!!");
			}
			else
			{
				this.checkBoxAppendCRLF.Visible = true;
				this.checkBoxAppendCRLF.Checked = appendCrlfParameter.Value;
				appendCrlfParameter.ValueChanged += new ParameterValueChangedHandler(appendCrlfParameter_ValueChanged);
			}

			// Match String Validation
			msvParameter = (BooleanParameter)setup.ContentDataObjects[msvPathId];
			mContentParameters.Add(msvParameter);
			if (msvParameter == null)
			{
				// Without the match string parameter, both its radio button and its whole detail
				// panel are hidden.
				this.radioButtonMSV.Visible = this.panelMSV.Visible = false;
				Debug.print(this, 1, "match string validation parameter not present in Setup!!");
			}
			else
			{
				this.radioButtonMSV.Visible = this.panelMSV.Visible = true;
				if (msvParameter.Value == true)
				{
					this.radioButtonMSV.Checked = msvParameter.Value;
					isMSVSelected = msvParameter.Value;
				}
				msvParameter.ValueChanged += new ParameterValueChangedHandler(msvParameter_ValueChanged);
			}

			// No mode parameter was true, so None is checked. Its own handler writes nothing; any
			// other mode button still checked from earlier use is unchecked, and that button's
			// handler writes false.
			if(!isMSVSelected && !isIsoSelected && !isDoDSelected && !isMPSelected)
				this.radioButtonNone.Checked = true;

			// Match String
			msvMatchStringParameter = (TextParameter)setup.ContentDataObjects[msvMatchStringPathId];
			mContentParameters.Add(msvMatchStringParameter);
			if (msvMatchStringParameter == null)
			{
				this.textBoxMSVMatchString.Visible = this.labelMSVMatchString.Visible = false;
				Debug.print(this, 2, "match string parameter not present for Setup");
			}
			else
			{
				this.textBoxMSVMatchString.Visible = this.labelMSVMatchString.Visible = true;
				// Same width cap and commit-on-Return-or-Leave rules as the pattern box.
				this.textBoxMSVMatchString.MaxLength = msvMatchStringParameter.Width;
				this.textBoxMSVMatchString.Text = msvMatchStringParameter.Value;
				msvMatchStringParameter.ValueChanged += new ParameterValueChangedHandler(msvMatchStringParameter_ValueChanged);
			}

			// increment/decrement match string validation parameter
			msvIncrementDecrementParameter = (BooleanParameter)setup.ContentDataObjects[msvIncrementDecrementPathId];
			mContentParameters.Add(msvIncrementDecrementParameter);
			if (msvIncrementDecrementParameter == null)
			{
				this.checkBoxIncrementDecrement.Visible = this.panelIncrementDecrement.Visible = false;
				Debug.print(this, 1, "msvIncrementDecrementParameter not present in Setup!!");
			}
			else
			{
				this.checkBoxIncrementDecrement.Visible = this.panelIncrementDecrement.Visible = true;
				this.checkBoxIncrementDecrement.Checked = msvIncrementDecrementParameter.Value;
				msvIncrementDecrementParameter.ValueChanged += new ParameterValueChangedHandler(msvIncrementDecrementParameter_ValueChanged);
			}

			// start position parameter
			msvStartPositionParameter = (IntegerParameter)setup.ContentDataObjects[msvStartPositionPathId];
			mContentParameters.Add(msvStartPositionParameter);
			if (msvStartPositionParameter == null)
			{
				this.labelMSVStartPosition.Visible = this.textBoxMSVStartPosition.Visible = false;
				Debug.print(this, 1, "msvStartPositionParameter not present in Setup!!");
			}
			else
			{
				this.labelMSVStartPosition.Visible = this.textBoxMSVStartPosition.Visible = true;
				// The integer is shown through ValueString and parsed back with int.Parse on
				// commit, so the box holds free text rather than a numeric control.
				this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
				msvStartPositionParameter.ValueChanged += new ParameterValueChangedHandler(msvStartPositionParameter_ValueChanged);
			}

			// length parameter
			msvLengthParameter = (EnumerationParameter)setup.ContentDataObjects[msvLengthPathId];
			mContentParameters.Add(msvLengthParameter);
			if (msvLengthParameter == null)
			{
				this.comboBoxMSVLength.Visible = this.labelMSVLength.Visible = false;
				Debug.print(this, 2, "msvLengthParameter not present for Setup");
			}
			else
			{
				this.labelMSVLength.Visible = true;
				this.comboBoxMSVLength.Visible = true;
				int i;
				System.Text.RegularExpressions.Regex regex;
				System.Text.RegularExpressions.MatchCollection matchcollection;
				string str;
				string str1;
				comboBoxMSVLength.Items.Clear();
				string[] itemList = (string[])msvLengthParameter.Items.ToArray(typeof(string));

				regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9]*");
				foreach(string item in itemList)
				{
					matchcollection = regex.Matches(item);
					str = "";
					for(i=0; i<matchcollection.Count; i++)
						str += matchcollection[i].Value;

					str1 = UIResources.GetString(str);
					if(str1 == null)
						str1 = item;
					comboBoxMSVLength.Items.Add(str1);
				}
				// The stored index selects the length item; see SetLanguage for why items and
				// indices line up.
				comboBoxMSVLength.SelectedIndex = msvLengthParameter.Value;
				msvLengthParameter.ValueChanged += new ParameterValueChangedHandler(msvLengthParameter_ValueChanged);
			}

			// step size parameter
			msvStepSizeParameter = (IntegerParameter)setup.ContentDataObjects[msvStepSizePathId];
			mContentParameters.Add(msvStepSizeParameter);
			if (msvStepSizeParameter == null)
			{
				this.labelMSVStepSize.Visible = this.numericUpDownStepSize.Visible = false;
				Debug.print(this, 1, "msvStepSizeParameter not present in Setup!!");
			}
			else
			{
				this.labelMSVStepSize.Visible = this.numericUpDownStepSize.Visible = true;
				// Minimum, Maximum and Increment are set before Value, because NumericUpDown
				// throws if Value lies outside the current range. The handler is off meanwhile, so
				// a value the new range clamps is not written to the parameter.
				this.numericUpDownStepSize.ValueChanged -= new System.EventHandler(this.numericUpDownStepSize_ValueChanged);
				this.numericUpDownStepSize.Minimum = msvStepSizeParameter.Min;
				this.numericUpDownStepSize.Maximum = msvStepSizeParameter.Max;
				this.numericUpDownStepSize.Increment = msvStepSizeParameter.Step;
				this.numericUpDownStepSize.Value = msvStepSizeParameter.Value;
				this.numericUpDownStepSize.ValueChanged += new System.EventHandler(this.numericUpDownStepSize_ValueChanged);
				msvStepSizeParameter.ValueChanged += new ParameterValueChangedHandler(msvStepSizeParameter_ValueChanged);
			}

			// warning parameter
			msvWarningParameter = (BooleanParameter)setup.ContentDataObjects[msvWarningPathId];
			mContentParameters.Add(msvWarningParameter);
			if (msvWarningParameter == null)
			{
				this.pictureBoxMSVWarning.Visible = this.labelMSVWarning.Visible = false;
				Debug.print(this, 1, "msvWarningParameter not present in Setup!!");
			}
			else
			{
				// The warning row is shown or hidden by the parameter's value rather than a Show
				// expression. No control writes it back, so the pane only displays it.
				this.pictureBoxMSVWarning.Visible = this.labelMSVWarning.Visible = msvWarningParameter.Value;
				msvWarningParameter.ValueChanged += new ParameterValueChangedHandler(msvWarningParameter_ValueChanged);
			}

			// update on no read parameter
			msvUpdateOnNoReadParameter = (BooleanParameter)setup.ContentDataObjects[msvUpdateOnNoReadPathId];
			mContentParameters.Add(msvUpdateOnNoReadParameter);
			if (msvUpdateOnNoReadParameter == null)
			{
				this.checkBoxUpdateOnNoRead.Visible = false;
				Debug.print(this, 1, "msvUpdateOnNoReadParameter not present in Setup!!");
			}
			else
			{
				this.checkBoxUpdateOnNoRead.Visible = true;
				this.checkBoxUpdateOnNoRead.Checked = msvUpdateOnNoReadParameter.Value;
				msvUpdateOnNoReadParameter.ValueChanged += new ParameterValueChangedHandler(msvUpdateOnNoReadParameter_ValueChanged);
			}

			// update on validation failure parameter
			msvUpdateOnValidationFailureParameter = (BooleanParameter)setup.ContentDataObjects[msvUpdateOnValidationFailurePathId];
			mContentParameters.Add(msvUpdateOnValidationFailureParameter);
			if (msvUpdateOnValidationFailureParameter == null)
			{
				this.checkBoxUpdateOnValidationFailure.Visible = false;
				Debug.print(this, 1, "msvUpdateOnValidationFailureParameter not present in Setup!!");
			}
			else
			{
				this.checkBoxUpdateOnValidationFailure.Visible = true;
				this.checkBoxUpdateOnValidationFailure.Checked = msvUpdateOnValidationFailureParameter.Value;
				msvUpdateOnValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(msvUpdateOnValidationFailureParameter_ValueChanged);
			}
			
			// Runs only after every lookup above, since it walks mContentParameters as filled
			// here; it then applies the expressions once.
			SubscribeDependentParams();
			return true;
		}
		
		/// <summary>
		/// For each parameter Init found, asks the manager which parameters its Show and State
		/// expressions read, and subscribes paramToSubscribe_ValueChanged to each of them. A
		/// parameter that several settings' expressions read is subscribed once for each of those
		/// settings, so one change to it re-runs the evaluation that many times.
		/// </summary>
		private void SubscribeDependentParams()
		{
			ContentParameterCollection dependencies;
			foreach(ContentParameter param in mContentParameters)
			{
				if(param != null)
				{
					// A new collection per parameter keeps each setting's dependencies separate;
					// the Show and State results are gathered into the same collection.
					dependencies = new ContentParameterCollection();
					// Show decides visibility and State decides enabled state; both can read other
					// parameters, so both sets of dependencies are collected.
					mManager.ExpressionDependsOn(param.Show, param, dependencies);
					mManager.ExpressionDependsOn(param.State, param, dependencies);
					foreach(ContentParameter dependency in dependencies.ToArray())
					{
						// Null entries in a returned collection are skipped.
						if(dependency != null)
						{
							dependency.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}			
			// Runs the evaluation now so Visible and Enabled match the current expression results
			// without waiting for a change. For each parameter that was found, this replaces the
			// Visible = true that Init set.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		/// Removes each parameter subscription that Init added. Each -= builds a new delegate,
		/// which C# matches to the stored one by target and method.
		/// </summary>
		public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
		{
			// DoD UID
			if(dodUidParameter != null)
				dodUidParameter.ValueChanged -= new ParameterValueChangedHandler(dodUidParameter_ValueChanged);

			// DoD Type
			if(dodUidTypeParameter != null)
				dodUidTypeParameter.ValueChanged -= new ParameterValueChangedHandler(dodUidTypeParameter_ValueChanged);

			// ISO
			if(isoParameter != null)
				isoParameter.ValueChanged -= new ParameterValueChangedHandler(isoParameter_ValueChanged);

			// ISO Type
			if(isoTypeParameter != null)
				isoTypeParameter.ValueChanged -= new ParameterValueChangedHandler(isoTypeParameter_ValueChanged);

			// Match Pattern
			if(paternMatchParameter != null)
				paternMatchParameter.ValueChanged -= new ParameterValueChangedHandler(paternMatchParameter_ValueChanged);

			// Pattern
			if(matchPatternParameter != null)
				matchPatternParameter.ValueChanged -= new ParameterValueChangedHandler(matchPatternParameter_ValueChanged);

			// Failure Action
			if(failureActionParameter != null)
				failureActionParameter.ValueChanged -= new ParameterValueChangedHandler(failureActionParameter_ValueChanged);

			// Check EID
			if(checkEidParameter != null)
				checkEidParameter.ValueChanged -= new ParameterValueChangedHandler(checkEidParameter_ValueChanged);

			// Check PN
			if(checkPnParameter != null)
				checkPnParameter.ValueChanged -= new ParameterValueChangedHandler(checkPnParameter_ValueChanged);

			// Expected EID
			if(expectedEidParameter != null)
				expectedEidParameter.ValueChanged -= new ParameterValueChangedHandler(expectedEidParameter_ValueChanged);

			// Expected PN
			if(expectedPnParameter != null)
				expectedPnParameter.ValueChanged -= new ParameterValueChangedHandler(expectedPnParameter_ValueChanged);

			// Append CRLF
			if(appendCrlfParameter != null)
				appendCrlfParameter.ValueChanged -= new ParameterValueChangedHandler(appendCrlfParameter_ValueChanged);

			// Match String Validation
			if(msvParameter != null)
				msvParameter.ValueChanged -= new ParameterValueChangedHandler(msvParameter_ValueChanged);

			// Match String
			if(msvMatchStringParameter != null)
				msvMatchStringParameter.ValueChanged -= new ParameterValueChangedHandler(msvMatchStringParameter_ValueChanged);

			// Increment Decrement
			if(msvIncrementDecrementParameter != null)
				msvIncrementDecrementParameter.ValueChanged -= new ParameterValueChangedHandler(msvIncrementDecrementParameter_ValueChanged);

			// start position parameter
			if(msvStartPositionParameter != null)
				msvStartPositionParameter.ValueChanged -= new ParameterValueChangedHandler(msvStartPositionParameter_ValueChanged);

			// length parameter
			if(msvLengthParameter != null)
				msvLengthParameter.ValueChanged -= new ParameterValueChangedHandler(msvLengthParameter_ValueChanged);

			// Step Size parameter
			if(msvStepSizeParameter != null)
				msvStepSizeParameter.ValueChanged -= new ParameterValueChangedHandler(msvStepSizeParameter_ValueChanged);

			// Warning parameter
			if(msvWarningParameter != null)
				msvWarningParameter.ValueChanged -= new ParameterValueChangedHandler(msvWarningParameter_ValueChanged);

			// update on no read parameter
			if(msvUpdateOnNoReadParameter != null)
				msvUpdateOnNoReadParameter.ValueChanged -= new ParameterValueChangedHandler(msvUpdateOnNoReadParameter_ValueChanged);

			// update on validation failure parameter
			if(msvUpdateOnValidationFailureParameter != null)
				msvUpdateOnValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(msvUpdateOnValidationFailureParameter_ValueChanged);
			// Recomputes the dependency lists, so it must run while mManager and
			// mContentParameters still hold Init's values. Removal matches the subscriptions only
			// if the expressions still name the same parameters.
			UnSubscribeDependentParams();
			return true;
		}
		
		/// <summary>
		/// Mirror of SubscribeDependentParams: the same walk removes paramToSubscribe_ValueChanged
		/// once per dependency entry, balancing the adds. It does not re-evaluate the expressions.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			ContentParameterCollection dependencies;
			foreach(ContentParameter param in mContentParameters)
			{
				if(param != null)
				{	
					dependencies = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show, param, dependencies);
					mManager.ExpressionDependsOn(param.State, param, dependencies);
					foreach(ContentParameter dependency in dependencies.ToArray())
					{
						if(dependency != null)
						{
							dependency.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}

		#region parameter value change handling routines

		/// <summary>
		/// Syncs the DoD button with its parameter. Setting it true unchecks the other mode
		/// buttons, whose handlers write false; setting it false checks nothing else, hence the
		/// fallback below.
		/// </summary>
		private void dodUidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.radioButtonDod.Checked = dodUidParameter.Value;

			// The same fallback appears in each mode handler: when all four mode buttons are
			// clear, None is checked, so the group always shows one selection.
			if(!this.radioButtonMSV.Checked && !this.radioButtonIso.Checked && !this.radioButtonDod.Checked
				&& !this.radioButtonPattern.Checked)
				this.radioButtonNone.Checked = true;
		}

		/// <summary>
		/// Changing SelectedIndex runs comboBoxDod_SelectedIndexChanged only when the index
		/// actually differs, and that handler writes the same value back.
		/// </summary>
		private void dodUidTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.comboBoxDod.SelectedIndex = dodUidTypeParameter.Value;
		}

		/// <summary>
		/// Same sync and fallback as the DoD handler, for pattern matching.
		/// </summary>
		private void paternMatchParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.radioButtonPattern.Checked = paternMatchParameter.Value;

			if(!this.radioButtonMSV.Checked && !this.radioButtonIso.Checked && !this.radioButtonDod.Checked
				&& !this.radioButtonPattern.Checked)
				this.radioButtonNone.Checked = true;
		}

		/// <summary>
		/// Replacing the text discards any uncommitted typing in the box.
		/// </summary>
		private void matchPatternParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxPattern.Text = matchPatternParameter.Value;
		}

		private void failureActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.comboBoxFailureAction.SelectedIndex = failureActionParameter.Value;
		}

		/// <summary>
		/// The boolean handlers from here on each mirror one parameter into its check box; a
		/// changed state raises the box's CheckedChanged, which writes the same value back.
		/// </summary>
		private void checkEidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxExpectedDodEid.Checked = checkEidParameter.Value;
		}

		private void checkPnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxExpectedDodPn.Checked = checkPnParameter.Value;
		}

		/// <summary>
		/// Text handlers replace the box content with the stored value, dropping any uncommitted
		/// edit.
		/// </summary>
		private void expectedEidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxExpectedDodEid.Text = expectedEidParameter.Value;
		}

		private void expectedPnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxExpectedDodPn.Text = expectedPnParameter.Value;
		}

		private void isoTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.comboBoxIso.SelectedIndex = isoTypeParameter.Value;
		}

		/// <summary>
		/// Same sync and fallback as the DoD handler, for ISO.
		/// </summary>
		private void isoParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.radioButtonIso.Checked = isoParameter.Value;

			if(!this.radioButtonMSV.Checked && !this.radioButtonIso.Checked && !this.radioButtonDod.Checked
				&& !this.radioButtonPattern.Checked)
				this.radioButtonNone.Checked = true;
		}

		private void appendCrlfParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxAppendCRLF.Checked = appendCrlfParameter.Value;
		}

		/// <summary>
		/// Same sync and fallback as the DoD handler, for match string validation.
		/// </summary>
		private void msvParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.radioButtonMSV.Checked = msvParameter.Value;

			if(!this.radioButtonMSV.Checked && !this.radioButtonIso.Checked && !this.radioButtonDod.Checked
				&& !this.radioButtonPattern.Checked)
				this.radioButtonNone.Checked = true;
		}

		private void msvMatchStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxMSVMatchString.Text = msvMatchStringParameter.Value;
		}

		private void msvIncrementDecrementParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxIncrementDecrement.Checked = msvIncrementDecrementParameter.Value;
		}

		/// <summary>
		/// ValueString gives the formatted integer that the box shows and that int.Parse later
		/// reads back.
		/// </summary>
		private void msvStartPositionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
		}

		private void msvLengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.comboBoxMSVLength.SelectedIndex = msvLengthParameter.Value;
		}

		/// <summary>
		/// The value must lie within the Min and Max set in Init, because NumericUpDown rejects
		/// values outside its range. A change raises numericUpDownStepSize_ValueChanged, which
		/// writes the value back.
		/// </summary>
		private void msvStepSizeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.numericUpDownStepSize.Value = msvStepSizeParameter.Value;
		}

		/// <summary>
		/// The icon and the label are the only controls tied to this parameter, and both follow its
		/// value.
		/// </summary>
		private void msvWarningParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.pictureBoxMSVWarning.Visible = this.labelMSVWarning.Visible = msvWarningParameter.Value;
		}

		private void msvUpdateOnNoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxUpdateOnNoRead.Checked = msvUpdateOnNoReadParameter.Value;
		}

		private void msvUpdateOnValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxUpdateOnValidationFailure.Checked = msvUpdateOnValidationFailureParameter.Value;

		}

		#endregion

		/// <summary>
		/// Needs no write of its own: checking None unchecks the other mode buttons, and their
		/// handlers set their parameters false.
		/// </summary>
		private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs on both check and uncheck, so when a sibling button unchecks this one, false is
		/// written to the ISO parameter.
		/// </summary>
		private void radioButtonIso_CheckedChanged(object sender, System.EventArgs e)
		{
			isoParameter.Value = this.radioButtonIso.Checked;
		}

		/// <summary>
		/// Same two-way write as the ISO handler, for the pattern mode.
		/// </summary>
		private void radioButtonPattern_CheckedChanged(object sender, System.EventArgs e)
		{
			paternMatchParameter.Value = this.radioButtonPattern.Checked;
		}

		/// <summary>
		/// Same two-way write, for the DoD mode.
		/// </summary>
		private void radioButtonDod_CheckedChanged(object sender, System.EventArgs e)
		{
			dodUidParameter.Value = this.radioButtonDod.Checked;
		}

		/// <summary>
		/// Return commits the typed pattern; other keys only edit the box.
		/// </summary>
		private void textBoxPattern_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				matchPatternParameter.Value = this.textBoxPattern.Text;
			}
		}
		
		/// <summary>
		/// Leaving the box also commits, so an edit is kept when the user clicks elsewhere without
		/// pressing Return.
		/// </summary>
		private void textBoxPattern_Leave(object sender, System.EventArgs e)
		{
			matchPatternParameter.Value = this.textBoxPattern.Text;
		}

		/// <summary>
		/// The selection position is the enumeration value, since the list holds one item per
		/// enumeration item in order.
		/// </summary>
		private void comboBoxDod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			dodUidTypeParameter.Value = this.comboBoxDod.SelectedIndex;
		}

		/// <summary>
		/// Same position-as-value write, for the failure action.
		/// </summary>
		private void comboBoxFailureAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			failureActionParameter.Value = this.comboBoxFailureAction.SelectedIndex;
		}

		/// <summary>
		/// Writes the check state straight to the parameter on every toggle.
		/// </summary>
		private void checkBoxExpectedDodEid_CheckedChanged(object sender, System.EventArgs e)
		{
			checkEidParameter.Value = this.checkBoxExpectedDodEid.Checked;
		}

		private void checkBoxExpectedDodPn_CheckedChanged(object sender, System.EventArgs e)
		{
			checkPnParameter.Value = this.checkBoxExpectedDodPn.Checked;
		}

		/// <summary>
		/// The expected EID commits on Return or Leave, like the pattern box.
		/// </summary>
		private void textBoxExpectedDodEid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				expectedEidParameter.Value = this.textBoxExpectedDodEid.Text;
			}
		}

		private void textBoxExpectedDodEid_Leave(object sender, System.EventArgs e)
		{
			expectedEidParameter.Value = this.textBoxExpectedDodEid.Text;
		}

		/// <summary>
		/// The expected PN uses the same commit rules.
		/// </summary>
		private void textBoxExpectedDodPn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				expectedPnParameter.Value = this.textBoxExpectedDodPn.Text;
			}
		}

		private void textBoxExpectedDodPn_Leave(object sender, System.EventArgs e)
		{
			expectedPnParameter.Value = this.textBoxExpectedDodPn.Text;
		}

		/// <summary>
		/// Same position-as-value write, for the ISO type.
		/// </summary>
		private void comboBoxIso_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			isoTypeParameter.Value = this.comboBoxIso.SelectedIndex;
		}

		private void checkBoxAppendCRLF_CheckedChanged(object sender, System.EventArgs e)
		{
			appendCrlfParameter.Value = this.checkBoxAppendCRLF.Checked;
		}

		/// <summary>
		/// Runs on both check and uncheck, like the other mode buttons.
		/// </summary>
		private void radioButtonMSV_CheckedChanged(object sender, System.EventArgs e)
		{
			msvParameter.Value = this.radioButtonMSV.Checked;
		}

		/// <summary>
		/// The match string commits on Return or Leave, like the pattern box.
		/// </summary>
		private void textBoxMSVMatchString_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				msvMatchStringParameter.Value = this.textBoxMSVMatchString.Text;
			}
		}
		
		private void textBoxMSVMatchString_Leave(object sender, System.EventArgs e)
		{
			msvMatchStringParameter.Value = this.textBoxMSVMatchString.Text;
		}

		/// <summary>
		/// Writes the increment state on every toggle.
		/// </summary>
		private void checkBoxIncrementDecrement_CheckedChanged(object sender, System.EventArgs e)
		{
			msvIncrementDecrementParameter.Value = this.checkBoxIncrementDecrement.Checked;
		}

		/// <summary>
		/// Return commits after parsing. Text that is not a valid int, such as "12a", an empty box
		/// or "99999999999" (beyond int range), makes int.Parse throw, and the catch restores the
		/// box to the parameter's current ValueString. The catch also covers any exception from the
		/// Value setter.
		/// </summary>
		private void textBoxMSVStartPosition_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				try
				{
					msvStartPositionParameter.Value = int.Parse(this.textBoxMSVStartPosition.Text);
				}
				catch(Exception)
				{
					this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
				}
			}
		}
		
		/// <summary>
		/// The same parse-or-restore commit runs when focus leaves the box.
		/// </summary>
		private void textBoxMSVStartPosition_Leave(object sender, System.EventArgs e)
		{
			try
			{
				msvStartPositionParameter.Value = int.Parse(this.textBoxMSVStartPosition.Text);
			}
			catch(Exception)
			{
				this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
			}
		}

		/// <summary>
		/// Same position-as-value write, for the match-string length.
		/// </summary>
		private void comboBoxMSVLength_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			msvLengthParameter.Value = this.comboBoxMSVLength.SelectedIndex;
		}

		/// <summary>
		/// The control's decimal is cast to int, which drops any fraction toward zero; for example,
		/// 2.7 becomes 2.
		/// </summary>
		private void numericUpDownStepSize_ValueChanged(object sender, System.EventArgs e)
		{
			msvStepSizeParameter.Value = (int)this.numericUpDownStepSize.Value;
		}

		/// <summary>
		/// Writes the no-read update state on every toggle.
		/// </summary>
		private void checkBoxUpdateOnNoRead_CheckedChanged(object sender, System.EventArgs e)
		{
			msvUpdateOnNoReadParameter.Value = this.checkBoxUpdateOnNoRead.Checked;
		}

		/// <summary>
		/// Writes the validation-failure update state on every toggle.
		/// </summary>
		private void checkBoxUpdateOnValidationFailure_CheckedChanged(object sender, System.EventArgs e)
		{
			msvUpdateOnValidationFailureParameter.Value = this.checkBoxUpdateOnValidationFailure.Checked;
		}

		/// <summary>
		/// For each parameter that was found, evaluates its Show expression into Visible and its
		/// State expression into Enabled on its controls. Sender and arguments are ignored, so any
		/// dependency change refreshes the whole pane. Settings that Init did not find keep the
		/// hidden state Init gave them.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(dodUidParameter != null)
			{
				this.radioButtonDod.Visible = 
					mManager.EvaluateExpression(dodUidParameter.Show, dodUidParameter);
			
				// The construct label follows the DoD State for Enabled, but its Visible is not
				// set here.
				this.labelConstructDoD.Enabled = this.radioButtonDod.Enabled =
					mManager.EvaluateExpression(dodUidParameter.State, dodUidParameter);
			}
		
			if(dodUidTypeParameter != null)
			{
				this.comboBoxDod.Visible =  
					mManager.EvaluateExpression(dodUidTypeParameter.Show, dodUidTypeParameter);
			
				this.comboBoxDod.Enabled =  
					mManager.EvaluateExpression(dodUidTypeParameter.State, dodUidTypeParameter);
			}
		
			if(isoParameter != null)
			{
				this.radioButtonIso.Visible = 
					mManager.EvaluateExpression(isoParameter.Show, isoParameter);
			
				// Likewise, the ISO construct label takes only the Enabled result.
				this.labelConstructIso.Enabled = this.radioButtonIso.Enabled =
					mManager.EvaluateExpression(isoParameter.State, isoParameter);
			}
		
			if(isoTypeParameter != null)
			{
				this.comboBoxIso.Visible =  
					mManager.EvaluateExpression(isoTypeParameter.Show, isoTypeParameter);
			
				this.comboBoxIso.Enabled =  
					mManager.EvaluateExpression(isoTypeParameter.State, isoTypeParameter);
			}
		
			if(paternMatchParameter != null)
			{
				this.radioButtonPattern.Visible = 
					mManager.EvaluateExpression(paternMatchParameter.Show, paternMatchParameter);
			
				this.radioButtonPattern.Enabled = 
					mManager.EvaluateExpression(paternMatchParameter.State, paternMatchParameter);
			}
		
			if(matchPatternParameter != null)
			{
				this.textBoxPattern.Visible = 
					mManager.EvaluateExpression(matchPatternParameter.Show, matchPatternParameter);
			
				this.textBoxPattern.Enabled = 
					mManager.EvaluateExpression(matchPatternParameter.State, matchPatternParameter);
			}
		
			if(failureActionParameter != null)
			{
				// The failure-action expressions act on the whole panel, so the CRLF box inside it
				// is hidden or disabled along with it, on top of its own expressions.
				this.panelFailureAction.Visible = 
					mManager.EvaluateExpression(failureActionParameter.Show, failureActionParameter);
			
				this.panelFailureAction.Enabled = 
					mManager.EvaluateExpression(failureActionParameter.State, failureActionParameter);
			}
		
			if(checkEidParameter != null)
			{
				this.checkBoxExpectedDodEid.Visible = 
					mManager.EvaluateExpression(checkEidParameter.Show, checkEidParameter);
			
				this.checkBoxExpectedDodEid.Enabled = 
					mManager.EvaluateExpression(checkEidParameter.State, checkEidParameter);
			}
		
			if(checkPnParameter != null)
			{
				this.checkBoxExpectedDodPn.Visible = 
					mManager.EvaluateExpression(checkPnParameter.Show, checkPnParameter);
			
				this.checkBoxExpectedDodPn.Enabled = 
					mManager.EvaluateExpression(checkPnParameter.State, checkPnParameter);
			}
		
			if(expectedEidParameter != null)
			{
				this.textBoxExpectedDodEid.Visible = 
					mManager.EvaluateExpression(expectedEidParameter.Show, expectedEidParameter);
			
				this.textBoxExpectedDodEid.Enabled = 
					mManager.EvaluateExpression(expectedEidParameter.State, expectedEidParameter);
			}
		
			if(expectedPnParameter != null)
			{
				this.textBoxExpectedDodPn.Visible = 
					mManager.EvaluateExpression(expectedPnParameter.Show, expectedPnParameter);
			
				this.textBoxExpectedDodPn.Enabled = 
					mManager.EvaluateExpression(expectedPnParameter.State, expectedPnParameter);
			}
		
			if(appendCrlfParameter != null)
			{
				this.checkBoxAppendCRLF.Visible = 
					mManager.EvaluateExpression(appendCrlfParameter.Show, appendCrlfParameter);
			
				this.checkBoxAppendCRLF.Enabled = 
					mManager.EvaluateExpression(appendCrlfParameter.State, appendCrlfParameter);
			}
		
			if(msvParameter != null)
			{
				// The match string expressions act on the radio button and on groupBoxMSV, not on
				// panelMSV, which Init hid when the parameter was not found.
				this.radioButtonMSV.Visible = this.groupBoxMSV.Visible = 
					mManager.EvaluateExpression(msvParameter.Show, msvParameter);
			
				this.radioButtonMSV.Enabled = this.groupBoxMSV.Enabled = 
					mManager.EvaluateExpression(msvParameter.State, msvParameter);
			}
		
			if(msvMatchStringParameter != null)
			{
				this.labelMSVMatchString.Visible = this.textBoxMSVMatchString.Visible = 
					mManager.EvaluateExpression(msvMatchStringParameter.Show, msvMatchStringParameter);
			
				this.labelMSVMatchString.Enabled = this.textBoxMSVMatchString.Enabled = 
					mManager.EvaluateExpression(msvMatchStringParameter.State, msvMatchStringParameter);
			}
		
			if(msvIncrementDecrementParameter != null)
			{
				// The increment expressions also switch the whole increment group, so the start
				// position, length, step size and update boxes inside it follow them as well.
				this.checkBoxIncrementDecrement.Visible = this.groupBoxIncrementDecrement.Visible = 
					mManager.EvaluateExpression(msvIncrementDecrementParameter.Show, msvIncrementDecrementParameter);
			
				this.checkBoxIncrementDecrement.Enabled = this.groupBoxIncrementDecrement.Enabled = 
					mManager.EvaluateExpression(msvIncrementDecrementParameter.State, msvIncrementDecrementParameter);
			}
		
			if(msvStartPositionParameter != null)
			{
				this.labelMSVStartPosition.Visible = this.textBoxMSVStartPosition.Visible = 
					mManager.EvaluateExpression(msvStartPositionParameter.Show, msvStartPositionParameter);
			
				this.labelMSVStartPosition.Enabled = this.textBoxMSVStartPosition.Enabled = 
					mManager.EvaluateExpression(msvStartPositionParameter.State, msvStartPositionParameter);
			}
		
			if(msvLengthParameter != null)
			{
				this.labelMSVLength.Visible = this.comboBoxMSVLength.Visible = 
					mManager.EvaluateExpression(msvLengthParameter.Show, msvLengthParameter);
			
				this.labelMSVLength.Enabled = this.comboBoxMSVLength.Enabled = 
					mManager.EvaluateExpression(msvLengthParameter.State, msvLengthParameter);
			}
		
			if(msvStepSizeParameter != null)
			{
				this.labelMSVStepSize.Visible = this.numericUpDownStepSize.Visible = 
					mManager.EvaluateExpression(msvStepSizeParameter.Show, msvStepSizeParameter);
			
				this.labelMSVStepSize.Enabled = this.numericUpDownStepSize.Enabled = 
					mManager.EvaluateExpression(msvStepSizeParameter.State, msvStepSizeParameter);
			}
		
			if(msvUpdateOnNoReadParameter != null)
			{
				this.checkBoxUpdateOnNoRead.Visible = 
					mManager.EvaluateExpression(msvUpdateOnNoReadParameter.Show, msvUpdateOnNoReadParameter);
			
				this.checkBoxUpdateOnNoRead.Enabled = 
					mManager.EvaluateExpression(msvUpdateOnNoReadParameter.State, msvUpdateOnNoReadParameter);
			}
		
			if(msvUpdateOnValidationFailureParameter != null)
			{
				this.checkBoxUpdateOnValidationFailure.Visible = 
					mManager.EvaluateExpression(msvUpdateOnValidationFailureParameter.Show, msvUpdateOnValidationFailureParameter);
			
				this.checkBoxUpdateOnValidationFailure.Enabled = 
					mManager.EvaluateExpression(msvUpdateOnValidationFailureParameter.State, msvUpdateOnValidationFailureParameter);
			}
		}

		
		#region private Attributes
		private Panel panelBack;
		private Panel panelType;
		private GroupBox groupBoxFailureAction;
		private Panel panelFailureAction;

		private Panel panelMSV;
		private GroupBox groupBoxType;
		private System.Windows.Forms.RadioButton radioButtonNone;
		private System.Windows.Forms.RadioButton radioButtonPattern;
		private System.Windows.Forms.TextBox textBoxPattern;
		private System.Windows.Forms.RadioButton radioButtonDod;
		private System.Windows.Forms.ComboBox comboBoxDod;
		private System.Windows.Forms.ComboBox comboBoxFailureAction;
		private System.Windows.Forms.Label labelPattern;
		private System.Windows.Forms.Label labelConstructDoD;
		private System.Windows.Forms.CheckBox checkBoxExpectedDodEid;
		private System.Windows.Forms.CheckBox checkBoxExpectedDodPn;
		private System.Windows.Forms.TextBox textBoxExpectedDodEid;
		private System.Windows.Forms.TextBox textBoxExpectedDodPn;
		private System.Windows.Forms.RadioButton radioButtonIso;
		private System.Windows.Forms.Label labelConstructIso;
		private System.Windows.Forms.ComboBox comboBoxIso;
		private System.Windows.Forms.CheckBox checkBoxAppendCRLF;
		/// <summary>
		/// This button is 16 pixels wide with no caption; it sits beside panelMSV, whose group box
		/// caption names the mode.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonMSV;
		private System.Windows.Forms.GroupBox groupBoxMSV;
		private System.Windows.Forms.Label labelMSVMatchString;
		private System.Windows.Forms.TextBox textBoxMSVMatchString;
		private System.Windows.Forms.Panel panelIncrementDecrement;
		private System.Windows.Forms.GroupBox groupBoxIncrementDecrement;
		/// <summary>
		/// Likewise a caption-less check box, placed beside the increment group.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxIncrementDecrement;
		private System.Windows.Forms.Label labelMSVStartPosition;
		private System.Windows.Forms.Label labelMSVStepSize;
		private System.Windows.Forms.Label labelMSVLength;
		private System.Windows.Forms.TextBox textBoxMSVStartPosition;
		private System.Windows.Forms.ComboBox comboBoxMSVLength;
		private System.Windows.Forms.NumericUpDown numericUpDownStepSize;
		private System.Windows.Forms.PictureBox pictureBoxMSVWarning;
		private System.Windows.Forms.Label labelMSVWarning;
		private System.Windows.Forms.CheckBox checkBoxUpdateOnNoRead;
		private System.Windows.Forms.CheckBox checkBoxUpdateOnValidationFailure;

		private SetupTree mSetup;
		/// <summary>
		/// Set by Init; it evaluates the Show and State expressions and reports which parameters
		/// they read.
		/// </summary>
		private ManagerBase mManager;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region parameter data
		/// <summary>
		/// Each path id is built in Init from the symbology and keys the lookup of the parameter
		/// paired with it. The parameter is null when the setup has no such entry; UnInit and the
		/// evaluation handler skip it then.
		/// </summary>
		private string dodUidPathId;
		private BooleanParameter dodUidParameter;
		
		private string dodUidTypePathId;
		private EnumerationParameter dodUidTypeParameter;

		private string isoPathId;
		private BooleanParameter isoParameter;

		private string isoTypePathId;
		private EnumerationParameter isoTypeParameter;

		private string patternMatchPathId;
		private BooleanParameter paternMatchParameter;

		private string matchPatternPathId;
		private TextParameter matchPatternParameter;

		private string failureActionPathId;
		private EnumerationParameter failureActionParameter;

		private string checkEidPathId;
		private BooleanParameter checkEidParameter;

		private string expectedEidPathId;
		private TextParameter expectedEidParameter;

		private string checkPnPathId;
		private BooleanParameter checkPnParameter;

		private string expectedPnPathId;
		private TextParameter expectedPnParameter;

		private string appendCrlfPathId;
		private BooleanParameter appendCrlfParameter;

		private string msvPathId;
		private BooleanParameter msvParameter;

		private string msvMatchStringPathId;
		private TextParameter msvMatchStringParameter;
		
		private string msvIncrementDecrementPathId;
		private BooleanParameter msvIncrementDecrementParameter;

		private string msvStartPositionPathId;
		private IntegerParameter msvStartPositionParameter;

		private string msvLengthPathId;
		private EnumerationParameter msvLengthParameter;

		private string msvStepSizePathId;
		private IntegerParameter msvStepSizeParameter;

		/// <summary>
		/// The pane displays this parameter but never writes it.
		/// </summary>
		private string msvWarningPathId;
		private BooleanParameter msvWarningParameter;

		private string msvUpdateOnNoReadPathId;
		private BooleanParameter msvUpdateOnNoReadParameter;

		private string msvUpdateOnValidationFailurePathId;
		private BooleanParameter msvUpdateOnValidationFailureParameter;

		// helper fields
		private ArrayList mContentParameters = new ArrayList();

		#endregion
	}
}
