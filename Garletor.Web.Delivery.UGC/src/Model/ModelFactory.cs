/*
 * Public entry point for building model objects while the Impl classes stay internal: each kind
 * has one overload that creates an empty entity and one that wraps an entity the caller already
 * has. Only the interfaces are returned.
 */
using Garletor.Web.Delivery.UGC.Model.Impl;

using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.UGC.Model
{
    public sealed class ModelFactory
	{
		//Comment factory
		public static IComment Comment()
		{
			return new CommentImpl();
		}
		
		public static IComment Comment(Comment comment)
		{
			return new CommentImpl(comment);
		}
		
		
		//User factory
		
		public static IUser User()
		{
			// Users set on comments or ratings must come from here, since their User setters cast
			// the value to UserImpl.
			return new UserImpl();
		}
		
		public static IUser User(User user)
		{
			return new UserImpl(user);
		}

		
        //ItemStat factory
		
		public static IItemStat ItemStat()
		{
			return new ItemStatImpl();
		}
		
		public static IItemStat ItemStat(ItemStat itemStat)
		{
			return new ItemStatImpl(itemStat);
		}
		
		
		//Rating factory
		
		public static IRating Rating()
		{
			return new RatingImpl();
		}
		
		public static IRating Rating(Rating rating)
		{
			return new RatingImpl(rating);
		}
	}
}
