namespace Garletor.Web.Delivery.Broker.Querying
{
    /// <summary>
    /// Metadata type: String, Date or Float (number)
    /// </summary>
    public enum MetadataType
    {
        /// <summary>
        /// The numbers start at 1, so default(MetadataType), which is 0, matches none of the named
        /// values.
        /// </summary>
        STRING = 1,
        DATE = 2,
        FLOAT = 3
    }
}
