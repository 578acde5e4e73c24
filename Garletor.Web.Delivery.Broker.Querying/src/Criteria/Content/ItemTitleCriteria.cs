namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Criteria that checks if the item title has a certain value
    /// </summary>
    public class ItemTitleCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemTitleCriteria";

        internal ItemTitleCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the item publication title is equal to the specified itemTitle.
        /// </summary>
        /// <param name="itemTitle">Item title as string</param>
        public ItemTitleCriteria(string itemTitle) : base(CRITERIA_NAME)
        {
            ItemTitle = itemTitle;
        }

        /// <summary>
        /// Criteria that checks if the item publication title is equal,
        /// depending on the specified operator to the specified itemTitle.
        /// </summary>
        /// <param name="itemTitle">Item publication title, displayed in the GUI</param>
        /// <param name="op">Comparison operator</param>
        public ItemTitleCriteria(string itemTitle, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            ItemTitle = itemTitle;
        }

        /// <summary>
        /// Item publication title
        /// </summary>
        public string ItemTitle { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", itemTitle: " + ItemTitle;
        }

        /// <summary>
        /// Allows LIKE on titles.
        /// </summary>
        protected override bool IsLikeOperatorApplicable
        {
            get { return true; }
        }
    }
}
