/*
 * Base of LimitFilter and PagingFilter. Because Wrapped is internal abstract, only this assembly
 * can supply concrete filters.
 */
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    #endregion

    public abstract class ResultFilter
    {
        internal abstract IBrokerResultFilter Wrapped { get; }
    }
}
