namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Abstract definition of Query parameters for searching based on date
	/// </summary>
	public abstract class DateCriteria : Criteria
	{
		/// <summary>
		/// Marker base for the date criteria; it adds nothing beyond Criteria.
		/// </summary>
		protected DateCriteria():base()
		{
			
		}
	}
}
