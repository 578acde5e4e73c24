namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Checks if the published item has been categorized with the specified category and keywords
    /// </summary>
    public class CategorizationCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "CategorizationCriteria";

        internal CategorizationCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the published item has been categorized with the specified category and multiple keywords
        /// </summary>
        /// <param name="publicationId">Id of the publication that the criteria will be searching in </param>
        /// <param name="category">Name of the category that will be matched against the published item</param>
        /// <param name="keywords">Keywords which will be matched against the published item</param>
        public CategorizationCriteria(int publicationId, String category, string[] keywords) : base(CRITERIA_NAME)
        {
            PublicationId = publicationId;
            Category = category;
            Keywords = new List<string>(keywords);
        }

        /// <summary>
        /// Criteria that checks if the published item has been categorized with the specified category and single keyword
        /// </summary>
        /// <param name="publicationId">Id of the publication that the criteria will be searching in </param>
        /// <param name="category">Name of the category that will be matched against the published item</param>
        /// <param name="keyword">Keyword which will be matched against the published item</param>
        public CategorizationCriteria(int publicationId, String category, string keyword) : this(publicationId, category, new string[]{keyword})
        {
        }

        /// <summary>
        /// Keywords are joined into the signature, so criteria with the same publication and
        /// category but different keywords get different signatures.
        /// </summary>
        protected override string Signature
        {
            get
            {
                // There is no separator between base.Signature and PublicationId.
                return base.Signature + PublicationId + ":" + Category + ":" + (Keywords != null ? string.Join(",", Keywords) : null);
            }
        }

        /// <summary>
        /// Id of the publication that the criteria will be searching in
        /// </summary>
        public int PublicationId { get; protected set; }

        /// <summary>
        /// Keywords that will be used matching information stored as taxonomies in the specified publication
        /// </summary>
        public List<string> Keywords { get; protected set; }

        /// <summary>
        /// Taxonomy title where the keywords reside
        /// </summary>
        public string Category { get; protected set; }

        /// <summary>
        /// string.Join writes a null keyword as an empty entry.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ", publicationId: " + PublicationId + ", category: " + Category + ", keywords: "
                   + (Keywords != null ? string.Join(", ", Keywords) : null);
        }
    }
}
