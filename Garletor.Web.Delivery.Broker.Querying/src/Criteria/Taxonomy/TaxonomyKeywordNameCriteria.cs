/*
 * Matches keywords of one taxonomy by their name, with publication and taxonomy ids read from a
 * taxonomy TCM URI or passed in as ints. With no operator EQUAL is used, and LIKE is kept because
 * IsLikeOperatorApplicable returns true.
 */
using Garletor.Web.Delivery.Model;
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    public class TaxonomyKeywordNameCriteria : AbstractTaxonomyKeywordCriteria
    {
        public static readonly string CRITERIA_NAME = "TaxonomyKeywordNameCriteria";

        internal TaxonomyKeywordNameCriteria()
        {
        }

        /**
         * This CTOR uses the Taxonomy TCMURI instead of PublicationId and TaxonomyId. This TCMURI is only required for its 
         * PublicationId and TaxonomyId.
         */

        public TaxonomyKeywordNameCriteria(string taxonomyURI, string keywordName, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            // The name is set first, so it is kept whether or not the URI parses.
            KeywordName = keywordName;
            TcmUri tcmUri;
            try
            {
                tcmUri = new TcmUri(taxonomyURI);
            }
            catch
            {
                // Any exception from parsing falls back to -1 parts, leaving PublicationId and
                // TaxonomyId at -1 instead of throwing.
                tcmUri = new TcmUri(-1, -1, -1, -1);
            }
            PublicationId = tcmUri.PublicationId;
            TaxonomyId = tcmUri.ItemId;
        }

        /// <summary>
        /// Same parsing as the constructor above; the base constructor has already passed op
        /// through GetApplicableOperator.
        /// </summary>
        public TaxonomyKeywordNameCriteria(string taxonomyURI, string keywordName, Boolean includeKeywordBranches, FieldOperator op) : base(CRITERIA_NAME, includeKeywordBranches, op)
        {
            KeywordName = keywordName;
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

        /// <summary>
        /// Ints are stored as given, with no range check, so 0 or negative ids are accepted.
        /// </summary>
        public TaxonomyKeywordNameCriteria(int publicationId, int taxonomyId, string keywordName, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            KeywordName = keywordName;
        }

        public TaxonomyKeywordNameCriteria(int publicationId, int taxonomyId, string keywordName, Boolean includeKeywordBranches, FieldOperator op) : base(CRITERIA_NAME, includeKeywordBranches, op)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            KeywordName = keywordName;
        }

        public string KeywordName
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
         * override: use for LIKE statement
         * return: true
         */
        protected override Boolean IsLikeOperatorApplicable
        {
            // Read during the base constructor before KeywordName and the ids exist, so it returns
            // a constant.
            get
            {
                return true;
            }
        }

        protected override string Signature
        {
            get
            {
                // Nothing separates the name from the publication id, e.g. publication 3, name
                // "News", taxonomy 12 gives "TaxonomyKeywordNameCriteria3:News:12".
                return base.Signature + PublicationId + 
                       ":" + KeywordName + ":" + TaxonomyId;
            }
        }

        public override string ToString()
        {
            // KeywordName is not included in this text, although Signature includes it.
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() +
                ", publicationId: " + PublicationId + ", taxonomyId: " + TaxonomyId + ", includeKeywordBranches: " + IncludeKeywordBranches.ToString();
        }
    }
}
