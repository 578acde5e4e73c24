using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Static entry point for combining criteria; the private constructor prevents instances, so
	/// Dispose is never reachable through this type.
	/// </summary>
	public sealed class CriteriaFactory : IDisposable
	{
		#region Public Operator methods
		/// <summary>
		/// And operator that allows to groups 2 criteria objects together
		/// </summary>
		/// <param name="firstCriteria">First criteria object</param>
		/// <param name="secondCriteria">Second criteria object</param>
		/// <returns></returns>
		public static AndCriteria And(Criteria firstCriteria, Criteria secondCriteria)
		{
			// Same as passing a two-element array to the array overload, since AndCriteria chains
			// to it.
			return new AndCriteria(firstCriteria, secondCriteria);
		}
		
		/// <summary>
		/// Administered "And" operator that allows to group any number of criteria objects
		/// </summary>
		/// <param name="criteria">Any number of criteria objects</param>
		/// <returns>And object</returns>
		public static AndCriteria And(Criteria[] criteria)
		{
			// Each element must be non-null, because the constructor reads WrappedCriteria from
			// every entry.
			return new AndCriteria(criteria);
		}
		/// <summary>
		/// Or operator that allows to groups 2 criteria objects together
		/// </summary>
		/// <param name="firstCriteria">First criteria object</param>
		/// <param name="secondCriteria">Second criteria object</param>
		/// <returns></returns>
		public static OrCriteria Or(Criteria firstCriteria, Criteria secondCriteria)
		{
			// Same as passing a two-element array to the array overload, since OrCriteria chains
			// to it.
			return new OrCriteria(firstCriteria, secondCriteria);
		}

		/// <summary>
		/// Administered "Or" operator that allows to group any number of criteria objects
		/// </summary>
		/// <param name="criteria">Any number of criteria objects</param>
		/// <returns>Or object</returns>
		public static OrCriteria Or(Criteria[] criteria)
		{
			// Each element must be non-null, because the constructor reads WrappedCriteria from
			// every entry.
			return new OrCriteria(criteria);
		}

		/// <summary>
		/// In operator that allows to search for all values satisfying a criteria
		/// </summary>
		/// <param name="criteria">Criteria object for the search</param>
		/// <returns></returns>
		public static InCriteria In(Criteria criteria)
		{
			// The argument must be non-null; its wrapped criteria is handed to the delivery In
			// operator.
			return new InCriteria(criteria);
		}
		/// <summary>
		/// NotIn operator that allows to search for all values not satisfying a criteria
		/// </summary>
		/// <param name="criteria">Criteria object for the search</param>
		/// <returns></returns>
		public static NotInCriteria NotIn(Criteria criteria)
		{
			// The argument must be non-null; its wrapped criteria is handed to the delivery NotIn
			// operator.
			return new NotInCriteria(criteria);
		}

		#endregion

		private CriteriaFactory()
		{
		}

		#region IDisposable members
		/// <summary>
		/// Release all resources held by the class.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
	}
}
