/*
 * Matches items tagged with one keyword of a taxonomy, held as publication, taxonomy and keyword
 * ids taken either from two TCM URI strings or passed in directly. IncludeKeywordBranches comes
 * from the base, and the operator is EQUAL because no constructor accepts one.
 */
using System;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    public class TaxonomyKeywordCriteria : AbstractTaxonomyKeywordCriteria
    {
        public static String CRITERIA_NAME = "TaxonomyKeywordCriteria";

        internal TaxonomyKeywordCriteria()
        {
        }

        public TaxonomyKeywordCriteria(string taxonomyURI, string keywordURI, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            TcmUri taxonomyTcmUri;
            TcmUri keywordTcmUri;
            // Both URIs are parsed in one try block: if either throws, both fall back to -1 URIs,
            // so a valid taxonomy URI paired with an invalid keyword URI still yields -1 for all
            // three ids.
            try
            {
                taxonomyTcmUri = new TcmUri(taxonomyURI);
                keywordTcmUri = new TcmUri(keywordURI);
            }
            catch
            {
                taxonomyTcmUri = new TcmUri(-1, -1, -1, -1);
                keywordTcmUri = new TcmUri(-1, -1, -1, -1);
            }
            TaxonomyId = taxonomyTcmUri.ItemId;
            TaxonomyKeywordId = keywordTcmUri.ItemId;
            // The publication id is read from the taxonomy URI; the keyword URI's publication part
            // is not used.
            PublicationId = taxonomyTcmUri.PublicationId;
        }

        public TaxonomyKeywordCriteria(int publicationId, int taxonomyId, int keywordId, Boolean includeKeywordBranches) : base(CRITERIA_NAME, includeKeywordBranches)
        {
            PublicationId = publicationId;
            TaxonomyId = taxonomyId;
            TaxonomyKeywordId = keywordId;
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

        public int TaxonomyKeywordId
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return base.ToString() + ", publicationId: " + PublicationId + ", taxonomyId: " + TaxonomyId + ", taxonomyKeywordId: " + TaxonomyKeywordId + ", includeKeywordBranches: " + IncludeKeywordBranches.ToString();
        }

        protected override String Signature
        {
            get
            {
                // Nothing separates the name from the first id, and the keyword id comes before
                // the taxonomy id, e.g. publication 3, keyword 7, taxonomy 12 gives
                // "TaxonomyKeywordCriteria3:7:12".
                return base.Signature + PublicationId + ":" + TaxonomyKeywordId + ":" + TaxonomyId;
            }
        }
    }
}
