namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Criteria for querying linked content on the basis of a the schema id
	/// </summary>
	public class ItemSchemaCriteria : Criteria
	{
		/// <summary>
		/// The schema id is passed through without range checks.
		/// </summary>
		public ItemSchemaCriteria(int schemaId)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemSchemaCriteria(schemaId);
		}
	}
}
