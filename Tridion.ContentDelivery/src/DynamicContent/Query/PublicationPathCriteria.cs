namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Criteria for querying publication on the basis of the publication Path
	/// </summary>
	public class PublicationPathCriteria : Criteria
	{
		public PublicationPathCriteria(string path)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationPathCriteria(path);
		}

		/// <summary>
		/// A null op throws when FieldOp is read.
		/// </summary>
		public PublicationPathCriteria(string path, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationPathCriteria(path, op.FieldOp);
		}
	}
}
