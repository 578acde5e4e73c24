using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Linking;
using Garletor.Web.Delivery.Model;

namespace Tridion.ContentDelivery.Web.UI
{
    /// <summary>
    /// This server control can be used on a page to provide a link to another Tridion <see cref="ComponentMeta">Component</see> with the <see cref="ComponentPresentationMeta">Component Presentation</see> of the option link target page. 
    /// When no generated page exists for the target Component the linked text will be linked to the URL of the target component.
    /// It derives from LinkControlBase, please refer to the documentation there on more information regarding attributes (properties)
    /// used with this server control.
    /// </summary>
    [
    ToolboxData("<{0}:ComponentLink runat=server></{0}:ComponentLink>"),
    DefaultProperty("LinkText"),
    ParseChildren(ChildrenAsProperties = false)
    ]
    public class ComponentLink : LinkControlBase
    {
        /// <summary>
        /// Should the anchor, i.e. the component id, get added with the link. This is used to reference the exact component
        /// in lists with lots of items.
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue(true)]
        public bool AddAnchor { get; set; }

        /// <summary>
        /// Specifies the TCM URI of the Page containing the Component Presentation. 
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("tcm:0-0-0")]
        public string PageUri { get; set; }

        /// <summary>
        /// Specifies the TCM URI of the Component to link to
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string ComponentUri { get; set; }


        /// <summary>
        /// Specifies the TCM URI of the Component Template to use for the link
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("tcm:0-0-0")]
        public string TemplateUri { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLink"/> class with the declared defaults.
        /// </summary>
        public ComponentLink()
        {
            this.AddAnchor = true;
            this.PageUri = "tcm:0-0-0";
            this.TemplateUri = "tcm:0-0-0";
        }


        /// <summary>
        /// Like the other link controls, this only renders inside a request with an application
        /// context.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Application != null)
                {
                    // The publication comes from ComponentUri, not PageUri, so the component
                    // decides the link scope.
                    IComponentLink componentLink =
                        LinkFactory.ComponentLink(new TcmUri(ComponentUri).PublicationId);
                    // The argument order differs from BinaryLink: the page comes first and
                    // AddAnchor is last.
                    var htmlLink = componentLink.GetLinkAsString(PageUri, ComponentUri, TemplateUri, LinkAttributes,
                                                                 string.Empty, TextOnFail, AddAnchor);
                    // The base helper writes the output using the resolved link, TextOnFail and
                    // LinkText.
                    WriteLinkTag(writer, htmlLink, TextOnFail, LinkText);
                }
            }
        }
    }
}
