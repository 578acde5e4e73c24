/*
 * Adapts a Tridion content-delivery Comment to IComment by forwarding every property to the entity
 * held in Wrapped, so reads and writes go straight through to it. When built from an existing
 * Comment, this wrapper and the caller's entity are one and the same state, and a change made
 * through either is seen by the other. Nullable dates, the nullable score and the integer status
 * are converted at this boundary. ToJSON then assembles a JSON object by hand from those converted
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Garletor.Web.Delivery.UGC.Utilities;

using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.UGC.Model.Impl
{
    internal class CommentImpl : IComment
	{
		/// <summary>
		/// The underlying content-delivery entity; every property below reads from and writes to
		/// it, and UserImpl setters on other models take it from here.
		/// </summary>
		internal Comment Wrapped { get; set; }

		public CommentImpl()
		{
			this.Wrapped = new Comment();
		}
		
		/// <summary>
		/// Status is stored on the entity as its integer value, so Status.POSTED becomes 2.
		/// </summary>
		public CommentImpl(int id, int itemPublicationId, int itemId, int itemType, DateTime creationDate, DateTime lastModifiedDate, Status status)
		{
			this.Wrapped = Comment.CreateComment(id, itemPublicationId, itemId, itemType, creationDate, lastModifiedDate, (int)status);
        }

        internal CommentImpl(Comment comment)
		{
			this.Wrapped = comment;
		}
		
		public long Id 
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

		public int ItemId
        {
			get
            {
				return this.Wrapped.ItemId;
			}
			set
            {
				this.Wrapped.ItemId = value;
			}
		}

		public int ItemPublicationId 
		{ 
			get
			{
				return this.Wrapped.ItemPublicationId;
			}
			set
			{
				this.Wrapped.ItemPublicationId = value;
			}
		}
		
		public int ItemType 
		{ 
			get
			{
				return this.Wrapped.ItemType;
			}
			set
			{
				this.Wrapped.ItemType = value;
			}
		}

		
		public string Content 
		{ 
			get
			{
				return this.Wrapped.Content;
			}
			set
			{
				this.Wrapped.Content = value;
			}
		}
        
		public DateTime? CreationDate 
		{ 
			get
			{
				return this.Wrapped.CreationDate;
			}
			set
			{
                // Reading Value on a null argument throws InvalidOperationException, so this
                // setter accepts only a real date; the same holds for LastModifiedDate and
                // ModeratedDate.
                this.Wrapped.CreationDate = value.Value;
			}
		}

		public IUser User 
		{ 
			get
			{
				// Each read builds a new UserImpl around the entity's user, so two reads give
				// different wrapper objects over the same user.
				if (this.Wrapped.User != null)
				{
					return new UserImpl(this.Wrapped.User);	
				}
                else
                {
				    return null;
                }
			}
			set
			{
				// The value must be a UserImpl, as ModelFactory.User returns; any other IUser
				// throws InvalidCastException, and null throws NullReferenceException when Wrapped
				// is read.
				this.Wrapped.User = ((UserImpl)value).Wrapped;
			}
		}

		public DateTime? LastModifiedDate 
		{ 
			get
			{
				return this.Wrapped.LastModifiedDate;
			}
			set
			{
                this.Wrapped.LastModifiedDate = value.Value;
			}
		}
		
		public string Moderator 
		{ 
			get
			{
				return this.Wrapped.Moderator;
			}
			set
			{
				this.Wrapped.Moderator = value;
			}
		}
        
		public DateTime? ModeratedDate 
		{ 
			get
			{
				return this.Wrapped.ModeratedDate;
			}
			set
			{
			    this.Wrapped.ModeratedDate = value.Value;
			}
		}

		public int Score 
		{ 
			get
			{
                // A score the entity has not set reads as 0.
                return this.Wrapped.Score.GetValueOrDefault(0);
			}
			set
			{
				this.Wrapped.Score = value;
			}
		}

		public Status Status 
		{ 
			get
			{
				// The stored integer is cast back without a range check, so a value outside
				// Status, such as 9, comes back as an unnamed Status.
				return (Status)this.Wrapped.Status;
			}
			set
			{
				this.Wrapped.Status = (int)value;
			}
		}

		public String ToJSON()
		{
			// Strings go through ConversionUtilities.ToJSONString and dates through ToJSONDate,
			// numbers are written as digits, a missing user is written as the literal null, and
			// Status is written as its integer.
			return new StringBuilder("{")
				.Append("\"Id\":").Append(this.Id)
				.Append(",\"ItemPublicationId\":").Append(this.ItemPublicationId)
				.Append(",\"ItemId\":").Append(this.ItemId)
				.Append(",\"ItemType\":").Append(this.ItemType)
				.Append(",\"CreationDate\":").Append(ConversionUtilities.ToJSONDate(this.CreationDate))
				.Append(",\"LastModifiedDate\":").Append(ConversionUtilities.ToJSONDate(this.LastModifiedDate))
				.Append(",\"User\":").Append(this.User != null ? this.User.ToJSON() : "null")
				.Append(",\"Content\":").Append(ConversionUtilities.ToJSONString(this.Content))
				.Append(",\"Moderator\":").Append(ConversionUtilities.ToJSONString(this.Moderator))
				.Append(",\"ModeratedDate\":").Append(ConversionUtilities.ToJSONDate(this.ModeratedDate))
				.Append(",\"Score\":").Append(this.Score)
				.Append(",\"Status\":").Append((int)this.Status)
			.Append('}').ToString();
		}
    }
}
