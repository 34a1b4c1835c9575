/*
 * Binds two boolean decoder setup parameters, fetched by path from the manager's setup, to two
 * check boxes, keeping each box and its parameter in step both ways. Assigning a manager with a
 * setup container runs Init, which resolves the parameters, loads and shows or hides the boxes and
 * attaches handlers. SubscribeDependentParams then listens to every parameter that the Show and
 * State expressions depend on, so the boxes' visibility and enabled state are recomputed whenever
 * one of them changes. Assigning null runs UnInit, which detaches the same handlers using the
 * parameter list that Init filled in mContentParameters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for RSSDialog.
	/// </summary>
	public class RSSDialog : PaneDialogBase
	{
	    /// <summary>
	    /// Keys into the setup's ContentDataObjects; the lookup in Init yields null when a setup
	    /// lacks the entry.
	    /// </summary>
	    private String rssLimitedPathId  = "/1D Barcode/Decoder/RSS/RSS Limited";
        private String rss14GroupPathId  = "/1D Barcode/Decoder/RSS/RSS-14 Group";

		/// <summary>
		/// Null until Init runs, and still null afterwards if the setup has no such entry; every
		/// parameter-side handler except the check box ones guards against that.
		/// </summary>
		private BooleanParameter rssLimitedParameter = null;
        private BooleanParameter rss14GroupParameter = null;

		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox checkBoxRSS14Group;
		private System.Windows.Forms.CheckBox checkBoxRSSLimited;
		private System.Windows.Forms.Panel panelBack;

		/// <summary>
		/// Set only through the Manager property; Init, UnInit and the expression handlers all read
		/// it without a null check.
		/// </summary>
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RSSDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();		
		}

        /// <summary>
        /// Captions come from resource keys, so they are independent of the designer text set in
        /// InitializeComponent.
        /// </summary>
        public override void SetLanguage()
		{
			this.checkBoxRSSLimited.Text = UIResources.GetString("cbRSSLimited");
			this.checkBoxRSS14Group.Text = UIResources.GetString("cbRSS14Group");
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RSSDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.checkBoxRSS14Group = new System.Windows.Forms.CheckBox();
			this.checkBoxRSSLimited = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.checkBoxRSS14Group);
			this.panelBack.Controls.Add(this.checkBoxRSSLimited);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(258, 120);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// checkBoxRSS14Group
			// 
			this.checkBoxRSS14Group.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxRSS14Group.Location = new System.Drawing.Point(24, 56);
			this.checkBoxRSS14Group.Name = "checkBoxRSS14Group";
			this.checkBoxRSS14Group.Size = new System.Drawing.Size(192, 24);
			this.checkBoxRSS14Group.TabIndex = 3;
			this.checkBoxRSS14Group.CheckedChanged += new System.EventHandler(this.checkBoxRSS14Group_CheckedChanged);
			// 
			// checkBoxRSSLimited
			// 
			this.checkBoxRSSLimited.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBoxRSSLimited.Location = new System.Drawing.Point(24, 24);
			this.checkBoxRSSLimited.Name = "checkBoxRSSLimited";
			this.checkBoxRSSLimited.Size = new System.Drawing.Size(192, 24);
			this.checkBoxRSSLimited.TabIndex = 0;
			this.checkBoxRSSLimited.CheckedChanged += new System.EventHandler(this.checkBoxRSSLimited_CheckedChanged);
			// 
			// RSSDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = (System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage"));
			this.MenuItemImageGr = (System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr"));
			this.Name = "RSSDialog";
			this.Size = new System.Drawing.Size(258, 152);
			this.VisibleChanged += new System.EventHandler(this.RSSDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clearing first stops a repeated Init from piling up entries, and because
		/// SubscribeDependentParams walks this list, subscriptions follow only the current pair. A
		/// missing entry is added as null and skipped later; an entry of another type makes the
		/// cast throw InvalidCastException.
		/// </summary>
		public void Init()
		{
			mContentParameters.Clear();

			rssLimitedParameter  = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[rssLimitedPathId];
			mContentParameters.Add(rssLimitedParameter);
			if (rssLimitedParameter == null)
			{
			    checkBoxRSSLimited.Visible = false;  
				Utils.Debug.print(this, 2, "rssLimitedParameter not present for Setup");
			}
			else
			{
				checkBoxRSSLimited.Visible = true;
				// Setting Checked raises CheckedChanged only when the state differs, and that
				// handler writes the same value back into the parameter.
				checkBoxRSSLimited.Checked = rssLimitedParameter.Value;
				rssLimitedParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(rssLimitedParameter_ValueChanged);
			}

			rss14GroupParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[rss14GroupPathId];
			mContentParameters.Add(rss14GroupParameter);
            if (rss14GroupParameter == null)
			{
				checkBoxRSS14Group.Visible = false;
				Utils.Debug.print(this, 2, "rss14GroupParameter not present for Setup");
			}
			else
			{
				checkBoxRSS14Group.Visible = true;
				checkBoxRSS14Group.Checked = rss14GroupParameter.Value;
				rss14GroupParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(rss14GroupParameter_ValueChanged);
			}

			// Runs after both fields are resolved, because its final re-evaluation reads both
			// parameters.
			SubscribeDependentParams();
		}

		/// <summary>
		/// Each non-null parameter's Show and State expressions are resolved into one collection of
		/// parameters they depend on. If RSS Limited's Show expression names another parameter, a
		/// change to that parameter makes paramToSubscribe_ValueChanged re-evaluate both boxes.
		/// </summary>
		private void SubscribeDependentParams()
		{
		    foreach (ContentParameter contentParameter in mContentParameters)
		    {
				if (contentParameter != null)
				{
					DataObjects.ContentParameterCollection parmCollection = new DataObjects.ContentParameterCollection();

					mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, parmCollection);
					mManager.ExpressionDependsOn(contentParameter.State, contentParameter, parmCollection);

					DataObjects.Parameters.ContentParameter[] parmArr = parmCollection.ToArray();

					foreach (ContentParameter contParm in parmArr)
					{
						if (contParm != null)
						{
							contParm.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
		    }
		    // One direct call applies the initial visibility and enabled state, since no
		    // dependency may change before the user acts.
		    paramToSubscribe_ValueChanged(this, new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		/// The parameter fields keep their references here, so the check box handlers still write
		/// to them if the boxes change afterwards.
		/// </summary>
		public void UnInit()
		{
			if (rssLimitedParameter != null)
			{
				rssLimitedParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(rssLimitedParameter_ValueChanged);
			}

			if (rss14GroupParameter != null)
			{
				rss14GroupParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(rss14GroupParameter_ValueChanged);
			}

			UnSubscribeDependentParams();
		}

		/// <summary>
		/// Rebuilds the dependency set exactly as SubscribeDependentParams did. The -= with a fresh
		/// delegate works because delegates compare equal by target and method. It only undoes
		/// Init's subscriptions if mContentParameters and the expressions are unchanged since then.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
		    foreach (ContentParameter contentParameter in mContentParameters)
		    {
				if (contentParameter != null)
				{
					DataObjects.ContentParameterCollection parmCollection = new DataObjects.ContentParameterCollection();

					mManager.ExpressionDependsOn(contentParameter.Show, contentParameter, parmCollection);
					mManager.ExpressionDependsOn(contentParameter.State, contentParameter, parmCollection);

					DataObjects.Parameters.ContentParameter[] parmArr = parmCollection.ToArray();

					foreach (ContentParameter contParm in parmArr)
					{
						if (contParm != null)
						{
							contParm.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
		    }
		}

		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}

		#region Properties

		/// <summary>
		/// A non-null manager without a setup container is stored, but Init does not run. For null,
		/// UnInit runs against the manager already stored, and mManager is left unchanged.
		/// </summary>
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			set
			{
				if (value != null)
				{
					mManager = value as Cognex.GalnoRia.DataMan.UIBase.ManagerBase;

					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else
				{
					if (mManager != null)
					{
						UnInit();
					}
				}
			}

			get
			{
				return mManager;
			}
		}

		#endregion

		#region Event handlers for Parameter level events
		// Setup
		private void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			if (rssLimitedParameter != null)
			{
				// Overrides the visibility Init set, so a present parameter whose Show expression
				// is false stays hidden.
				checkBoxRSSLimited.Visible = mManager.EvaluateExpression(rssLimitedParameter.Show, rssLimitedParameter);
				checkBoxRSSLimited.Enabled = mManager.EvaluateExpression(rssLimitedParameter.State, rssLimitedParameter);
			}

			if (rss14GroupParameter != null)
			{
				checkBoxRSS14Group.Visible = mManager.EvaluateExpression(rss14GroupParameter.Show, rss14GroupParameter);
				checkBoxRSS14Group.Enabled = mManager.EvaluateExpression(rss14GroupParameter.State, rss14GroupParameter);
			}
		}
		#endregion

		#region Event handlers for control level events

		private void RSSDialog_VisibleChanged(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Parameter Events

		// RssLimited State
		private void rssLimitedParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Mirrors the parameter into the box; if the state is unchanged, no CheckedChanged
			// follows, which ends the echo from the box's own write.
			checkBoxRSSLimited.Checked = rssLimitedParameter.Value;
		}

		// Rss14Group State
		private void rss14GroupParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			checkBoxRSS14Group.Checked = rss14GroupParameter.Value;
		}

		#endregion

		#region Control Events

		// RSSLimited Check Box control event
		private void checkBoxRSSLimited_CheckedChanged(object sender, System.EventArgs e)
		{
			// Pushes the user's choice into the parameter, whose ValueChanged may call back into
			// rssLimitedParameter_ValueChanged with the same value.
			rssLimitedParameter.Value = checkBoxRSSLimited.Checked;
		}

		// RSS14Group Check Box control event
		private void checkBoxRSS14Group_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same two-way path as the RSS Limited box, applied to the RSS-14 Group parameter.
			rss14GroupParameter.Value = checkBoxRSS14Group.Checked;
		}

		#endregion
	}
}
