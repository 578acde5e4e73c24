/*
 * Criteria that compares a publication key under a field operator; since IsLikeOperatorApplicable
 * returns true, a LIKE operator is kept rather than turned into EQUAL.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Publication
{
    public class PublicationKeyCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "PublicationKeyCriteria";

        /// <summary>
        /// Leaves CriteriaName, Operator and CriteriaChildren unset, so CriteriaChildren is null.
        /// </summary>
        internal PublicationKeyCriteria()
        {
        }

        public PublicationKeyCriteria(string publicationKey) : base(CRITERIA_NAME)
        {
            PublicationKey = publicationKey;
        }

        /// <summary>
        /// The base constructor reads the overridden IsLikeOperatorApplicable before this body
        /// runs; that works because the override returns a constant.
        /// </summary>
        public PublicationKeyCriteria(string publicationKey, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            PublicationKey = publicationKey;
        }

        public string PublicationKey
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", publicationKey: " + PublicationKey;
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
