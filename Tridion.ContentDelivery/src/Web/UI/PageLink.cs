namespace Tridion.ContentDelivery.Web.UI
{
    using System.ComponentModel;
    using System.Web;
    using System.Web.UI;
    using Garletor.Web.Delivery.Linking;
    using Garletor.Web.Delivery.WebUI;
    using Tridion.ContentDelivery.Web.Linking;    
    using Garletor.Web.Delivery.Model;

    /// <summary>
    /// An HTML Anchor control which fetches its own link.
    /// </summary>
    [DefaultProperty("LinkText")]
    [ToolboxData("<{0}:PageLink runat=server></{0}:PageLink>")]
    [ParseChildren(false)]
    public class PageLink : LinkControlBase
    {        
        /// <summary>
        /// Gets or sets an anchor for the <see cref="PageLink"/>.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string Anchor { get; set; }
        
        /// <summary>
        /// Gets or sets the URI for the page to link to.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string PageUri { get; set; }

        /// <summary>
        /// Gets or sets the additional parameters to pass up to the linked page.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string Parameters { get; set; }

        /// <summary>
        /// Renders the control to the page.
        /// </summary>
        /// <param name="writer">An <see cref="HtmlTextWriter"/> representing the output stream to render HTML content on the client.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Outside a live request with an application nothing is rendered, not even the
            // fallback text.
            if (HttpContext.Current != null && HttpContext.Current.Application != null)
            {
                // The publication comes from the page URI itself, so a malformed PageUri fails
                // here before any link lookup.
                IPageLink pageLink = LinkFactory.PageLink(new TcmUri(PageUri).PublicationId);
                // The empty string is passed as link text; the control writes LinkText itself in
                // WriteLinkTag.
                string link = pageLink.GetLinkAsString(PageUri, Anchor, LinkAttributes, string.Empty, TextOnFail, Parameters);

                WriteLinkTag(writer, link, TextOnFail, LinkText);
            }
        }
    }
}
