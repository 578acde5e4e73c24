namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Criteria that checks if the item schema title has a certain value
    /// </summary>
    public class SchemaTitleCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "SchemaTitleCriteria";

        internal SchemaTitleCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the item schema title is equal to the specified schemaTitle
        /// </summary>
        /// <param name="schemaTitle">Item schema title as string</param>
        public SchemaTitleCriteria(string schemaTitle) : base(CRITERIA_NAME)
        {
            SchemaTitle = schemaTitle;
        }

        /// <summary>
        /// Criteria that checks if the item schema title is equal,
        /// depending on the specified operator to the specified schemaTitle.
        /// </summary>
        /// <param name="schemaTitle">Item schema title, displayed in the GUI</param>
        /// <param name="op">Comparison operator</param>
        public SchemaTitleCriteria(string schemaTitle, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            SchemaTitle = schemaTitle;
        }

        /// <summary>
        /// Item schema title
        /// </summary>
        public string SchemaTitle { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", schemaTitle: " + SchemaTitle;
        }

        /// <summary>
        /// Allows LIKE on schema titles.
        /// </summary>
        protected override bool IsLikeOperatorApplicable
        {
            get { return true; }
        }
    }
}
