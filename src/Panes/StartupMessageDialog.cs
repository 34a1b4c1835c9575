/*
 * Binds one check box to a boolean setup parameter found at a fixed path in the manager's main
 * setup tree. Assigning a non-null Manager that has a setup container runs Init, which finds the
 * parameter, copies its value into the check box and subscribes to it and to the parameters its
 * Show and State expressions depend on. Assigning null runs UnInit to remove those handlers. Check
 * box edits are written straight to the parameter. Parameter changes reach the check box and panel
 * only while the pane is visible, so becoming visible resyncs both.
 */
using System;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane for enabling the startup message.
	/// </summary>
	public class StartupMessageDialog : PaneDialogBase
	{
		/// <summary>
		/// Key into the setup tree's ContentDataObjects; when nothing is stored under it, Init
		/// hides the whole panel.
		/// </summary>
		private string startupPathId = @"/Communication/Send startup message";

		/// <summary>
		/// Stays null until Init finds the parameter, and stays null when the setup lacks it; every
		/// handler checks for that case.
		/// </summary>
		private BooleanParameter startupParameter = null;
		private Panel panelTimeout;

		private GroupBox groupBoxTimeout;
		private CheckBox checkBoxStartup;
		private HelpProvider helpProvider1;
        private Panel panelBack;

        private ManagerBase mManager = null;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public StartupMessageDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Text and title are localized, while Name takes the English-named resource.
            Text = TitleText = UIResources.GetString("StartupMessageDialogName");
            Name = UIResources.GetString("StartupMessageDialogNameEnglish");
		}

        /// <summary>
        /// Re-reads the constructor's resource keys and the two control captions, so a language
        /// switch relabels the pane without rebuilding it.
        /// </summary>
        public override void SetLanguage()
        {
            Text = TitleText = UIResources.GetString("StartupMessageDialogName");
            Name = UIResources.GetString("StartupMessageDialogNameEnglish");

            groupBoxTimeout.Text = UIResources.GetString("gbStartupMessage");
            checkBoxStartup.Text = UIResources.GetString("cbStartupMessage");
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StartupMessageDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelTimeout = new System.Windows.Forms.Panel();
			this.groupBoxTimeout = new System.Windows.Forms.GroupBox();
			this.checkBoxStartup = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelTimeout.SuspendLayout();
			this.groupBoxTimeout.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelTimeout);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(362, 149);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// panelTimeout
			// 
			this.panelTimeout.Controls.Add(this.groupBoxTimeout);
			this.panelTimeout.Location = new System.Drawing.Point(24, 24);
			this.panelTimeout.Name = "panelTimeout";
			this.panelTimeout.Size = new System.Drawing.Size(312, 96);
			this.panelTimeout.TabIndex = 0;
			// 
			// groupBoxTimeout
			// 
			this.groupBoxTimeout.Controls.Add(this.checkBoxStartup);
			this.groupBoxTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTimeout.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTimeout.Name = "groupBoxTimeout";
			this.groupBoxTimeout.Size = new System.Drawing.Size(312, 96);
			this.groupBoxTimeout.TabIndex = 0;
			this.groupBoxTimeout.TabStop = false;
			this.groupBoxTimeout.Text = "Output";
			// 
			// checkBoxStartup
			// 
			this.checkBoxStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.checkBoxStartup, "This is just a dummy text");
			this.checkBoxStartup.Location = new System.Drawing.Point(16, 40);
			this.checkBoxStartup.Name = "checkBoxStartup";
			this.helpProvider1.SetShowHelp(this.checkBoxStartup, true);
			this.checkBoxStartup.Size = new System.Drawing.Size(288, 24);
			this.checkBoxStartup.TabIndex = 0;
			this.checkBoxStartup.Text = "Output diagnostic string on startup";
			this.checkBoxStartup.CheckedChanged += new System.EventHandler(this.checkBoxStartup_CheckedChanged);
			// 
			// StartupMessageDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "StartupMessageDialog";
			this.Size = new System.Drawing.Size(362, 181);
            this.VisibleChanged += new System.EventHandler(this.StartupMessageDialog_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelTimeout.ResumeLayout(false);
			this.groupBoxTimeout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

		public void Init()
		{
			// The parameter is added even when null; both subscription loops skip null entries.
			mContentParameters.Clear();
			startupParameter = (BooleanParameter)(Manager.SetupContainer.MainSetup as ParameterTree).ContentDataObjects[startupPathId];
			mContentParameters.Add(startupParameter);

			// check if message is not present
			if(startupParameter == null)
			{
				panelTimeout.Visible = false;
				Debug.print(this, 2, "idle timeout parameter not present for Setup");
			}
			else
			{
				panelTimeout.Visible = true;
				// Copying the value here raises CheckedChanged, which writes the same value back
				// to the parameter.
				checkBoxStartup.Checked = startupParameter.Value;
				startupParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.startupParameter_ValueChanged);
			}

			// Runs after the panel's visibility is set above, because its closing call may
			// override that visibility from the Show expression.
			SubscribeDependentParams();
		}	

		private void SubscribeDependentParams()
		{
			foreach(ContentParameter contentParameter in mContentParameters)
			{
				if(contentParameter != null)
				{
					ContentParameterCollection dependentParams = new ContentParameterCollection();

					// Both calls fill the same collection, so one loop subscribes to everything
					// the Show and State expressions refer to.
					Manager.ExpressionDependsOn(contentParameter.Show, contentParameter, dependentParams);
					Manager.ExpressionDependsOn(contentParameter.State, contentParameter, dependentParams);

					foreach(ContentParameter dependentParam in dependentParams.ToArray())
					{
						if(dependentParam != null)
							dependentParam.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
					}
				}
			}

			// Applies Show and State once without waiting for a change; when the pane is hidden
			// this does nothing, and VisibleChanged applies them later.
			paramToSubscribe_ValueChanged(this, new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		/// Removing a newly built delegate works because delegates compare equal by target and
		/// method.
		/// </summary>
		public void UnInit()
		{
			if(startupParameter != null)
				startupParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.startupParameter_ValueChanged);

			UnSubscribeDependentParams();
		}

		private void UnSubscribeDependentParams()
		{
			foreach(ContentParameter contentParameter in mContentParameters)
			{
				if(contentParameter != null)
				{
					// Rebuilds the dependency set the same way SubscribeDependentParams does, so
					// the handlers removed are the ones that were added, provided the expressions
					// are unchanged.
					ContentParameterCollection dependentParams = new ContentParameterCollection();

					Manager.ExpressionDependsOn(contentParameter.Show, contentParameter, dependentParams);
					Manager.ExpressionDependsOn(contentParameter.State, contentParameter, dependentParams);

					foreach(ContentParameter dependentParam in dependentParams.ToArray())
					{
						if(dependentParam != null)
							dependentParam.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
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
                // A non-null manager is stored and Init runs only if it already has a setup
                // container; null runs UnInit only when a manager was set before.
                if (value != null)
                {
                    mManager = value;
                    if (Manager.SetupContainer != null)
                        Init();
                }
                else
                {
                    if (mManager != null)
                        UnInit();
                }
            }
        }

		private void startupParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
            // Changes that arrive while hidden are ignored here;
            // StartupMessageDialog_VisibleChanged copies the latest value when the pane is shown.
            if (Visible)
            {
                checkBoxStartup.Checked = startupParameter.Value;
            }
		}

		private void checkBoxStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			// Write-through from the user; nothing is written when the setup has no such
			// parameter.
			if (startupParameter != null)
				startupParameter.Value = checkBoxStartup.Checked;
		}

		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
            if (!Visible)
            {
                return;
            }

            if (startupParameter != null)
            {
                // Show controls visibility and State controls enabled, so a Show that evaluates
                // false hides the group even after Init made it visible.
                panelTimeout.Visible = Manager.EvaluateExpression(startupParameter.Show, startupParameter);
                panelTimeout.Enabled = Manager.EvaluateExpression(startupParameter.State, startupParameter);
            }
		}

        private void StartupMessageDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Resyncs both the check box value and the Show/State results that were skipped while
            // the pane was hidden.
            if (Visible)
            {
                if (startupParameter != null)
                {
                    checkBoxStartup.Checked = startupParameter.Value;
                    paramToSubscribe_ValueChanged(this, new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs(false));
                }
            }
        }
    }
}
