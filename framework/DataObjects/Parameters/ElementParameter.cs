using System;

namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
	/// <summary>
	/// Base of every element of a setup description: it carries the Show and State expressions that
	/// decide whether the element is visible and enabled (see ExpressionEvaluator).
	/// </summary>
	public abstract class ElementParameter
	{
		private string mShow;
		private string mState;

		/// <summary>
		/// Creates an element with its Show and State expressions (null or "" = always true).
		/// </summary>
		protected ElementParameter(string show, string state)
		{
			mShow = show == null ? "" : show;
			mState = state == null ? "" : state;
		}

		/// <summary>
		/// Expression deciding whether the element is shown ("" = always).
		/// </summary>
		public string Show
		{
			get { return mShow; }
		}

		/// <summary>
		/// Expression deciding whether the element can be changed ("" = always).
		/// </summary>
		public string State
		{
			get { return mState; }
		}
	}
}
