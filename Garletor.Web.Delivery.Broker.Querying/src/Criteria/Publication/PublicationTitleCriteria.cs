/*
 * Criteria on a publication title; the operator is EQUAL unless one is given, and LIKE passes the
 * base's filter because the override below returns true.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Publication
{
    public class PublicationTitleCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "PublicationTitleCriteria";

        internal PublicationTitleCriteria()
        {
        }

        public PublicationTitleCriteria(string publicationTitle) : base(CRITERIA_NAME)
        {
            PublicationTitle = publicationTitle;
        }

        /// <summary>
        /// The base constructor filters op through GetApplicableOperator, which calls the
        /// overridden IsLikeOperatorApplicable before PublicationTitle is set.
        /// </summary>
        public PublicationTitleCriteria(string publicationTitle, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            PublicationTitle = publicationTitle;
        }

        public string PublicationTitle
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // An operator value absent from the FieldOperatorExtensions table makes
            // GetOperatorAsString throw here.
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", publicationTitle: " + PublicationTitle;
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
