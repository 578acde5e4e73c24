/*
 * Wraps a library criteria on page URL, with an optional FieldOperator whose FieldOp is read, so a
 * null operator throws.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class PageURLCriteria : Criteria
	{
		public PageURLCriteria(string url)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.PageURLCriteria(url);
		}

		public PageURLCriteria(string url, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.PageURLCriteria(url, op.FieldOp);
		}
	}
}
