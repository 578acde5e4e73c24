namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata
{
    /// <summary>
    /// Checks if the string value of the metadata is in the specified string range
    /// </summary>
    public class CustomMetaStringRangeCriteria : MetadataRangeCriteria
    {
        /// <summary>
        /// This field is static but not readonly, unlike the names in the other criteria, so it can
        /// be reassigned at run time.
        /// </summary>
        private static string CRITERIA_NAME = "CustomMetaStringRangeCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly; the range values stay null.
        /// </summary>
        internal CustomMetaStringRangeCriteria()
        {
        }

        /// <summary>
        /// Checks if the string value of the metadata is in the specified string range.
        /// If the <code>rangeIncluded</code> parameter is not specified it will imply
        /// that the range values are included.
        /// </summary>
        /// <param name="beginRange">Beginning value of the range to be checked</param>
        /// <param name="endRange">Ending value of the range to be checked</param>
        public CustomMetaStringRangeCriteria(string beginRange, string endRange) : this(null, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Checks if the string value of the metadata is in the specified string range.
        /// </summary>
        /// <param name="beginRange">Beginning value of the range to be checked</param>
        /// <param name="endRange">Ending value of the range to be checked</param>
        /// <param name="rangeIncluded">Determines if the range values are included or not</param>
        public CustomMetaStringRangeCriteria(string beginRange, string endRange, bool rangeIncluded) : this(null, beginRange, endRange, rangeIncluded)
        {
        }

        /// <summary>
        /// Checks if the string value of the metadata is in the specified string range.
        /// If the <code>rangeIncluded</code> parameter is not specified it will imply
        /// that the range values are included.
        /// </summary>
        /// <param name="metaFieldName">Name of the meta key</param>
        /// <param name="beginRange">Beginning value of the range to be checked</param>
        /// <param name="endRange">Ending value of the range to be checked</param>
        public CustomMetaStringRangeCriteria(string metaFieldName, string beginRange, string endRange) : this(metaFieldName, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Checks if the string value of the metadata is in the specified string range.
        /// </summary>
        /// <param name="metaFieldName">Name of the meta key</param>
        /// <param name="beginRange">Beginning value of the range to be checked</param>
        /// <param name="endRange">Ending value of the range to be checked</param>
        /// <param name="rangeIncluded">Determines if the range values are included or not</param>
        public CustomMetaStringRangeCriteria(string metaFieldName, string beginRange, string endRange, bool rangeIncluded) : base(CRITERIA_NAME, MetadataType.STRING, metaFieldName, rangeIncluded)
        {
            // Both bounds are stored exactly as passed; no ordering between begin and end is
            // enforced, and null is accepted.
            BeginRange = beginRange;
            EndRange = endRange;
        }
    }
}
