/*
 * Republishes the library's ForEachComment control here, so nested markup is parsed as child
 * controls.
 */
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [ToolboxData("<{0}:ForEachComment runat=server></{0}:ForEachComment>"), ParseChildren(ChildrenAsProperties = false)]
    public class ForEachComment : Garletor.Web.Delivery.UGC.UI.ForEachComment
    {
    }
}
