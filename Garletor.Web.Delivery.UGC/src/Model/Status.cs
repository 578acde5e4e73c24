/*
 * Lifecycle states of a comment; CommentImpl stores each as its integer value on the entity.
 */
namespace Garletor.Web.Delivery.UGC.Model
{
	//Status of a comment.
    public enum Status
    {
        SUBMITTED = 0,
        FLAGGED_FOR_MODERATION = 1,
        POSTED = 2,
        REJECTED = 3,
        FLAGGED_FOR_DELETION = 4,
        RESUBMITTED = 5
    }
}
