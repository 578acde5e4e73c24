using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Class representing a Binary's Metadata
    /// </summary>
    public sealed class BinaryMeta : IDisposable
    {
        /// <summary>
        /// The library binary metadata behind every property; it is set once, by the constructor.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.IBinaryMeta Wrapped { get; set; }

        internal BinaryMeta(Garletor.Web.Delivery.Model.Meta.IBinaryMeta binaryMeta)
        {
            Wrapped = binaryMeta;
        }

        /// <summary>
        /// Gets the publication id of this Binary
        /// </summary>
        /// <returns>number</returns>
        public int PublicationId
        {
            get
            {
                return Wrapped.PublicationId;
            }
        }

        /// <summary>
        /// Gets the file content type of the Binary.
        /// </summary>
        /// <returns>string</returns>
        public string Type
        {
            get
            {
                // Exposed as Type, while the library name is BinaryType.
                return Wrapped.BinaryType;
            }
        }

        /// <summary>
        /// Gets the Binary Id as processed by Tridion.
        /// </summary>
        /// <returns>number</returns>
        public int Id
        {
            get
            {
                // The explicit cast narrows the library Id to int; an id outside the int range
                // would lose its value silently, since the code is not checked.
                return (int)Wrapped.Id;
            }
        }

        /// <summary>
        /// Gets the variant ID of the Binary.
        /// </summary>
        /// <returns>string</returns>
        public string VariantId
        {
            get
            {
                // The variant is what tells apart several BinaryMeta objects with the same Id.
                return Wrapped.VariantId;
            }
        }

        /// <summary>
        /// Gets the description of the Binary.
        /// </summary>
        /// <returns>string</returns>
        public string Description
        {
            get
            {
                return Wrapped.Description;
            }
        }

        /// <summary>
        /// Gets the path of the Binary as known by the PublishingTarget.
        /// </summary>
        /// <returns>string</returns>
        public string Path
        {
            get
            {
                return Wrapped.Path;
            }
        }

        /// <summary>
        /// Gets the URL path of the Binary (also known in Tridion as the filename property of the binary component).
        /// </summary>
        /// <returns>string</returns>
        public string UrlPath
        {
            get
            {
                // Exposed as UrlPath, while the library spells it URLPath.
                return Wrapped.URLPath;
            }
        }

        /// <summary>
        /// Gets the if the requested Uri actually is a component or not.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsComponent
        {
            get
            {
                // Lets callers tell component binaries apart from others returned by the same
                // lookup.
                return Wrapped.IsComponent;
            }
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
