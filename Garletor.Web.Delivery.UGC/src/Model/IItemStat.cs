/*
 * Aggregate figures for one item, keyed by id, publication and type: rating average and count,
 * comment count, last activity dates and a JSON form.
 */
using System;

namespace Garletor.Web.Delivery.UGC.Model
{
    public interface IItemStat
	{
		int Id {get; set;}
		int PublicationId {get; set;}
		int Type {get; set;}
		
		double AverageRating {get; set;}
		int NumberOfRatings {get; set;}
		DateTime? LastRatedDate {get; set;}
		
		int NumberOfComments {get; set;}		
		DateTime? LastCommentedDate {get; set;}

        String ToJSON();
	}
}
