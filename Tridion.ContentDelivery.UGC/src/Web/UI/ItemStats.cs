/*
 * Republishes the library's ItemStats control here, with ItemURI as the designer's default
 * property and nested markup parsed as child controls.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [DefaultProperty("ItemURI")]
    [ToolboxData("<{0}:ItemStats runat=server></{0}:ItemStats>")]
    [ParseChildren(ChildrenAsProperties = false)]
    public class ItemStats : Garletor.Web.Delivery.UGC.UI.ItemStats
    {
    }
}
