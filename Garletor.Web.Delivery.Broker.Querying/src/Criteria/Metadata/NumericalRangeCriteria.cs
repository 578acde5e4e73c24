namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata
{
    /// <summary>
    /// Checks if a numerical meta value in between the specified numerical range
    /// </summary>
    public class NumericalRangeCriteria : MetadataRangeCriteria
    {
        /// <summary>
        /// Name passed to the base Criteria for numerical ranges.
        /// </summary>
        private static readonly string CRITERIA_NAME = "NumericalRangeCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly; the bounds stay null.
        /// </summary>
        internal NumericalRangeCriteria()
        {
        }

        /// <summary>
        /// Checks if a numerical meta value in between the specified numerical range.
        /// If the rangeIncluded parameter is not specified it will imply that the
        /// beginning and the ending range values are included in the result set.
        /// </summary>
        /// <param name="beginRange">Range beginning value</param>
        /// <param name="endRange">Range ending value</param>
        public NumericalRangeCriteria(float beginRange, float endRange) : this(null, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Checks if a numerical meta value in between the specified numerical range.
        /// </summary>
        /// <param name="beginRange">Range beginning value</param>
        /// <param name="endRange">Range ending value</param>
        /// <param name="rangeIncluded">Determines if the beginning and the ending range values are included in the result set or not.</param>
        public NumericalRangeCriteria(float beginRange, float endRange, bool rangeIncluded) : this(null, beginRange, endRange, rangeIncluded)
        {
        }

        /// <summary>
        /// Checks if a numerical meta value in between the specified numerical range.
        /// If the rangeIncluded parameter is not specified it will imply that the
        /// beginning and the ending range values are included in the result set.
        /// </summary>
        /// <param name="metaFieldName">Meta field name that will be compared against the specified range</param>
        /// <param name="beginRange">Range beginning value</param>
        /// <param name="endRange">Range ending value</param>
        public NumericalRangeCriteria(string metaFieldName, float beginRange, float endRange) : this(metaFieldName, beginRange, endRange, true)
        {
        }

        /// <summary>
        /// Checks if a numerical meta value in between the specified numerical range.
        /// </summary>
        /// <param name="metaFieldName">Meta field name that will be compared against the specified range</param>
        /// <param name="beginRange">Range beginning value</param>
        /// <param name="endRange">Range ending value</param>
        /// <param name="rangeIncluded">Determines if the beginning and the ending range values are included in the result set or not.</param>
        public NumericalRangeCriteria(string metaFieldName, float beginRange, float endRange, bool rangeIncluded) : base(CRITERIA_NAME, MetadataType.FLOAT, metaFieldName, rangeIncluded)
        {
            // The floats are boxed into the object range properties, and begin is not checked to
            // be at most end.
            BeginRange = beginRange;
            EndRange = endRange;
        }
    }
}
