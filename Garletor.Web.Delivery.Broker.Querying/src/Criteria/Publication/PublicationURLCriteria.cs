/*
 * Criteria on a publication URL, comparing with EQUAL by default and keeping LIKE because
 * IsLikeOperatorApplicable is overridden to return true.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Publication
{
    public class PublicationURLCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "PublicationURLCriteria";

        internal PublicationURLCriteria()
        {
        }

        public PublicationURLCriteria(string publicationURL) : base(CRITERIA_NAME)
        {
            PublicationURL = publicationURL;
        }

        /// <summary>
        /// LIKE stays LIKE here; in classes without the override the same call would turn it into
        /// EQUAL.
        /// </summary>
        public PublicationURLCriteria(string publicationURL, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            PublicationURL = publicationURL;
        }

        public string PublicationURL
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // With NOT_EQUAL this yields "Criteria: PublicationURLCriteria, operator: <>,
            // publicationURL: x".
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", publicationURL: " + PublicationURL;
        }

        /**
         * override: criteria supports LIKE operator
         * return: true
         */
        protected override Boolean IsLikeOperatorApplicable
        {
            get
            {
                return true;
            }
        }
    }
}
