/*
 * Holds one library FieldOperator value so public criteria constructors can accept an operator.
 * The constructor is internal, so code outside the assembly uses the static instances on Criteria,
 * such as Criteria.Equal or Criteria.Like.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class FieldOperator
	{
		private readonly Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator _op;
		internal FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator fieldOperator)
		{
			_op = fieldOperator;
		}

		internal Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator FieldOp
		{
			get
			{
				return _op;
			}
		}
	}
}
