/*
 * Republishes the library's PostRating control here, with ItemURI as the designer's default
 * property and nested markup parsed as child controls.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [DefaultProperty("ItemURI")]
    [ToolboxData("<{0}:PostRating runat=server></{0}:PostRating>"), ParseChildren(ChildrenAsProperties = false)]
    public class PostRating : Garletor.Web.Delivery.UGC.UI.PostRating
    {
    }
}
