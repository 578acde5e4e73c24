/*
 * Republishes the library's ContextVariable control here, making Var the designer's default
 * property and parsing nested markup as child controls.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [DefaultProperty("Var")]
    [ToolboxData("<{0}:ContextVariable runat=server></{0}:ContextVariable>"), ParseChildren(ChildrenAsProperties = false)]
    public class ContextVariable : Garletor.Web.Delivery.UGC.UI.ContextVariable
    {
    }
}
