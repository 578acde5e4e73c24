/*
 * Wraps a library criteria that matches items by the given integer item reference.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemReferenceCriteria : Criteria
	{
		public ItemReferenceCriteria(int itemReference)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemReferenceCriteria(itemReference);
		}
	}
}
