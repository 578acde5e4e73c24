/*
 * Matches keywords of one taxonomy by their key, with publication and taxonomy ids taken from a
 * taxonomy TCM URI or given as ints. Each form comes with and without an operator; without one
 * EQUAL applies, and LIKE is kept because IsLikeOperatorApplicable returns true.
 */
using System;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    public class TaxonomyKeywordKeyCriteria : AbstractTaxonomyKeywordCriteria
    {
        public static readonly string CRITERIA_NAME = "TaxonomyKeywordKeyCriteria";

        internal TaxonomyKeywordKeyCriteria()
        {
        }

        /**
         * This CTOR uses the Taxonomy TCMURI instead of PublicationId and TaxonomyId. This TCMURI is only required for its 
         * PublicationId and TaxonomyId.
         */

        public TaxonomyKeywordKeyCriteria(string taxonomyURI, string keywordKey, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            // Assigned before parsing, so a bad URI does not lose the key.
            KeywordKey = keywordKey;
            TcmUri tcmUri;
            try
            {
                tcmUri = new TcmUri(taxonomyURI);
            }
            catch
            {
                // A parse exception yields -1 for both PublicationId and TaxonomyId rather than
                // propagating.
                tcmUri = new TcmUri(-1, -1, -1, -1);
            }
            PublicationId = tcmUri.PublicationId;
            TaxonomyId = tcmUri.ItemId;
        }

        /// <summary>
        /// Same parsing and -1 fallback as above; the op has already been filtered by the base
        /// constructor when this body runs.
        /// </summary>
        public TaxonomyKeywordKeyCriteria(string taxonomyURI, string keywordKey, Boolean includeKeywordBranches, FieldOperator op) : base(CRITERIA_NAME, includeKeywordBranches, op)
        {
            KeywordKey = keywordKey;
            TcmUri tcmUri;
            try
            {
                tcmUri = new TcmUri(taxonomyURI);
            }
            catch
            {
                tcmUri = new TcmUri(-1, -1, -1, -1);
            }
            PublicationId = tcmUri.PublicationId;
            TaxonomyId = tcmUri.ItemId;
        }

        public TaxonomyKeywordKeyCriteria(int publicationId, int taxonomyId, string keywordKey, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            KeywordKey = keywordKey;
        }

        public TaxonomyKeywordKeyCriteria(int publicationId, int taxonomyId, string keywordKey, Boolean includeKeywordBranches, FieldOperator op) : base(CRITERIA_NAME, includeKeywordBranches, op)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            KeywordKey = keywordKey;
        }

        protected override string Signature
        {
            get
            {
                // No separator follows the name, e.g. publication 3, key "k1", taxonomy 12 gives
                // "TaxonomyKeywordKeyCriteria3:k1:12".
                return base.Signature + PublicationId + 
                       ":" + KeywordKey + ":" + TaxonomyId;
            }
        }

        public string KeywordKey
        {
            get;
            protected set;
        }

        public int PublicationId
        {
            get;
            protected set;
        }

        public int TaxonomyId
        {
            get;
            protected set;
        }

        /**
         * override: support like operator
         * return true = applicable to criteria
         */
        protected override Boolean IsLikeOperatorApplicable
        {
            // Called from the base constructor before the key and ids are set, so it returns a
            // constant rather than reading them.
            get
            {
                return true;
            }
        }

        public override string ToString()
        {
            // KeywordKey does not appear in this text, although Signature includes it.
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() +
                ", publicationId: " + PublicationId + ", taxonomyId: " + TaxonomyId + ", includeKeywordBranches: " + IncludeKeywordBranches.ToString();
        }
    }
}
