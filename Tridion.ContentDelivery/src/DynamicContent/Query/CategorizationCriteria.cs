/*
 * Wraps a library categorization criteria built from a publication id, a category name and
 * keywords, all passed on unchanged.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class CategorizationCriteria : Criteria
	{
		public CategorizationCriteria(int publicationId, string category, string[] keywords)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.CategorizationCriteria(publicationId, category, keywords);
		}
	}
}
