using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Linking;
using Garletor.Web.Delivery.Model;

namespace Tridion.ContentDelivery.Web.UI
{
    /// <summary>
    /// This control can be used on a page to provide a link to another Tridion <see cref="ComponentMeta">Component</see> with a specified <see cref="ComponentPresentationMeta">Component Presentation</see> on the option link target page.
    /// It derives from LinkControlBase, please refer to the documentation there on more information regarding attributes (properties)
    /// used with this server control.
    /// </summary>
    [
    ToolboxData("<{0}:DynamicComponentLink runat=server></{0}:DynamicComponentLink>"),
    DefaultProperty("ComponentUri"),
    ParseChildren(ChildrenAsProperties = false)
    ]
    public class DynamicComponentLink : LinkControlBase
    {
        /// <summary>
        /// Specifies the TCM URI of the Page containing the Component Presentation targeted by the link. 
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string PageUri { get; set; }

        /// <summary>
        /// Specifies the TCM URI of Component available on PageUri
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string ComponentUri { get; set; }


        /// <summary>
        /// Specifies the TCM URI of the Component Template used to for the Component Presentation targeted on the link
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string TemplateUri { get; set; }

        /// <summary>
        /// Nothing is written when there is no current HTTP context or application.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Application != null)
                {
                    // Here the publication comes from PageUri, unlike ComponentLink, so PageUri
                    // must be a valid TCM URI.
                    IDynamicComponentLink dynamicComponentLink =
                        LinkFactory.DynamicComponentLink(new TcmUri(PageUri).PublicationId);
                    // The empty string fills the parameter between LinkAttributes and TextOnFail.
                    var htmlLink = dynamicComponentLink.GetLinkAsString(PageUri, ComponentUri, TemplateUri,
                                                                        LinkAttributes, string.Empty, TextOnFail);
                    // The same base helper turns the resolved link into markup, with TextOnFail
                    // and LinkText.
                    WriteLinkTag(writer, htmlLink, TextOnFail, LinkText);
                }
            }
        }
    }
}
