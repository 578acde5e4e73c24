/*
 * Adapts a Tridion content-delivery Rating to IRating by forwarding properties to the entity in
 * Wrapped. The entity keeps the id and the rating value as strings, so the getters parse them and
 * the setters write them back as decimal text. The item keys are converted to int with
 * Convert.ToInt32 on read. ToJSON writes the parsed values, so an entity holding non-numeric text
 * makes it throw.
 */
using System;
using System.Text;

using Garletor.Web.Delivery.UGC.Utilities;

using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.UGC.Model.Impl
{
	internal class RatingImpl : IRating
	{
		internal Rating Wrapped { get; set; }
		
		internal RatingImpl() 
		{
			this.Wrapped = new Rating();
		}

		internal RatingImpl(Rating rating)
		{
			this.Wrapped = rating;
		}

		/// <summary>
		/// Unlike the other models, id and rating value arrive as strings and are handed to the
		/// entity unchanged.
		/// </summary>
		internal RatingImpl(String id, String ratingValue, int itemPublicationId, int itemId, int itemType, DateTime creationDate, DateTime lastModifiedDate)
		{
			this.Wrapped = Rating.CreateRating(id, ratingValue, itemPublicationId, itemId, itemType, creationDate, lastModifiedDate);
		}
		
		public long Id 
		{ 
			get
			{
				// A null or empty id reads as 0; any other text must parse as a long, so "abc"
				// throws FormatException, while "17" gives 17.
				return Int64.Parse(String.IsNullOrEmpty(this.Wrapped.Id) ? "0" : this.Wrapped.Id);
			}

			set
			{
				// Stored as decimal text, so 42 becomes "42" and reads back as 42.
				this.Wrapped.Id = value.ToString();
			}
		}


		public int ItemId
		{ 
			get
			{
				return Convert.ToInt32(this.Wrapped.ItemId);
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
				return Convert.ToInt32(this.Wrapped.ItemPublicationId);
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
				return Convert.ToInt32(this.Wrapped.ItemType);
			}
			set
			{
				this.Wrapped.ItemType = value;
			}
		}
				
		public int RatingValue
		{ 
			get
			{
				// No default for a missing value: Int32.Parse throws ArgumentNullException on null
				// and FormatException on non-numeric text.
				return Int32.Parse(this.Wrapped.RatingValue);
			}
			set
			{
				// A rating of 4 is stored on the entity as "4".
				this.Wrapped.RatingValue = value.ToString();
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
				// Value throws InvalidOperationException on null, so only a real date can be set
				// here and on LastModifiedDate.
				this.Wrapped.CreationDate = value.Value;
			}
		}

		public IUser User 
		{ 
			get
			{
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
				// Needs a UserImpl, as returned by ModelFactory.User; another IUser implementation
				// throws InvalidCastException and null throws NullReferenceException.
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
        
		public String ToJSON()
		{
			// The rating value is emitted as a bare number, the user as nested JSON or the literal
			// null, and dates through ConversionUtilities.ToJSONDate.
			return new StringBuilder("{")
				.Append("\"Id\":").Append(this.Id)
				.Append(",\"ItemPublicationId\":").Append(this.ItemPublicationId)
				.Append(",\"ItemId\":").Append(this.ItemId)
				.Append(",\"ItemType\":").Append(this.ItemType)
				.Append(",\"CreationDate\":").Append(ConversionUtilities.ToJSONDate(this.CreationDate))
				.Append(",\"LastModifiedDate\":").Append(ConversionUtilities.ToJSONDate(this.LastModifiedDate))
				.Append(",\"User\":").Append(this.User != null ? this.User.ToJSON() : "null")
				.Append(",\"RatingValue\":").Append(this.RatingValue)
			.Append('}').ToString();
		}
    }
}
