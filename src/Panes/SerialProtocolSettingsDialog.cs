/*
 * Edits one text setup parameter, labelled as the no-read output string, through a single text
 * box. Assigning a non-null Manager that has a setup container runs Init. Init looks the parameter
 * up by path, limits the box to the parameter's length, fills it and subscribes to value changes.
 * Assigning null runs UnInit, which removes the subscriptions. Typed text reaches the parameter
 * only when the box loses focus, when Enter is pressed, or when the pane is hidden. Parameters
 * that the Show and State expressions depend on are watched so the panel follows them, and Cut,
 * Copy and Paste act on the box only while the pane is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class SerialProtocolSettingsDialog : PaneDialogBase
	{
        /// <summary>
        /// Resolved from errorCodePathId in Init. When the setup lacks that entry it stays null,
        /// and the write-back handlers check for that before writing.
        /// </summary>
        private TextParameter errorCodeParameter; // No read

        /// <summary>
        /// Key into MainSetup.ContentDataObjects. It must match the setup's path exactly, or the
        /// lookup finds nothing.
        /// </summary>
        private string errorCodePathId = "/Communication/Protocols/raw/Error code";

        private System.Windows.Forms.Panel panelNoRead;
        private System.Windows.Forms.GroupBox groupBoxNoRead;
        private System.Windows.Forms.Label labelNoRead;
        private System.Windows.Forms.TextBox textBoxNoRead;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelBack;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only through the Manager property. Init, the dependency walks and the expression
        /// evaluation all read it.
        /// </summary>
        private ManagerBase mManager = null;
        
		public SerialProtocolSettingsDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.Text = TitleText = UIResources.GetString("SerialProtocolSettingsDialogName");
            Name = UIResources.GetString("SerialProtocolSettingsDialogNameEnglish");
		}
		/// <summary>
		/// Re-reads every caption from UIResources, so a language switch at run time replaces the
		/// designer default strings.
		/// </summary>
		public override void SetLanguage()
		{
			this.Text = TitleText = UIResources.GetString("SerialProtocolSettingsDialogName");
			Name = UIResources.GetString("SerialProtocolSettingsDialogNameEnglish");

            groupBoxNoRead.Text = UIResources.GetString("gbNoRead");
            labelNoRead.Text = UIResources.GetString("lblNoRead");
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelNoRead = new System.Windows.Forms.Panel();
            this.groupBoxNoRead = new System.Windows.Forms.GroupBox();
            this.textBoxNoRead = new System.Windows.Forms.TextBox();
            this.labelNoRead = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelNoRead.SuspendLayout();
            this.groupBoxNoRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelNoRead);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(354, 125);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelNoRead
            // 
            this.panelNoRead.Controls.Add(this.groupBoxNoRead);
            this.panelNoRead.Location = new System.Drawing.Point(24, 24);
            this.panelNoRead.Name = "panelNoRead";
            this.panelNoRead.Size = new System.Drawing.Size(312, 72);
            this.panelNoRead.TabIndex = 0;
            // 
            // groupBoxNoRead
            // 
            this.groupBoxNoRead.Controls.Add(this.textBoxNoRead);
            this.groupBoxNoRead.Controls.Add(this.labelNoRead);
            this.groupBoxNoRead.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxNoRead.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNoRead.Name = "groupBoxNoRead";
            this.groupBoxNoRead.Size = new System.Drawing.Size(312, 72);
            this.groupBoxNoRead.TabIndex = 0;
            this.groupBoxNoRead.TabStop = false;
            this.groupBoxNoRead.Text = "No read";
            // 
            // textBoxNoRead
            // 
            this.helpProvider1.SetHelpString(this.textBoxNoRead, "This is just a dummy text");
            this.textBoxNoRead.Location = new System.Drawing.Point(160, 32);
            this.textBoxNoRead.Name = "textBoxNoRead";
            this.helpProvider1.SetShowHelp(this.textBoxNoRead, true);
            this.textBoxNoRead.Size = new System.Drawing.Size(128, 20);
            this.textBoxNoRead.TabIndex = 1;
            this.textBoxNoRead.Text = "";
            this.textBoxNoRead.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNoRead_KeyDown);
            this.textBoxNoRead.Leave += new System.EventHandler(this.textBoxNoRead_Leave);
            // 
            // labelNoRead
            // 
            this.labelNoRead.Location = new System.Drawing.Point(24, 32);
            this.labelNoRead.Name = "labelNoRead";
            this.labelNoRead.Size = new System.Drawing.Size(128, 23);
            this.labelNoRead.TabIndex = 0;
            this.labelNoRead.Text = "Output string";
            // 
            // SerialProtocolSettingsDialog
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SerialProtocolSettingsDialog";
            this.Size = new System.Drawing.Size(354, 157);
            this.VisibleChanged += new System.EventHandler(this.SerialProtocolSettingsDialog_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelNoRead.ResumeLayout(false);
            this.groupBoxNoRead.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        public void Init()
        {
            // mContentParameters comes from the base class and is cleared first, so a repeated
            // Init starts from only this parameter. Both dependency walks iterate this list.
            mContentParameters.Clear();

            errorCodeParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[errorCodePathId];
            mContentParameters.Add(errorCodeParameter);

            // A missing parameter hides the whole group and logs the fact; no value handler is
            // attached.
            if (this.errorCodeParameter == null)
            {
                this.panelNoRead.Visible = false;
                Debug.print(this, DebugLevel.OFFICIAL, "Error Code parameter not present for Setup");
            }
            else
            {
                this.panelNoRead.Visible = true;
                // MaxLength limits only what the user types, not the text assigned on the next
                // line. For example, a Length of 8 stops typing at 8 characters.
                this.textBoxNoRead.MaxLength = this.errorCodeParameter.Length;
                this.textBoxNoRead.Text = this.errorCodeParameter.Value;
                // Subscribed after the box is filled. Setting Text from code raises neither Leave
                // nor KeyDown, so the initial fill is not written back.
                this.errorCodeParameter.ValueChanged += this.errorCodeParameter_ValueChanged;
            }

            SubscribeDependentParams();
        }

        private void SubscribeDependentParams()
        {
            ContentParameterCollection parametersWeDependOn;
            foreach (ContentParameter paramVoire in mContentParameters)
            {
                if (paramVoire != null)
                {
                    parametersWeDependOn = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(paramVoire.Show, paramVoire, parametersWeDependOn);
                    mManager.ExpressionDependsOn(paramVoire.State, paramVoire, parametersWeDependOn);
                    foreach (ContentParameter paramToSubscribe in parametersWeDependOn.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged += this.paramToSubscribe_ValueChanged;
                        }
                    }
                }
            }
            // One direct call applies the current Show and State results immediately. This handler
            // has no visibility check, so it runs even while the pane is hidden.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        public void UnInit()
        {
            // Guarded because Init never subscribed when the lookup returned null.
            if (this.errorCodeParameter != null)
            {
                this.errorCodeParameter.ValueChanged -= this.errorCodeParameter_ValueChanged;
            }
            UnSubscribeDependentParams();
        }

        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection parametersWeDependOn;
            foreach (ContentParameter paramVoire in mContentParameters)
            {
                if (paramVoire != null)
                {
                    parametersWeDependOn = new ContentParameterCollection();
                    // The dependency set is recomputed the same way as in
                    // SubscribeDependentParams. The handler is therefore removed from the same
                    // parameters, provided the Show and State expressions have not changed since.
                    mManager.ExpressionDependsOn(paramVoire.Show, paramVoire, parametersWeDependOn);
                    mManager.ExpressionDependsOn(paramVoire.State, paramVoire, parametersWeDependOn);

                    foreach (ContentParameter paramToSubscribe in parametersWeDependOn.ToArray())
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged -= this.paramToSubscribe_ValueChanged;
                        }
                    }
                }
            }
        }

        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
                     "It is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Cut()
        {
            // A hidden pane ignores the shared edit command, so a box that is not on screen is
            // left untouched.
            if (!Visible)
                return;

            // With nothing selected there is nothing to cut, so the call is skipped.
            if (this.textBoxNoRead.SelectionLength > 0)
            {
                this.textBoxNoRead.Cut();
            }
        }

        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
                     "It is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Copy()
        {
            if (!Visible)
                return;

            // With nothing selected there is nothing to copy, so the clipboard keeps its previous
            // content.
            if (this.textBoxNoRead.SelectionLength > 0)
            {
                this.textBoxNoRead.Copy();
            }
        }

        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
                     "It is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Paste()
        {
            if (!Visible)
                return;

            // If there is text in the clipboard...
            IDataObject Data = Clipboard.GetDataObject();
            // Pasting happens only when the clipboard holds text and the box has the keyboard
            // focus. Otherwise the command does nothing.
            if (Data.GetDataPresent(DataFormats.Text) == true)
            {
                // ...and this form has the focus.
                if (this.textBoxNoRead.Focused)
                {
                    this.textBoxNoRead.Paste();
                }
            }
        }

        private void panelBack_Layout(object sender, LayoutEventArgs e)
        {
        }

        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }

            set
            {
                // A manager without a SetupContainer is stored but not initialised, so nothing is
                // bound yet.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else
                {
                    // A null value leaves mManager in place, because UnInit needs it to recompute
                    // the dependency set.
                    if (mManager != null)
                    {
                        UnInit();
                    }
                }
            }
        }

        private void errorCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Replaces whatever the user has typed but not yet committed. Unlike the check-box
            // pane, this runs whether or not the pane is visible.
            this.textBoxNoRead.Text = errorCodeParameter.Value;
        }

        /// <summary>
        /// Leaving the box commits its text, so the value is kept when the user tabs or clicks
        /// elsewhere.
        /// </summary>
        private void textBoxNoRead_Leave(object sender, EventArgs e)
        {
            if (this.errorCodeParameter != null)
                this.errorCodeParameter.Value = this.textBoxNoRead.Text;
        }

        private void textBoxNoRead_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter commits without moving the focus. Other keys only change the box until a
            // commit happens.
            if (e.KeyCode == System.Windows.Forms.Keys.Enter && this.errorCodeParameter != null)
            {
                this.errorCodeParameter.Value = this.textBoxNoRead.Text;
            }
        }

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.errorCodeParameter != null)
            {
                // Show controls whether the group is visible and State controls whether it accepts
                // input. Both are evaluated in the context of this parameter.
                this.panelNoRead.Visible = mManager.EvaluateExpression(errorCodeParameter.Show, errorCodeParameter);
                this.panelNoRead.Enabled = mManager.EvaluateExpression(errorCodeParameter.State, errorCodeParameter);
            }
        }

        private void SerialProtocolSettingsDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the pane commits the current text, so an edit that was never followed by
            // Enter or Leave is still saved.
            if (Visible == false)
            {
                if (this.errorCodeParameter != null)
                {
                    this.errorCodeParameter.Value = this.textBoxNoRead.Text;
                }
            }
        }
    }
}
