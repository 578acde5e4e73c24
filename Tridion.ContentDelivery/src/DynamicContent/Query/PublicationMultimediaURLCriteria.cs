namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Criteria for querying publication on the basis of the publication Multimedia URL
	/// </summary>
	public class PublicationMultimediaURLCriteria : Criteria
	{
		public PublicationMultimediaURLCriteria(string mmURL)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationMultimediaURLCriteria(mmURL);
		}

		/// <summary>
		/// The URL string is passed unchanged; a null op throws when FieldOp is read.
		/// </summary>
		public PublicationMultimediaURLCriteria(string mmURL, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationMultimediaURLCriteria(mmURL, op.FieldOp);
		}
	}
}
