/*
 * Republishes the library's When control here, with Test as the designer's default property and
 * nested markup parsed as child controls.
 */
using System.ComponentModel;
using System.Web.UI;

namespace Tridion.ContentDelivery.UGC.Web.UI
{
    [DefaultProperty("Test")]
    [ToolboxData("<{0}:When runat=server></{0}:When>"), ParseChildren(ChildrenAsProperties = false)]
    public class When : Garletor.Web.Delivery.UGC.UI.When
    {
    }
}
