/*
 * Filters taxonomies on one boolean flag, compared with EQUAL because no operator can be supplied.
 */
namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy
{
    public class TaxonomyUsedForIdentificationCriteria : Criteria
    {
        public static readonly string CRITERIA_NAME = "TaxonomyUsedForIdentificationCriteria";

        internal TaxonomyUsedForIdentificationCriteria()
        {
        }

        public TaxonomyUsedForIdentificationCriteria(bool usedForIdentification) : base(CRITERIA_NAME)
        {
            UsedForIdentification = usedForIdentification;
        }

        public bool UsedForIdentification
        {
            get;
            protected set;
        }

        protected override string Signature
        {
            get
            {
                // bool.ToString yields "True" or "False", e.g.
                // "TaxonomyUsedForIdentificationCriteria:True".
                return base.Signature + ":" + UsedForIdentification.ToString();
            }
        }

        public override string ToString()
        {
            // Unlike the other criteria, no comma precedes the flag in this text.
            return base.ToString() + " usedForIdentification: " + UsedForIdentification.ToString();
        }
    }
}
