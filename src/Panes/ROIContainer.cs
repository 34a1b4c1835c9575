namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Resources;

	/// <summary>
	/// Region of interest of one setup: left edge, top edge, width and height (in pixels) of the
	/// part of the image the reader decodes. A value typed in a box is written to its parameter
	/// on Enter, on leaving the box or by EnsureTransmitParams; a value that is no number or that
	/// the parameter refuses puts the current value back into the box.
	/// </summary>
	public class ROIContainer : System.Windows.Forms.UserControl
	{
		#region Vars
		/// <summary>
		/// Paths of the four parameters, in the order of the boxes.
		/// </summary>
		private static readonly string[] mPathIds = new string[]
			{ "/Camera/ROI/Left", "/Camera/ROI/Top", "/Camera/ROI/Width", "/Camera/ROI/Height" };
		private static readonly string[] mCaptions = new string[] { "Left:", "Top:", "Width:", "Height:" };

		private ManagerBase mManager;
		private IntegerParameter[] mParameters = new IntegerParameter[4];
		private Label[] mLabels = new Label[4];
		private TextBox[] mTextBoxes = new TextBox[4];
		private Label[] mRangeLabels = new Label[4];
		#endregion

		private System.Windows.Forms.GroupBox groupBoxROI;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the container with its boxes hidden until Init finds their parameters.
		/// </summary>
		public ROIContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the group caption in the current language.
		/// </summary>
		public void SetLanguage()
		{
			groupBoxROI.Text = UIResources.GetString("ROIDialogName");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.groupBoxROI = new System.Windows.Forms.GroupBox();
			this.groupBoxROI.SuspendLayout();
			this.SuspendLayout();
			for (int i = 0; i < mPathIds.Length; i++)
			{
				mLabels[i] = new Label();
				mLabels[i].Location = new Point(16, 28 + i * 28);
				mLabels[i].Size = new Size(72, 16);
				mLabels[i].Text = mCaptions[i];
				mLabels[i].Visible = false;

				mTextBoxes[i] = new TextBox();
				mTextBoxes[i].Location = new Point(96, 24 + i * 28);
				mTextBoxes[i].Size = new Size(64, 20);
				mTextBoxes[i].TabIndex = i;
				mTextBoxes[i].Visible = false;
				mTextBoxes[i].KeyDown += new KeyEventHandler(this.textBox_KeyDown);
				mTextBoxes[i].Leave += new EventHandler(this.textBox_Leave);

				mRangeLabels[i] = new Label();
				mRangeLabels[i].Location = new Point(168, 28 + i * 28);
				mRangeLabels[i].Size = new Size(112, 16);
				mRangeLabels[i].Visible = false;

				this.groupBoxROI.Controls.Add(mLabels[i]);
				this.groupBoxROI.Controls.Add(mTextBoxes[i]);
				this.groupBoxROI.Controls.Add(mRangeLabels[i]);
			}
			// 
			// groupBoxROI
			// 
			this.groupBoxROI.Location = new System.Drawing.Point(16, 8);
			this.groupBoxROI.Name = "groupBoxROI";
			this.groupBoxROI.Size = new System.Drawing.Size(296, 144);
			this.groupBoxROI.TabIndex = 0;
			this.groupBoxROI.TabStop = false;
			this.groupBoxROI.Text = "Region of interest";
			// 
			// ROIContainer
			// 
			this.Controls.Add(this.groupBoxROI);
			this.Name = "ROIContainer";
			this.Size = new System.Drawing.Size(320, 160);
			this.groupBoxROI.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region External Methods
		/// <summary>
		/// The parameters in the order left, top, width, height; null for those the setup lacks.
		/// </summary>
		public ArrayList GetParameters()
		{
			return new ArrayList(mParameters);
		}

		/// <summary>
		/// Looks up the four parameters in the setup, shows the boxes of those present with their
		/// values and ranges and follows their changes and their Show/State expressions. Call
		/// UnInit before calling Init again.
		/// </summary>
		public void Init(SetupTree setup, ManagerBase manager)
		{
			mManager = manager;
			for (int i = 0; i < mPathIds.Length; i++)
			{
				mParameters[i] = (IntegerParameter)setup.ContentDataObjects[mPathIds[i]];
				bool present = (mParameters[i] != null);
				mLabels[i].Visible = mTextBoxes[i].Visible = mRangeLabels[i].Visible = present;
				if (present)
				{
					mTextBoxes[i].Text = mParameters[i].ValueString;
					mRangeLabels[i].Text = "(" + mParameters[i].Min + " - " + mParameters[i].Max + ")";
					mParameters[i].ValueChanged += new ParameterValueChangedHandler(parameter_ValueChanged);
				}
				else
				{
					Debug.print(this, 2, "region of interest parameter " + mPathIds[i] + " not present for Setup");
				}
			}
			SubscribeDependentParams(true);
		}

		/// <summary>
		/// Undoes Init. The arguments are not used; the parameters found by Init are released.
		/// </summary>
		public void UnInit(SetupTree setup, ManagerBase manager)
		{
			for (int i = 0; i < mParameters.Length; i++)
			{
				if (mParameters[i] != null)
				{
					mParameters[i].ValueChanged -= new ParameterValueChangedHandler(parameter_ValueChanged);
				}
			}
			SubscribeDependentParams(false);
			mParameters = new IntegerParameter[4];
		}

		/// <summary>
		/// Writes the values still being edited in the boxes to their parameters.
		/// </summary>
		public void EnsureTransmitParams()
		{
			for (int i = 0; i < mParameters.Length; i++)
			{
				TransmitBox(i);
			}
		}

		/// <summary>
		/// Cuts the selected text of the box that has one.
		/// </summary>
		public void Cut()
		{
			if (!Visible)
			{
				return;
			}
			foreach (TextBox textBox in mTextBoxes)
			{
				if (textBox.SelectionLength > 0)
				{
					textBox.Cut();
				}
			}
		}

		/// <summary>
		/// Copies the selected text of the box that has one.
		/// </summary>
		public void Copy()
		{
			if (!Visible)
			{
				return;
			}
			foreach (TextBox textBox in mTextBoxes)
			{
				if (textBox.SelectionLength > 0)
				{
					textBox.Copy();
				}
			}
		}

		/// <summary>
		/// Pastes clipboard text into the box that has the focus.
		/// </summary>
		public void Paste()
		{
			if (!Visible)
			{
				return;
			}
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				foreach (TextBox textBox in mTextBoxes)
				{
					if (textBox.Focused)
					{
						textBox.Paste();
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Subscribes (or unsubscribes) to every parameter the Show and State expressions of the
		/// four parameters read; after subscribing they are evaluated once.
		/// </summary>
		private void SubscribeDependentParams(bool subscribe)
		{
			foreach (ContentParameter param in mParameters)
			{
				if (param != null)
				{
					ContentParameterCollection depends = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show, param, depends);
					mManager.ExpressionDependsOn(param.State, param, depends);
					foreach (ContentParameter paramToSubscribe in depends.ToArray())
					{
						if (paramToSubscribe == null)
						{
							continue;
						}
						if (subscribe)
						{
							paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
						else
						{
							paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
			if (subscribe)
			{
				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}
		}

		/// <summary>
		/// Writes box i to its parameter; text that is no number or a value the parameter refuses
		/// puts the current value back.
		/// </summary>
		private void TransmitBox(int i)
		{
			if (mParameters[i] == null)
			{
				return;
			}
			try
			{
				mParameters[i].Value = Int32.Parse(mTextBoxes[i].Text);
			}
			catch (System.Exception)
			{
				mTextBoxes[i].Text = mParameters[i].ValueString;
			}
		}

		#region Eventhandlers
		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				TransmitBox(Array.IndexOf(mTextBoxes, sender));
				e.Handled = true;
			}
		}

		private void textBox_Leave(object sender, EventArgs e)
		{
			TransmitBox(Array.IndexOf(mTextBoxes, sender));
		}

		private void parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			int i = Array.IndexOf(mParameters, sender);
			if (i >= 0)
			{
				mTextBoxes[i].Text = mParameters[i].ValueString;
			}
		}

		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			for (int i = 0; i < mParameters.Length; i++)
			{
				IntegerParameter param = mParameters[i];
				if (param != null)
				{
					mLabels[i].Visible = mTextBoxes[i].Visible = mRangeLabels[i].Visible =
						mManager.EvaluateExpression(param.Show, param);
					mLabels[i].Enabled = mTextBoxes[i].Enabled = mRangeLabels[i].Enabled =
						mManager.EvaluateExpression(param.State, param);
				}
			}
		}
		#endregion
	}
}
