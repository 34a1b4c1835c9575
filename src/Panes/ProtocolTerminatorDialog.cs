/*
 * A pane that edits the terminator string of the raw communication protocol, held as a
 * TextParameter that Init looks up by path ID in the setup tree. Assigning a Manager that has a
 * SetupContainer runs Init. Init finds the parameter, records it as the pane's only content
 * parameter, and either hides the group box when the parameter is missing or shows its value and
 * subscribes to ValueChanged. Later changes to the parameter refresh the text box. The user's text
 * is written to the parameter on Enter and again when the pane becomes hidden. UnInit removes the
 * subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Protocol Terminator control referenced from the Object Model.
	/// </summary>
	public class ProtocolTerminatorDialog : PaneDialogBase
	{
		#region Private member variables
		/// <summary>
		/// The parameter stays null when the setup has no parameter at protocolTerminatorPathId.
		/// </summary>
		private TextParameter protocolTerminatorParameter;
		private System.Windows.Forms.GroupBox groupBoxProtocolTerminator;
		private System.Windows.Forms.TextBox textBoxProtocolTerminator;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panelBack;
		/// <summary>
		/// This field is set only through the Manager property, whose setter also starts Init.
		/// </summary>
		private ManagerBase mManager;
		/// <summary>
		/// Path ID of the protocol terminator parameter parameter (what you would type into the command line interface).
		/// </summary>
		private string protocolTerminatorPathId = "/Communication/Protocols/raw/Protocol terminator";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion

		#region Constructors
		//----------------------------------------------------------------------
		// Constructors
		//----------------------------------------------------------------------
		public ProtocolTerminatorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The title and the caption come from the same resource; SetLanguage repeats this so
			// both follow a language change.
			Text = TitleText = UIResources.GetString("ProtocolTerminatorDialogName");
		}

		#endregion

		#region Public Functions
		//----------------------------------------------------------------------
		// Public functions
		//----------------------------------------------------------------------
		public override void SetLanguage() 
		{
			Text = TitleText = UIResources.GetString("ProtocolTerminatorDialogName");
		}
		#endregion

		#region Dispose
		//----------------------------------------------------------------------
		// Dispose
		//----------------------------------------------------------------------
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
		#endregion

		#region Windows Form Designer generated code
		//----------------------------------------------------------------------
		// InitializeComponent
		// Required method for Designer support - do not modify the contents of this method with the code editor.
		//----------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxProtocolTerminator = new System.Windows.Forms.GroupBox();
			this.textBoxProtocolTerminator = new System.Windows.Forms.TextBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.groupBoxProtocolTerminator.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxProtocolTerminator);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(292, 141);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// groupBoxProtocolTerminator
			// 
			this.groupBoxProtocolTerminator.Controls.Add(this.textBoxProtocolTerminator);
			this.groupBoxProtocolTerminator.Location = new System.Drawing.Point(24, 24);
			this.groupBoxProtocolTerminator.Name = "groupBoxProtocolTerminator";
			this.groupBoxProtocolTerminator.Size = new System.Drawing.Size(248, 72);
			this.groupBoxProtocolTerminator.TabIndex = 0;
			this.groupBoxProtocolTerminator.TabStop = false;
			this.groupBoxProtocolTerminator.Text = "Termination string";
			// 
			// textBoxProtocolTerminator
			// 
			this.helpProvider1.SetHelpString(this.textBoxProtocolTerminator, "This is just a dummy text");
			this.textBoxProtocolTerminator.Location = new System.Drawing.Point(8, 24);
			this.textBoxProtocolTerminator.Name = "textBoxProtocolTerminator";
			this.helpProvider1.SetShowHelp(this.textBoxProtocolTerminator, true);
			this.textBoxProtocolTerminator.Size = new System.Drawing.Size(224, 20);
			this.textBoxProtocolTerminator.TabIndex = 0;
			this.textBoxProtocolTerminator.Text = "textBox2";
			this.textBoxProtocolTerminator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxProtocolTerminator_KeyDown);
			// 
			// ProtocolTerminatorDialog
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "ProtocolTerminatorDialog";
			this.Size = new System.Drawing.Size(292, 173);
			this.VisibleChanged += new System.EventHandler(this.ProtocolTerminatorDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.groupBoxProtocolTerminator.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Utility functions
		//----------------------------------------------------------------------
		// Init
		// This could be done in the constructor, but there's no guarantee that
		// the Manager is set before the call to the constructor.
		//----------------------------------------------------------------------		
		public void Init() 
		{
			// The lookup result may be null, and the check below handles that.
			protocolTerminatorParameter = (TextParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObjects[protocolTerminatorPathId];
			// Active tells from this list whether the reader has the parameter.
			mContentParameters.Clear();
			// The parameter is added even when null, so after Clear the list holds exactly this
			// one entry.
			mContentParameters.Add(protocolTerminatorParameter);
			if (protocolTerminatorParameter == null) 
			{
				groupBoxProtocolTerminator.Visible = false;
				Debug.print(this, Debug.ExceptionLevel.HIGH, "protocol terminator parameter not present for Setup");
			}
			else 
			{
				groupBoxProtocolTerminator.Visible = true;
				// The text box starts with the parameter's current value before any edits.
				textBoxProtocolTerminator.Text = protocolTerminatorParameter.Value;
				//subscribe to changes in the value of terminator
				protocolTerminatorParameter.ValueChanged += new ParameterValueChangedHandler(protocolTerminatorParameter_ValueChanged);
			}
		}

		//----------------------------------------------------------------------
		// UnInit
		//----------------------------------------------------------------------		
		public void UnInit() 
		{
			if (protocolTerminatorParameter != null) 
			{
				// Removing a new delegate works because delegate equality compares target and
				// method, so the earlier subscription is found.
				protocolTerminatorParameter.ValueChanged -= new ParameterValueChangedHandler(protocolTerminatorParameter_ValueChanged);
			}
		}

       
		#endregion

		private void panelBack_Layout(object sender, LayoutEventArgs e)
		{
		
		}

		#region public properties
		public override ManagerBase Manager 
		{
			get 
			{
				return mManager;
			}
			set 
			{
				mManager = value;
				// Init dereferences SetupContainer, so it is skipped while either Manager or
				// SetupContainer is null.
				if (mManager != null && mManager.SetupContainer != null) 
				{
					Init();
				}
			}
		}
		#endregion

		private void protocolTerminatorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) 
		{
			// This keeps the text box in step when the value changes elsewhere, and it overwrites
			// any text not yet committed.
			textBoxProtocolTerminator.Text = protocolTerminatorParameter.Value;
		}

		private void textBoxProtocolTerminator_KeyDown(object sender, KeyEventArgs e) 
		{
			if(e.KeyCode == Keys.Enter) 
			{
				// Typing alone does not change the parameter; only Enter, or hiding the pane,
				// writes the text back.
				protocolTerminatorParameter.Value = textBoxProtocolTerminator.Text;
			}
		}

		private void ProtocolTerminatorDialog_VisibleChanged(object sender, EventArgs e)
		{
			// When the pane is hidden, the text box contents are committed, so text typed without
			// Enter is still kept.
			if (!Visible) 
			{
				if (protocolTerminatorParameter != null) 
				{
					protocolTerminatorParameter.Value = textBoxProtocolTerminator.Text;
				}
			}
		}
	}
}
