/*
 * A settings pane that binds one checkbox and two sliders to three Code 128 decoder parameters,
 * looked up by path in the manager's main setup. Assigning a non-null Manager that has a setup
 * container runs Init, which fetches each parameter, hides the controls of any that are missing,
 * copies ranges and values into the sliders, and subscribes to parameter changes; assigning null
 * afterwards runs UnInit to detach those handlers. Edits flow both ways: slider releases, wheel
 * moves and checkbox changes write to the parameters, and parameter ValueChanged events write back
 * to the controls. While the pane is visible, the Show and State expressions of the two size
 * parameters set the sliders' visibility and enabled state, and they are re-evaluated whenever a
 * parameter those expressions depend on changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

using Cognex.GalnoRia.DataMan.UI.Resources;

using Cognex.GalnoRia.DataMan.UIBase;

using Cognex.GalnoRia.DataMan.Utils;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// Summary description for Code128Dialog.
  /// </summary>
  /// 
  public class Code128Dialog : PaneDialogBase
  {
    /// <summary>
    /// Parameters behind the minimum and maximum sliders; null when the setup lookup gives null, in
    /// which case Init hides that slider's controls and every handler that touches them is guarded
    /// or unreachable.
    /// </summary>
    private IntegerParameter codeSizeMinParameter;
    private IntegerParameter codeSizeMaxParameter;
    
    /// <summary>
    /// Parameter behind checkBoxAny; may be null, which Init handles by hiding the checkbox.
    /// </summary>
    private BooleanParameter anyParameter;

    private System.Windows.Forms.HelpProvider helpProvider1;
    private System.Windows.Forms.Panel panelCodeSize;
    private System.Windows.Forms.GroupBox groupBoxCodeSize;
    private System.Windows.Forms.CheckBox checkBoxAny;
    private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
    private System.Windows.Forms.Label labelCodeSizeMinMin;
    private System.Windows.Forms.Label labelCodeSizeMinMax;
    private System.Windows.Forms.Label labelCodeSizeMaxMax;
    private System.Windows.Forms.Label labelCodeSizeMaxMin;
    private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
    private System.Windows.Forms.Label labelCodeSizeMin;
    private System.Windows.Forms.Label labelCodeSizeMax;
    /// <summary>
    /// Read-only boxes that show the slider value; they are written by the slider's ValueChanged
    /// and by the parameter's ValueString.
    /// </summary>
    private System.Windows.Forms.TextBox textBoxCodeSizeMinVal;
    private System.Windows.Forms.TextBox textBoxCodeSizeMaxVal;
		private System.Windows.Forms.Panel panelBack;

    // Parameter Path

    string codeSizeMinPathId = "/1D Barcode/Decoder/Code 128/Code size min";
    /// <summary>
    /// Keys into the main setup's ContentDataObjects; Init treats a null result for a key as that
    /// parameter being absent.
    /// </summary>
    string codeSizeMaxPathId = "/1D Barcode/Decoder/Code 128/Code size max";
    
    string anyPathId = "/1D Barcode/Decoder/Code 128/Any";

    /// <summary>
    /// Set only through the Manager property; it supplies the setup and evaluates the Show and
    /// State expressions.
    /// </summary>
    private ManagerBase mManager;

    private System.ComponentModel.Container components = null;

    public Code128Dialog()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();      
    }

    // Set all gui strings in the language set in resource file
    public override void SetLanguage()
    {
      // Replaces the texts set in InitializeComponent with resource strings looked up by key, for
      // all four captioned controls.
      groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
      checkBoxAny.Text = UIResources.GetString("cbAny");
      labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
      labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Code128Dialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelCodeSize = new System.Windows.Forms.Panel();
			this.groupBoxCodeSize = new System.Windows.Forms.GroupBox();
			this.textBoxCodeSizeMaxVal = new System.Windows.Forms.TextBox();
			this.textBoxCodeSizeMinVal = new System.Windows.Forms.TextBox();
			this.labelCodeSizeMax = new System.Windows.Forms.Label();
			this.labelCodeSizeMin = new System.Windows.Forms.Label();
			this.labelCodeSizeMaxMax = new System.Windows.Forms.Label();
			this.labelCodeSizeMaxMin = new System.Windows.Forms.Label();
			this.trackBarCodeSizeMax = new System.Windows.Forms.TrackBar();
			this.labelCodeSizeMinMax = new System.Windows.Forms.Label();
			this.labelCodeSizeMinMin = new System.Windows.Forms.Label();
			this.trackBarCodeSizeMin = new System.Windows.Forms.TrackBar();
			this.checkBoxAny = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelCodeSize.SuspendLayout();
			this.groupBoxCodeSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelCodeSize);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(450, 263);
			this.panelBack.TabIndex = 2;
			this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
			// 
			// panelCodeSize
			// 
			this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
			this.panelCodeSize.Location = new System.Drawing.Point(24, 24);
			this.panelCodeSize.Name = "panelCodeSize";
			this.panelCodeSize.Size = new System.Drawing.Size(400, 216);
			this.panelCodeSize.TabIndex = 0;
			// 
			// groupBoxCodeSize
			// 
			this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMaxVal);
			this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMinVal);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMin);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMin);
			this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMax);
			this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMin);
			this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMin);
			this.groupBoxCodeSize.Controls.Add(this.checkBoxAny);
			this.groupBoxCodeSize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCodeSize.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCodeSize.Name = "groupBoxCodeSize";
			this.groupBoxCodeSize.Size = new System.Drawing.Size(400, 216);
			this.groupBoxCodeSize.TabIndex = 0;
			this.groupBoxCodeSize.TabStop = false;
			// 
			// textBoxCodeSizeMaxVal
			// 
			this.textBoxCodeSizeMaxVal.Location = new System.Drawing.Point(360, 136);
			this.textBoxCodeSizeMaxVal.Name = "textBoxCodeSizeMaxVal";
			this.textBoxCodeSizeMaxVal.ReadOnly = true;
			this.textBoxCodeSizeMaxVal.Size = new System.Drawing.Size(24, 20);
			this.textBoxCodeSizeMaxVal.TabIndex = 10;
			this.textBoxCodeSizeMaxVal.Text = "";
			this.textBoxCodeSizeMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxCodeSizeMinVal
			// 
			this.textBoxCodeSizeMinVal.Location = new System.Drawing.Point(360, 56);
			this.textBoxCodeSizeMinVal.Name = "textBoxCodeSizeMinVal";
			this.textBoxCodeSizeMinVal.ReadOnly = true;
			this.textBoxCodeSizeMinVal.Size = new System.Drawing.Size(24, 20);
			this.textBoxCodeSizeMinVal.TabIndex = 9;
			this.textBoxCodeSizeMinVal.Text = "";
			this.textBoxCodeSizeMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelCodeSizeMax
			// 
			this.labelCodeSizeMax.Location = new System.Drawing.Point(8, 144);
			this.labelCodeSizeMax.Name = "labelCodeSizeMax";
			this.labelCodeSizeMax.Size = new System.Drawing.Size(128, 23);
			this.labelCodeSizeMax.TabIndex = 8;
			this.labelCodeSizeMax.Text = "Code size min";
			// 
			// labelCodeSizeMin
			// 
			this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
			this.labelCodeSizeMin.Name = "labelCodeSizeMin";
			this.labelCodeSizeMin.Size = new System.Drawing.Size(128, 23);
			this.labelCodeSizeMin.TabIndex = 7;
			this.labelCodeSizeMin.Text = "Code size min";
			// 
			// labelCodeSizeMaxMax
			// 
			this.labelCodeSizeMaxMax.Location = new System.Drawing.Point(264, 184);
			this.labelCodeSizeMaxMax.Name = "labelCodeSizeMaxMax";
			this.labelCodeSizeMaxMax.Size = new System.Drawing.Size(80, 24);
			this.labelCodeSizeMaxMax.TabIndex = 6;
			this.labelCodeSizeMaxMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelCodeSizeMaxMin
			// 
			this.labelCodeSizeMaxMin.Location = new System.Drawing.Point(144, 184);
			this.labelCodeSizeMaxMin.Name = "labelCodeSizeMaxMin";
			this.labelCodeSizeMaxMin.Size = new System.Drawing.Size(88, 23);
			this.labelCodeSizeMaxMin.TabIndex = 5;
			// 
			// trackBarCodeSizeMax
			// 
			this.trackBarCodeSizeMax.Location = new System.Drawing.Point(136, 136);
			this.trackBarCodeSizeMax.Name = "trackBarCodeSizeMax";
			this.trackBarCodeSizeMax.Size = new System.Drawing.Size(216, 42);
			this.trackBarCodeSizeMax.TabIndex = 4;
			this.trackBarCodeSizeMax.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarCodeSizeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMax_KeyUp);
			this.trackBarCodeSizeMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMax_MouseUp);
			this.trackBarCodeSizeMax.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMax_MouseWheel);
			this.trackBarCodeSizeMax.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMax_ValueChanged);
			// 
			// labelCodeSizeMinMax
			// 
			this.labelCodeSizeMinMax.Location = new System.Drawing.Point(264, 104);
			this.labelCodeSizeMinMax.Name = "labelCodeSizeMinMax";
			this.labelCodeSizeMinMax.Size = new System.Drawing.Size(80, 24);
			this.labelCodeSizeMinMax.TabIndex = 3;
			this.labelCodeSizeMinMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelCodeSizeMinMin
			// 
			this.labelCodeSizeMinMin.Location = new System.Drawing.Point(144, 104);
			this.labelCodeSizeMinMin.Name = "labelCodeSizeMinMin";
			this.labelCodeSizeMinMin.Size = new System.Drawing.Size(88, 23);
			this.labelCodeSizeMinMin.TabIndex = 2;
			// 
			// trackBarCodeSizeMin
			// 
			this.trackBarCodeSizeMin.Location = new System.Drawing.Point(136, 56);
			this.trackBarCodeSizeMin.Name = "trackBarCodeSizeMin";
			this.trackBarCodeSizeMin.Size = new System.Drawing.Size(216, 42);
			this.trackBarCodeSizeMin.TabIndex = 1;
			this.trackBarCodeSizeMin.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarCodeSizeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMin_KeyUp);
			this.trackBarCodeSizeMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMin_MouseUp);
			this.trackBarCodeSizeMin.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMin_MouseWheel);
			this.trackBarCodeSizeMin.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMin_ValueChanged);
			// 
			// checkBoxAny
			// 
			this.checkBoxAny.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAny.Location = new System.Drawing.Point(16, 24);
			this.checkBoxAny.Name = "checkBoxAny";
			this.checkBoxAny.Size = new System.Drawing.Size(144, 24);
			this.checkBoxAny.TabIndex = 0;
			this.checkBoxAny.CheckedChanged += new System.EventHandler(this.checkBoxAny_CheckedChanged);
			// 
			// Code128Dialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "Code128Dialog";
			this.Size = new System.Drawing.Size(450, 295);
			this.VisibleChanged += new System.EventHandler(this.Code128Dialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelCodeSize.ResumeLayout(false);
			this.groupBoxCodeSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
			this.ResumeLayout(false);
		}
    #endregion
    /// <summary>
    /// Must run after mManager is set, since every lookup goes through mManager.SetupContainer.
    /// </summary>
    public void Init()
    {
      // Starts the list afresh; it is the set that both subscription walks iterate.
      mContentParameters.Clear();
      
      // Becomes true if any of the three parameters exists, and at the end decides whether
      // panelCodeSize is shown.
      bool codeSizeVisible = false;

      // Any

      anyParameter = (BooleanParameter) mManager.SetupContainer.MainSetup.ContentDataObjects[anyPathId];
      // Added even when null; the subscription loops skip null entries.
      mContentParameters.Add(anyParameter);

      if(anyParameter == null) 
      {
        checkBoxAny.Visible = false;
        Debug.print( this, 2,"Code128 Any parameter not present for Setup");
      } 
      else 
      {
        checkBoxAny.Visible = true;
        codeSizeVisible = true;
        // If this changes Checked, checkBoxAny_CheckedChanged fires and writes the same value back
        // to the parameter.
        checkBoxAny.Checked = anyParameter.Value;
        anyParameter.ValueChanged +=new ParameterValueChangedHandler(anyParameter_ValueChanged);
      }

      // Code size min
      codeSizeMinParameter = (IntegerParameter) mManager.SetupContainer.MainSetup.ContentDataObjects[codeSizeMinPathId];

      mContentParameters.Add(codeSizeMinParameter);
      
      if(codeSizeMinParameter == null)
      {
        trackBarCodeSizeMin.Visible = false;
        labelCodeSizeMin.Visible = false;
        labelCodeSizeMinMin.Visible = false;
        labelCodeSizeMinMax.Visible = false;
        textBoxCodeSizeMinVal.Visible = false;
        Debug.print( this, 2,"Code128 codesizemin parameter not present for Setup");
      }
      else
      {
        trackBarCodeSizeMin.Visible = true;
        labelCodeSizeMin.Visible = true;
        labelCodeSizeMinMin.Visible = true;
        labelCodeSizeMinMax.Visible = true;
        textBoxCodeSizeMinVal.Visible = true;
        codeSizeVisible = true;
        // Minimum and Maximum are set before Value, because a TrackBar throws if Value falls
        // outside its range. For example, Min 1, Max 80 and Step 1 give SmallChange 1 and
        // LargeChange 5.
        trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
        trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
        trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
        trackBarCodeSizeMin.LargeChange = 5*codeSizeMinParameter.Step;
        // This raises trackBarCodeSizeMin_ValueChanged, which writes the plain number into the
        // text box; the line below then replaces it with the parameter's ValueString.
        trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;

        labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
        labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();

        textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;

        codeSizeMinParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
      }
      // Code size max
      codeSizeMaxParameter = (IntegerParameter) mManager.SetupContainer.MainSetup.ContentDataObjects[codeSizeMaxPathId];

      mContentParameters.Add(codeSizeMaxParameter);
      
      if(codeSizeMaxParameter == null)
      {
        trackBarCodeSizeMax.Visible = false;
        labelCodeSizeMax.Visible = false;
        labelCodeSizeMaxMin.Visible = false;
        labelCodeSizeMaxMax.Visible = false;
        textBoxCodeSizeMaxVal.Visible = false;
        Debug.print( this, 2,"Code128 codesizemax parameter not present for Setup");
      }
      else
      {
        trackBarCodeSizeMax.Visible = true;
        labelCodeSizeMax.Visible = true;
        labelCodeSizeMaxMin.Visible = true;
        labelCodeSizeMaxMax.Visible = true;
        textBoxCodeSizeMaxVal.Visible = true;
        codeSizeVisible = true;
        trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
        trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
        trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
        trackBarCodeSizeMax.LargeChange = 5*codeSizeMaxParameter.Step;
        trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;

        labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
        labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();

        textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;

        codeSizeMaxParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
      }
      // The panel is hidden only when all three parameters are absent.
      panelCodeSize.Visible = codeSizeVisible;

      // Runs last because it walks the parameters gathered above and ends with an immediate
      // Show/State refresh.
      SubscribeDependentParams();
    }

    // Subscrie to any parameters that any of the Show and State expressions
    // may depend upon.
    //
    private void SubscribeDependentParams()
    {
      // For each non-null parameter, a fresh collection gathers the parameters its Show and State
      // expressions reference. Each of those gets paramToSubscribe_ValueChanged, once per
      // collection it appears in, so a parameter referenced by both sliders is subscribed twice.
      ContentParameterCollection paramCollection;

      // Loop through the parameters in this dialog

      foreach (ContentParameter param in mContentParameters)
      {
        if (param != null)
        {
          // Create paramCollection to hold the parameters that Show and State depends on
          paramCollection = new ContentParameterCollection();

          // Find the parameters that Show depends on
          mManager.ExpressionDependsOn(param.Show, param, paramCollection);

          // Find the parameters that State depends on
          mManager.ExpressionDependsOn(param.State, param, paramCollection);

          // Subscribe to the parmeters that Show and State depends on
          foreach (ContentParameter paramToSubscribe in paramCollection.ToArray())
          {
            if (paramToSubscribe != null)
            {
              paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }      
      }

      // Update the dialog on the GUI
      paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
    }

    /// <summary>
    /// Detaches the direct handlers from the parameters that were found, then the dependency
    /// handlers.
    /// </summary>
    public void UnInit()
    {
      if(anyParameter != null)
      {
        anyParameter.ValueChanged -= new ParameterValueChangedHandler(anyParameter_ValueChanged);
      }
      if(codeSizeMinParameter != null)
      {
        codeSizeMinParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
      }
      if(codeSizeMaxParameter != null)
      {
        codeSizeMaxParameter.ValueChanged -= new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
      }
      // The dependencies are found again from the same Show and State expressions instead of being
      // stored, so each removal pairs with an addition made by SubscribeDependentParams.
      UnSubscribeDependentParams();
    }

    private void UnSubscribeDependentParams()
    {
      ContentParameterCollection paramCollection;

      // Loop through the parameters in this dialog

      foreach (ContentParameter param in mContentParameters)
      {
        if (param != null)
        {
          // Create paramCollection to hold the parameters that Show and State depends on
          paramCollection = new ContentParameterCollection();

          // Find the parameters that Show depends on
          mManager.ExpressionDependsOn(param.Show, param, paramCollection);

          // Find the parameters that State depends on
          mManager.ExpressionDependsOn(param.State, param, paramCollection);

          // Unsubscribe from the parmeters that Show and State depends on
          foreach (ContentParameter paramToSubscribe in paramCollection.ToArray())
          {
            if (paramToSubscribe != null)
            {
              paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }      
      }
    }

    /// <summary>
    /// The two Enable helpers set Enabled from a State result; the two Visibility helpers below set
    /// Visible from a Show result. Each acts on the same five controls of one slider.
    /// </summary>
    private void EnableCodeSizeTrackBarMin(bool enable)
    {
      labelCodeSizeMin.Enabled = enable;
      trackBarCodeSizeMin.Enabled = enable;
      labelCodeSizeMinMin.Enabled = enable;
      labelCodeSizeMinMax.Enabled = enable;
      textBoxCodeSizeMinVal.Enabled = enable;
    }
    private void EnableCodeSizeTrackBarMax(bool enable)
    {
      labelCodeSizeMax.Enabled = enable;
      trackBarCodeSizeMax.Enabled = enable;
      labelCodeSizeMaxMin.Enabled = enable;
      labelCodeSizeMaxMax.Enabled = enable;
      textBoxCodeSizeMaxVal.Enabled = enable;
    }

    private void EnableCodeSizeTrackBarMinVisibility(bool enable)
    {
      labelCodeSizeMin.Visible = enable;
      trackBarCodeSizeMin.Visible = enable;
      labelCodeSizeMinMin.Visible = enable;
      labelCodeSizeMinMax.Visible = enable;
      textBoxCodeSizeMinVal.Visible = enable;
    }
    private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
    {
      labelCodeSizeMax.Visible = enable;
      trackBarCodeSizeMax.Visible = enable;
      labelCodeSizeMaxMin.Visible = enable;
      labelCodeSizeMaxMax.Visible = enable;
      textBoxCodeSizeMaxVal.Visible = enable;
    }

    private void panelBack_Layout(object sender, LayoutEventArgs e)
    {
    }

    /// <summary>
    /// Setting a non-null value stores it and runs Init only when it has a SetupContainer. Setting
    /// null runs UnInit if a manager was set, but mManager keeps the old reference.
    /// </summary>
    public override ManagerBase Manager 
    {
      get
      {
        return mManager;
      }
      set 
      {
        if(value != null) 
        {
          mManager = value;
          if(mManager.SetupContainer != null) 
          {
            Init();
          }
        } 
        else if(mManager != null) 
        {
          UnInit();
        }
      }
    }

    /// <summary>
    /// Skipped while hidden; Code128Dialog_VisibleChanged resyncs the checkbox when the pane is
    /// shown.
    /// </summary>
    private void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (Visible)
      {
        checkBoxAny.Checked = anyParameter.Value;
      }
    }	
    private void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Unlike the checkbox, the slider is updated even while hidden. Setting Value raises the
      // slider's ValueChanged, and the next line then overwrites the text with ValueString.
      trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
      textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
    }	
    private void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
      textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
    }	

    /// <summary>
    /// This also fires when Init or anyParameter_ValueChanged sets Checked, writing back the value
    /// just read.
    /// </summary>
    private void checkBoxAny_CheckedChanged(object sender, EventArgs e)
    {
      anyParameter.Value = checkBoxAny.Checked;
    }

    /// <summary>
    /// The parameter is written only on key or mouse release, not on every slider ValueChanged, so
    /// a drag sends a single value at the end while the text box follows along.
    /// </summary>
    private void trackBarCodeSizeMin_KeyUp(object sender, KeyEventArgs e)
    {
      codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
    }

    private void trackBarCodeSizeMin_MouseUp(object sender, MouseEventArgs e)
    {
      codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
    }

    private void trackBarCodeSizeMax_KeyUp(object sender, KeyEventArgs e)
    {
      codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
    }

    private void trackBarCodeSizeMax_MouseUp(object sender, MouseEventArgs e)
    {
      codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
    }

    // The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
    private void trackBarCodeSizeMin_MouseWheel(object sender, MouseEventArgs e)
    {
      BeginInvoke(new MouseEventHandler(trackBarCodeSizeMin_MouseUp), new object[] { sender, e });
    }

    private void trackBarCodeSizeMax_MouseWheel(object sender, MouseEventArgs e)
    {
      BeginInvoke(new MouseEventHandler(trackBarCodeSizeMax_MouseUp), new object[] { sender, e });
    }

    /// <summary>
    /// Keeps the text box in step with the slider during a drag or held key, before the parameter
    /// is written on release.
    /// </summary>
    private void trackBarCodeSizeMin_ValueChanged(object sender, EventArgs e)
    {
      textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
    }

    private void trackBarCodeSizeMax_ValueChanged(object sender, EventArgs e)
    {
      textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
    }

    // Event subscriber methods

    // Update GUI if this is an parent to the param that called this event
    private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // The Show/State refresh is skipped while hidden, and Code128Dialog_VisibleChanged reruns it
      // when the pane is shown.
      if (!Visible)
      {
        return;
      }

      if (codeSizeMinParameter != null)
      {
        // Show decides whether the controls are visible and State whether they are enabled, each
        // evaluated by the manager in the context of its parameter; the Any parameter's
        // expressions are not evaluated here.
        EnableCodeSizeTrackBarMinVisibility(mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
        EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
      }
      if (codeSizeMaxParameter != null)
      {
        EnableCodeSizeTrackBarMaxVisibility(mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
        EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
      }
    }

    /// <summary>
    /// Showing the pane catches up on the checkbox and Show/State updates that were skipped while
    /// it was hidden.
    /// </summary>
    private void Code128Dialog_VisibleChanged(object sender, EventArgs e)
    {
      if (Visible)
      {
        if (anyParameter != null)
        {
          checkBoxAny.Checked = anyParameter.Value;
        }
        paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
      }
    }
  }
}
