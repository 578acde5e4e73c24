/*
 * Same shape as InCriteria but tagged with the statement "NOTIN", written without a space.
 */
namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Operators
{
    public class NotInCriteria : AbstractInCriteria
    {
        public NotInCriteria(IBrokerCriteria criteria) : base(criteria, "NOTIN")
        {

        }
    }
}
