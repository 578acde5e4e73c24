namespace Garletor.Web.Delivery.Broker.Querying.Filter
{
    /// <summary>
    /// Selects one window of results. Neither value is validated here.
    /// </summary>
    public class PagingFilter : IBrokerResultFilter
    {
        internal PagingFilter()
        {
        }

        public PagingFilter(int firstResult, int maximumResults)
        {
            // FirstResult counts the results that are skipped. With FirstResult 20 and
            // MaximumResults 10, items 21 to 30 are returned.
            FirstResult = firstResult;
            MaximumResults = maximumResults;
        }

        /**
         * First result to be returned
         */
        public int FirstResult
        {
            get;
            protected set;
        }

        /**
         * Amount of results to be returned, after First_Result
         * e.g. 
         * FirstResult = 20, MaximumResult = 10
         * Would result in Items 21 - 30 to be returned
         */
        public int MaximumResults
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // Produces a string such as "PagingFilter[20,10]".
            return "PagingFilter[" + FirstResult + "," + MaximumResults + "]";
        }
    }
}
