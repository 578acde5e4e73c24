/*
 * Republishes the library's Choose control here, parsing nested markup as child controls.
 */
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [ToolboxData("<{0}:Choose runat=server></{0}:Choose>"), ParseChildren(ChildrenAsProperties = false)]
    public class Choose : Garletor.Web.Delivery.UGC.UI.Choose
    {
    }
}
