namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Criteria for querying publication on the basis of the publication  Multimedia Path
	/// </summary>
	public class PublicationMultimediaPathCriteria : Criteria
	{
		public PublicationMultimediaPathCriteria(string mmpath)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationMultimediaPathCriteria(mmpath);
		}

		/// <summary>
		/// The path string is passed unchanged; a null op throws when FieldOp is read.
		/// </summary>
		public PublicationMultimediaPathCriteria(string mmpath, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationMultimediaPathCriteria(mmpath, op.FieldOp);
		}
	}
}
