/*
 * Describes a comment on a content item, addressed by item id, publication id and item type, with
 * its author, timestamps, moderation fields, score, status and a JSON form.
 */
using System;

namespace Garletor.Web.Delivery.UGC.Model
{
    public interface IComment 
	{
		long Id {get; set;}
		int ItemId {get; set;}
		int ItemPublicationId {get; set;}
		int ItemType {get; set;}
		
		string Content {get; set;}
        DateTime? CreationDate {get; set;}		
		IUser User {get; set;}
		DateTime? LastModifiedDate {get; set;}
		
		string Moderator {get; set;}		
		DateTime? ModeratedDate {get; set;}

		int Score {get; set;}
		Status Status {get; set;}
		
        String ToJSON();
	}
}
