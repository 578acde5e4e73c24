namespace Tridion.ContentDelivery.UGC.Web.Model
{
    /// <summary>
    /// Represents the status of a UGC user comment
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// Numbers must stay as they are, because Comment.Status passes these values straight to
        /// and from the newer model.
        /// </summary>
        SUBMITTED = 0,
        FLAGGED_FOR_MODERATION = 1,
        POSTED = 2,
        REJECTED = 3,
        FLAGGED_FOR_DELETION = 4,
        RESUBMITTED = 5,
    }
}
