/*
 * Builds a library date-range criteria over custom metadata. Each constructor forwards its
 * arguments unchanged to the matching library constructor and stores the result as
 * WrappedCriteria. The overloads differ only in what they supply: DateTime or string bounds, an
 * optional date format string given with string bounds, an optional field name and an optional
 * rangeIncluded flag.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class CustomMetaDateRangeCriteria : Criteria
	{
		#region Constructor(s)
		public CustomMetaDateRangeCriteria(DateTime beginRange, DateTime endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(beginRange, endRange);
		}

		/// <summary>
		/// The bounds stay strings here, and this class does no parsing of them, so any reading or
		/// checking of the text happens in the library constructor.
		/// </summary>
		public CustomMetaDateRangeCriteria(string beginRange, string endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(beginRange, endRange);
		}

		/// <summary>
		/// With three strings the first is taken as the date format, not as a field name. To name a
		/// field with string bounds, a rangeIncluded flag must also be passed so that the
		/// four-argument overload is chosen.
		/// </summary>
		public CustomMetaDateRangeCriteria(string dateformat, string beginRange, string endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(dateformat, beginRange, endRange);
		}

		/// <summary>
		/// rangeIncluded is forwarded as given. The overloads without it pass no flag, and the
		/// library constructor decides.
		/// </summary>
		public CustomMetaDateRangeCriteria(DateTime beginRange, DateTime endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(beginRange, endRange, rangeIncluded);
		}

		public CustomMetaDateRangeCriteria(string beginRange, string endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(beginRange, endRange, rangeIncluded);
		}

		public CustomMetaDateRangeCriteria(string fieldName, DateTime beginRange, DateTime endRange)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(fieldName, beginRange, endRange);
		}
		
		public CustomMetaDateRangeCriteria(string fieldName, DateTime beginRange, DateTime endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(fieldName, beginRange, endRange, rangeIncluded);
		}

		public CustomMetaDateRangeCriteria(string fieldName, string beginRange, string endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(fieldName, beginRange, endRange, rangeIncluded);
		}

		/// <summary>
		/// This overload takes four strings in the order fieldName, dateformat, beginRange,
		/// endRange, so swapped arguments still compile.
		/// </summary>
		public CustomMetaDateRangeCriteria(string fieldName, string dateformat, string beginRange, string endRange, bool rangeIncluded)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaDateRangeCriteria(fieldName, dateformat, beginRange, endRange, rangeIncluded);
		}
		#endregion
	}
}
