/*
 * Republishes the library's Otherwise control here, so nested markup is parsed as child controls.
 */
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [ToolboxData("<{0}:Otherwise runat=server></{0}:Otherwise>"), ParseChildren(ChildrenAsProperties = false)]
    public class Otherwise : Garletor.Web.Delivery.UGC.UI.Otherwise
    {
    }
}
