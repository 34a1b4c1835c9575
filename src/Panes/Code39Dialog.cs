/*
 * A Windows Forms pane that shows the Code 39 decoder settings held in the manager's main setup
 * and keeps them in step with the device. Assigning a manager that has a setup container runs
 * Init, which looks up six parameters by path, hides the controls of any that are missing, copies
 * the current values into check boxes and two track bars, and subscribes to each parameter's
 * ValueChanged. User edits flow back by writing a control's value into its parameter, and remote
 * changes flow forward through the parameter handlers. Each control's visibility and enabled state
 * come from its parameter's Show and State expressions, which are evaluated again whenever a
 * parameter those expressions depend on changes, and whenever the pane becomes visible. Assigning
 * a null manager runs UnInit, which detaches every handler that Init attached.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class Code39Dialog : PaneDialogBase
	{
		/// <summary>
		/// Each parameter field stays null until Init finds an entry under its path, and stays null
		/// if the setup has no such entry; in that case Init hides the matching controls.
		/// </summary>
		private IntegerParameter	codeSizeMinParameter = null;
		private IntegerParameter	codeSizeMaxParameter = null;
		private BooleanParameter	anyParameter = null;
		private BooleanParameter	checkCharParameter = null;
		private BooleanParameter	transmitCheckCharParameter = null;
		private BooleanParameter	fullAsciiParameter = null;
        private HelpProvider helpProvider1;
        private Panel panelCodeSize;
        private GroupBox groupBoxCodeSize;
        private CheckBox checkBoxAny;
        private TrackBar trackBarCodeSizeMin;
        private Label labelCodeSizeMinMin;
        private Label labelCodeSizeMinMax;
        private Label labelCodeSizeMaxMax;
        private Label labelCodeSizeMaxMin;
        private TrackBar trackBarCodeSizeMax;
        private Label labelCodeSizeMin;
        private Label labelCodeSizeMax;
        private TextBox textBoxCodeSizeMinVal;
        private TextBox textBoxCodeSizeMaxVal;
        private CheckBox checkBoxCheckChar;
        private CheckBox checkBoxTransmitCheckChar;
        private CheckBox checkBoxFullAscii;
        private Panel panelBack;

		private ManagerBase			mManager = null;

		/// <summary>
		/// These paths are the keys Init uses to index the main setup's ContentDataObjects.
		/// </summary>
		private string				codeSizeMinPathId = @"/1D Barcode/Decoder/Code 39/Code size min";
		private string				codeSizeMaxPathId = @"/1D Barcode/Decoder/Code 39/Code size max";
		private string				anyPathId = @"/1D Barcode/Decoder/Code 39/Any";
		private string				checkCharPathId = @"/1D Barcode/Decoder/Code 39/Check character";
		private string				transmitCheckCharPathId = @"/1D Barcode/Decoder/Code 39/Transmit check character";
		private string				fullAsciiPathId = @"/1D Barcode/Decoder/Code 39/Full ASCII";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Code39Dialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Only the captions are localized here; the min, max and value labels hold numbers that
		/// Init writes from the parameters.
		/// </summary>
		public override void SetLanguage()
		{
            groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
            checkBoxCheckChar.Text = UIResources.GetString("cbCheckChar");
            checkBoxTransmitCheckChar.Text = UIResources.GetString("cbTransmitCheckChar");
            checkBoxFullAscii.Text = UIResources.GetString("cbFullAscii");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Code39Dialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxFullAscii = new System.Windows.Forms.CheckBox();
            this.checkBoxTransmitCheckChar = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckChar = new System.Windows.Forms.CheckBox();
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
            this.panelBack.Controls.Add(this.checkBoxFullAscii);
            this.panelBack.Controls.Add(this.checkBoxTransmitCheckChar);
            this.panelBack.Controls.Add(this.checkBoxCheckChar);
            this.panelBack.Controls.Add(this.panelCodeSize);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(450, 391);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // checkBoxFullAscii
            // 
            this.checkBoxFullAscii.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFullAscii.Location = new System.Drawing.Point(24, 104);
            this.checkBoxFullAscii.Name = "checkBoxFullAscii";
            this.checkBoxFullAscii.Size = new System.Drawing.Size(216, 24);
            this.checkBoxFullAscii.TabIndex = 3;
            this.checkBoxFullAscii.CheckedChanged += new System.EventHandler(this.checkBoxFullAscii_CheckedChanged);
            // 
            // checkBoxTransmitCheckChar
            // 
            this.checkBoxTransmitCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTransmitCheckChar.Location = new System.Drawing.Point(24, 64);
            this.checkBoxTransmitCheckChar.Name = "checkBoxTransmitCheckChar";
            this.checkBoxTransmitCheckChar.Size = new System.Drawing.Size(216, 24);
            this.checkBoxTransmitCheckChar.TabIndex = 2;
            this.checkBoxTransmitCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxTransmitCheckChar_CheckedChanged);
            // 
            // checkBoxCheckChar
            // 
            this.checkBoxCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCheckChar.Location = new System.Drawing.Point(24, 24);
            this.checkBoxCheckChar.Name = "checkBoxCheckChar";
            this.checkBoxCheckChar.Size = new System.Drawing.Size(216, 24);
            this.checkBoxCheckChar.TabIndex = 1;
            this.checkBoxCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxCheckChar_CheckedChanged);
            // 
            // panelCodeSize
            // 
            this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
            this.panelCodeSize.Location = new System.Drawing.Point(24, 136);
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
            this.textBoxCodeSizeMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCodeSizeMinVal
            // 
            this.textBoxCodeSizeMinVal.Location = new System.Drawing.Point(360, 56);
            this.textBoxCodeSizeMinVal.Name = "textBoxCodeSizeMinVal";
            this.textBoxCodeSizeMinVal.ReadOnly = true;
            this.textBoxCodeSizeMinVal.Size = new System.Drawing.Size(24, 20);
            this.textBoxCodeSizeMinVal.TabIndex = 9;
            this.textBoxCodeSizeMinVal.Text = "";
            this.textBoxCodeSizeMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelCodeSizeMax
            // 
            this.labelCodeSizeMax.Location = new System.Drawing.Point(8, 144);
            this.labelCodeSizeMax.Name = "labelCodeSizeMax";
            this.labelCodeSizeMax.Size = new System.Drawing.Size(136, 23);
            this.labelCodeSizeMax.TabIndex = 8;
            this.labelCodeSizeMax.Text = "Code size min";
            // 
            // labelCodeSizeMin
            // 
            this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
            this.labelCodeSizeMin.Name = "labelCodeSizeMin";
            this.labelCodeSizeMin.Size = new System.Drawing.Size(136, 23);
            this.labelCodeSizeMin.TabIndex = 7;
            this.labelCodeSizeMin.Text = "Code size min";
            // 
            // labelCodeSizeMaxMax
            // 
            this.labelCodeSizeMaxMax.Location = new System.Drawing.Point(264, 184);
            this.labelCodeSizeMaxMax.Name = "labelCodeSizeMaxMax";
            this.labelCodeSizeMaxMax.Size = new System.Drawing.Size(80, 24);
            this.labelCodeSizeMaxMax.TabIndex = 6;
            this.labelCodeSizeMaxMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            this.labelCodeSizeMinMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            // Code39Dialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "Code39Dialog";
            this.Size = new System.Drawing.Size(450, 423);
            this.VisibleChanged += new System.EventHandler(this.Code39Dialog_VisibleChanged);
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
		/// The inherited mContentParameters list is cleared first so that it ends up holding
		/// exactly the six lookups made here, nulls included. SubscribeDependentParams later walks
		/// that list.
		/// </summary>
		public void Init()
		{
			//Add UI elements last param to List so we can unsubscribe later
			mContentParameters.Clear();
			// This flag covers only the Any, min and max parameters, because it decides whether
			// the code size group is shown at all.
			bool atLeastOneVisible = false;

			// A direct cast throws if the object stored at the path is of another parameter type.
			// A null result is treated as the parameter being absent from this setup.
			anyParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[anyPathId];
			// Nulls are added to the list as well; SubscribeDependentParams and
			// UnSubscribeDependentParams skip them.
			mContentParameters.Add(anyParameter);
			if ( anyParameter == null )
			{
				checkBoxAny.Visible = false;
				Debug.print(this, 2, "Code128 Any parameter not present for Setup");
			}
			else
			{
				checkBoxAny.Visible = true;
				atLeastOneVisible = true;

				// If this changes the box's state, CheckedChanged fires and writes the same value
				// back into the parameter.
				checkBoxAny.Checked = anyParameter.Value;

                anyParameter.ValueChanged += new ParameterValueChangedHandler(anyParameter_ValueChanged);
			}

			codeSizeMinParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeSizeMinPathId];
			mContentParameters.Add(codeSizeMinParameter);
			if ( codeSizeMinParameter == null )
			{
				trackBarCodeSizeMin.Visible = false;
				labelCodeSizeMin.Visible    = false;
				labelCodeSizeMinMin.Visible = false;
				labelCodeSizeMinMax.Visible = false;
				textBoxCodeSizeMinVal.Visible = false;
				Debug.print(this, 2, "Code128 codesizemin parameter not present for Setup");
			}
			else
			{
				trackBarCodeSizeMin.Visible = true;
				labelCodeSizeMin.Visible    = true;
				labelCodeSizeMinMin.Visible = true;
				labelCodeSizeMinMax.Visible = true;
				textBoxCodeSizeMinVal.Visible = true;
				atLeastOneVisible = true;

				// Minimum and Maximum are set before Value because TrackBar.Value throws
				// ArgumentOutOfRangeException for a value outside the current range.
				trackBarCodeSizeMin.Minimum		= codeSizeMinParameter.Min;
				trackBarCodeSizeMin.Maximum		= codeSizeMinParameter.Max;
				trackBarCodeSizeMin.SmallChange	= codeSizeMinParameter.Step;
				// Page keys move the slider five steps. For example, with Step 1 a PageUp moves
				// from 10 to 15.
				trackBarCodeSizeMin.LargeChange	= 5*codeSizeMinParameter.Step;
				trackBarCodeSizeMin.Value		= codeSizeMinParameter.Value;

				labelCodeSizeMinMin.Text	= codeSizeMinParameter.Min.ToString();
				labelCodeSizeMinMax.Text	= codeSizeMinParameter.Max.ToString();
				// ValueString is the parameter's own text, so it may differ from the plain number
				// that trackBarCodeSizeMin_ValueChanged writes.
				textBoxCodeSizeMinVal.Text	= codeSizeMinParameter.ValueString;

                codeSizeMinParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
			}

			codeSizeMaxParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeSizeMaxPathId];
			mContentParameters.Add(codeSizeMaxParameter);
			if ( codeSizeMaxParameter == null )
			{
				trackBarCodeSizeMax.Visible = false;
				labelCodeSizeMax.Visible    = false;
				labelCodeSizeMaxMin.Visible = false;
				labelCodeSizeMaxMax.Visible = false;
				textBoxCodeSizeMaxVal.Visible = false;
				Debug.print(this, 2, "Code128 codesizemax parameter not present for Setup");
			}
			else
			{
				trackBarCodeSizeMax.Visible = true;
				labelCodeSizeMax.Visible    = true;
				labelCodeSizeMaxMin.Visible = true;
				labelCodeSizeMaxMax.Visible = true;
				textBoxCodeSizeMaxVal.Visible = true;
				atLeastOneVisible = true;

				trackBarCodeSizeMax.Minimum		= codeSizeMaxParameter.Min;
				trackBarCodeSizeMax.Maximum		= codeSizeMaxParameter.Max;
				trackBarCodeSizeMax.SmallChange	= codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.LargeChange	= 5*codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.Value		= codeSizeMaxParameter.Value;

				labelCodeSizeMaxMin.Text	= codeSizeMaxParameter.Min.ToString();
				labelCodeSizeMaxMax.Text	= codeSizeMaxParameter.Max.ToString();
				textBoxCodeSizeMaxVal.Text	= codeSizeMaxParameter.ValueString;

                codeSizeMaxParameter.ValueChanged += new ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
            }

			// The group is hidden only when all three code size parameters are missing from the
			// setup.
			panelCodeSize.Visible = atLeastOneVisible;

			checkCharParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[checkCharPathId];
			mContentParameters.Add(checkCharParameter);
			if ( checkCharParameter == null )
			{
				checkBoxCheckChar.Visible = false;
				Debug.print(this, 2, "Code39 checkchar parameter not present for Setup");
			}
			else
			{
				checkBoxCheckChar.Visible = true;
				checkBoxCheckChar.Checked = checkCharParameter.Value;

                checkCharParameter.ValueChanged += new ParameterValueChangedHandler(checkCharParameter_ValueChanged);
            }

			transmitCheckCharParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[transmitCheckCharPathId];
			mContentParameters.Add(transmitCheckCharParameter);
			if ( transmitCheckCharParameter == null )
			{
				checkBoxTransmitCheckChar.Visible = false;
				Debug.print(this, 2, "Code39 transmitcheckchar parameter not present for Setup");
			}
			else
			{
				checkBoxTransmitCheckChar.Visible = true;
				checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;

                transmitCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
            }

			fullAsciiParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[fullAsciiPathId];
			mContentParameters.Add(fullAsciiParameter);
			if ( fullAsciiParameter == null )
			{
				checkBoxFullAscii.Visible = false;
				Debug.print(this, 2, "Code39 full ascii parameter not present for Setup");
			}
			else
			{
				checkBoxFullAscii.Visible = true;
				checkBoxFullAscii.Checked = fullAsciiParameter.Value;

                fullAsciiParameter.ValueChanged += new ParameterValueChangedHandler(fullAsciiParameter_ValueChanged);
			}

			// This call must follow all six lookups, because it subscribes to the dependencies of
			// everything now in mContentParameters.
			SubscribeDependentParams();
		}

		/// <summary>
		/// For each parameter found, the manager collects the parameters that its Show and State
		/// expressions refer to into l. The method then hooks the shared state handler onto each of
		/// them, so a change to any of them re-evaluates every control's visibility and enabled
		/// state.
		/// </summary>
		private void SubscribeDependentParams()
		{
			ContentParameterCollection	l;
			foreach(ContentParameter p in mContentParameters)
			{
				if(p != null)
				{
					l = new ContentParameterCollection();
					mManager.ExpressionDependsOn(p.Show, p, l);
					mManager.ExpressionDependsOn(p.State, p, l);
					foreach(ContentParameter item in l.ToArray())
					{
						if(item != null)
                        {
                            item.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
			//Update all UI elements
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}

		/// <summary>
		/// Removing a newly created delegate works because delegates compare equal when their
		/// target and method match. Parameters that are null were never subscribed, so they are
		/// skipped.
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

			if(checkCharParameter != null)
			{
                checkCharParameter.ValueChanged -= new ParameterValueChangedHandler(checkCharParameter_ValueChanged);
			}

			if(transmitCheckCharParameter != null)
			{
                transmitCheckCharParameter.ValueChanged -= new ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
			}

			if(fullAsciiParameter != null)
			{
                fullAsciiParameter.ValueChanged -= new ParameterValueChangedHandler(fullAsciiParameter_ValueChanged);
			}

			UnSubscribeDependentParams();
		}

		/// <summary>
		/// The dependency lists are computed again here rather than stored. Removal therefore
		/// matches the earlier subscription only while the expressions give the same dependencies
		/// as they did in SubscribeDependentParams.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			ContentParameterCollection	l;
			foreach(ContentParameter p in mContentParameters)
			{
				if(p != null)
				{
					l = new ContentParameterCollection();
					mManager.ExpressionDependsOn(p.Show, p, l);
					mManager.ExpressionDependsOn(p.State, p, l);
					foreach(ContentParameter item in l.ToArray())
					{
						if(item != null)
                        {
                            item.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}

		/// <summary>
		/// Greys out or enables all five controls of the minimum slider row together, leaving their
		/// visibility unchanged.
		/// </summary>
		private void EnableCodeSizeTrackBarMin(bool enable)
		{
			labelCodeSizeMin.Enabled				= enable;
			trackBarCodeSizeMin.Enabled				= enable;
			labelCodeSizeMinMin.Enabled				= enable;	
			labelCodeSizeMinMax.Enabled				= enable;	
			textBoxCodeSizeMinVal.Enabled				= enable;	
		}

		private void EnableCodeSizeTrackBarMax(bool enable)
		{
			labelCodeSizeMax.Enabled				= enable;
			trackBarCodeSizeMax.Enabled				= enable;
			labelCodeSizeMaxMin.Enabled				= enable;	
			labelCodeSizeMaxMax.Enabled				= enable;	
			textBoxCodeSizeMaxVal.Enabled				= enable;	
		}

		/// <summary>
		/// Shows or hides the same five controls as EnableCodeSizeTrackBarMin. This overrides the
		/// visibility Init set for that row.
		/// </summary>
		private void EnableCodeSizeTrackBarMinVisibility(bool enable)
		{
			labelCodeSizeMin.Visible			= enable;
			trackBarCodeSizeMin.Visible			= enable;
			labelCodeSizeMinMin.Visible			= enable;	
			labelCodeSizeMinMax.Visible			= enable;	
			textBoxCodeSizeMinVal.Visible			= enable;	
		}

		private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
		{
			labelCodeSizeMax.Visible			= enable;
			trackBarCodeSizeMax.Visible			= enable;
			labelCodeSizeMaxMin.Visible			= enable;	
			labelCodeSizeMaxMax.Visible			= enable;	
			textBoxCodeSizeMaxVal.Visible			= enable;	
		}
        
		private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		
		}
		#region Properties

		/// <summary>
		/// A non-null manager is stored even when it has no setup container, but Init runs only
		/// when one exists. A null value runs UnInit and leaves mManager pointing at the old
		/// manager.
		/// </summary>
		public override ManagerBase	Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				if ( value != null )
				{
					mManager = value;
					if(mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if ( mManager != null )
				{
					UnInit();
				}
			}
		}

		#endregion Properties

		#region Update Functions
		/// <summary>
		/// Event handler for When the "Any" parameter has changed
		/// remotely, so UI can be updated to match.
		/// </summary>
		private void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// While the pane is hidden the box is left unchanged; Code39Dialog_VisibleChanged
			// copies the value across when the pane is shown again.
			if(Visible)
			{
				checkBoxAny.Checked = anyParameter.Value;
			}
		}
		/// <summary>
		/// Event handler for When the "codeSizeMin" parameter has changed
		/// remotely, so UI can be updated to match.
		/// </summary>
		private void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Assigning Value raises trackBarCodeSizeMin_ValueChanged, which writes the raw
			// number; the next line then replaces that text with the parameter's ValueString.
			// Unlike the check box handlers, this runs even while the pane is hidden.
			trackBarCodeSizeMin.Value		= codeSizeMinParameter.Value;
			textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
		}
		/// <summary>
		/// Event handler for When the "codeSizeMax" parameter has changed
		/// remotely, so UI can be updated to match.
		/// </summary>
		private void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarCodeSizeMax.Value		= codeSizeMaxParameter.Value;
			textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
		}
		#endregion Update Functions

		#region Events
		/// <summary>
		/// Event handler for when the "Any" checkbox is changed in UI,
		/// so parameter is updated
		/// </summary>
		private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
		{
			// This also runs when code sets Checked with a new state, in which case it writes back
			// the value just read from the parameter.
			anyParameter.Value		= checkBoxAny.Checked;
		}
		/// <summary>
		/// Event handler for when codeSizeMin trackbar's value has changed
		/// via key strokes, so parameter is updated
		/// </summary>
		private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The parameter is written only when a key is released, so holding an arrow key moves
			// the slider several times but sends a single value.
			codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
		}
		/// <summary>
		/// Event handler for when codeSizeMin trackbar's value has changed
		/// via mouse dragging, so parameter is updated
		/// </summary>
		private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Dragging only updates the text box through ValueChanged; the parameter receives the
			// value once the button is released.
			codeSizeMinParameter.Value		= trackBarCodeSizeMin.Value;
		}

		private void trackBarCodeSizeMin_MouseWheel(object sender, MouseEventArgs e)
		{
			// BeginInvoke posts the call to this control's message queue, so it runs after the
			// current wheel message finishes. It uses the same deferral as the max slider.
			BeginInvoke(new MouseEventHandler(trackBarCodeSizeMin_MouseUp), new object[] { sender, e });
		}
		/// <summary>
		/// Event handler for when codeSizeMax trackbar's value has changed
		/// via key strokes, so parameter is updated
		/// </summary>
		private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
		}
		/// <summary>
		/// Event handler for when codeSizeMax trackbar's value has changed
		/// via mouse dragging, so parameter is updated
		/// </summary>
		private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			codeSizeMaxParameter.Value		= trackBarCodeSizeMax.Value;
		}

		// The slider moves after the wheel event is raised, so the write on mouse-up is queued until it has.
		private void trackBarCodeSizeMax_MouseWheel(object sender, MouseEventArgs e)
		{
			BeginInvoke(new MouseEventHandler(trackBarCodeSizeMax_MouseUp), new object[] { sender, e });
		}
		
		/// <summary>
		/// Keeps the read-only value box showing the slider's position live, before the parameter
		/// itself is written on key up or mouse up.
		/// </summary>
		private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
		{
			textBoxCodeSizeMinVal.Text = (trackBarCodeSizeMin.Value).ToString();
		}
		
		private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
		{
			textBoxCodeSizeMaxVal.Text = (trackBarCodeSizeMax.Value).ToString();
		}
		/// <summary>
		/// Event handler for When the "checkChar" parameter has changed
		/// remotely, so UI can be updated to match.
		/// </summary>
		private void checkCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// This handler is skipped while the pane is hidden, in the same way as the Any
			// handler.
			if(Visible)
			{
				checkBoxCheckChar.Checked = checkCharParameter.Value;
			}
		}
		/// <summary>
		/// Event handler for When the "transmitCheckChar" parameter has changed
		/// remotely, so UI can be updated to match.
		/// </summary>
		private void transmitCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(Visible)
			{
				checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
			}
		}
		/// <summary>
		/// Event handler for When the "fullAscii" parameter has changed
		/// remotely, so UI can be updated to match.
		/// </summary>
		private void fullAsciiParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(Visible)
			{
				checkBoxFullAscii.Checked = fullAsciiParameter.Value;
			}
		}

		/// <summary>
		/// Event handler for when the "Check char" checkbox is changed in UI,
		/// so parameter is updated
		/// </summary>
		private void checkBoxCheckChar_CheckedChanged(object sender, System.EventArgs e)
		{
			// This runs for both user clicks and code-driven changes of Checked.
			checkCharParameter.Value				= checkBoxCheckChar.Checked;
		}
		/// <summary>
		/// Event handler for when the "Transmit check char" checkbox is changed in UI,
		/// so parameter is updated
		/// </summary>
		private void checkBoxTransmitCheckChar_CheckedChanged(object sender, System.EventArgs e)
		{
			transmitCheckCharParameter.Value		= checkBoxTransmitCheckChar.Checked;
		}
		/// <summary>
		/// Event handler for when the "Full ASCII" checkbox is changed in UI,
		/// so parameter is updated
		/// </summary>
		private void checkBoxFullAscii_CheckedChanged(object sender, System.EventArgs e)
		{
			fullAsciiParameter.Value				= checkBoxFullAscii.Checked;
		}
		/// <summary>
		/// Event handler to update UI elements whenever a dependent
		/// parameter has changed remotely, to keep UI state in sync
		/// with device.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// When the pane is hidden nothing is evaluated; Code39Dialog_VisibleChanged calls this
			// handler again once the pane is shown.
			if(!Visible)
				return;

			if ( anyParameter != null )
			{
				// Show drives Visible and State drives Enabled. Both expressions are evaluated
				// against the parameter they belong to.
				checkBoxAny.Visible		= mManager.EvaluateExpression(anyParameter.Show, anyParameter);
				checkBoxAny.Enabled		= mManager.EvaluateExpression(anyParameter.State, anyParameter);
			}

			if ( checkCharParameter != null )
			{
				checkBoxCheckChar.Visible		= mManager.EvaluateExpression(checkCharParameter.Show, checkCharParameter);
				checkBoxCheckChar.Enabled		= mManager.EvaluateExpression(checkCharParameter.State, checkCharParameter);
			}

			if ( transmitCheckCharParameter != null )
			{
				checkBoxTransmitCheckChar.Visible		= mManager.EvaluateExpression(transmitCheckCharParameter.Show, transmitCheckCharParameter);
				checkBoxTransmitCheckChar.Enabled		= mManager.EvaluateExpression(transmitCheckCharParameter.State, transmitCheckCharParameter);
			}

			if ( fullAsciiParameter != null )
			{
				checkBoxFullAscii.Visible				= mManager.EvaluateExpression(fullAsciiParameter.Show, fullAsciiParameter);
				checkBoxFullAscii.Enabled				= mManager.EvaluateExpression(fullAsciiParameter.State, fullAsciiParameter);
			}

			if ( codeSizeMinParameter != null )
			{
				// The code size rows switch five controls at a time through the helper methods.
				// The panelCodeSize container itself is not re-evaluated here.
				EnableCodeSizeTrackBarMinVisibility(mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
				EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
			}

			if ( codeSizeMaxParameter != null )
			{
				EnableCodeSizeTrackBarMaxVisibility(mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
				EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
			}
		}
		#endregion Events

        /// <summary>
        /// Resyncs only the check boxes, because their remote handlers skip updates while the pane
        /// is hidden. The track bars are updated by their handlers at any time, so they are not
        /// resynced here. Visibility and enabled state are then evaluated again.
        /// </summary>
        private void Code39Dialog_VisibleChanged(object sender, EventArgs e)
        {
			if(Visible)
			{
				if ( anyParameter != null )
				{
					checkBoxAny.Checked				= anyParameter.Value;
				}
				if ( checkCharParameter != null )
				{
					checkBoxCheckChar.Checked				= checkCharParameter.Value;
				}
				if ( transmitCheckCharParameter != null )
				{
					checkBoxTransmitCheckChar.Checked		= transmitCheckCharParameter.Value;
				}
				if ( fullAsciiParameter != null )
				{
					checkBoxFullAscii.Checked				= fullAsciiParameter.Value;
				}
				//Update element states
				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}
        }


	}
}
