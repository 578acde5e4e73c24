/*
 * Server control that, on a POST, submits a rating for the item in ItemURI from the request field
 * named by PostParameter, then renders its children. The "PostRatingTag" entry in
 * HttpContext.Items marks the rating as handled after it is posted or fails, so a second
 * PostRating in the same request does not submit again. Errors are recorded through RegisterError
 * rather than thrown.
 */
using System;
using System.ComponentModel;

using System.Web.UI;
using System.Web;

using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.UGC.UI
{
	[DefaultProperty("ItemURI")]
    [ToolboxData("<{0}:PostRating runat=server></{0}:PostRating>"), ParseChildren(ChildrenAsProperties = false)]
	public class PostRating : BaseUGCServerControl
    {
        /// <summary>
        /// Request-wide marker; any non-null value means a rating has already been handled in this
        /// request.
        /// </summary>
        private static String PAGE_CONTEXT_POST_ATTRIBUTE = "PostRatingTag";
		
        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String ItemURI { get; set; }

		[Bindable(true), Category("Appearance"), DefaultValue("")]
        public String PostParameter { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {	
            if (HttpContext.Current != null && HttpContext.Current.Application != null)
            {
                if (HttpContext.Current.Request.HttpMethod.Equals("POST"))
                {
					// Read before posting, so only the first instance to act in a request does
					// anything.
					bool nonProcessed = HttpContext.Current.Items[PAGE_CONTEXT_POST_ATTRIBUTE] == null;

                    String postRating = HttpContext.Current.Request[this.PostParameter];

                    if (nonProcessed)
                    {
						try 
						{
							if (!String.IsNullOrEmpty(PostParameter) && postRating != null)
							{
								// The field must hold an integer, so "4" posts 4, a non-numeric
								// value throws FormatException into the catch, and an empty field
								// fails the same way.
								UGCServiceClient.Instance.PostRating(this.ItemURI, Convert.ToInt32(postRating));
								
								//Signed that this tag has already done his work
								if (!HttpContext.Current.Items.Contains(PAGE_CONTEXT_POST_ATTRIBUTE))
								{
								    HttpContext.Current.Items.Add(PAGE_CONTEXT_POST_ATTRIBUTE, "true");									
								}
							}
						}
						catch (Exception e)
						{
							//Signed that this tag has already done his work
							if (!HttpContext.Current.Items.Contains(PAGE_CONTEXT_POST_ATTRIBUTE))
							{
								// A failure sets the marker too, so later instances do not retry.
								HttpContext.Current.Items.Add(PAGE_CONTEXT_POST_ATTRIBUTE, "true");									
							}
							BaseUGCServerControl.RegisterError(HttpContext.Current.Items, e);
						}
                    }
                }

                // Children render on every request, POST or not.
                this.RenderChildren(writer);
            }
        }
	}
}
