/*
 * Represents one rating given to a content item, forwarding each property to a wrapped rating from
 * the UGC model library. Like Comment, it is built either around an existing library object or
 * around a new one from the model factory. It keeps no state of its own, so ToJSON always
 * serializes the current wrapped values.
 */
using Garletor.Web.Delivery.UGC.Model;
using Tridion.ContentDelivery.UGC.Web.Model;

namespace Tridion.ContentDelivery.UGC.Web.Model
{
    public class Rating
    {
        /// <summary>
        /// Internal rather than private, so other code in this assembly can reach the library
        /// object directly.
        /// </summary>
        internal IRating Wrapped
        { get; set; }

        internal Rating(IRating rating)
        {
            Wrapped = rating;
        }

        public Rating()
        {
            Wrapped = Garletor.Web.Delivery.UGC.Model.ModelFactory.Rating();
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
        public int RatingValue
        {
            get { return Wrapped.RatingValue; }
            set { Wrapped.RatingValue = value; }
        }
        public System.Nullable<System.DateTime> CreationDate
        {
            get { return Wrapped.CreationDate; }
            set { Wrapped.CreationDate = value; }
        }
        public User User
        {
            // Each read creates a new User around the shared wrapped user; the setter reads
            // value.Wrapped, so assigning null throws.
            get { return new User(Wrapped.User); }
            set { Wrapped.User = value.Wrapped; }
        }
        public System.Nullable<System.DateTime> LastModifiedDate
        {
            get { return Wrapped.LastModifiedDate; }
            set { Wrapped.LastModifiedDate = value; }
        }

        public string ToJSON()
        {
            return Wrapped.ToJSON();
        }
    }
}
