using Garletor.Web.Delivery.Broker.Querying.Criteria;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Definition of NotIn operator.
	/// </summary>
	/// <remarks>This operator allows to search for all values not satisfying a criteria object.</remarks>
	public class NotInCriteria : Criteria
	{
		#region Constructor(s)
		/// <summary>
		/// Constructor for NotInCriteria object
		/// </summary>
		/// <param name="criteria">the criteria used for the search</param>
		public NotInCriteria(Criteria criteria)
		{
			// The wrapped child is combined through the delivery NotIn operator, so a null
			// criteria throws here.
			WrappedCriteria =Garletor.Web.Delivery.Broker.Querying.CriteriaFactory.NotIn(criteria.WrappedCriteria);
		}
		#endregion
	}
}
