/*
 * Wraps a library criteria on category name. The second constructor also passes the comparison
 * operator, taken from FieldOperator.FieldOp, so a null operator throws NullReferenceException.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class CategoryCriteria : Criteria
	{
		public CategoryCriteria(string categoryName)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.CategoryCriteria(categoryName);
		}

		public CategoryCriteria(string categoryName, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.CategoryCriteria(categoryName, fieldOperator.FieldOp);
		}
	}
}
