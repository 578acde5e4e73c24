/*
 * Groups child criteria under an "OR" node; the list and params constructors route through
 * AddCriteria, so every child points back here.
 */
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Operators
{
    public class OrCriteria : CriteriaOperator
    {
        public OrCriteria() : base("OR")
        {
        }

        public OrCriteria(params IBrokerCriteria[] criteria) : this(new List<IBrokerCriteria>(criteria))
        {
        }

        public OrCriteria(List<IBrokerCriteria> criteria) : this()
        {
            AddCriteria(criteria);
        }
    }
}
