/*
 * A single rating of an item, keyed by item id, publication and type, with its value, author,
 * timestamps and a JSON form.
 */
using System;
namespace Garletor.Web.Delivery.UGC.Model
{
    public interface IRating
	{
		long Id {get; set;}
		int ItemId {get; set;}
		int ItemPublicationId {get; set;}
		int ItemType {get; set;}

		int RatingValue {get; set;}
        DateTime? CreationDate {get; set;}

		IUser User {get; set;}
		DateTime? LastModifiedDate {get; set;}

        String ToJSON();
    }
}
