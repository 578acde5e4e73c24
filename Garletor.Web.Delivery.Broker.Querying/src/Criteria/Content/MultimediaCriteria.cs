namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Criteria that checks if the item schema content is multimedia or not
    /// and it is either equal to the specified value
    /// </summary>
    public class MultimediaCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "MultimediaCriteria";

        internal MultimediaCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the item schema content is the specified schema content type
        /// and it is either equal to the specified value
        /// </summary>
        /// <param name="isMultimedia">Indicates if the returning item should be multimedia type of content or not</param>
        public MultimediaCriteria(bool isMultimedia) : base(CRITERIA_NAME)
        {
            IsMultimedia = isMultimedia;
        }

        /// <summary>
        /// Indicates if the returning item should be multimedia type of content or not
        /// </summary>
        public bool IsMultimedia { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", isMultimedia: " + IsMultimedia;
        }
    }
}
