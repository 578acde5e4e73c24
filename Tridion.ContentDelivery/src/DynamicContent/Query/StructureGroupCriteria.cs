/*
 * Wrapper criteria that restrict a broker query by structure group: by URI, by directory or by
 * title. Each constructor builds the matching broker criteria and stores it in WrappedCriteria,
 * which Query casts to the broker criteria type. A FieldOperator is passed as its FieldOp value,
 * and includeChildStructureGroups is passed unchanged. Overloads without these arguments leave
 * those choices to the broker constructors.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups;
using Tridion.ContentDelivery.DynamicContent.Query;


namespace Tridion.ContentDelivery.DynamicContent.Query
{
    public class StructureGroupCriteria : Criteria
    {
        public StructureGroupCriteria(string structureGroupUri)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupCriteria(
                    structureGroupUri);
        }

        public StructureGroupCriteria(string structureGroupUri, bool includeChildStructureGroups)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupCriteria(structureGroupUri,
                    includeChildStructureGroups);
        }
    }


    public class StructureGroupDirectoryCriteria : Criteria
    {
        public StructureGroupDirectoryCriteria(string directory)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupDirectoryCriteria(directory);
        }

        /// <summary>
        /// A null op throws NullReferenceException when FieldOp is read, before the broker criteria
        /// is built.
        /// </summary>
        public StructureGroupDirectoryCriteria(string directory, FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupDirectoryCriteria(directory,
                    op.FieldOp);
        }

        /// <summary>
        /// For directory and title matching, only the operator overloads accept
        /// includeChildStructureGroups, so setting the flag means choosing an operator too.
        /// </summary>
        public StructureGroupDirectoryCriteria(string directory, FieldOperator op,
            bool includeChildStructureGroups)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupDirectoryCriteria(directory,
                    op.FieldOp, includeChildStructureGroups);
        }
    }


    public class StructureGroupTitleCriteria : Criteria
    {
        public StructureGroupTitleCriteria(string title)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupTitleCriteria(title);
        }

        /// <summary>
        /// As with the directory criteria, op must not be null.
        /// </summary>
        public StructureGroupTitleCriteria(string title, FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupTitleCriteria(title,
                    op.FieldOp);
        }

        public StructureGroupTitleCriteria(string title, FieldOperator op, bool includeChildStructureGroups)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Structuregroups.StructureGroupTitleCriteria(title,
                    op.FieldOp, includeChildStructureGroups);
        }
    }
}
