/*
 * Groups child criteria under an "AND" operator node; both child-taking constructors end in the
 * overridden AddCriteria, which sets each child's ParentOperator.
 */
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Operators
{
    public class AndCriteria : CriteriaOperator
    {
        public AndCriteria() : base("AND")
        {
        }

        public AndCriteria(params IBrokerCriteria[] criteria) : this(new List<IBrokerCriteria>(criteria))
        {
        }

        public AndCriteria(List<IBrokerCriteria> criteria) : this()
        {
            AddCriteria(criteria);
        }
    }
}
