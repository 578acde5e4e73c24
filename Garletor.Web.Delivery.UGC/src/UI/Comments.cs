using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Core;
using Model = Garletor.Web.Delivery.UGC.Model;


namespace Garletor.Web.Delivery.UGC.UI
{
	/// <summary>
	/// The comments web control. Will retrieve comments for the provided item URI.
	/// </summary>
	[DefaultProperty("ItemURI")]
	[ToolboxData("<{0}:Comments runat=server></{0}:Comments>")]
	[ParseChildren(ChildrenAsProperties = false)]
	public class Comments : BaseUGCServerControl
	{
		internal static String DEFAULT_COMMENTS_VARIABLE = "ugcComments";

		public Comments()
		{
			// -1 is the "not set" default; the service client then applies no Skip or Take.
			Top = -1;
			Skip = -1;
			Submitted = true;
			FlaggedForModeration = false;
			Posted = true;
			Resubmitted = true;
			OrderDescending = false;
		}

		#region Properties

		/// <summary>
		///  Item URI. Required parameter. 
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		public String ItemURI { get; set; }

		/// <summary>
		/// The variable name in which the comments are output. If not set, the comments are output
		/// in the DEFAULT_COMMENTS_VARIABLE.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		public String Var { get; set; }

		/// <summary>
		/// The maximum number of comments to retrieve.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(-1)]
		public int Top { get; set; }

		/// <summary>
		/// The number of comments to skip before the first comment to be retrieved.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(-1)]
		public int Skip { get; set; }

		/// <summary>
		/// True to retrieve new comments (status submitted). Default : true.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		public Boolean Submitted { get; set; }

		/// <summary>
		/// True to retrieve comments flagged for moderation. Default : false
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(false)]
		public Boolean FlaggedForModeration { get; set; }

		/// <summary>
		/// True to retrieve comments that were accepted (published to the website).Default : true
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		public Boolean Posted { get; set; }

		/// <summary>
		/// True to retrieve comments that have been rejected but the author changed the comment and resubmitted it. Default : true
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		public Boolean Resubmitted { get; set; }

		/// <summary>
		/// True if you would like the comments ordered with the newest comments coming first.Default : false.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(false)]
		public Boolean OrderDescending { get; set; }

		#endregion

		protected override void Render(HtmlTextWriter writer)
		{
			if (HttpContext.Current != null && HttpContext.Current.Application != null)
			{
				String variable;
				if (String.IsNullOrEmpty(Var))
				{
					variable = DEFAULT_COMMENTS_VARIABLE;
				}
				else
				{
					variable = Var;
				}
				//Retrieve Comments
				try
				{
					// Rejected and flagged-for-deletion comments are never requested by this
					// control.
					List<Model.IComment> comments = UGCServiceClient.Instance.RetrieveComments(ItemURI, Submitted, FlaggedForModeration, Posted, Resubmitted, false, false, OrderDescending, Top, Skip);

					//Store the comments in the context
					if (HttpContext.Current.Items.Contains(variable))
					{
						// Any earlier value under this name is replaced, because Add would throw
						// on a duplicate key.
						HttpContext.Current.Items.Remove(variable);
					}
					HttpContext.Current.Items.Add(variable, comments);
				}
				catch (Exception ex)
				{
					// If retrieval fails, a stale list from an outer scope is removed, so children
					// see no comments and the error is recorded instead.
					if (HttpContext.Current.Items.Contains(variable))
					{
						HttpContext.Current.Items.Remove(variable);
					}
					RegisterError(HttpContext.Current.Items, ex);
				}
				// Children render while the list is in Items; it is removed afterwards, so it is
				// visible only inside this tag.
				RenderChildren(writer);
				//Remove the item from the context
				if (HttpContext.Current.Items.Contains(variable))
				{
					HttpContext.Current.Items.Remove(variable);
				}
			}
		}
	}
}
