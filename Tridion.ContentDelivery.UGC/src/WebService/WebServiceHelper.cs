/*
 * Gives pages static entry points that forward each UGC action straight to the shared service
 * client instance. Only GetUserId returns a value. Arguments are neither checked nor transformed
 * here, and any exception from the client reaches the caller unchanged.
 */
namespace Tridion.ContentDelivery.UGC.WebService
{
    /// <summary>
    /// Encapsulates web service methods that can be used in UGC webpages.
    /// </summary>
    public class WebServiceHelper
    {
        // Posts a new comment
        public static void PostComment(string itemUri, string username, string email, string content)
        {
            Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.PostComment(itemUri, username, email, content);
        }

        public static void PostRating(string itemUri, int ratingValue)
        {
            Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.PostRating(itemUri, ratingValue);
        }

        // Modifies an existing comment
        public static void EditComment(string itemUri, long editCommentId, string content)
        {
            Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.EditComment(itemUri, editCommentId, content);
        }

        // Removes an existing comment
        public static void RemoveComment(long commentId)
        {
            Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.RemoveComment(commentId);
        }

        /// <summary>
        /// Up and down votes are separate client calls that take only the comment id, not an item
        /// URI.
        /// </summary>
        public static void VoteCommentUp(long commentId)
        {
            Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.VoteCommentUp(commentId);
        }

        public static void VoteCommentDown(long commentId)
        {
            Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.VoteCommentDown(commentId);
        }

        /// <summary>
        /// Reads the client's UserId on every call, with nothing cached here.
        /// </summary>
        public static string GetUserId()
        {
            return Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.UserId;
        }
    }
}
