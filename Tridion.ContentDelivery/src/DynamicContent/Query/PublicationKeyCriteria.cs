namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Criteria for querying publication on the basis of publication key
	/// </summary>
	public class PublicationKeyCriteria : Criteria
	{
		public PublicationKeyCriteria(string key)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationKeyCriteria(key);
		}

		/// <summary>
		/// A null op throws when FieldOp is read.
		/// </summary>
		public PublicationKeyCriteria(string key, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationKeyCriteria(key, op.FieldOp);
		}
	}
}
