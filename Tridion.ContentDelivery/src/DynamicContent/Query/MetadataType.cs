/*
 * Wraps the broker metadata type used by custom metadata sort columns. The constructor is
 * internal, so callers pick one of the static instances FLOAT, STRING or DATE. CustomMetaKeyColumn
 * passes the Wrapped value on to the broker column.
 */
using System;
using GarletorMetadataType = Garletor.Web.Delivery.Broker.Querying.MetadataType;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    #endregion

    public class MetadataType : IDisposable
    {
        public static MetadataType FLOAT = new MetadataType(GarletorMetadataType.FLOAT);
        public static MetadataType STRING = new MetadataType(GarletorMetadataType.STRING);
        public static MetadataType DATE = new MetadataType(GarletorMetadataType.DATE);

        internal MetadataType(GarletorMetadataType metadataType)
        {
            Wrapped = metadataType;
        }

        internal GarletorMetadataType Wrapped { get; set; }

        public void Dispose()
        {
        }
    }
}
