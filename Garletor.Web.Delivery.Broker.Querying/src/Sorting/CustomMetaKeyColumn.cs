namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    /// <summary>
    /// Represents a Custom Metadata Column
    /// </summary>
    public class CustomMetaKeyColumn
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="customMetadataKey"></param>
        /// <param name="metaDataType"></param> 
        public CustomMetaKeyColumn(string customMetadataKey, MetadataType metaDataType)
        {
            // The key is stored as given, with no check for null or empty.
            CustomMetadataKey = customMetadataKey;
            MetadataType = metaDataType;
        }

        /// <summary>
        /// Gets Custom Metadata Key
        /// </summary>
        public string CustomMetadataKey { get; set; }

        /// <summary>
        /// Gets Metadata Type
        /// </summary>
        public MetadataType MetadataType { get; set; }

    }
}
