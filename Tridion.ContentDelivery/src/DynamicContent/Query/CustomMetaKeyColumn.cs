/*
 * Sort column on a custom metadata key. It wraps a broker column built from the key name and the
 * broker type inside metadataType, so metadataType must not be null.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public class CustomMetaKeyColumn : SortColumn
    {
        public CustomMetaKeyColumn(string keyColumn, MetadataType metadataType)
            : base(new Garletor.Web.Delivery.Broker.Querying.Sorting.CustomMetaKeyColumn(keyColumn, metadataType.Wrapped))
        {
        }
    }
}
