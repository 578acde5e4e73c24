namespace Tridion.ContentDelivery.Web.Linking
{
    using System;
    using Garletor.Web.Delivery.Linking;

    /// <summary>
    /// Provides ability to construct links for a <see cref="ComponentLink"/> that is specific to the current context.
    /// </summary>
    public sealed class ComponentLink : IDisposable
    {
        private readonly IComponentLink _componentLink;

        /// <summary>
        /// Create a new ComponentLink.
        /// </summary>
        /// <param name="publicationId">
        /// Publication Id for this ComponentLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no ComponentLink could be created.
        /// </exception>
        public ComponentLink(int publicationId)
        {
            // The underlying component link is bound to one publication for the life of this
            // object.
            _componentLink = LinkFactory.ComponentLink(publicationId);
        }

        /// <summary>
        /// Create a new ComponentLink.
        /// </summary>
        /// <param name="publicationUri">
        /// Publication Uri for this ComponentLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no ComponentLink could be created.
        /// </exception>
        public ComponentLink(string publicationUri)
        {
            // Same binding as the id constructor, resolved from a publication URI.
            _componentLink = LinkFactory.ComponentLink(publicationUri);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Dynamic Component.
        /// </summary>
        /// <param name="sourcePageId">ID of the Page from which the link is to be generated. This is used to further construct a link specific to the context of the originating Tridion page.</param>
        /// <param name="targetComponentId">ID of component to be linked to</param>
        /// <param name="excludeTemplateId">ID of template from which the call has originated. This is necessary to determine which component presentation to display for the calling template's output format or to default to a specified variationId.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">The Content to be enclosed within the link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns> A html anchor tag or empty string if Link doesn't exist</returns>
        public string GetLinkAsString(int sourcePageId, int targetComponentId, int excludeTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Id based overload; the underlying builder decides what an unresolved link yields.
            return _componentLink.GetLinkAsString(sourcePageId, targetComponentId, excludeTemplateId, linkTagAttributes, linkText, showTextOnFail);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Dynamic Component.
        /// </summary>
        /// <param name="pageUri">URI of page containing the component presentation from which the link is to be generated. This is used to further construct a link specific to the context of the originating component.</param>
        /// <param name="componentUri">URI of component to be linked to .</param>
        /// <param name="templateUri">URI of template from which the call has originated. This is necessary to determine which component presentation to display for the calling template's output format or to default to a specified variationId.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A html anchor tag or empty string if Link doesn't exist</returns>
        public string GetLinkAsString(string pageUri, string componentUri, string templateUri, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // URI based form of the overload above; arguments are passed in the same order.
            return _componentLink.GetLinkAsString(pageUri, componentUri, templateUri, linkTagAttributes, linkText, showTextOnFail);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Dynamic Component.
        /// </summary>
        /// <param name="sourcePageId">ID of the Page from which the link is to be generated. This is used to further construct a link specific to the context of the originating Tridion page.</param>
        /// <param name="targetComponentId">ID of Component to be linked to</param>
        /// <param name="excludeTemplateId">ID of template from which the call has originated. This is necessary to determine which component presentation to display for the calling template's output format or to default to a specified variationId.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="showAnchor">Indicates whether to show the anchor for the link (may be either page specific, if the anchor is available in the page, or Component based, if its available in the Target componentpresentation</param>
        /// <returns> A html anchor tag or empty string if Link doesn't exist</returns>
        public string GetLinkAsString(int sourcePageId, int targetComponentId, int excludeTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            // Adds showAnchor; all other arguments keep the order of the six argument form.
            return _componentLink.GetLinkAsString(sourcePageId, targetComponentId, excludeTemplateId, linkTagAttributes, linkText, showTextOnFail, showAnchor);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Dynamic Component.
        /// </summary>
        /// <param name="sourcePageUri">URI of the Page from which the link is to be generated. This is used to further construct a link specific to the context of the originating Tridion page.</param>
        /// <param name="targetComponentUri">URI of Component to be linked to</param>
        /// <param name="excludeTemplateUri">ID of template from which the call has originated. This is necessary to determine which component presentation to display for the calling template's output format or to default to a specified variationId.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="showAnchor">Indicates whether to show the anchor for the link (may be either page specific, if the anchor is available in the page, or Component based, if its available in the Target componentpresentation</param>
        /// <returns> A html anchor tag or empty string if Link doesn't exist</returns>
        public string GetLinkAsString(string sourcePageUri, string targetComponentUri, string excludeTemplateUri, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            // URI form with showAnchor, passed through unchanged.
            return _componentLink.GetLinkAsString(sourcePageUri, targetComponentUri, excludeTemplateUri, linkTagAttributes, linkText, showTextOnFail, showAnchor);
        }

        /// <summary>
        /// Creates a Link to a Dynamic Component.
        /// </summary>
        /// <param name="sourcePageUri">URI of the Page from which the link is to be generated. This is used to further construct a link specific to the context of the originating Tridion page.</param>
        /// <param name="targetComponentUri">URI of Component to be linked to</param>
        /// <param name="excludeTemplateUri">ID of template from which the call has originated. This is necessary to determine which component presentation to display for the calling template's output format or to default to a specified variationId.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="showAnchor">Indicates whether to show the anchor for the link (may be either page specific, if the anchor is available in the page, or Component based, if its available in the Target componentpresentation</param>
        /// <returns>A html anchor tag or empty string if Link doesn't exist</returns>
        public Link GetLink(string sourcePageUri, string targetComponentUri, string excludeTemplateUri, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            // Wrapped in this layer's Link type; setters on it write through to the underlying
            // link.
            return new Link(_componentLink.GetLink(sourcePageUri, targetComponentUri, excludeTemplateUri, linkTagAttributes, linkText, showTextOnFail, showAnchor));
        }

        /// <summary>
        /// Creates a Link to a Component.
        /// </summary>
        /// <param name="targetComponentId">Target component Id</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(int targetComponentId)
        {
            // Only the target is given, so no page context or template exclusion applies.
            return new Link(_componentLink.GetLink(targetComponentId));
        }

        /// <summary>
        /// Creates a Link to a Component.
        /// </summary>
        /// <param name="targetComponentUri">Target component URI</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(string targetComponentUri)
        {
            // URI form of the single target overload.
            return new Link(_componentLink.GetLink(targetComponentUri));
        }

        /// <summary>
        /// Creates a Link to a Component.
        /// </summary>
        /// <param name="sourcePageId">ID of the Page from which the link is to be generated. This is used to further construct a link specific to the context of the originating Tridion page.</param>
        /// <param name="targetComponentId">ID of Component to be linked to</param>
        /// <param name="excludeComponentTemplateId">ID of Component Template from which the call has originated. This is necessary to determine which component presentation to display for the calling Component Template's output format or to default to a specified variationId.</param>
        /// <param name="linkTagAttributes">Value for attributes to be added to link tag</param>
        /// <param name="linkText">Content for link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="showAnchor">Indicates whether to show the anchor for the link (may be either page specific, if the anchor is available in the page, or Component based, if its available in the Target componentpresentation</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(int sourcePageId, int targetComponentId, int excludeComponentTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            // Id form with page context, template exclusion and anchor option, wrapped as a Link.
            return new Link(_componentLink.GetLink(sourcePageId, targetComponentId, excludeComponentTemplateId, linkTagAttributes, linkText, showTextOnFail, showAnchor));
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
