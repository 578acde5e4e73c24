namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Criteria that checks if the publication id is equal,
    /// greater than, less than etc. depending on the optionaly set operator,
    /// than the specified publication id
    /// </summary>
    public class PublicationCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "PublicationCriteria";

        internal PublicationCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the publicationId is equal to the specified publication id.
        /// </summary>
        /// <param name="publicationId">Publication id of the expected item</param>
        public PublicationCriteria(int publicationId) : base(CRITERIA_NAME)
        {
            PublicationId = publicationId;
        }

        /// <summary>
        /// Publication id of the expected item
        /// </summary>
        public int PublicationId { get; protected set; }


        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", publicationId: "
                   + PublicationId;
        }
    }
}
