using System;
using System.Collections;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// A list of parameters, e.g. those an expression depends on (see ExpressionEvaluator.DependsOn).
	/// </summary>
	public class ContentParameterCollection : CollectionBase
	{
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		public int Add(ContentParameter parameter)
		{
			return List.Add(parameter);
		}

		/// <summary>
		/// The parameters as a typed array.
		/// </summary>
		public ContentParameter[] ToArray()
		{
			return (ContentParameter[])InnerList.ToArray(typeof(ContentParameter));
		}
	}
}
