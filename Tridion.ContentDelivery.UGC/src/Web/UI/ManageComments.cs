/*
 * Republishes the library's ManageComments control here, making ItemURI the designer's default
 * property and parsing nested markup as child controls.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [DefaultProperty("ItemURI")]
    [ToolboxData("<{0}:ManageComments runat=server></{0}:ManageComments>"), ParseChildren(ChildrenAsProperties = false)]
    public class ManageComments : Garletor.Web.Delivery.UGC.UI.ManageComments
    {
    }
}
