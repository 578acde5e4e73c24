using Garletor.Web.Context.Api.Resolution;

namespace Garletor.Web.Context.OData.Client.Serialization
{
    /// <summary>
    /// Wrapper for serializing the context evidence item into the format that is required by OData Context Engine service.
    /// </summary>
    public class SerializableEvidenceItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableEvidenceItem"/> class.
        /// </summary>
        /// <param name="evidenceItem">The evidence item that is about to be serialized.</param>
        public SerializableEvidenceItem(IEvidenceItem evidenceItem)
        {
            // Value is copied as an object reference, so its JSON form depends on the runtime type
            // the evidence item holds.
            this.Value = evidenceItem.Value;
            this.Origin = evidenceItem.Origin;
            // Only Key, Value and Origin are carried over; anything else on the evidence item is
            // left out of the serialized payload.
            this.Key = evidenceItem.Key;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the origin.
        /// </summary>
        /// <value>The origin.</value>
        public string Origin { get; set; }
    }
}
