/*
 * Holds a broker sort column as an untyped object, so both BrokerSortColumn constants and other
 * broker column objects fit, and SortParameter passes Wrapped to the broker. The parameterless
 * constructor leaves the column null.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    using Garletor.Web.Delivery.Broker.Querying.Sorting;
    #region Using

    #endregion

    public class SortColumn : IDisposable
    {
        private object _sortColum;

        internal SortColumn()
        {
        }

        internal SortColumn(object sortColumn)
        {
            _sortColum = sortColumn;
        }

        internal SortColumn(BrokerSortColumn sortColumn)
        {
            _sortColum = sortColumn;
        }

        internal object Wrapped
        {
            get { return _sortColum; }
        }

        public void Dispose()
        {
        }
    }
}
