/*
 * Criteria on a publication path; without an operator it compares with EQUAL, and a given LIKE is
 * kept because IsLikeOperatorApplicable returns true.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Publication
{
    public class PublicationPathCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "PublicationPathCriteria";

        internal PublicationPathCriteria()
        {
        }

        /// <summary>
        /// Goes through Criteria(string), so Operator is EQUAL and CriteriaChildren is an empty
        /// list.
        /// </summary>
        public PublicationPathCriteria(string publicationPath) : base(CRITERIA_NAME)
        {
            PublicationPath = publicationPath;
        }

        public PublicationPathCriteria(string publicationPath, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            PublicationPath = publicationPath;
        }

        public string PublicationPath
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // With EQUAL this yields "Criteria: PublicationPathCriteria, operator: =,
            // publicationPath: /x".
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", publicationPath: " + PublicationPath;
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
