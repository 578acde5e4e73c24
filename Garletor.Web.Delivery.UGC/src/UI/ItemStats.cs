/*
 * Server control that loads the statistics of the item named by ItemURI and publishes them in
 * HttpContext.Items under Var, or "ugcItemStats" when Var is empty. The entry exists only while
 * the control renders its children, so nested markup such as When tests can read it, and it is
 * removed afterwards. When loading fails, the entry is removed instead, the exception is recorded
 * through RegisterError, and the children still render. Outside a live HTTP context the control
 * renders nothing.
 */
using System;
using System.ComponentModel;

using System.Web.UI;
using System.Web;

using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.UGC.Model;

namespace Garletor.Web.Delivery.UGC.UI
{
    [DefaultProperty("ItemURI")]
	[ToolboxData("<{0}:ItemStats runat=server></{0}:ItemStats>"), ParseChildren(ChildrenAsProperties = false)]
	public class ItemStats : BaseUGCServerControl
	{
        private static String DEFAULT_VAR = "ugcItemStats";

       	[Bindable(true), Category("Appearance"), DefaultValue("")]
  		public String ItemURI { get; set;}

		[Bindable(true), Category("Appearance"), DefaultValue("")]
  		public String Var { get; set;}

        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current != null && HttpContext.Current.Application != null)
            {
                String variable;
                // Both null and "" fall back to the default name.
                if (String.IsNullOrEmpty(this.Var))
                {
                    variable = DEFAULT_VAR;
                }
                else
                {
                    variable = this.Var;
                }
                
                // Create the stats object
                try
                {
                    IItemStat stats = UGCServiceClient.Instance.RetrieveItemStats(ItemURI);
                    // Items.Add throws on a key that is already present, so any earlier value
                    // under this name is removed first and then replaced.
                    if (HttpContext.Current.Items.Contains(variable))
                    {
                        HttpContext.Current.Items.Remove(variable);
                    }
                    HttpContext.Current.Items.Add(variable, stats);
                }
                catch (Exception e)
                {
                    // On failure no stale value is left under the name, so children see it as
                    // missing and evaluate it to null.
                    if (HttpContext.Current.Items.Contains(variable))
                    {
                        HttpContext.Current.Items.Remove(variable);
                    }
                    BaseUGCServerControl.RegisterError(HttpContext.Current.Items, e);
                }

                // Children render whether or not the load succeeded.
                this.RenderChildren(writer);

                // Removing after rendering limits the entry to this control's children; later
                // markup on the page no longer sees it.
                if (HttpContext.Current.Items.Contains(variable))
                {
                    HttpContext.Current.Items.Remove(variable);
                }
            }
        }
	}
}
