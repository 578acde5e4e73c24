/*
 * Matches items by taxonomy, parsing a TCM URI string and exposing only its ItemId; the operator
 * stays EQUAL because no operator constructor or LIKE override exists.
 */
using System;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    public class TaxonomyCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "TaxonomyCriteria";

        internal TaxonomyCriteria()
        {
        }

        public TaxonomyCriteria(string taxonomyURI) : base(CRITERIA_NAME)
        {
            try
            {
                TaxonomyURI = new TcmUri(taxonomyURI);
            }
            catch
            {
                // Any exception while parsing leaves a URI built from zeros, so TaxonomyId reads 0
                // instead of the constructor throwing.
                TaxonomyURI = new TcmUri(0, 0, 0, 0);
            }
        }

        /**
         * Only the taxonomyId is used from the TCM URI.
         */

        public int TaxonomyId
        {
            get
            {
                return TaxonomyURI.ItemId;
            }
        }

        public TcmUri TaxonomyURI
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return base.ToString() + ", taxonomyURI: " + (string)TaxonomyURI;
        }

        protected override String Signature
        {
            get
            {
                // For example, ItemId 42 gives "TaxonomyCriteria:42".
                return base.Signature + ":" + TaxonomyId;
            }
        }
    }
}
