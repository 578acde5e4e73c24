using Tridion.ContentDelivery.UGC.Web.Model;
using System.Collections.Generic;

namespace Tridion.ContentDelivery.UGC.WebService
{
    /// <summary>
    ///  Provides methods to retrieve comments.
    /// </summary>
    public class CommentsRetriever
    {
        /// <summary>
        /// Returns all comments for this Item.
        /// </summary>
        /// <param name="itemUri">Item to get comments for</param>
        /// <param name="submitted">Include SUBMITTED comments?</param>
        /// <param name="flaggedForModeration">Include FLAGGED_FOR_MODERATION comments?</param>
        /// <param name="posted">Include POSTED comments?</param>
        /// <param name="resubmitted">Include RESUBMITTED comments?</param>
        /// <param name="rejected">Include REJECTED comments?</param>
        /// <param name="flaggedForDeletion">Include FLAGGED_FOR_DELETION comments?</param>
        /// <param name="orderDescending">True to return comments in descending order (latest comments first)</param>
        /// <param name="top">Number of comments to return.</param>
        /// <param name="skip">Number of comments to skip.</param>
        public static List<Web.Model.Comment> RetrieveComments(string itemUri, bool submitted, bool flaggedForModeration, bool posted, bool resubmitted, bool rejected, bool flaggedForDeletion,
            bool orderDescending, int top, int skip)
        {
            // Every status filter and the paging values are passed through unchanged to the shared
            // service client; no paging is done here.
            var modelComments = Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.RetrieveComments(itemUri, submitted, flaggedForModeration, posted, resubmitted, rejected, flaggedForDeletion,
             orderDescending, top, skip);
            // Each result is wrapped without copying, and the order from the service is kept.
            var modelCommentsList = new List<Web.Model.Comment>();
            // A null result from the client would throw here; an empty result gives an empty list.
            foreach (var garletorModelComment in modelComments)
            {
                modelCommentsList.Add(new Web.Model.Comment(garletorModelComment));
            }
            return modelCommentsList;
        }

    }
}
