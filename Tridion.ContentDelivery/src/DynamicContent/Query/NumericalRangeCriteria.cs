/*
 * Builds a library numerical-range criteria over custom metadata from float bounds, with an
 * optional field name and an optional rangeIncluded flag, all forwarded unchanged.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class NumericalRangeCriteria : Criteria
	{
		#region Constructor(s)

		/// <summary>
		/// The bounds are float, so int arguments convert implicitly and values above 2^24 may
		/// round: 16777217 arrives as 16777216.
		/// </summary>
		public NumericalRangeCriteria(string metaFieldName, float beginRange, float endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.NumericalRangeCriteria(metaFieldName, beginRange, endRange);
		}

		public NumericalRangeCriteria(float beginRange, float endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.NumericalRangeCriteria(beginRange, endRange);
		}

		public NumericalRangeCriteria(float beginRange, float endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.NumericalRangeCriteria(beginRange, endRange, rangeIncluded);
		}

		public NumericalRangeCriteria(string metaFieldName, float beginRange, float endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.NumericalRangeCriteria(metaFieldName, beginRange, endRange, rangeIncluded);
		}

		#endregion
	}
}
