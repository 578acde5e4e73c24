/*
 * Criteria on a publication's multimedia URL; the operator defaults to EQUAL and LIKE survives the
 * base's filtering because the override below returns true.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Publication
{
    public class PublicationMultimediaURLCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "PublicationMultimediaURLCriteria";

        /// <summary>
        /// Internal form that sets nothing, leaving CriteriaName and CriteriaChildren null.
        /// </summary>
        internal PublicationMultimediaURLCriteria()
        {
        }

        public PublicationMultimediaURLCriteria(string multimediaUrl) : base(CRITERIA_NAME)
        {
            MultimediaUrl = multimediaUrl;
        }

        public PublicationMultimediaURLCriteria(string multimediaUrl, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            MultimediaUrl = multimediaUrl;
        }

        public string MultimediaUrl
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // With LIKE this yields "Criteria: PublicationMultimediaURLCriteria, operator:  LIKE ,
            // multimediaUrl: x", the extra spaces coming from the padded LIKE text.
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", multimediaUrl: " + MultimediaUrl;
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
