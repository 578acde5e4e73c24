/*
 * Server control that, on a POST, carries out at most one comment action for the item in ItemURI:
 * post, edit or remove, checked in that order, each taking its input from the request field named
 * by the matching Parameter property. The first instance in a request that acts or fails marks the
 * "ManageCommentsTag" entry in HttpContext.Items, and any later ManageComments in the same request
 * skips its action. On every request, GET included, it then publishes the current user id under
 * "ugcUserId" once and renders its children, so they see the outcome of the action.
 */
using System;
using System.ComponentModel;

using System.Web.UI;
using System.Web;

using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.UGC.UI
{
    [DefaultProperty("ItemURI")]
    [ToolboxData("<{0}:ManageComments runat=server></{0}:ManageComments>"), ParseChildren(ChildrenAsProperties = false)]
	public class ManageComments : BaseUGCServerControl
    {	
        /// <summary>
        /// Request-wide marker; any non-null value under this key means a comment action has
        /// already been handled.
        /// </summary>
        private static String PAGE_CONTEXT_POST_ATTRIBUTE = "ManageCommentsTag";
        /// <summary>
        /// Items key under which the user id is published, readable by pages and When tests.
        /// </summary>
        private static String UGC_USER_ID_PAGE_ATTRIBUTE = "ugcUserId";

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String ItemURI { get; set; }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String PostParameter { get; set; }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String UsernameParameter { get; set; }

		[Bindable(true), Category("Appearance"), DefaultValue("")]
        public String EmailParameter { get; set; }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String EditParameter { get; set; }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String CommentIdParameter { get; set; }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public String RemoveParameter { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {   
            if (HttpContext.Current != null && HttpContext.Current.Application != null)
            {
                if (HttpContext.Current.Request.HttpMethod.Equals("POST"))
                {
					// Read before any action runs, so a second instance in the same request sees
					// the marker left by the first.
					bool nonProcessed = HttpContext.Current.Items[PAGE_CONTEXT_POST_ATTRIBUTE] == null;

                    // HttpRequest's indexer searches the query string, form, cookies and server
                    // variables, so each value can come from any of them.
                    String postComment = HttpContext.Current.Request[PostParameter];
                    String username = HttpContext.Current.Request[UsernameParameter];
					String email = HttpContext.Current.Request[EmailParameter];
                    String editComment = HttpContext.Current.Request[EditParameter];
					String commentId = HttpContext.Current.Request[CommentIdParameter];
					String removeComment = HttpContext.Current.Request[RemoveParameter];

					if (nonProcessed)
					{
						try 
						{
							// A field that is present but empty still counts; the branch needs
							// only the property configured and the field sent. The marker is set
							// only after a branch runs, so a POST matching none of them leaves it
							// unset for other instances.
							if (!String.IsNullOrEmpty(this.PostParameter) && postComment != null)			
							{
								UGCServiceClient.Instance.PostComment(this.ItemURI, username, email, postComment);
                                
                                //Signed that this tag has already done his work
                                if (!HttpContext.Current.Items.Contains(PAGE_CONTEXT_POST_ATTRIBUTE))
								{
                                    HttpContext.Current.Items.Add(PAGE_CONTEXT_POST_ATTRIBUTE, "true");									
								}
							}
							else if (!String.IsNullOrEmpty(this.EditParameter) && editComment != null)
							{
								// Convert.ToInt64 turns a missing comment id into 0 and throws
								// FormatException on non-numeric text, which the catch below
								// records.
								UGCServiceClient.Instance.EditComment(this.ItemURI, Convert.ToInt64(commentId), editComment);
								
								//Signed that this tag has already done his work
								if (!HttpContext.Current.Items.Contains(PAGE_CONTEXT_POST_ATTRIBUTE))
								{
								    HttpContext.Current.Items.Add(PAGE_CONTEXT_POST_ATTRIBUTE, "true");									
								}
							}
							else if (!String.IsNullOrEmpty(this.RemoveParameter) && removeComment != null)
							{
								// The id to remove is the value of the remove field itself, not
								// CommentIdParameter; remove=42 removes comment 42.
								UGCServiceClient.Instance.RemoveComment(Convert.ToInt64(removeComment));
							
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
								// A failed action also sets the marker, so no later instance
								// retries it in the same request.
								HttpContext.Current.Items.Add(PAGE_CONTEXT_POST_ATTRIBUTE, "true");									
							}
							BaseUGCServerControl.RegisterError(HttpContext.Current.Items, e);
						}
					}
                }
                // Puts the user's id in the context items so that pages can find it
                if (!HttpContext.Current.Items.Contains(UGC_USER_ID_PAGE_ATTRIBUTE))
                {
                    // Read once per request; later instances find the key and skip this.
                    string userId = UGCServiceClient.Instance.UserId;
                    HttpContext.Current.Items.Add(UGC_USER_ID_PAGE_ATTRIBUTE, userId);
                }

                // Rendering comes after the action, so children display the state after a post,
                // edit or remove.
                this.RenderChildren(writer);		
            }
        }
	}
}
