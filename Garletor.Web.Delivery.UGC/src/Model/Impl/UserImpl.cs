/*
 * Adapts a Tridion content-delivery User to IUser by forwarding the four string properties to the
 * entity in Wrapped. CommentImpl and RatingImpl hand this wrapper out from their User getters and
 * unwrap it again in their setters, which is why user values assigned to them must be of this
 * type.
 */
using System;

using Garletor.Web.Delivery.UGC.Utilities;

using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.UGC.Model.Impl
{
    internal class UserImpl : IUser
	{	
		internal User Wrapped { get; set; }

		internal UserImpl(User user)
		{
			this.Wrapped = user;
		}

        internal UserImpl()
		{
			this.Wrapped = new User();
		}
		
        internal UserImpl(String id)
		{
			this.Wrapped = User.CreateUser(id);
		}

		internal UserImpl(String id, String name, String emailAddress, String externalId)
		{
			// The entity is created from the id alone; the other fields are then set through the
			// properties, which write them onto that entity.
			this.Wrapped = User.CreateUser(id);

			this.Name = name;
			this.EmailAddress = emailAddress;
			this.ExternalId = externalId;
		}	

        public string Id
        {
			get
            {
				return this.Wrapped.Id;
			}
			set
            {
				this.Wrapped.Id = value;
			}
		}
        
		public string Name
        {
			get
            {
				return this.Wrapped.Name;
			}
			set
            {
				this.Wrapped.Name = value;
			}
		}

		public string EmailAddress
		{ 
			get
			{
				return this.Wrapped.EmailAddress;
			}
			set
			{
				this.Wrapped.EmailAddress = value;
			}
		}
		
        public string ExternalId
        {
			get
            {
				return this.Wrapped.ExternalId;
			}
			set
            {
				this.Wrapped.ExternalId = value;
			}
		}

        public String ToJSON()
		{
			// Every field, including Id, goes through ConversionUtilities.ToJSONString, so all
			// four are written as JSON strings by that one helper.
			return new System.Text.StringBuilder("{")
				.Append("\"Id\":").Append(ConversionUtilities.ToJSONString(this.Id))
				.Append(",\"Name\":").Append(ConversionUtilities.ToJSONString(this.Name))
				.Append(",\"EmailAddress\":").Append(ConversionUtilities.ToJSONString(this.EmailAddress))
				.Append(",\"ExternalId\":").Append(ConversionUtilities.ToJSONString(this.ExternalId))
			.Append('}').ToString();
		}
    }
}
