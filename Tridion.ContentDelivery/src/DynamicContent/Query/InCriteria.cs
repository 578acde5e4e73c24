using Garletor.Web.Delivery.Broker.Querying.Criteria;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Definition of In operator.
	/// </summary>
	/// <remarks>This operator allows to search for all values satisfying a criteria object.</remarks>
	public class InCriteria : Criteria
	{
		#region Constructor(s)
		/// <summary>
		/// Constructor for InCriteria object
		/// </summary>
		/// <param name="criteria">the criteria used for the search</param>
		public InCriteria(Criteria criteria)
		{
			// The wrapped child is combined through the delivery In operator, so a null criteria
			// throws here.
			WrappedCriteria = Garletor.Web.Delivery.Broker.Querying.CriteriaFactory.In(criteria.WrappedCriteria);
		}
		#endregion
	}
}
