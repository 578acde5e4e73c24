using System.Web;
using System.Web.UI;
using System.ComponentModel;
using Garletor.Web.Delivery.Core;
using System;

namespace Garletor.Web.Delivery.UGC.UI
{
	/// <summary>
	/// The ContextVariable control outputs the object registered in the HttpContext with the identifier given
	///	by the value of the var attribute.
	/// </summary>
	[DefaultProperty("Var")]
	[ToolboxData("<{0}:ContextVariable runat=server></{0}:ContextVariable>")]
	[ParseChildren(ChildrenAsProperties = false)]
	public class ContextVariable : BaseUGCServerControl
	{
		/// <summary>
		/// The name of the variable holding the data to be output.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		public String Var { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			if (HttpContext.Current != null && HttpContext.Current.Application != null)
			{
				Object result = When.EvaluateVariable(Var, HttpContext.Current);
				if (result != null)
				{
					// Values are HTML-encoded before output; null writes nothing.
					writer.Write(HttpUtility.HtmlEncode(result.ToString()));
				}
				else
				{
					writer.Write(result);
				}
			}
		}
	}
}
