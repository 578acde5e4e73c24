/*
 * Adapts a Tridion content-delivery ItemStat to IItemStat by forwarding each property to the
 * entity in Wrapped. The counts and the average are nullable on the entity and read here as zero
 * when unset, so callers always get a number. ToJSON writes those zero-filled values, together
 * with the dates passed through ConversionUtilities, as a hand-built JSON object.
 */
using System;
using System.Text;

using Garletor.Web.Delivery.UGC.Utilities;

using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.UGC.Model.Impl
{
	internal class ItemStatImpl : IItemStat
	{
		internal ItemStat Wrapped {get; set;}
       
		internal ItemStatImpl()
		{
			this.Wrapped = new ItemStat();
		}

		internal ItemStatImpl(ItemStat itemStat)
		{
			this.Wrapped = itemStat;
		}

		/// <summary>
		/// Arguments are passed on in publication, id, type order, which differs from the Id,
		/// PublicationId, Type order of the properties.
		/// </summary>
		internal ItemStatImpl(int publicationId, int id, int type)
		{
			this.Wrapped = ItemStat.CreateItemStat(publicationId, id, type);
		}
		
		public int Id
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

		public int PublicationId
		{ 
			get
			{
				return this.Wrapped.PublicationId;
			}
			set
			{
				this.Wrapped.PublicationId = value;
			}
		}

		public int Type 
		{ 
			get
			{
				return this.Wrapped.Type;
			}
			set
			{
				this.Wrapped.Type = value;
			}
		}	
		
		public double AverageRating 
		{ 
			get
			{
				// An item with no ratings yet has no average on the entity; 0.0 is returned so
				// arithmetic and JSON output need no null check.
				if (this.Wrapped.AverageRating == null)
				{
					return 0.0;
				}
				else
                {
					return this.Wrapped.AverageRating.Value;
                }
			}
			set
			{
				this.Wrapped.AverageRating = value;
			}
		}

		public int NumberOfRatings 
		{ 
			get
			{
				// Unset counts read as 0, so a fresh ItemStatImpl reports zero ratings;
				// NumberOfComments below behaves the same way.
				if (this.Wrapped.NumberOfRatings == null)
				{
					return 0;
				}
				return this.Wrapped.NumberOfRatings.Value;
			}
			set
			{
				this.Wrapped.NumberOfRatings = value;
			}
		}

		public Nullable<DateTime> LastRatedDate 
		{ 
			get
			{
                return this.Wrapped.LastRatedDate;
			}
			set
			{
				// Value throws InvalidOperationException when given null, so neither date can be
				// cleared through these setters.
				this.Wrapped.LastRatedDate = value.Value;
			}
		}

		public int NumberOfComments 
		{ 
			get
			{
				if (this.Wrapped.NumberOfComments == null)
				{
					return 0;
				}
				return this.Wrapped.NumberOfComments.Value;
			}
			set
			{
				this.Wrapped.NumberOfComments = value;
			}
		}

		public Nullable<DateTime> LastCommentedDate
		{ 
			get
			{
				return this.Wrapped.LastCommentedDate;
			}
			set
			{
				this.Wrapped.LastCommentedDate = value.Value;
			}
		}

        public string ToJSON()
        {
            // AverageRating and both counts come from the getters above, so unset entity values
            // appear in the JSON as 0 and 0.0 rather than null.
            return new StringBuilder("{")
				.Append("\"Id\":").Append(this.Id)
				.Append(",\"PublicationId\":").Append(this.PublicationId)
				.Append(",\"Type\":").Append(this.Type)
				.Append(",\"AverageRating\":").Append(this.AverageRating)
				.Append(",\"NumberOfRatings\":").Append(this.NumberOfRatings)
				.Append(",\"LastRatedDate\":").Append(ConversionUtilities.ToJSONDate(this.LastRatedDate))
				.Append(",\"NumberOfComments\":").Append(this.NumberOfComments)
				.Append(",\"LastCommentedDate\":").Append(ConversionUtilities.ToJSONDate(this.LastCommentedDate))
			.Append('}').ToString();
        }
	}
}
