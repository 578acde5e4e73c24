using System;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups
{
    /// <summary>
    /// Matches by structure group URI. It inherits the branch flag to control whether child groups
    /// are included.
    /// </summary>
    public class StructureGroupCriteria : Taxonomy.AbstractTaxonomyKeywordCriteria
    {
        public static String CRITERIA_NAME = "StructureGroupCriteria";

        internal StructureGroupCriteria()
        {
        }

        /**
            * CTOR used to support previous CIL implementation. As the Structure Group is not hierarchial
            * in CIL the previous CTOR defaulted to use EQUAL instead of LIKE
            * (all structure groups have to be completely specified)
            */

        public StructureGroupCriteria(string structureGroupURI) : base(CRITERIA_NAME, false)
        {
            // This overload always excludes child groups, and the operator stays at EQUAL.
            StructureGroupURI = structureGroupURI;
        }

        /**
         * Supports Structure Group hierachy. When includeChildStructureGroups is true, the result
         * would include the provided Structure Group and any child Structure Groups.
         */

        public StructureGroupCriteria(string structureGroupURI, Boolean includeChildStructureGroups) : base(CRITERIA_NAME, includeChildStructureGroups)
        {
            // The URI is stored as a string with no parsing or validation.
            StructureGroupURI = structureGroupURI;
        }

        /**
         * URI to Structure Group
         */

        public string StructureGroupURI
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            return base.ToString() + ", structureGroupURI: " + StructureGroupURI;
        }
    }
}
