using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Garletor.Web.Delivery.UGC.UI
{
	/// <summary>
	/// The Choose control provides conditional execution in an if-then-else fashion shown by When and Otherwise switches.
	/// </summary>
	[ToolboxData("<{0}:Choose runat=server></{0}:Choose>")]
	[ParseChildren(ChildrenAsProperties = false)]
	public class Choose : BaseUGCServerControl
	{
		/// <summary>
		/// Set by a child condition when it matches, so later conditions under the same Choose are
		/// skipped.
		/// </summary>
		private bool matchedCondition;

		/// <summary>
		/// Returns true if this Choose already matched a condition and the first one only should be executed.
		/// </summary>
		/// <returns>true if this Choose already matched a condition and the first one only should be executed.</returns>
		public bool AlreadyMatchedCondition()
		{
			return matchedCondition;
		}

		/// <summary>
		/// Updates matchedCondition to true, so that matching other conditions will be avoided.
		/// </summary>
		public void MatchedCondition()
		{
			matchedCondition = true;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			RenderChildren(writer);
			// This is reset after rendering, so the control can be rendered again and re-evaluate
			// its conditions.
			matchedCondition = false;
		}
	}
}
