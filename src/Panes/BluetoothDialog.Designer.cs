namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.Utils;



	public class BluetoothDialog : PaneDialogBase
	{
		#region static and const members

		#endregion

		#region private and protected members

		private BooleanParameter offlineBufferingParameter;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panelOfflineBuffering;
		private System.Windows.Forms.GroupBox groupBoxOfflineBuffering;
		private System.Windows.Forms.CheckBox checkBoxOfflineBuffering;
		private System.Windows.Forms.Panel panelBack;
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

		private string offlineBufferingPathId = "/Communication/Interfaces/Bluetooth/Offline buffering";

		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction and Finalization
		
		public BluetoothDialog()
		{			
			InitializeComponent();
			this.Text = TitleText = UIResources.GetString("BluetoothDialogName");			
			this.Name = UIResources.GetString("BluetoothDialogNameEnglish");					
		}

		// Language
		public override void SetLanguage()
		{
			this.Text = TitleText = UIResources.GetString("BluetoothDialogName");			
			this.Name = UIResources.GetString("BluetoothDialogNameEnglish");		
			groupBoxOfflineBuffering.Text = UIResources.GetString("gbOfflineBuffering");
			checkBoxOfflineBuffering.Text = UIResources.GetString("cbOfflineBuffering");
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BluetoothDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelOfflineBuffering = new System.Windows.Forms.Panel();
            this.groupBoxOfflineBuffering = new System.Windows.Forms.GroupBox();
            this.checkBoxOfflineBuffering = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelOfflineBuffering.SuspendLayout();
            this.groupBoxOfflineBuffering.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelOfflineBuffering);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(296, 112);
            this.panelBack.TabIndex = 4;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // panelOfflineBuffering
            // 
            this.panelOfflineBuffering.Controls.Add(this.groupBoxOfflineBuffering);
            this.panelOfflineBuffering.Location = new System.Drawing.Point(24, 24);
            this.panelOfflineBuffering.Name = "panelOfflineBuffering";
            this.panelOfflineBuffering.Size = new System.Drawing.Size(248, 64);
            this.panelOfflineBuffering.TabIndex = 0;
            // 
            // groupBoxOfflineBuffering
            // 
            this.groupBoxOfflineBuffering.Controls.Add(this.checkBoxOfflineBuffering);
            this.groupBoxOfflineBuffering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOfflineBuffering.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOfflineBuffering.Name = "groupBoxOfflineBuffering";
            this.groupBoxOfflineBuffering.Size = new System.Drawing.Size(248, 64);
            this.groupBoxOfflineBuffering.TabIndex = 2;
            this.groupBoxOfflineBuffering.TabStop = false;
            this.groupBoxOfflineBuffering.Text = "Offline Buffering";
            // 
            // checkBoxOfflineBuffering
            // 
            this.checkBoxOfflineBuffering.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.helpProvider1.SetHelpString(this.checkBoxOfflineBuffering, "This is just a dummy text");
            this.checkBoxOfflineBuffering.Location = new System.Drawing.Point(16, 24);
            this.checkBoxOfflineBuffering.Name = "checkBoxOfflineBuffering";
            this.helpProvider1.SetShowHelp(this.checkBoxOfflineBuffering, true);
            this.checkBoxOfflineBuffering.Size = new System.Drawing.Size(136, 24);
            this.checkBoxOfflineBuffering.TabIndex = 1;
            this.checkBoxOfflineBuffering.Text = "Enabled";
            this.checkBoxOfflineBuffering.CheckedChanged += new System.EventHandler(this.checkBoxOfflineBuffering_CheckedChanged);
            // 
            // BluetoothDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "BluetoothDialog";
            this.Size = new System.Drawing.Size(296, 144);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            this.VisibleChanged += new System.EventHandler(this.BluetoothDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelOfflineBuffering.ResumeLayout(false);
            this.groupBoxOfflineBuffering.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region logic

		public void Init()
		{
			mContentParameters.Clear();
			


            offlineBufferingParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[offlineBufferingPathId];
            mContentParameters.Add(offlineBufferingParameter);

            if (offlineBufferingParameter == null)
            {
                panelOfflineBuffering.Visible = false;
                Debug.print(this, 2, "offlineBufferingParameter not present for Setup");
            }
            else
            {
                panelOfflineBuffering.Visible = true;
                checkBoxOfflineBuffering.Checked = (bool)offlineBufferingParameter.Value;
                offlineBufferingParameter.ValueChanged += new ParameterValueChangedHandler(offlineBufferingParameter_ValueChanged);
            }
			SubscribeDependentParams();
		}

		public void UnInit()
		{
			if (offlineBufferingParameter != null)
			{
				offlineBufferingParameter.ValueChanged -= new ParameterValueChangedHandler(offlineBufferingParameter_ValueChanged);
			}						
			UnSubscribeDependentParams();
		}

		private void SubscribeDependentParams()
		{
            foreach (ContentParameter parameter in mContentParameters)
			{
				if (parameter != null)
				{
					ContentParameterCollection paramsTheExpressionIsDependsOn = new ContentParameterCollection();
					mManager.ExpressionDependsOn(parameter.Show, parameter, paramsTheExpressionIsDependsOn);
					mManager.ExpressionDependsOn(parameter.State, parameter, paramsTheExpressionIsDependsOn);
					foreach (ContentParameter paramToSubscribe in paramsTheExpressionIsDependsOn.ToArray())
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));

		}

		private void UnSubscribeDependentParams()
		{
            foreach (ContentParameter parameter in mContentParameters)
			{
				if (parameter != null)
				{
					ContentParameterCollection paramsTheExpressionIsDependsOn = new ContentParameterCollection();
					mManager.ExpressionDependsOn(parameter.Show, parameter, paramsTheExpressionIsDependsOn);
					mManager.ExpressionDependsOn(parameter.State, parameter, paramsTheExpressionIsDependsOn);
					foreach (ContentParameter paramToSubscribe in paramsTheExpressionIsDependsOn.ToArray())
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}


		#endregion

        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }

		#region Properties

		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get { return mManager; }
			set
			{
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null)
				{
					UnInit();
				}

			}
		}

		#endregion

		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(Visible==true)
			{
				if (offlineBufferingParameter != null)
				{
					panelOfflineBuffering.Visible = mManager.EvaluateExpression(offlineBufferingParameter.Show, offlineBufferingParameter);
					panelOfflineBuffering.Enabled = mManager.EvaluateExpression(offlineBufferingParameter.State, offlineBufferingParameter);
				}

			}
		}

		private void BluetoothDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible == true)
			{
				if (offlineBufferingParameter != null)
				{
					checkBoxOfflineBuffering.Checked = (bool)offlineBufferingParameter.Value;
				}
				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}

		}

		private void offlineBufferingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxOfflineBuffering.Checked = (bool)offlineBufferingParameter.Value;
		}

		private void checkBoxOfflineBuffering_CheckedChanged(object sender, System.EventArgs e)
		{
            offlineBufferingParameter.Value = checkBoxOfflineBuffering.Checked;
		}

	}

}
