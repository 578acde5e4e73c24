using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups
{
    /// <summary>
    /// Matches by structure group title. It supports LIKE.
    /// </summary>
    public class StructureGroupTitleCriteria : Taxonomy.AbstractTaxonomyKeywordCriteria
    {
        public static readonly String CRITERIA_NAME = "StructureGroupTitleCriteria";

        internal StructureGroupTitleCriteria()
        {
        }

        /**
         * CTOR used to support previous CIL implementation. As the Structure Group is not hierarchial
         * in CIL the previous CTOR defaulted to use EQUAL instead of LIKE. This CTOR will use EQUAL as default operator
         * to maintain that implementation (all structure groups have to be complete specified and to avoid table scan)
         */

        public StructureGroupTitleCriteria(string title) : base(CRITERIA_NAME, false)
        {
            // Keeps EQUAL as the default so the title has to match completely.
            StructureGroupTitle = title;
        }

        /**
         * Supports Structure Group hierachy. Instead of using a Structure Group path as a criteria 
         * for an exact matcht, this CTOR allows the LIKE operator to be used. The path matched in the result
         * would then be the provided path and any child paths.
         */

        public StructureGroupTitleCriteria(string title, FieldOperator op) : base(CRITERIA_NAME, false, op)
        {
            // Passing LIKE here keeps LIKE, while child groups remain excluded.
            StructureGroupTitle = title;
        }

        public StructureGroupTitleCriteria(string title, FieldOperator op, Boolean includeChildStructureGroups) : base(CRITERIA_NAME, includeChildStructureGroups, op)
        {
            // Both the branch flag and the operator come from the caller without being checked
            // against each other.
            StructureGroupTitle = title;
        }

        public string StructureGroupTitle
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return base.ToString() + ", groupTitle: " + StructureGroupTitle;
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
