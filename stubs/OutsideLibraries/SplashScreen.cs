// Stand-in for the splash screen class of an outside Windows Forms helper library.
namespace Genghis.Windows.Forms
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Shows a splash form while the program starts and closes it when asked, at once or after a
	/// delay, handing the focus to the main form.
	/// </summary>
	public class SplashScreen
	{
		private Form mSplash;
		private Form mMainForm;
		private Timer mTimer;

		/// <summary>Creates a form of the given type and shows it at once, on top.</summary>
		public SplashScreen(Type splashFormType)
		{
			mSplash = (Form)Activator.CreateInstance(splashFormType);
			mSplash.TopMost = true;
			mSplash.Show();
			Application.DoEvents();
		}

		/// <summary>
		/// Closes the splash the given time after the message loop runs, then activates mainForm.
		/// Throws InvalidOperationException when the splash is already closed.
		/// </summary>
		public void Close(Form mainForm, int milliseconds)
		{
			if (mSplash == null)
			{
				throw new InvalidOperationException("The splash screen is already closed.");
			}
			mMainForm = mainForm;
			if (mTimer == null)
			{
				mTimer = new Timer();
				mTimer.Tick += new EventHandler(TimerTick);
			}
			mTimer.Interval = Math.Max(1, milliseconds);
			mTimer.Start();
		}

		/// <summary>Closes the splash now, if it is still open, and activates mainForm.</summary>
		public void Close(Form mainForm)
		{
			if (mTimer != null)
			{
				mTimer.Dispose();
				mTimer = null;
			}
			if (mSplash != null)
			{
				mSplash.Close();
				mSplash.Dispose();
				mSplash = null;
				if (mainForm != null && !mainForm.IsDisposed && mainForm.Visible)
				{
					mainForm.Activate();
				}
			}
		}

		private void TimerTick(object sender, EventArgs e)
		{
			Close(mMainForm);
		}
	}
}
