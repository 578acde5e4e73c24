/*
 * Republishes the library's Comments control here, with ItemURI as the designer's default property
 * and nested markup parsed as child controls.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [DefaultProperty("ItemURI")]
    [ToolboxData("<{0}:Comments runat=server></{0}:Comments>")]
    [ParseChildren(ChildrenAsProperties = false)]
    public class Comments : Garletor.Web.Delivery.UGC.UI.Comments
    {
    }
}
