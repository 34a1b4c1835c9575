using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class PostalDialog : Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase
	{
        #region Member Variables
        BooleanParameter postnetCheckCharParameter, planetCheckCharParameter;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox checkBoxPlanet;
        private System.Windows.Forms.CheckBox checkBoxPostnet;
        private System.Windows.Forms.GroupBox groupBoxPostnet;
        private System.Windows.Forms.GroupBox groupBoxPlanet;
        private string postnetCheckCharPathId = "/1D Barcode/Decoder/POSTNET/Transmit check character";
        private string planetCheckCharPathId = "/1D Barcode/Decoder/PLANET/Transmit check character";
        private System.Windows.Forms.Panel panelBack;
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
#endregion

		public PostalDialog()
		{
			InitializeComponent();
            
		}

        public override void SetLanguage()
        {
            groupBoxPostnet.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbPostnet");
            checkBoxPostnet.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbTransmitCheckChar");
            groupBoxPlanet.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbPLANET");
            checkBoxPlanet.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbTransmitCheckChar");
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PostalDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxPlanet = new System.Windows.Forms.GroupBox();
			this.checkBoxPlanet = new System.Windows.Forms.CheckBox();
			this.groupBoxPostnet = new System.Windows.Forms.GroupBox();
			this.checkBoxPostnet = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.groupBoxPlanet.SuspendLayout();
			this.groupBoxPostnet.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxPlanet);
			this.panelBack.Controls.Add(this.groupBoxPostnet);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(258, 192);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// groupBoxPlanet
			// 
			this.groupBoxPlanet.Controls.Add(this.checkBoxPlanet);
			this.groupBoxPlanet.Location = new System.Drawing.Point(9, 96);
			this.groupBoxPlanet.Name = "groupBoxPlanet";
			this.groupBoxPlanet.Size = new System.Drawing.Size(240, 64);
			this.groupBoxPlanet.TabIndex = 5;
			this.groupBoxPlanet.TabStop = false;
			this.groupBoxPlanet.Text = "Planet";
			// 
			// checkBoxPlanet
			// 
			this.checkBoxPlanet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPlanet.Location = new System.Drawing.Point(24, 24);
			this.checkBoxPlanet.Name = "checkBoxPlanet";
			this.checkBoxPlanet.Size = new System.Drawing.Size(192, 24);
			this.checkBoxPlanet.TabIndex = 3;
			this.checkBoxPlanet.CheckedChanged += new System.EventHandler(this.checkBoxPlanet_CheckedChanged);
			// 
			// groupBoxPostnet
			// 
			this.groupBoxPostnet.Controls.Add(this.checkBoxPostnet);
			this.groupBoxPostnet.Location = new System.Drawing.Point(8, 24);
			this.groupBoxPostnet.Name = "groupBoxPostnet";
			this.groupBoxPostnet.Size = new System.Drawing.Size(240, 64);
			this.groupBoxPostnet.TabIndex = 4;
			this.groupBoxPostnet.TabStop = false;
			this.groupBoxPostnet.Text = "Postnet";
			// 
			// checkBoxPostnet
			// 
			this.checkBoxPostnet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPostnet.Location = new System.Drawing.Point(24, 24);
			this.checkBoxPostnet.Name = "checkBoxPostnet";
			this.checkBoxPostnet.Size = new System.Drawing.Size(192, 24);
			this.checkBoxPostnet.TabIndex = 0;
			this.checkBoxPostnet.CheckedChanged += new System.EventHandler(this.checkBoxPostnet_CheckedChanged);
			// 
			// PostalDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "PostalDialog";
			this.Size = new System.Drawing.Size(258, 224);
			this.VisibleChanged += new System.EventHandler(this.PostalDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.groupBoxPlanet.ResumeLayout(false);
			this.groupBoxPostnet.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        #region Context Specific Code

        ///<summary>
        /// This method is called when the Pane is created and also when the Pane is opened.
        /// It is assummed that the mManager will not return null and neither will the 
        /// SetupContainer or SetupCollection.
        ///</summary>
        public void Init()
        {
            // Init runs again each time a new manager with a setup is assigned, so the list is
            // cleared first to stop parameters from an earlier setup piling up.
            mContentParameters.Clear();

            postnetCheckCharParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[postnetCheckCharPathId];
            // The null result is added too, so the list keeps one slot per option and the base
            // Active check can count a missing parameter as absent rather than losing track of it.
            mContentParameters.Add(postnetCheckCharParameter);
            // A setup that lacks this parameter hides the whole POSTNET group; later handlers test
            // the same field for null before using it.
            if(postnetCheckCharParameter == null)
            {
                groupBoxPostnet.Visible=false;
                Debug.print(this, 2, "upostnetCheckCharParameter not present for Setup");
            }
            else
            {
                groupBoxPostnet.Visible = true;
                // Setting Checked here raises checkBoxPostnet_CheckedChanged, which writes the
                // same value back to the parameter.
                this.checkBoxPostnet.Checked = postnetCheckCharParameter.Value;
                // Each call to Init adds another handler; UnInit removes one, so Init and UnInit
                // must stay paired or the checkbox gets updated more than once per change.
                postnetCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(postnetCheckCharParameter_ValueChanged);
            }


            planetCheckCharParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[planetCheckCharPathId];
            mContentParameters.Add(planetCheckCharParameter);
            // Same rule as for POSTNET: a missing PLANET parameter hides its group and leaves the
            // field null.
            if(planetCheckCharParameter == null)
            {
                groupBoxPlanet.Visible=false;
                Debug.print(this, 2, "planetCheckCharParameter not present for Setup");
            }
            else
            {
                groupBoxPlanet.Visible = true;
                this.checkBoxPlanet.Checked = planetCheckCharParameter.Value;
                planetCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(planetCheckCharParameter_ValueChanged);
            }

            // This must run after both parameters are looked up, because it walks
            // mContentParameters and then evaluates Show and State for each option.
            SubscribeDependentParams();

        }

        /// <summary>
        /// The job of this method is to subscribe to all of the parameters that the members of mContentParameters depend on.
        /// It uses a method on the mManager to find these dependent parameters.
        /// </summary>
        private void SubscribeDependentParams()
        {
            //This is easy to do a method to find the dependent parameters already exists.
            ContentParameterCollection collection;
            // For each option, the parameters named in its Show and State expressions are
            // collected, so a change to any of them re-evaluates visibility and enabled state.
            foreach (ContentParameter param in mContentParameters)
            {
                //make sure we did not get any nulls from the mContentParameters because of what the setups 
                //actually contain.
                if (param != null)
                {
                    collection = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show,  param,  collection);	
                    mManager.ExpressionDependsOn(param.State, param, collection);
                    //Now that we have the parameters we can subscribe to there event.
                    ContentParameter[] contentParameters = collection.ToArray();
                    foreach (ContentParameter paramToSubscribe in contentParameters)
                    {
                        if (paramToSubscribe != null)
                        {
                            // A parameter shared by both expressions, or by both options, may
                            // appear more than once and then receive more than one handler; the
                            // unsubscribe pass removes the same number.
                            paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }//end if
                    }//end foreach
                }//end if
            }//end foreach
            //Do the logic of this pane now.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }//end SubscribeDeoendentParams

        ///<summary>
        /// This method is called when the Pane is being closed or when the SetupContainer is changing.
        ///</summary>
        public void UnInit()
        {
            // The fields still point at the parameters from the last Init, so the handlers come
            // off the same objects they were attached to.
            if (postnetCheckCharParameter != null)
            {
                postnetCheckCharParameter.ValueChanged -= new ParameterValueChangedHandler(postnetCheckCharParameter_ValueChanged);
            }
            if (planetCheckCharParameter != null)
            {
                planetCheckCharParameter.ValueChanged -= new ParameterValueChangedHandler(planetCheckCharParameter_ValueChanged);
            }
            // This rebuilds the dependency lists from the same expressions as subscribing did; if
            // the expressions changed since Init, some handlers may stay attached.
            UnSubscribeDependentParams();
        }

        private void UnSubscribeDependentParams()
        {
            ContentParameterCollection collection;
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    collection = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show,  param,  collection);	
                    mManager.ExpressionDependsOn(param.State, param, collection);
                    //Now that we have the parameters we can unsubscribe from there event.
                    ContentParameter[] contentParameters = collection.ToArray();
                    foreach (ContentParameter paramToSubscribe in contentParameters)
                    {
                        if (paramToSubscribe != null)
                        {
                            paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }//end if
                    }//end foreach
                }
            }
        }
        #endregion

        private void panelBack_Layout(object sender, LayoutEventArgs e)
        {
        	
        }

        ///<summary>
        ///The manager is the object that really does the work of the SetupTool.  This pane itself is merely the 
        ///view.  This pane is going to be pretty tough to work with if it does not have a manager.
        ///</summary>
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            // Assigning null undoes Init but keeps the old manager in mManager, because
            // UnSubscribeDependentParams still needs it to find the dependencies.
            set
            {
                if (value != null)
                {
                    mManager = value;
                    // With no setup loaded yet, the pane is left without bound parameters until a
                    // manager with a setup is assigned.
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
            get
            {
                return mManager;
            }
        }
        ///<summary>
        /// This is called when a parameter being evaluated has a value change.
        ///</summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (postnetCheckCharParameter != null)
            {
                // Show decides whether the checkbox is visible and State decides whether it is
                // enabled; the group box's own visibility is set only in Init.
                this.checkBoxPostnet.Visible = mManager.EvaluateExpression(postnetCheckCharParameter.Show, postnetCheckCharParameter);
                this.checkBoxPostnet.Enabled = mManager.EvaluateExpression(postnetCheckCharParameter.State, postnetCheckCharParameter);
            }
            if (planetCheckCharParameter != null)
            {
                this.checkBoxPlanet.Visible = mManager.EvaluateExpression(planetCheckCharParameter.Show, planetCheckCharParameter);
                this.checkBoxPlanet.Enabled = mManager.EvaluateExpression(planetCheckCharParameter.State, planetCheckCharParameter);
            }
        }

        private void PostalDialog_VisibleChanged(object sender, System.EventArgs e)
        {
          
        }

        private void postnetCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // This sets Checked, which raises CheckedChanged and writes the same value back; the
            // loop stops because Checked raises no event when the value is unchanged.
            this.checkBoxPostnet.Checked = postnetCheckCharParameter.Value;
        }

        private void planetCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxPlanet.Checked = planetCheckCharParameter.Value;
        }

        private void checkBoxPostnet_CheckedChanged(object sender, System.EventArgs e)
        {
            // This assumes the parameter exists; Init hides the group box when it does not, which
            // keeps the user from reaching this checkbox.
            postnetCheckCharParameter.Value = checkBoxPostnet.Checked;
        }

        private void checkBoxPlanet_CheckedChanged(object sender, System.EventArgs e)
        {
            planetCheckCharParameter.Value = checkBoxPlanet.Checked;
        }
	}
}
