/*
 * Copies a delivery-layer publication mapping into a standalone object, which
 * DynamicMappingsRetriever caches per URL and then returns to callers.
 */
namespace Tridion.ContentDelivery.DynamicContent
{
    using Garletor.Web.Delivery.Model.Mapping;

    /// <summary>
    /// Provides access to a Dynamic Contents 2011 Publication Mapping
    /// </summary>
    internal class PublicationMappingImpl : IPublicationMapping
    {
        /// <summary>
        /// Each value is read once here, so later changes to the source mapping do not show
        /// through. A null mapping throws NullReferenceException on the first read.
        /// </summary>
        internal PublicationMappingImpl(Garletor.Web.Delivery.Model.Mapping.IPublicationMapping mapping)
        {
            PublicationId = mapping.PublicationId;
            Protocol = mapping.Protocol;
            Domain = mapping.Domain;
            Port = mapping.Port;
            Path = mapping.Path;
            PathScanDepth = mapping.PathScanDepth;
        }

        /// <inheritdoc />
        public int PublicationId { get; internal set; }

        /// <inheritdoc />
        public string Protocol { get; internal set; }

        /// <inheritdoc />
        public string Domain { get; internal set; }

        /// <inheritdoc />
        public string Port { get; internal set; }

        /// <inheritdoc />
        public string Path { get; internal set; }

        /// <inheritdoc />
        public int PathScanDepth { get; internal set; }
    }
}
