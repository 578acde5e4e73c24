/*
 * Child criteria are joined with a logical Or. Each child's library criteria is copied, in order,
 * into a new array, which is passed to the library Or operator. The pair constructor builds a
 * two-element array and delegates to the array constructor.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Operators;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Definition of Or Operator
	/// </summary>
	public class OrCriteria : Criteria
	{

		#region Constructor(s)

		public OrCriteria(Criteria firstCriteria, Criteria secondCriteria) : this(new Criteria[]{ firstCriteria, secondCriteria})
		{
		}

		public OrCriteria(Criteria[] childCriteria):base()
		{
			// A null childCriteria array throws at Length. A null element throws when its
			// WrappedCriteria is read in the loop.
			var parts = new Garletor.Web.Delivery.Broker.Querying.Criteria.Criteria[childCriteria.Length];
			for(var i = 0; i < childCriteria.Length; i++)
			{
				parts[i] = childCriteria[i].WrappedCriteria;
			}
			this.WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Operators.OrCriteria(parts);
		}
		#endregion
	}
}
