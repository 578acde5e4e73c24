using System.ComponentModel;
using System.Web.UI;
using Garletor.Web.Delivery.WebUI.Presentation;

namespace Tridion.ContentDelivery.Web.UI
{
    /// <summary>
    /// This control is used to render a Tridion Component using a Tridion Template on to the WebForm page that it is used on.
    /// </summary>
    [
        ToolboxData("<{0}:ComponentPresentation runat=server></{0}:ComponentPresentation>"),
        DefaultProperty("ComponentUri"),
        ParseChildren(ChildrenAsProperties = false)
    ]
    public class ComponentPresentation : Garletor.Web.Delivery.WebUI.Presentation.ComponentPresentation
    {
    }
}
