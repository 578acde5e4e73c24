/*
 * Matches structure groups by directory, reusing the taxonomy-keyword base so that the
 * include-children flag is carried in IncludeKeywordBranches. Without an operator it compares with
 * EQUAL; a given LIKE is kept because IsLikeOperatorApplicable returns true.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups
{
    public class StructureGroupDirectoryCriteria : Taxonomy.AbstractTaxonomyKeywordCriteria
    {
        public static readonly string CRITERIA_NAME = "StructureGroupDirectoryCriteria";

        internal StructureGroupDirectoryCriteria()
        {
        }

        /// <summary>
        /// Operator is EQUAL and IncludeKeywordBranches is false.
        /// </summary>
        public StructureGroupDirectoryCriteria(string directory) : base(CRITERIA_NAME, false)
        {
            StructureGroupDirectory = directory;
        }

        /// <summary>
        /// The op passes through GetApplicableOperator, which keeps LIKE here;
        /// IncludeKeywordBranches stays false.
        /// </summary>
        public StructureGroupDirectoryCriteria(string directory, FieldOperator op) : base(CRITERIA_NAME, false, op)
        {
            StructureGroupDirectory = directory;
        }

        /**
        * The op should be FieldOperator.LIKE if includeChildStructureGroup == true
        * otherwise it will yield no results
        */

        public StructureGroupDirectoryCriteria(string directory, FieldOperator op, Boolean includeChildStructureGroups) : base(CRITERIA_NAME, includeChildStructureGroups, op)
        {
            // The flag is stored as IncludeKeywordBranches; nothing here checks that op is LIKE
            // when the flag is true.
            StructureGroupDirectory = directory;
        }

        public string StructureGroupDirectory
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // The prefix comes from Criteria.ToString, so no operator is shown, e.g. "Criteria:
            // StructureGroupDirectoryCriteria, directory: /a".
            return base.ToString() + ", directory: " + StructureGroupDirectory;
        }

        /**
         * override: support like operator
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
