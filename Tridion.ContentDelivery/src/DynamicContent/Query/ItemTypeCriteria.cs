/*
 * Wraps a library criteria that matches items by integer item type.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemTypeCriteria : Criteria
	{
		public ItemTypeCriteria(int itemType)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemTypeCriteria(itemType);
		}
	}
}
