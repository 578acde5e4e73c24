using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using Garletor.Web.Delivery.Core;
using Model = Garletor.Web.Delivery.UGC.Model;

namespace Garletor.Web.Delivery.UGC.UI
{
	/// <summary>
	/// The ForEach tag block offers a way for web developers to loop for each list item. 
	/// In this context, the ForEach tag block is used to process each comment object contained in a
	/// System.Collections.Generic.List.
	/// <p>For each of these collection items, the ForEach tag block makes the item available within the tag scope
	/// with the identifier named by the value of the var attribute.</p>
	/// 
	/// <p><strong>Note: </strong>if no var attribute is set then the generic collection needs to be available with the identifier in the page context
	/// ugcComments.</p>
	/// </summary>
	[ToolboxData("<{0}:ForEachComment runat=server></{0}:ForEachComment>")]
	[ParseChildren(ChildrenAsProperties = false)]
	public class ForEachComment : BaseUGCServerControl
	{
		private static String DEFAULT_COMMENT_VARIABLE = "ugcComment";

		/// <summary>
		/// The name of this item used within the tag scope block to access individual list item. 
		/// If not set, the individual comment item is available within the tag scope with the identifier ugcComment.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		public string Var { get; set; }

		///<summary>
		/// The identifier (HttpContext key) of the comments to be looped on.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		public string Comments { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			if (HttpContext.Current != null && HttpContext.Current.Application != null)
			{
				if (String.IsNullOrEmpty(Var) || String.IsNullOrEmpty(Comments))
				{
					// With no Var set, the Comments property is overwritten with the default list
					// name, even if a key was given; with no key set, the default list is used too.
					Comments = UI.Comments.DEFAULT_COMMENTS_VARIABLE;
				}
				Object collection = HttpContext.Current.Items[Comments];
				List<Model.IComment> comments;
				if (collection is List<Model.IComment>)
				{
					comments = (List<Model.IComment>)collection;
				}
				else
				{
					comments = null;
				}
				// An empty or missing list renders nothing, including child content.
				if (comments == null || comments.Count == 0)
				{
					// Don't throw an exception because it can happen naturally
					//if there are no comments.
					return;
				}
				else
				{
					String variable;
					if (String.IsNullOrEmpty(Var))
					{
						variable = DEFAULT_COMMENT_VARIABLE;
					}
					else
					{
						variable = Var;
					}
					foreach (Model.IComment comment in comments)
					{
						//Store the comment in the context
						if (HttpContext.Current.Items.Contains(variable))
						{
							HttpContext.Current.Items.Remove(variable);
						}
						// Each comment replaces the previous one under the same key before the
						// children render, so children only ever see the current comment.
						HttpContext.Current.Items.Add(variable, comment);
						RenderChildren(writer);
					}
					//Remove the item from the context
					if (HttpContext.Current.Items.Contains(variable))
					{
						HttpContext.Current.Items.Remove(variable);
					}
				}
			}
		}
	}
}
