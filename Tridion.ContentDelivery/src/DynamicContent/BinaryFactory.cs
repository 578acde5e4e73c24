namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using Garletor.Web.Delivery.Dynamic;
    using Garletor.Web.Delivery.Model.Data;

    /// <summary>
    /// Provides interface to Component Object
    /// </summary>
    public sealed class BinaryFactory : IDisposable
    {
        private readonly IBinaryFactory _binaryFactory;

        /// <summary>
        /// Constructor for <see cref="BinaryFactory"/>
        /// </summary>
        public BinaryFactory()
        {
            // Each instance owns its own underlying factory.
            _binaryFactory = new Garletor.Web.Delivery.Dynamic.BinaryFactory();
        }

        /// <summary>
        /// Get the Binary content from a given component. 
        /// </summary>
        /// <param name="publicationId">The publication id of the component to retrieve binary content for.</param>
        /// <param name="binaryId">The component id to get binary content for.</param>
        /// <returns>A <see cref="BinaryData"/> instance representing the component's binary content.</returns>
        public BinaryData GetBinary(int publicationId, int binaryId)
        {
            // A missing binary yields null rather than an exception from the wrapper.
            return Wrap(_binaryFactory.GetBinary(publicationId, binaryId));
        }

        /// <summary>
        /// Get the Binary content from a given component. 
        /// </summary>
        /// <param name="binaryURI">The uri of the component to retrieve binary content for.</param>
        /// <returns>A <see cref="BinaryData"/> instance representing the component's binary content.</returns>
        public BinaryData GetBinary(string binaryURI)
        {
            return Wrap(_binaryFactory.GetBinary(binaryURI));
        }

        /// <summary>
        /// Get the Binary content for a specific variant from a given component.
        /// </summary>
        /// <param name="publicationId">The publication id of the component to retrieve binary content for.</param>
        /// <param name="binaryId">The component id to get binary content for.</param>
        /// <param name="variantId">The variant id of the binary content to retrieve.</param>
        /// <returns>A <see cref="BinaryData"/> instance representing the component's binary content.</returns>
        public BinaryData GetBinary(int publicationId, int binaryId, string variantId)
        {
            return Wrap(_binaryFactory.GetBinary(publicationId, binaryId, variantId));
        }

        /// <summary>
        /// Get the Binary content for a specific variant from a given component.
        /// </summary>
        /// <param name="binaryURI">The uri of the component to retrieve binary content for.</param>
        /// <param name="variantId">The variant id of the binary content to retrieve.</param>
        /// <returns>A <see cref="BinaryData"/> instance representing the component's binary content.</returns>
        public BinaryData GetBinary(string binaryURI, string variantId)
        {
            return Wrap(_binaryFactory.GetBinary(binaryURI, variantId));
        }

        internal BinaryData Wrap(IBinaryData d)
        {
            // Null passes through so callers test for null instead of a wrapper around nothing.
            if (d == null)
            {
                return null;
            }
            else
            {
                return new BinaryData(d);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
