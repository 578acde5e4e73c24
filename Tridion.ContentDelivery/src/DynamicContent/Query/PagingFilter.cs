/*
 * Wraps a broker PagingFilter built from a first-result position and a result limit, for use as a
 * query's result filter through Query.SetResultFilter.
 */
using System;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    public class PagingFilter : ResultFilter, IDisposable
    {
        private readonly Garletor.Web.Delivery.Broker.Querying.Filter.PagingFilter _pagingFilter;

        public PagingFilter(int firstResult, int resultLimit)
        {
            _pagingFilter = new Garletor.Web.Delivery.Broker.Querying.Filter.PagingFilter(firstResult, resultLimit);
        }

        /// <summary>
        /// Both getters read back from the broker object. For example, new PagingFilter(20, 10)
        /// reports FirstResult 20 and ResultLimit 10, as the broker object holds them.
        /// </summary>
        public int FirstResult
        {
            get { return _pagingFilter.FirstResult; }
        }

        public int ResultLimit
        {
            get { return _pagingFilter.MaximumResults; }
        }

        internal override IBrokerResultFilter Wrapped
        {
            get { return _pagingFilter; }
        }

        public void Dispose()
        {
        }
    }
}
