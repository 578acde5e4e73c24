/*
 * Wraps a library criteria that matches by the given publication id.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class PublicationCriteria : Criteria
	{
		public PublicationCriteria(int publicationId)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.PublicationCriteria(publicationId);
		}
	}
}
