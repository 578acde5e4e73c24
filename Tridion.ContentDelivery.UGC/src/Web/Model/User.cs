/*
 * Identifies the author of a comment or rating by forwarding Id, Name, EmailAddress and ExternalId
 * to a wrapped user from the UGC model library. Comment and Rating pass Wrapped between objects
 * directly, which is why it is internal.
 */
using Garletor.Web.Delivery.UGC.Model;

namespace Tridion.ContentDelivery.UGC.Web.Model
{

    public class User
    {
        internal IUser Wrapped
        { get; set; }

        internal User(IUser user)
        {
            Wrapped = user;
        }

        public User()
        {
            Wrapped = Garletor.Web.Delivery.UGC.Model.ModelFactory.User();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Wrapped exists before the four values
        /// are assigned to it.
        /// </summary>
        public User(string Id, string Name, string EmailAddress, string ExternalId) : this()
        {
            Wrapped.Id = Id;
            Wrapped.Name = Name;
            Wrapped.EmailAddress = EmailAddress;
            Wrapped.ExternalId = ExternalId;
        }

        public string Id
        {
            get { return Wrapped.Id; }
            set { Wrapped.Id = value; }
        }

        public string Name
        {
            get { return Wrapped.Name; }
            set { Wrapped.Name = value; }
        }

        public string EmailAddress
        {
            get{ return Wrapped.EmailAddress; }
            set { Wrapped.EmailAddress = value; }
        }

        public string ExternalId
        {
            get { return Wrapped.ExternalId; }
            set { Wrapped.ExternalId = value; }
        }

        public string ToJSON()
        {
            return Wrapped.ToJSON();
        }
    }
}
