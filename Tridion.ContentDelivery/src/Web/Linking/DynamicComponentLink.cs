namespace Tridion.ContentDelivery.Web.Linking
{
    using System;
    using Garletor.Web.Delivery.Linking;

    /// <summary>
    /// Provides ability to construct dynamic links for a Component that is specific to the current context. Dynamic link does not validate links against the underlying databases so always returns a link to the item even if the link does not point to a "live" item.
    /// </summary>
    public sealed class DynamicComponentLink : IDisposable
    {
        private readonly IDynamicComponentLink _dynamicComponentLink;

        /// <summary>
        /// Create a new DynamicComponentLink.
        /// </summary>
        /// <param name="publicationId">
        /// Publication Id for this DynamicComponentLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no DynamicComponentLink could be created.
        /// </exception>
        public DynamicComponentLink(int publicationId)
        {
            // The underlying dynamic link is bound to one publication for the life of this object.
            _dynamicComponentLink = LinkFactory.DynamicComponentLink(publicationId);
        }

        /// <summary>
        /// Create a new DynamicComponentLink.
        /// </summary>
        /// <param name="publicationUri">
        /// Publication Uri for this DynamicComponentLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no DynamicComponentLink could be created.
        /// </exception>
        public DynamicComponentLink(string publicationUri)
        {
            // Same binding as the id constructor, resolved from a publication URI.
            _dynamicComponentLink = LinkFactory.DynamicComponentLink(publicationUri);
        }

        /// <summary>
        /// Creates a Link for a DynamicComponent. 
        /// </summary>
        /// <param name="targetPageId">ID of the target page in which the Dynamic Component is embedded. A Component Resolver needs this information to construct a Dynamic Component link correctly.</param>
        /// <param name="targetComponentId">ID of Dynamic component to be linked to.</param>
        /// <param name="targetTemplateId">ID of Dynamic template in which the component is embedded. A Component Resolver needs this information to construct a Dynamic Component link correctly.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Page and template ids identify the presentation the link points to; the result is
            // wrapped as a Link.
            return new Link(_dynamicComponentLink.GetLink(targetPageId, targetComponentId, targetTemplateId, linkTagAttributes, linkText, showTextOnFail));
        }

        /// <summary>
        /// Creates a Link for a Dynamic Component. 
        /// </summary>
        /// <param name="targetPageUri">URI of the target page in which the <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/> of the target dynamic component is embedded. A Component Resolver needs this information to construct a <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/>-specific Dynamic Component link correctly.</param>
        /// <param name="targetComponentUri">URI of Dynamic component to be linked to.</param>
        /// <param name="targetTemplateUri">URI of Dynamic template in which the component is embedded. A Component Resolver needs this information to construct a <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/>-specific Dynamic Component link correctly.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(string targetPageUri, string targetComponentUri, string targetTemplateUri, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // URI form of the Link overload, arguments passed in the same order.
            return new Link(_dynamicComponentLink.GetLink(targetPageUri, targetComponentUri, targetTemplateUri, linkTagAttributes, linkText, showTextOnFail));
        }

        /// <summary>
        /// Create a html anchor tag for a Dynamic Component.
        /// </summary>
        /// <param name="targetPageUri">URI of the target page in which the <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/> of the target dynamic component is embedded. A Component Resolver needs this information to construct a <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/>-specific Dynamic Component link correctly.</param>
        /// <param name="targetComponentUri">URI of Dynamic component to be linked to.</param>
        /// <param name="targetTemplateUri">URI of Dynamic template in which the component is embedded. A Component Resolver needs this information to construct a <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/>-specific Dynamic Component link correctly.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A html anchor tag.</returns>
        public string GetLinkAsString(string targetPageUri, string targetComponentUri, string targetTemplateUri, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // URI form returning markup, passed through unchanged.
            return _dynamicComponentLink.GetLinkAsString(targetPageUri, targetComponentUri, targetTemplateUri, linkTagAttributes, linkText, showTextOnFail);
        }

        /// <summary>
        /// Create a html anchor tag for a Dynamic Component.
        /// </summary>
        /// <param name="targetPageId">ID of the target page in which the <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/> of the target dynamic component is embedded. A Component Resolver needs this information to construct a <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/>-specific Dynamic Component link correctly.</param>
        /// <param name="targetComponentId">ID of Dynamic component to be linked to.</param>
        /// <param name="targetTemplateId">ID of Dynamic template in which the component is embedded. A Component Resolver needs this information to construct a <see cref="Tridion.ContentDelivery.DynamicContent.ComponentPresentation"/>-specific Dynamic Component link correctly.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A html anchor tag.</returns>
        public string GetLinkAsString(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Id form returning markup, passed through unchanged.
            return _dynamicComponentLink.GetLinkAsString(targetPageId, targetComponentId, targetTemplateId, linkTagAttributes, linkText, showTextOnFail);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
