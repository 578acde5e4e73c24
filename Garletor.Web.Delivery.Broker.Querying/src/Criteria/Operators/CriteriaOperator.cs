/*
 * Base for operator nodes such as AND, OR, IN and NOT IN: it flags the criteria as an operator and
 * links each added child back to this node through ParentOperator.
 */
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Operators
{
    public abstract class CriteriaOperator : Criteria
    {
        protected CriteriaOperator()
        {
        }

        public CriteriaOperator(string operatorName) : base(operatorName, true)
        {
        }

        /**
            * Only the following operators will accept multiple criteria:
            * AND, OR
            */

        public override void AddCriteria(IBrokerCriteria childCriteria)
        {
            // The child is added before the cast, so a non-Criteria child stays in the list while
            // the null from "as" makes the assignment throw NullReferenceException.
            base.AddCriteria(childCriteria);
            (childCriteria as Criteria).ParentOperator = this;
        }

        public override void AddCriteria(IEnumerable<IBrokerCriteria> childCriteria)
        {
            // The explicit cast throws InvalidCastException on a non-Criteria element, and
            // elements added before it stay added.
            foreach (Criteria criteria in childCriteria)
            {
                base.AddCriteria(criteria);
                criteria.ParentOperator = this;
            }
        }
    }
}
