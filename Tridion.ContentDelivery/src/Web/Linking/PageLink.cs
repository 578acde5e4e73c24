namespace Tridion.ContentDelivery.Web.Linking
{
    using System;
    using Garletor.Web.Delivery.Linking;

    /// <summary>
    /// Provides ability to construct a Link for a Page that is specific to the current context.
    /// </summary>
    public sealed class PageLink : IDisposable
    {
        private readonly IPageLink _pageLink;

        /// <summary>
        /// Create a new PageLink.
        /// </summary>
        /// <param name="publicationId">
        /// Publication Id for this PageLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no PageLink could be created.
        /// </exception>
        public PageLink(int publicationId)
        {
            // The underlying page link is bound to one publication for the life of this object.
            _pageLink = LinkFactory.PageLink(publicationId);
        }

        /// <summary>
        /// Create a new PageLink.
        /// </summary>
        /// <param name="publicationUri">
        /// Publication Uri for this PageLink.
        /// </param>
        /// <exception cref="Tridion.ContentDelivery.LinkException">
        /// If no pageLink could be created.
        /// </exception>
        public PageLink(string publicationUri)
        {
            // Same binding as the id constructor, resolved from a publication URI.
            _pageLink = LinkFactory.PageLink(publicationUri);
        }

        /// <summary>
        /// Creates a Link for a Page.
        /// </summary>
        /// <param name="targetPageId">ID of page to be linked to</param>
        /// <param name="anchor">If specified, an author-defined link anchor which already is embedded in the target page at the desired location</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag.</param>
        /// <param name="linkText">Content of link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="parameters">additional parameters to pass up to the linked page</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            // Id form with parameters, wrapped as a Link.
            return new Link(_pageLink.GetLink(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail, parameters));
        }

        /// <summary>
        /// Creates a Link for a Page.
        /// </summary>
        /// <param name="targetPageUri">URI of page to be linked to </param>
        /// <param name="anchor">If specified, an author-defined link anchor which already is embedded in the target page at the desired location</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag.</param>
        /// <param name="linkText">Content of link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(string targetPageUri, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // URI form without parameters.
            return new Link(_pageLink.GetLink(targetPageUri, anchor, linkTagAttributes, linkText, showTextOnFail));
        }

        /// <summary>
        /// Creates a Link for a Page.
        /// </summary>
        /// <param name="targetPageUri">Target page URI</param>
        /// <param name="anchor">The anchor</param>
        /// <param name="linkTagAttributes">The link tag attributes</param>
        /// <param name="linkText">The link text</param>
        /// <param name="showTextOnFail">Whether to show the text when link is not resolved</param>
        /// <param name="parameters">The page parameters</param>
        /// <returns>
        /// A <see cref="Link" /> - href parameter is empty if Link doesn't exist
        /// </returns>
        public Link GetLink(string targetPageUri, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            // URI form with parameters, wrapped as a Link.
            return new Link(_pageLink.GetLink(targetPageUri, anchor, linkTagAttributes, linkText, showTextOnFail, parameters));
        }

        /// <summary>
        /// Creates a Link for a Page.
        /// </summary>
        /// <param name="targetPageId">ID of target page to be linked to. This helps to construct the correct URL for the Link</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(int targetPageId)
        {
            // Only the target page is given; no anchor, attributes or text.
            return new Link(_pageLink.GetLink(targetPageId));
        }

        /// <summary>
        /// Creates a Link for a Page.
        /// </summary>
        /// <param name="targetPageUri">URI of target page to be linked to (avoids hardcoding ids, as ids may differ between environments.</param>
        /// <returns>A <see cref="Link"/> - href parameter is empty if Link doesn't exist</returns>
        public Link GetLink(string targetPageUri)
        {
            // URI form of the single target overload.
            return new Link(_pageLink.GetLink(targetPageUri));
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Page.
        /// </summary>
        /// <param name="targetPageId">ID of page to be linked to</param>
        /// <param name="anchor">If specified, an author-defined link anchor which already is embedded in the target page at the desired location</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="linkText">Content of link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A html anchor tag. Empty string if Link doesn't exist</returns>
        public string GetLinkAsString(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Id form returning markup, without parameters.
            return _pageLink.GetLinkAsString(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail);
        }
        
        ///<summary>
        /// Creates a html anchor tag which links to a Page.
        /// </summary>
        /// <param name="targetPageId">ID of page to be linked to</param>
        /// <param name="anchor">If specified, an author-defined link anchor which already is embedded in the target page at the desired location</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="linkText">Content of link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="parameters">additional parameters to pass up to the linked page</param>
        /// <returns>A html anchor tag. Empty string if Link doesn't exist</returns>
        public string GetLinkAsString(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            // Id form returning markup, with parameters.
            return _pageLink.GetLinkAsString(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail, parameters);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Page.
        /// </summary>
        /// <param name="targetPageUri">URI of page to be linked to</param>
        /// <param name="anchor">If specified, an author-defined link anchor which already is embedded in the target page at the desired location</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="linkText">Content of link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <returns>A html anchor tag. Empty string if Link doesn't exist</returns>
        public string GetLinkAsString(string targetPageUri, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // URI form returning markup, without parameters.
            return _pageLink.GetLinkAsString(targetPageUri, anchor, linkTagAttributes, linkText, showTextOnFail);
        }

        /// <summary>
        /// Creates a html anchor tag which links to a Page.
        /// </summary>
        /// <param name="targetPageUri">URI of page to be linked to</param>
        /// <param name="anchor">If specified, an author-defined link anchor which already is embedded in the target page at the desired location</param>
        /// <param name="linkTagAttributes">Attributes to be added to link tag</param>
        /// <param name="linkText">Content of link tag</param>
        /// <param name="showTextOnFail">Indicates whether to show just text when link is not found</param>
        /// <param name="parameters">additional parameters to pass up to the linked page</param>
        /// <returns>A html anchor tag. Empty string if link doesn't exist.</returns>
        public string GetLinkAsString(string targetPageUri, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            // URI form returning markup, with parameters; the page control uses this overload.
            return _pageLink.GetLinkAsString(targetPageUri, anchor, linkTagAttributes, linkText, showTextOnFail, parameters);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
