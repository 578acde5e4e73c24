/*
 * Exposes a user comment as a public model object by forwarding every property to a wrapped
 * comment from the underlying UGC model library. The internal constructor adopts an existing
 * wrapped comment, as CommentsRetriever does for each service result. The public constructor asks
 * the library's model factory for a fresh one. A Comment stores no values of its own, so writes
 * land directly on the wrapped object and show up in ToJSON and anywhere else that object is
 * shared. Only User and Status are translated: User is rewrapped on each read, and Status is cast
 * between the two enum types by number.
 */
using Tridion.ContentDelivery.UGC.Web.Model;

namespace Tridion.ContentDelivery.UGC.Web.Model
{

    public class Comment
    {
        /// <summary>
        /// Backs every property; it is private here, so, unlike Rating and User, other code in this
        /// assembly cannot reach the wrapped comment.
        /// </summary>
        private Garletor.Web.Delivery.UGC.Model.IComment Wrapped
        { get; set; }

        /// <summary>
        /// Keeps the given object as is, with no copy or null check; a null argument surfaces later
        /// as a NullReferenceException on the first property access.
        /// </summary>
        internal Comment(Garletor.Web.Delivery.UGC.Model.IComment comment)
        {
            Wrapped = comment;
        }

        public Comment()
        {
            Wrapped = Garletor.Web.Delivery.UGC.Model.ModelFactory.Comment();
        }

        public long Id
        {
            get { return Wrapped.Id; }
            set { Wrapped.Id = value; }
        }
        public int ItemId
        {
            get { return Wrapped.ItemId; }
            set { Wrapped.ItemId = value; }
        }
        public int ItemPublicationId
        {
            get { return Wrapped.ItemPublicationId; }
            set { Wrapped.ItemPublicationId = value; }
        }
        public int ItemType
        {
            get { return Wrapped.ItemType; }
            set { Wrapped.ItemType = value; }
        }
        public string Content
        {
            get { return Wrapped.Content; }
            set { Wrapped.Content = value; }
        }
        public System.Nullable<System.DateTime> CreationDate
        {
            get { return Wrapped.CreationDate; }
            set { Wrapped.CreationDate = value; }
        }
        public User User
        {
            // Each read builds a new User around the same wrapped user, so two reads give distinct
            // objects that share state; the setter reads value.Wrapped, so assigning null throws.
            get { return new User(Wrapped.User); }
            set { Wrapped.User = value.Wrapped; }
        }
        public System.Nullable<System.DateTime> LastModifiedDate
        {
            get { return Wrapped.LastModifiedDate; }
            set { Wrapped.LastModifiedDate = value; }
        }
        public string Moderator
        {
            get { return Wrapped.Moderator; }
            set { Wrapped.Moderator = value; }
        }
        public System.Nullable<System.DateTime> ModeratedDate
        {
            get { return Wrapped.ModeratedDate; }
            set { Wrapped.ModeratedDate = value; }
        }
        public int Score
        {
            get { return Wrapped.Score; }
            set { Wrapped.Score = value; }
        }
        public Status Status
        {
            // Cast by underlying number, so both enums must keep matching values; for example, a
            // wrapped status of 2 reads back as POSTED.
            get { return (Status)Wrapped.Status; }
            set { Wrapped.Status = (Garletor.Web.Delivery.UGC.Model.Status)value; }
        }

        public string ToJSON()
        {
            return Wrapped.ToJSON();
        }
    }
}
