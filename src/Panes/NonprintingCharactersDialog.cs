/*
 * Binds one boolean setup parameter, found by its path in the manager's main setup, to a single
 * check box in both directions. Assigning a non-null Manager that has a setup container runs Init.
 * Init resolves the parameter, shows or hides its panel, copies the value into the box and
 * subscribes to changes. Assigning null runs UnInit, which removes those subscriptions. The
 * parameters that the Show and State expressions depend on are also watched, so any change to them
 * re-evaluates whether the panel is shown and enabled. While the pane is hidden those updates are
 * skipped, and becoming visible resyncs the box and the panel.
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
	public class NonprintingCharactersDialog : PaneDialogBase
	{
        /// <summary>
        /// Resolved from unprintableCharsPathId in Init. It is null when the setup has no entry at
        /// that path, and in that case panelNoRead is hidden.
        /// </summary>
        private BooleanParameter unprintableCharsParameter; // Translate unprintable chars

        /// <summary>
        /// Key into MainSetup.ContentDataObjects. It must match the setup's path exactly, or the
        /// lookup finds nothing.
        /// </summary>
        private string unprintableCharsPathId = "/Communication/Protocols/raw/Translate unprintable chars";

        private System.Windows.Forms.Panel panelNoRead;
        private System.Windows.Forms.GroupBox groupBoxNoRead;
        private System.Windows.Forms.CheckBox checkBoxUnprintableChars;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelBack;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only through the Manager property. Init, the dependency walks and the expression
        /// evaluation all read it.
        /// </summary>
        private ManagerBase mManager = null;
        
		public NonprintingCharactersDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Text and TitleText get the localized title, while Name gets the English form of the
            // same resource.
            this.Text = TitleText = UIResources.GetString("NonprintingCharactersDialogName");
            Name = UIResources.GetString("NonprintingCharactersDialogNameEnglish");
		}
		/// <summary>
		/// Re-reads every caption from UIResources, so a language switch at run time replaces the
		/// designer default strings.
		/// </summary>
		public override void SetLanguage()
		{
			this.Text = TitleText = UIResources.GetString("NonprintingCharactersDialogName");
			Name = UIResources.GetString("NonprintingCharactersDialogNameEnglish");

            groupBoxNoRead.Text = UIResources.GetString("gbUnprintableChars");
            checkBoxUnprintableChars.Text = UIResources.GetString("cbUnprintableChars");
            label1.Text = UIResources.GetString("lblUnprintableChars");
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NonprintingCharactersDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelNoRead = new System.Windows.Forms.Panel();
            this.groupBoxNoRead = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxUnprintableChars = new System.Windows.Forms.CheckBox();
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
            this.panelBack.Size = new System.Drawing.Size(296, 128);
            this.panelBack.TabIndex = 4;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelNoRead
            // 
            this.panelNoRead.Controls.Add(this.groupBoxNoRead);
            this.panelNoRead.Location = new System.Drawing.Point(24, 24);
            this.panelNoRead.Name = "panelNoRead";
            this.panelNoRead.Size = new System.Drawing.Size(248, 88);
            this.panelNoRead.TabIndex = 0;
            // 
            // groupBoxNoRead
            // 
            this.groupBoxNoRead.Controls.Add(this.label1);
            this.groupBoxNoRead.Controls.Add(this.checkBoxUnprintableChars);
            this.groupBoxNoRead.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxNoRead.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNoRead.Name = "groupBoxNoRead";
            this.groupBoxNoRead.Size = new System.Drawing.Size(248, 88);
            this.groupBoxNoRead.TabIndex = 2;
            this.groupBoxNoRead.TabStop = false;
            this.groupBoxNoRead.Text = "Translate unprintable chars";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "e.g. <0x0D> = Carriage Return";
            // 
            // checkBoxUnprintableChars
            // 
            this.checkBoxUnprintableChars.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpProvider1.SetHelpString(this.checkBoxUnprintableChars, "This is just a dummy text");
            this.checkBoxUnprintableChars.Location = new System.Drawing.Point(16, 24);
            this.checkBoxUnprintableChars.Name = "checkBoxUnprintableChars";
            this.helpProvider1.SetShowHelp(this.checkBoxUnprintableChars, true);
            this.checkBoxUnprintableChars.Size = new System.Drawing.Size(136, 24);
            this.checkBoxUnprintableChars.TabIndex = 1;
            this.checkBoxUnprintableChars.Text = "Enabled";
            this.checkBoxUnprintableChars.CheckedChanged += new System.EventHandler(this.checkBoxUnprintableChars_CheckedChanged);
            // 
            // NonprintingCharactersDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "NonprintingCharactersDialog";
            this.Size = new System.Drawing.Size(296, 160);
            this.VisibleChanged += new System.EventHandler(this.NonprintingCharactersDialog_VisibleChanged);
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
            // Init starts from only this pane's parameter. The dependency walks iterate this list.
            mContentParameters.Clear();

            unprintableCharsParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[unprintableCharsPathId];
            mContentParameters.Add(unprintableCharsParameter);

            // A missing parameter hides the whole group and logs the fact; no value handler is
            // attached.
            if (this.unprintableCharsParameter == null)
            {
                this.panelNoRead.Visible = false;
                Debug.print(this, DebugLevel.OFFICIAL, "unprintable chars parameter not present for Setup");
            }
            else
            {
                this.panelNoRead.Visible = true;
                // The box is filled before ValueChanged is subscribed. Assigning Checked raises
                // CheckedChanged only when the state differs, and that handler writes the same
                // value back into the parameter.
                this.checkBoxUnprintableChars.Checked = this.unprintableCharsParameter.Value;
                this.unprintableCharsParameter.ValueChanged += this.unprintableCharsParameter_ValueChanged;
            }

            // Runs after the parameter has been added to mContentParameters, so its Show and State
            // dependencies are found.
            SubscribeDependentParams();
        }

        public void UnInit()
        {
            // Guarded because Init never subscribed when the lookup returned null.
            if (this.unprintableCharsParameter != null)
            {
                this.unprintableCharsParameter.ValueChanged -= this.unprintableCharsParameter_ValueChanged;
            }
            UnSubscribeDependentParams();
        }

        private void SubscribeDependentParams()
        {
            ContentParameterCollection parametersWeDependOn;
            // Null entries are skipped, so a missing parameter contributes no dependencies.
            foreach (ContentParameter paramVoire in mContentParameters)
            {
                if (paramVoire != null)
                {
                    parametersWeDependOn = new ContentParameterCollection();

                    // Both calls add to the same fresh collection, so one handler covers changes
                    // that affect either visibility (Show) or enabled state (State).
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
            // One direct call applies the current Show and State results immediately, instead of
            // waiting for a dependency to change.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection parametersWeDependOn;
            foreach (ContentParameter paramVoire in mContentParameters)
            {
                if (paramVoire != null)
                {
                    // The dependency set is recomputed the same way as in
                    // SubscribeDependentParams. The handler is therefore removed from the same
                    // parameters, provided the Show and State expressions have not changed since.
                    parametersWeDependOn = new ContentParameterCollection();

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

        private void unprintableCharsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Skipped while hidden; NonprintingCharactersDialog_VisibleChanged copies the value in
            // when the pane is shown again.
            if (this.Visible == true)
            {
                checkBoxUnprintableChars.Checked = unprintableCharsParameter.Value;
            }
        }

        private void checkBoxUnprintableChars_CheckedChanged(object sender, EventArgs e)
        {
            // Fires both for user clicks and for programmatic assignments of Checked, so every
            // change of the box reaches the parameter.
            unprintableCharsParameter.Value = checkBoxUnprintableChars.Checked;
        }

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Hidden panes are not re-evaluated; the VisibleChanged handler calls this method
            // again once the pane is shown.
            if (Visible == false)
                return;

            if (unprintableCharsParameter != null)
            {
                // Show controls whether the group is visible and State controls whether it accepts
                // input. Both are evaluated in the context of this parameter.
                panelNoRead.Visible = mManager.EvaluateExpression(unprintableCharsParameter.Show, unprintableCharsParameter);
                panelNoRead.Enabled = mManager.EvaluateExpression(unprintableCharsParameter.State, unprintableCharsParameter);
            }
        }

        private void NonprintingCharactersDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                if (unprintableCharsParameter != null)
                {
                    checkBoxUnprintableChars.Checked = unprintableCharsParameter.Value;
                }
                // This runs after the resync of the box, and it also catches any dependency
                // changes that were skipped while the pane was hidden.
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }

    }
}
