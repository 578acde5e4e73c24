/*
 * Matches keywords of one taxonomy by their description text, with the publication and taxonomy
 * ids taken from a taxonomy TCM URI or passed in. Four constructors cover URI or ids, each with or
 * without an operator; without one EQUAL is used, and LIKE is kept because
 * IsLikeOperatorApplicable returns true.
 */
using System;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    public class TaxonomyKeywordDescriptionCriteria : AbstractTaxonomyKeywordCriteria
    {
        public static readonly String CRITERIA_NAME = "TaxonomyKeywordDescriptionCriteria";

        internal TaxonomyKeywordDescriptionCriteria()
        {
        }

        /**
         * This CTOR uses the Taxonomy TCMURI instead of PublicationId and TaxonomyId. This TCMURI is only required for its 
         * PublicationId and TaxonomyId.
         */

        public TaxonomyKeywordDescriptionCriteria(string taxonomyURI, string keywordDescription, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            // The description is stored before parsing, so it is kept even when the URI fails.
            KeywordDescription = keywordDescription;
            TcmUri tcmUri;
            try
            {
                tcmUri = new TcmUri(taxonomyURI);
            }
            catch
            {
                // Any parse exception gives a URI of -1 parts, so PublicationId and TaxonomyId
                // both become -1 instead of the constructor throwing.
                tcmUri = new TcmUri(-1, -1, -1, -1);
            }
            PublicationId = tcmUri.PublicationId;
            TaxonomyId = tcmUri.ItemId;
        }

        /**
         * This CTOR uses the Taxonomy TCMURI instead of PublicationId and TaxonomyId. This TCMURI is only required for its 
         * PublicationId and TaxonomyId.
         */

        public TaxonomyKeywordDescriptionCriteria(string taxonomyURI, string keywordDescription, Boolean includeKeywordBranches, FieldOperator op) : base(CRITERIA_NAME, includeKeywordBranches, op)
        {
            KeywordDescription = keywordDescription;
            TcmUri tcmUri;
            try
            {
                tcmUri = new TcmUri(taxonomyURI);
            }
            catch
            {
                // Same -1 fallback as the constructor without an operator.
                tcmUri = new TcmUri(-1, -1, -1, -1);
            }
            PublicationId = tcmUri.PublicationId;
            TaxonomyId = tcmUri.ItemId;
        }

        public TaxonomyKeywordDescriptionCriteria(int publicationId, int taxonomyId, string keywordDescription, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            KeywordDescription = keywordDescription;
        }

        /// <summary>
        /// The op is filtered by GetApplicableOperator in the base constructor before these ids are
        /// assigned.
        /// </summary>
        public TaxonomyKeywordDescriptionCriteria(int publicationId, int taxonomyId, string keywordDescription, Boolean includeKeywordBranches, FieldOperator op) : base(CRITERIA_NAME, includeKeywordBranches, op)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            KeywordDescription = keywordDescription;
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
         * Value to search for in Keyword Description. If the Operator is EQUAL this value has to be an exact match
         */
        public String KeywordDescription
        {
            get;
            protected set;
        }

        protected override string Signature
        {
            get
            {
                // Nothing separates the name from the publication id, e.g. publication 3,
                // description "red", taxonomy 12 gives
                // "TaxonomyKeywordDescriptionCriteria3:red:12".
                return base.Signature + PublicationId + 
                       ":" + KeywordDescription + ":" + TaxonomyId;
            }
        }

        /**
         * override to support LIKE operator
         * returns true
         */
        protected override Boolean IsLikeOperatorApplicable
        {
            // This is read from the base constructor before this object's own properties are
            // assigned, so it must not depend on them.
            get
            {
                return true;
            }
        }

        public override string ToString()
        {
            // KeywordDescription is left out of this text, although Signature includes it.
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() +
                ", publicationId: " + PublicationId + ", taxonomyId: " + TaxonomyId + ", includeKeywordBranches: " + IncludeKeywordBranches.ToString();
        }
    }
}
