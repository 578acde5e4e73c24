using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata
{
    using System;

    /// <summary>
    /// Criteria that is checking that the specified date is included within the specified custom metadata range
    /// </summary>
    public class CustomMetaDateRangeCriteria : MetadataRangeCriteria
    {
        /// <summary>
        /// Name passed to the base criteria; the date, string and numerical range criteria each
        /// pass their own name, so changing it changes what the base reports for this criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "CustomMetaDateRangeCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly; it leaves BeginRange and EndRange
        /// null and the range settings at their defaults.
        /// </summary>
        internal CustomMetaDateRangeCriteria()
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="metaFieldName">The name of the metadata field that will be compared against the specified range</param>
        /// <param name="beginRange">The begining date of the date range</param>
        /// <param name="endRange">The ending date of the date range</param>
        /// <param name="rangeIncluded">Determines if the the range values are included or excluded from the results</param>
        public CustomMetaDateRangeCriteria(string metaFieldName, DateTime beginRange, DateTime endRange, bool rangeIncluded) : base(CRITERIA_NAME, MetadataType.DATE, metaFieldName, rangeIncluded)
        {
            // The DateTime values are boxed into the object-typed range properties, so consumers
            // have to cast them back to DateTime.
            BeginRange = beginRange;
            EndRange = endRange;
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="metaFieldName">The name of the metadata field that will be compared against the specified range</param>
        /// <param name="beginRange">The begining date of the date range</param>
        /// <param name="endRange">The ending date of the date range</param>
        /// <param name="rangeIncluded">Determines if the the range values are included or excluded from the results</param>
        public CustomMetaDateRangeCriteria(string metaFieldName, string beginRange, string endRange, bool rangeIncluded) : this(metaFieldName, TimeUtils.DATE_FORMAT, beginRange, endRange, rangeIncluded)
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="metaFieldName">The name of the metadata field that will be compared against the specified range</param>
        /// <param name="dateFormat">Date format of input date strings</param>
        /// <param name="beginRange">The begining date of the date range</param>
        /// <param name="endRange">The ending date of the date range</param>
        /// <param name="rangeIncluded">Determines if the the range values are included or excluded from the results</param>
        public CustomMetaDateRangeCriteria(string metaFieldName, string dateFormat, string beginRange, string endRange, bool rangeIncluded) : base(CRITERIA_NAME, MetadataType.DATE, metaFieldName, rangeIncluded)
        {
            // Each bound is parsed separately; a null or empty bound is left open.
            try
            {
                // If the begin string is null or empty, BeginRange stays null, so the criteria is
                // built with an open begin bound; any other parse error reaches the caller.
                BeginRange = TimeUtils.ParseDate(beginRange, dateFormat);
            }
            catch
            {
                if (!string.IsNullOrEmpty(beginRange))
                    throw;
            }

            // Same rule for the end bound: a null or empty string leaves EndRange null, and any
            // other parse error reaches the caller.
            try
            {
                EndRange = TimeUtils.ParseDate(endRange, dateFormat);
            }
            catch
            {
                if (!string.IsNullOrEmpty(endRange))
                    throw;
            }
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor which includes the range values by default
        /// </summary>
        /// <param name="metaFieldName">The name of the metadata field that will be compared against the specified range</param>
        /// <param name="beginRange">The begining date of the date range</param>
        /// <param name="endRange">The ending date of the date range</param>
        public CustomMetaDateRangeCriteria(string metaFieldName, DateTime beginRange, DateTime endRange) : this(metaFieldName, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="beginRange">The begining date of the date range</param>
        /// <param name="endRange">The ending date of the date range</param>
        /// <param name="rangeIncluded">Determines if the the range values are included or excluded from the results</param>
        public CustomMetaDateRangeCriteria(DateTime beginRange, DateTime endRange, bool rangeIncluded) : this(null, beginRange, endRange, rangeIncluded)
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="beginRange">The begining date in string format of the date range</param>
        /// <param name="endRange">The ending date in string format of the date range</param>
        /// <param name="rangeIncluded">Determines if the the range values are included or excluded from the results</param>
        public CustomMetaDateRangeCriteria(string beginRange, string endRange, bool rangeIncluded) : this(null, beginRange, endRange, rangeIncluded)
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="beginRange">The begining date of the date range</param>
        /// <param name="endRange">The ending date of the date range</param>
        public CustomMetaDateRangeCriteria(DateTime beginRange, DateTime endRange) : this(null, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="beginRange">The begining date in string format of the date range</param>
        /// <param name="endRange">The ending date in string format of the date range</param>
        public CustomMetaDateRangeCriteria(string beginRange, string endRange) : this(null, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Custom Metadata Date Range Criteria constructor
        /// </summary>
        /// <param name="dateFormat">Date format of input date strings</param>
        /// <param name="beginRange">The begining date in string format of the date range</param>
        /// <param name="endRange">The ending date in string format of the date range</param>
        public CustomMetaDateRangeCriteria(string dateFormat, string beginRange, string endRange) : this(null, dateFormat, beginRange, endRange, true)
        {
        }
    }
}
