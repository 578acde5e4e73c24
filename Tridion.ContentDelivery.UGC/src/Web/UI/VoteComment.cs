/*
 * Republishes the library's VoteComment control here, so nested markup is parsed as child
 * controls.
 */
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [ToolboxData("<{0}:VoteComment runat=server></{0}:VoteComment>"), ParseChildren(ChildrenAsProperties = false)]
    public class VoteComment : Garletor.Web.Delivery.UGC.UI.VoteComment
    {
    }
}
