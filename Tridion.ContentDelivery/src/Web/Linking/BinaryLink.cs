namespace Tridion.ContentDelivery.Web.Linking
{
    using System;
    using Garletor.Web.Delivery.Linking;

    /// <summary>
    /// Provides ability to construct a Link for Binary Components that is specific to the current context.
    /// </summary>
    public sealed class BinaryLink : IDisposable
    {
        private readonly IBinaryLink _binaryLink;

        /// <summary>
        /// Create a new BinaryLink.
        /// </summary>
        /// <param name="publicationId">
        /// Publication Id for this BinaryLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no BinaryLink could be created.
        /// </exception>
        public BinaryLink(int publicationId)
        {
            // The underlying link builder is bound to one publication for the life of this object.
            _binaryLink = LinkFactory.BinaryLink(publicationId);
        }

        /// <summary>
        /// Create a new BinaryLink.
        /// </summary>
        /// <param name="publicationUri">
        /// Publication Uri for this BinaryLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no BinaryLink could be created.
        /// </exception>
        public BinaryLink(string publicationUri)
        {
            // Same binding as the id constructor, resolved from a publication URI instead.
            _binaryLink = LinkFactory.BinaryLink(publicationUri);
        }

        /// <summary>
        /// Creates a link to a <see cref="Tridion.ContentDelivery.DynamicContent.BinaryData"/>.
        /// </summary>
        /// <param name="binaryComponentUri">URI of a Multimedia component to link to.</param>
        /// <param name="anchor">If specified, the Id of an author-defined link anchor that is already embedded in the target page at the desired location.</param>
        /// <param name="linkText">Content of link</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="showTextOnFail">indicates whether to show text when link is broken.</param>
        /// <returns>A <see cref="Link"/> object with href parameter.</returns>
        public Link GetLink(string binaryComponentUri, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // The result is wrapped so callers see this layer's Link type; changes to it go
            // through to the underlying link.
            return new Link(_binaryLink.GetLink(binaryComponentUri, anchor, linkText, linkTagAttributes, showTextOnFail));
        }

        /// <summary>
        /// Creates a link to a variant of a <see cref="Tridion.ContentDelivery.DynamicContent.BinaryData"/>.
        /// </summary>
        /// <param name="binaryComponentUri">URI of a Multimedia component to link to.</param>
        /// <param name="variantId">VariantId of the Binary Data to link to.</param>
        /// <param name="anchor">If specified, the Id of an author-defined link anchor that is already embedded in the target page at the desired location.</param>
        /// <param name="linkText">Content of link</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="showTextOnFail">indicates whether to show text when link is broken.</param>
        /// <returns>A <see cref="Link"/> object with href parameter.</returns>
        public Link GetLink(string binaryComponentUri, string variantId, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // Same as the plain overload, but for one variant of the binary.
            return new Link(_binaryLink.GetLink(binaryComponentUri, variantId, anchor, linkText, linkTagAttributes, showTextOnFail));
        }

        /// <summary>
        /// Creates a html anchor tag which links to a <see cref="Tridion.ContentDelivery.DynamicContent.BinaryData"/>.
        /// </summary>
        /// <param name="binaryComponentUri">URI of a Multimedia component to link to.</param>
        /// <param name="anchor">If specified, the Id of an author-defined link anchor that is already embedded in the target page at the desired location.</param>
        /// <param name="linkText">Content of link</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="showTextOnFail">indicates whether to show text when link is broken.</param>
        /// <returns>A html anchor tag.</returns>
        public string GetLinkAsString(string binaryComponentUri, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // The markup string is passed through unchanged.
            return _binaryLink.GetLinkAsString(binaryComponentUri, anchor, linkText, linkTagAttributes, showTextOnFail);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a variant of a <see cref="Tridion.ContentDelivery.DynamicContent.BinaryData"/>.
        /// </summary>
        /// <param name="binaryComponentUri">URI of a Multimedia component to link to.</param>
        /// <param name="variantId">VariantId of the Binary Data to link to.</param>
        /// <param name="anchor">If specified, the Id of an author-defined link anchor that is already embedded in the target page at the desired location.</param>
        /// <param name="linkText">Content of link</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="showTextOnFail">indicates whether to show text when link is broken.</param>
        /// <returns>A html anchor tag.</returns>
        public string GetLinkAsString(string binaryComponentUri, string variantId, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // Variant form of the string overload, passed through unchanged.
            return _binaryLink.GetLinkAsString(binaryComponentUri, variantId, anchor, linkText, linkTagAttributes, showTextOnFail);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
