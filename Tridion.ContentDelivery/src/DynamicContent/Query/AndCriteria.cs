/*
 * Child criteria are joined with a logical And. Each child's library criteria is copied, in order,
 * into an array that builds the library And operator, and the pair constructor packs its two
 * arguments into that array.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class AndCriteria : Criteria
	{
		#region Constructor
		public AndCriteria(Criteria firstCriteria, Criteria secondCriteria) : this(new Criteria[] {firstCriteria, secondCriteria})
		{
		}

		public AndCriteria(Criteria[] childCriteria) : base()
		{
			var parts = new Garletor.Web.Delivery.Broker.Querying.Criteria.Criteria[childCriteria.Length];
			for (var i = 0; i < childCriteria.Length; i++)
			{
				parts[i] = childCriteria[i].WrappedCriteria;
			}
			this.WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Operators.AndCriteria(parts);
		}
		#endregion
	}
}
