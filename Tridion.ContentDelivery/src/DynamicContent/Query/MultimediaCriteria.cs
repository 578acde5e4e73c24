/*
 * Wraps a library criteria that matches items on whether they are multimedia, as the flag says.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class MultimediaCriteria : Criteria
	{
		public MultimediaCriteria(bool isMultimedia)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.MultimediaCriteria(isMultimedia);
		}
	}
}
