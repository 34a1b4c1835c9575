using System;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The view of a Display parameter (or of any value that cannot be edited): a read-only text field.
	/// </summary>
	public class Janus2ReadOnlyTextBox : Janus2TextBox
	{
		/// <summary>
		/// Creates the view.
		/// </summary>
		public Janus2ReadOnlyTextBox(ContentParameter parameter, string labelText, int labelWidth) : base(parameter, labelText, labelWidth, true)
		{
		}
	}
}
