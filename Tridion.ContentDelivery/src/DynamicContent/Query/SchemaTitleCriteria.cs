/*
 * Wraps a library criteria on schema title. The overload with a FieldOperator unwraps it through
 * FieldOp, so a null operator throws NullReferenceException.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class SchemaTitleCriteria : Criteria
	{
		public SchemaTitleCriteria(string title)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.SchemaTitleCriteria(title);
		}

		public SchemaTitleCriteria(string title, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.SchemaTitleCriteria(title, op.FieldOp);
		}
	}
}
