namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization
{
    /// <summary>
    /// Checks if the published item has been categorized with the specified category name.
    /// </summary>
    public class CategoryCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "CategoryCriteria";

        internal CategoryCriteria()
        {
        }

        /// <summary>
        /// Checks if the published item has been categorized with the specified category name. By default
        /// The operator used is the equality operator
        /// </summary>
        /// <param name="categoryName">Category name</param>
        public CategoryCriteria(string categoryName) : base(CRITERIA_NAME)
        {
            CategoryName = categoryName;
        }

        /// <summary>
        ///  Checks if the published item has the specified category name and the set operator.
        /// </summary>
        /// <param name="categoryName">Category name</param>
        /// <param name="op">Comparison operator</param>
        public CategoryCriteria(string categoryName, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            CategoryName = categoryName;
        }

        /// <summary>
        /// Name of the taxonomy
        /// </summary>
        public string CategoryName { get; protected set; }

        /// <summary>
        /// Allows LIKE on category names.
        /// </summary>
        protected override bool IsLikeOperatorApplicable
        {
            get
            {
                return true;
            }
        }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", categoryName: " + CategoryName;
        }

        /// <summary>
        /// The category name is appended after a colon, so criteria with the same category get the
        /// same signature.
        /// </summary>
        protected override string Signature
        {
            get { return base.Signature + ":" + CategoryName; }     
        }
    }
}
