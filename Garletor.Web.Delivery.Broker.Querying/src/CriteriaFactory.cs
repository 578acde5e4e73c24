using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Operators;

namespace Garletor.Web.Delivery.Broker.Querying
{
    /// <summary>
    /// Criteria Factory
    /// </summary>
    public static class CriteriaFactory
    {
        /// <summary>
        /// AND
        /// </summary>
        /// <param name="firstCriteria"></param>
        /// <param name="secondCriteria"></param>
        /// <returns></returns>
        public static AndCriteria And(IBrokerCriteria firstCriteria, IBrokerCriteria secondCriteria)
        {
            // The order of the two criteria is kept in the array.
            return new AndCriteria(new[]{firstCriteria,secondCriteria});
        }

        /// <summary>
        /// AND
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static AndCriteria And(IBrokerCriteria[] criteria)
        {
            return new AndCriteria(criteria);
        }

        /// <summary>
        /// OR
        /// </summary>
        /// <param name="firstCriteria"></param>
        /// <param name="secondCriteria"></param>
        /// <returns></returns>
        public static OrCriteria Or(IBrokerCriteria firstCriteria, IBrokerCriteria secondCriteria)
        {
            return new OrCriteria(new[] { firstCriteria, secondCriteria });
        }

        /// <summary>
        /// OR
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static OrCriteria Or(IBrokerCriteria[] criteria)
        {
            return new OrCriteria(criteria);
        }

        /// <summary>
        /// IN
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static InCriteria In(IBrokerCriteria criteria)
        {
            // Wraps a single criteria; no array overload exists for IN.
            return new InCriteria(criteria);
        }

        /// <summary>
        /// NOT IN
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static NotInCriteria NotIn(IBrokerCriteria criteria)
        {
            return new NotInCriteria(criteria);
        }

    }
}
