using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The common part of the editors of the dynamic GUI: a row with the parameter's name and a
	/// control bound to the parameter both ways. A change of the control sets the parameter; a
	/// change of the parameter (from the reader or elsewhere) is shown in the control.
	/// </summary>
	public abstract class Janus2Control : Panel
	{
		/// <summary>The height of one editor row.</summary>
		public const int RowHeight = 24;
		/// <summary>The width of the control beside the name.</summary>
		public const int EditorWidth = 180;

		private ContentParameter mParameter;
		private Label mLabel;
		private bool mUpdating;

		/// <summary>
		/// Creates the row for a parameter.
		/// </summary>
		/// <param name="parameter">the parameter edited</param>
		/// <param name="labelText">the name shown left of the control, or null</param>
		/// <param name="labelWidth">the width of the name</param>
		protected Janus2Control(ContentParameter parameter, string labelText, int labelWidth)
		{
			mParameter = parameter;
			Height = RowHeight;
			Width = labelWidth + 4 + EditorWidth;
			if (labelText != null)
			{
				mLabel = new Label();
				mLabel.Text = labelText;
				mLabel.Location = new Point(0, 4);
				mLabel.Size = new Size(labelWidth, RowHeight - 4);
				Controls.Add(mLabel);
			}
			mParameter.ValueChanged += new ParameterValueChangedHandler(Parameter_ValueChanged);
		}

		/// <summary>The parameter edited.</summary>
		public ContentParameter Parameter
		{
			get { return mParameter; }
		}

		/// <summary>
		/// Stops following the parameter.
		/// </summary>
		public void UnInit()
		{
			mParameter.ValueChanged -= new ParameterValueChangedHandler(Parameter_ValueChanged);
		}

		/// <summary>Where the control starts, right of the name.</summary>
		protected int EditorLeft
		{
			get { return mLabel == null ? 0 : mLabel.Width + 4; }
		}

		/// <summary>True while the control shows a new value of the parameter.</summary>
		protected bool Updating
		{
			get { return mUpdating; }
		}

		/// <summary>Shows the parameter's value in the control.</summary>
		protected abstract void ShowValue();

		/// <summary>
		/// Shows the current value; called by the constructors of the editors.
		/// </summary>
		protected void ShowValueNow()
		{
			mUpdating = true;
			try
			{
				ShowValue();
			}
			finally
			{
				mUpdating = false;
			}
		}

		private void Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (!IsDisposed)
			{
				ShowValueNow();
			}
		}

		/// <summary>Stops following the parameter when disposed.</summary>
		protected override void Dispose(bool disposing)
		{
			UnInit();
			base.Dispose(disposing);
		}
	}
}
