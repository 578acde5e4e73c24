/*
 * Wraps a library criteria that matches pages by page template id.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class PageTemplateCriteria : Criteria
	{
		public PageTemplateCriteria(int templateId)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.PageTemplateCriteria(templateId);
		}
	}
}
