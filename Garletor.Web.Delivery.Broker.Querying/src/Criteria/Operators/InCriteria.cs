/*
 * Wraps one criteria under the "IN" statement, kept in Criteria rather than CriteriaChildren.
 */
namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Operators
{
    public class InCriteria : AbstractInCriteria
    {
        public InCriteria(IBrokerCriteria criteria) : base(criteria, "IN")
        {
        }
    }
}
