/*
 * Wraps a broker LimitFilter built from a single result limit. Query.SetResultFilter hands that
 * broker object to the broker query.
 */
using System;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    public class LimitFilter : ResultFilter, IDisposable
    {
        private readonly Garletor.Web.Delivery.Broker.Querying.Filter.LimitFilter _limitFilter;

        public LimitFilter(int resultLimit)
        {
            _limitFilter = new Garletor.Web.Delivery.Broker.Querying.Filter.LimitFilter(resultLimit);
        }

        public int ResultLimit
        {
            // Reads the limit back from the broker object's MaximumResults rather than keeping its
            // own copy.
            get { return _limitFilter.MaximumResults; }
        }

        internal override IBrokerResultFilter Wrapped
        {
            get { return _limitFilter; }
        }

        public void Dispose()
        {
        }
    }
}
