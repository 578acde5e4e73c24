namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Checks if the page URL is equal, greater then, less then, 
    /// etc. depending on the optionaly set operator, then the specified page URL.
    /// </summary>
    public class PageURLCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "PageURLCriteria";

        internal PageURLCriteria()
        {
        }

        /// <summary>
        /// Checks if the page URL is equal to the specified value.
        /// </summary>
        /// <param name="url">The full URL of the page for which content need to be shown</param>
        public PageURLCriteria(string url) : base(CRITERIA_NAME)
        {
            Url = url;
        }

        /// <summary>
        /// Checks if the page URL is equal, greater then, less then, 
        /// etc. depending on the operator, then the specified value.
        /// </summary>
        /// <param name="url">The full URL of the page for which content need to be shown</param>
        /// <param name="op">Comparison operator</param>
        public PageURLCriteria(string url, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            Url = url;
        }

        /// <summary>
        /// The full URL of the page for which content need to be shown
        /// </summary>
        public string Url { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", pageURL: " + Url;
        }

        /// <summary>
        /// Allows LIKE on URLs.
        /// </summary>
        protected override bool IsLikeOperatorApplicable
        {
            get { return true; }
        }
    }
}
