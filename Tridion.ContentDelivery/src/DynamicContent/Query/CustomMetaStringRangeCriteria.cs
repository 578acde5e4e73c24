/*
 * Builds a library string-range criteria over custom metadata, forwarding the bounds, an optional
 * field name and an optional rangeInclude flag unchanged.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class CustomMetaStringRangeCriteria : Criteria
	{
		public CustomMetaStringRangeCriteria(string beginRange, string endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaStringRangeCriteria(beginRange, endRange);
		}

		public CustomMetaStringRangeCriteria(string beginRange, string endRange, bool rangeInclude)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaStringRangeCriteria(beginRange, endRange, rangeInclude);
		}

		/// <summary>
		/// All three parameters are strings, so here the first is the field name, while the
		/// two-string overload has no field at all. Swapped or misplaced arguments compile without
		/// any warning.
		/// </summary>
		public CustomMetaStringRangeCriteria(string fieldName, string beginRange, string endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaStringRangeCriteria(fieldName, beginRange, endRange);
		}

		public CustomMetaStringRangeCriteria(string fieldName, string beginRange, string endRange, bool rangeInclude)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaStringRangeCriteria(fieldName, beginRange, endRange, rangeInclude);
		}
	}
}
