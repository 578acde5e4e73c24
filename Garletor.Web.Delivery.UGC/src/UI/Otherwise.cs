/*
 * A When whose condition is always true, so inside a Choose it renders its children when no
 * earlier When has matched.
 */
using System.Web.UI;
using System.Web;

using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.UGC.UI
{
    [ToolboxData("<{0}:Otherwise runat=server></{0}:Otherwise>"), ParseChildren(ChildrenAsProperties = false)]
	public class Otherwise : When
	{
		protected override bool Condition()
        {
            return true;
        }
	}
}
