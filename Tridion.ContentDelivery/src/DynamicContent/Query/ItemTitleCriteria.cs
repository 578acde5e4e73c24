/*
 * Wraps a library criteria on item title. The second constructor adds a FieldOperator whose
 * FieldOp is read, so a null operator throws.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemTitleCriteria : Criteria
	{
		public ItemTitleCriteria(string itemTitle)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemTitleCriteria(itemTitle);
		}

		public ItemTitleCriteria(string itemTitle, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemTitleCriteria(itemTitle, op.FieldOp);
		}
	}
}
