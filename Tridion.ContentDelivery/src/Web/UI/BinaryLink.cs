using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Linking;
using Garletor.Web.Delivery.Model;

namespace Tridion.ContentDelivery.Web.UI
{
    /// <summary>
    /// This server control is used to create a link to a Multimedia component on a page or a link to the <see cref="BinaryMeta">Binary</see> used by the Multimedia component. It derives from LinkControlBase, please refer to the documentation there on more information regarding attributes (properties)
    /// used with this server control.
    /// </summary>
    [
    ToolboxData("<{0}:BinaryLink runat=server></{0}:BinaryLink>"),
    DefaultProperty("LinkText"),
    ParseChildren(ChildrenAsProperties = false)
    ]
    public class BinaryLink : LinkControlBase
    {
        /// <summary>
        /// When providing a value to this property it's used as anchor when linking. It can be used in the case where a Binary needs to link back/forward to another Binary.
        /// <example>
        /// Usage of this attribute in a Web Forms page:
        /// <code>
        /// &lt;link:BinaryLink runat="server" BinaryUri="tcm:61-812" VariantId="tita" LinkText="Click to see the logotype" Anchor="zone" /&gt;
        /// </code>
        /// </example>
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string Anchor { get; set; }

        /// <summary>
        /// Specifies the TCM URI of the binary that the links should point to
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string BinaryUri { get; set; }

        /// <summary>
        /// This gets/sets the binaryVariantId, which gets supplied to the LinkControl
        /// </summary>
        [Category("Appearance"), Bindable(true), DefaultValue("")]
        public string VariantId { get; set; }

        /// <summary>
        /// Renders nothing outside a live HTTP request, so the control writes no output in
        /// designers or tests.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Application != null)
                {
                    // The publication is taken from BinaryUri, so a malformed or empty URI fails
                    // while parsing, before any link is looked up.
                    IBinaryLink binaryLink = LinkFactory.BinaryLink(new TcmUri(BinaryUri).PublicationId);
                    // An empty string is passed in the parameter slot between Anchor and
                    // LinkAttributes; TextOnFail is what gets shown when the link cannot be
                    // resolved.
                    var htmlLink = binaryLink.GetLinkAsString(BinaryUri, VariantId, Anchor, string.Empty,
                                                              LinkAttributes, TextOnFail);
                    // This base helper writes the final output from the resolved link, TextOnFail
                    // and LinkText.
                    WriteLinkTag(writer, htmlLink, TextOnFail, LinkText);
                }
            }
        }
    }
}
