using System;
using System.Drawing;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>Handles an on/off state change (e.g. process monitor).</summary>
	public delegate void BooleanHandler(object sender, BooleanEventArgs e);

	/// <summary>Carries an on/off state.</summary>
	public class BooleanEventArgs : EventArgs
	{
		private bool mValue;

		/// <summary>Creates the arguments.</summary>
		public BooleanEventArgs(bool value)
		{
			mValue = value;
		}

		/// <summary>The new state.</summary>
		public bool Value { get { return mValue; } }
	}

	/// <summary>Handles a buffered image that arrived from the reader.</summary>
	public delegate void BufferedImageHandler(object sender, BufferedImageEventArgs e);

	/// <summary>Carries a buffered image and its slot number.</summary>
	public class BufferedImageEventArgs : EventArgs
	{
		private Image mImage;
		private int mNum;

		/// <summary>Creates the arguments.</summary>
		public BufferedImageEventArgs(Image image, int num)
		{
			mImage = image;
			mNum = num;
		}

		/// <summary>The image (null if the slot was empty).</summary>
		public Image Image { get { return mImage; } }

		/// <summary>The slot number.</summary>
		public int Num { get { return mNum; } }
	}

	/// <summary>Handles text the reader sent on its own (info, message, error).</summary>
	public delegate void HttpPutCodeHandler(object sender, HttpPutCodeResult e);

	/// <summary>Carries text the reader sent on its own.</summary>
	public class HttpPutCodeResult : EventArgs
	{
		private string mContent;

		/// <summary>Creates the arguments.</summary>
		public HttpPutCodeResult(string content)
		{
			mContent = content;
		}

		/// <summary>The text (for info: the active setup index "0".."3").</summary>
		public string Content { get { return mContent; } }
	}

	/// <summary>Handles a newly downloaded set of setups.</summary>
	public delegate void SetupsArrivedHandler(SetupEventArgs e);

	/// <summary>Carries the downloaded setups.</summary>
	public class SetupEventArgs : EventArgs
	{
		private SetupContainer mSetupContainer;

		/// <summary>Creates the arguments.</summary>
		public SetupEventArgs(SetupContainer setupContainer)
		{
			mSetupContainer = setupContainer;
		}

		/// <summary>The setups.</summary>
		public SetupContainer SetupContainer { get { return mSetupContainer; } }
	}

	/// <summary>Carries the picture of the configuration code.</summary>
	public class vsBmpEventArgs : EventArgs
	{
		private Image mVsBmp;

		/// <summary>Creates the arguments.</summary>
		public vsBmpEventArgs(Image vsBmp)
		{
			mVsBmp = vsBmp;
		}

		/// <summary>The picture of the configuration code.</summary>
		public Image vsBmp { get { return mVsBmp; } }
	}

	/// <summary>Handles progress of a task.</summary>
	public delegate void ProgressReportHandler(object sender, TaskProgressArgs e);

	/// <summary>Progress of a task: Value within [Minimum, Maximum] and a message.</summary>
	public class TaskProgressArgs : EventArgs
	{
		/// <summary>No progress and no message (clears a progress display).</summary>
		public static readonly TaskProgressArgs EmptyProgress = new TaskProgressArgs(0, 0, 0, "");

		private int mMinimum;
		private int mMaximum;
		private int mValue;
		private string mMessage;

		/// <summary>Creates the arguments.</summary>
		public TaskProgressArgs(int min, int max, int value, string msg)
		{
			mMinimum = min;
			mMaximum = max;
			mValue = value;
			mMessage = msg;
		}

		/// <summary>Start of the range.</summary>
		public int Minimum { get { return mMinimum; } }
		/// <summary>End of the range.</summary>
		public int Maximum { get { return mMaximum; } }
		/// <summary>Current progress.</summary>
		public int Value { get { return mValue; } }
		/// <summary>What is being done.</summary>
		public string Message { get { return mMessage; } set { mMessage = value; } }
	}

	/// <summary>Handles a message of a task (e.g. why it failed).</summary>
	public delegate void TaskMessageHandler(object sender, TaskMessageArgs e);

	/// <summary>A message of a task.</summary>
	public class TaskMessageArgs : EventArgs
	{
		private string mMessage;

		/// <summary>Creates the arguments.</summary>
		public TaskMessageArgs(string message)
		{
			mMessage = message;
		}

		/// <summary>The message, for the user.</summary>
		public string Message { get { return mMessage; } }
	}
}
