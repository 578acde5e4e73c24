/*
 * Result filter that carries only a cap on the number of results.
 */
namespace Garletor.Web.Delivery.Broker.Querying.Filter
{
    public class LimitFilter : IBrokerResultFilter
    {
        internal LimitFilter()
        {
        }

        public LimitFilter(int maximumResults)
        {
            // Stored as given with no check, so zero or negative values pass through unchanged.
            MaximumResults = maximumResults;
        }

        /**
         * Amount of results to be returned
         */
        public int MaximumResults
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return "LimitFilter[" + MaximumResults + "]";
        }
    }
}
