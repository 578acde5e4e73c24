/*
 * Criteria on a publication's multimedia path, using EQUAL when no operator is given and accepting
 * LIKE unchanged because IsLikeOperatorApplicable is overridden to return true.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Publication
{
    public class PublicationMultimediaPathCriteria : Criteria
    {
        private static readonly string CRITERIA_NAME = "PublicationMultimediaPathCriteria";

        internal PublicationMultimediaPathCriteria()
        {
        }

        /// <summary>
        /// The one-argument form goes through Criteria(string), which fixes the operator at EQUAL.
        /// </summary>
        public PublicationMultimediaPathCriteria(string multimediaPath) : base(CRITERIA_NAME)
        {
            MultimediaPath = multimediaPath;
        }

        /// <summary>
        /// Operator filtering runs in the base constructor, before MultimediaPath is assigned, so
        /// the filter cannot depend on the path value.
        /// </summary>
        public PublicationMultimediaPathCriteria(string multimediaPath, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            MultimediaPath = multimediaPath;
        }

        public string MultimediaPath
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", multimediaPath: " + MultimediaPath;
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
