namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Checks if the published item has been categorized with the specified category
    /// and the specified keywords.
    /// </summary>
    public class KeywordCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "KeywordCriteria";

        internal KeywordCriteria()
        {
        }

        /// <summary>
        /// Checks if the published item has been categorized with the specified category
        /// and the specified keywords. By default The operator used is the equality operator
        /// </summary>
        /// <param name="categoryName">Category name</param>
        /// <param name="keywords">Keywords</param>
        public KeywordCriteria(string categoryName, string[] keywords) : base(CRITERIA_NAME)
        {
            CategoryName = categoryName;
            // The array is copied into a list; a null array throws ArgumentNullException.
            Keywords = new List<string>(keywords);
        }

        /// <summary>
        /// Checks if the published item has the specified category and the keywords and the set operator.
        /// </summary>
        /// <param name="categoryName">Category name</param>
        /// <param name="keywords">Keywords</param>
        /// <param name="op">Comparison operator</param>
        public KeywordCriteria(string categoryName, string[] keywords, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            CategoryName = categoryName;
            Keywords = new List<string>(keywords);
        }

        /// <summary>
        /// Checks if the published item has been categorized with the specified category
        /// and the specified keyword. By default The operator used is the equality operator
        /// </summary>
        /// <param name="categoryName">Category name</param>
        /// <param name="keyword">Keyword</param>
        public KeywordCriteria(string categoryName, string keyword) : base(CRITERIA_NAME)
        {
            CategoryName = categoryName;
            // A single keyword becomes a one-element list, so a null keyword is kept as a null
            // entry.
            Keywords = new List<string>(new string[] { keyword });
        }

        /// <summary>
        /// Checks if the published item has the specified category and the keywords and the set operator.
        /// </summary>
        /// <param name="categoryName">Category name</param>
        /// <param name="keyword">Keyword</param>
        /// <param name="op">Comparison operator</param>
        public KeywordCriteria(string categoryName, string keyword, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            CategoryName = categoryName;
            Keywords = new List<string>(new string[] { keyword });
        }

        /// <summary>
        /// Name of the taxonomy
        /// </summary>
        public string CategoryName { get; protected set; }

        /// <summary>
        /// Taxonomy keyword values
        /// </summary>
        public List<string> Keywords { get; protected set; }

        /// <summary>
        /// Allows LIKE on keywords.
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
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", categoryName: " + CategoryName + ", keywords: "
                   + (Keywords != null ? string.Join(", ", Keywords) : null);
        }

        /// <summary>
        /// The keyword values are joined into the signature, so different keyword values give
        /// different signatures.
        /// </summary>
        protected override string Signature
        {
            get { return base.Signature + ":" + CategoryName + ":" + (Keywords != null ? string.Join(",", Keywords) : null); }   
        }
    }
}
