/*
 * Wraps a library criteria that matches items by the given binary type string.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class BinaryTypeCriteria : Criteria
	{
		public BinaryTypeCriteria(string binaryType)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.BinaryTypeCriteria(binaryType);
		}
	}
}
