using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Operators;

namespace Garletor.Web.Delivery.Broker.Querying
{
    /// <summary>
    /// Criteria operator factory
    /// </summary>
    public static class CriteriaOperatorFactory
    {
        /// <summary>
        /// Gets a criteria op parent operator
        /// </summary>
        /// <param name="operatorName"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static IBrokerCriteria Operator(string operatorName, params IBrokerCriteria[] criteria)
        {
            // The name match ignores case, so "and" and "And" work. "NOT IN" with a space matches
            // nothing.
            switch (operatorName.ToUpper())
            {
                case "AND" :
                    return new AndCriteria(criteria);

                case "OR":
                    return new OrCriteria(criteria);

                case "IN":
                    // Only the first criteria is used; an empty array throws
                    // IndexOutOfRangeException.
                    return new InCriteria(criteria[0]);

                case "NOTIN":
                    return new NotInCriteria(criteria[0]);

                default:
                    // An unknown operator name gives null rather than an exception.
                    return null;
            }
        }

        /// <summary>
        /// REturns <code>AND</code>
        /// </summary>
        /// <returns></returns>
        public static IBrokerCriteria AndOperator()
        {
            // Builds an AND with no children; criteria are added later.
            return new AndCriteria();
        }

        /// <summary>
        /// REturns <code>AND</code>
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static IBrokerCriteria AndOperator(params IBrokerCriteria[] criteria)
        {
            return new AndCriteria(criteria);
        }

        /// <summary>
        /// REturns <code>OR</code>
        /// </summary>
        /// <returns></returns>
        public static IBrokerCriteria OrOperator()
        {
            return new OrCriteria();
        }

        /// <summary>
        /// REturns <code>OR</code>
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static IBrokerCriteria OrOperator(params IBrokerCriteria[] criteria)
        {
            return new OrCriteria(criteria);
        }

        /// <summary>
        /// Returns <code>IN</code>
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static IBrokerCriteria InOperator(IBrokerCriteria criteria)
        {
            return new InCriteria(criteria);
        }

        /// <summary>
        /// Returns <code>NOT IN</code>
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static IBrokerCriteria NotInOperator(IBrokerCriteria criteria)
        {
            return new NotInCriteria(criteria);
        }
    }
}
