using System;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// Handles a change of a parameter value. The sender is the parameter, or a pane that calls its
	/// own handler by hand to apply the current state once.
	/// </summary>
	public delegate void ParameterValueChangedHandler(object sender, ParameterValueChangedEventArgs e);

	/// <summary>
	/// Tells where a new parameter value came from.
	/// </summary>
	public class ParameterValueChangedEventArgs : EventArgs
	{
		private bool mFromDevice;

		/// <summary>
		/// Creates the arguments; fromDevice is true when the reader reported the value, false when
		/// the program (the user) set it.
		/// </summary>
		public ParameterValueChangedEventArgs(bool fromDevice)
		{
			mFromDevice = fromDevice;
		}

		/// <summary>
		/// True when the value came from the reader, false when the program set it.
		/// </summary>
		public bool FromDevice
		{
			get { return mFromDevice; }
		}
	}
}
