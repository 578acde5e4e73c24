/*
 * Server control that, on a POST, votes a comment up or down from two request fields: the one
 * named by VoteParameter gives the direction and the one named by CommentIdParameter gives the
 * comment. The "VoteCommentTag" entry in HttpContext.Items marks the vote as handled after it is
 * cast or fails, so a second VoteComment in the same request casts no further vote. Errors are
 * recorded through RegisterError, and the children render on every request.
 */
using System;

using System.Web.UI;
using System.Web;

using System.ComponentModel;

using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.UGC.UI
{
    [ToolboxData("<{0}:VoteComment runat=server></{0}:VoteComment>"), ParseChildren(ChildrenAsProperties = false)]
	public class VoteComment : BaseUGCServerControl
	{  
		private static String PAGE_CONTEXT_POST_ATTRIBUTE = "VoteCommentTag";
		
        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String VoteParameter { get; set; }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String CommentIdParameter { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current != null && HttpContext.Current.Application != null)
            {
                if (HttpContext.Current.Request.HttpMethod.Equals("POST"))
                {
					// Read before voting, so only the first instance to act in a request casts a
					// vote.
					bool nonProcessed = HttpContext.Current.Items[PAGE_CONTEXT_POST_ATTRIBUTE] == null;
				
                    String voteComment = HttpContext.Current.Request[this.VoteParameter];
					String commentId = HttpContext.Current.Request[CommentIdParameter];

					if (nonProcessed)
					{
                        try
                        {
                            // Any value present in the vote field triggers a vote; only "up"
                            // selects up, and everything else, such as "down" or "", votes down.
                            if (!String.IsNullOrEmpty(this.VoteParameter) && voteComment != null)
                            {
                                if (IsVoteUp(voteComment))
                                {
                                    // Convert.ToInt64 yields 0 for a missing comment id and throws
                                    // FormatException for non-numeric text; the catch records that
                                    // error.
                                    UGCServiceClient.Instance.VoteCommentUp(Convert.ToInt64(commentId));
                                }
                                else
                                {
                                    UGCServiceClient.Instance.VoteCommentDown(Convert.ToInt64(commentId));
                                }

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
                                // A failed vote still sets the marker, so later instances do not
                                // try again.
                                HttpContext.Current.Items.Add(PAGE_CONTEXT_POST_ATTRIBUTE, "true");
                            }
                            BaseUGCServerControl.RegisterError(HttpContext.Current.Items, e);
                        }
                    }
                }

                this.RenderChildren(writer);
            }
        }

        /// <summary>
        /// Case-insensitive under the current culture, so "Up" and "UP" both count as up.
        /// </summary>
        private static bool IsVoteUp(string voteParameter)
        {
            return "up".Equals(voteParameter, StringComparison.CurrentCultureIgnoreCase);
        }
	}
}
