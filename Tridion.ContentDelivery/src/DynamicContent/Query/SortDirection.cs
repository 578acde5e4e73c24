/*
 * Wraps a broker sort direction. With only an internal constructor, instances come from
 * SortParameter.Ascending, SortParameter.Descending, or directions read back from broker sort
 * parameters.
 */
using System;
using Garletor.Web.Delivery.Broker.Querying.Sorting;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    public class SortDirection : IDisposable
    {
        private BrokerSortDirection _sortDirection;

        internal SortDirection(BrokerSortDirection sortDirection)
        {
            _sortDirection = sortDirection;
        }

        internal BrokerSortDirection Wrapped
        {
            get { return _sortDirection; }
        }

        public void Dispose()
        {
        }
    }
}
