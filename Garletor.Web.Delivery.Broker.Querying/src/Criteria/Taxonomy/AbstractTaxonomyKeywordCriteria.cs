using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    /// <summary>
    /// Base for criteria that can match either a single node or a node together with its
    /// descendants. Structure group criteria reuse it as well.
    /// </summary>
    public abstract class AbstractTaxonomyKeywordCriteria : Criteria
    {
        internal AbstractTaxonomyKeywordCriteria()
        {
        }

        protected AbstractTaxonomyKeywordCriteria(string criteriaName, Boolean includeKeywordBranches) : base(criteriaName)
        {
            // When this is true the match also covers child keywords. For example, selecting
            // "Mobile" also returns items assigned to its child keywords.
            IncludeKeywordBranches = includeKeywordBranches;
        }

        protected AbstractTaxonomyKeywordCriteria(string criteriaName, Boolean includeKeywordBranches, FieldOperator op) : base(criteriaName, op)
        {
            IncludeKeywordBranches = includeKeywordBranches;
        }

        /**
         * Supply whether the TaxonomyKeyword criteria should result in keywords from the same branch as the
         * provided keyword onwards. Example:
         * 
         * If a taxonomy/keyword criteria is provided for Keyword "Mobile" within taxonomy "Continet",
         * and includeKeywordBranches = true, the result for products would be products related to "Mobile" keyword
         * as well as products assigned to its child keywords such as "Nokia", "Sony Ericsson"
         * Setting includeKeyowrdBranches=false would narrow the result to only return products assigned to keyword "Mobile"
         */
        public Boolean IncludeKeywordBranches
        {
            get;
            protected set;
        }
    }
}
