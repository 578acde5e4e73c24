/*
 * Wraps a library criteria that matches items by template id, passed on unchanged.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemTemplateCriteria : Criteria
	{
		public ItemTemplateCriteria(int templateId)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemTemplateCriteria(templateId);
		}
	}
}
