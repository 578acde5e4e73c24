using System;
using System.Collections.Generic;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Operators;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria
{
    /// <summary>
    /// Base class for every criteria node, covering both leaf criteria and AND/OR operators. The
    /// internal parameterless constructor leaves CriteriaChildren null, so calling AddCriteria on
    /// an instance built that way throws a NullReferenceException.
    /// </summary>
    public abstract class Criteria : IBrokerCriteria
    {
        internal Criteria()
        {
        }

        protected Criteria(string criteriaName, bool isOperator)
        {
            CriteriaName = criteriaName;
            // Each instance gets its own child list. Children are kept in the order they are
            // added, and duplicates are not filtered out.
            CriteriaChildren = new List<IBrokerCriteria>();
            IsOperator = isOperator;
            // Every criteria defaults to EQUAL unless the operator constructor overrides it.
            Operator = FieldOperator.EQUAL;
        }

        protected Criteria(string criteriaName) : this(criteriaName, false)
        {
        }

        /**
         * This constructor should be used for criteria that support different kind of operators for a certain field
         * e.g. A certain set of criteria also requires different options like GREATER THEN, LESS THEN, NOT EQUAL
         */

        public Criteria(string criteriaName, FieldOperator newOperator) : this(criteriaName, false)
        {
            // GetApplicableOperator runs after the chained constructor has finished, so it reads
            // the IsLikeOperatorApplicable override of the derived class. When that override
            // returns false, a requested LIKE is silently turned into EQUAL.
            Operator = GetApplicableOperator(newOperator);
        }

        public String CriteriaName
        {
            get;
            protected set;
        }

        public Boolean IsOperator
        {
            get;
            protected set;
        }

        /**
         * return the possible operator that relates to this criteria
         */

        public FieldOperator Operator
        {
            get;
            protected set;
        }

        public List<IBrokerCriteria> CriteriaChildren
        {
            get;
            protected set;
        }

        /**
         * Only used internally and should not be used by the developer!
        */

        public CriteriaOperator ParentOperator
        {
            // Only CriteriaOperator.AddCriteria sets this, which links a child back to its AND/OR
            // parent.
            get;
            internal set;
        }

        public override string ToString()
        {
            return "Criteria: " + CriteriaName;
        }

        protected virtual string Signature
        {
            get
            {
                // Derived classes append their identifying values to this name. Two criteria with
                // equal signatures describe the same condition.
                return CriteriaName;
            }
        }

        /**
         * Some criteria may not be able to support the LIKE operator, if that is the case
         * a EQUAL operator is assigned to the criteria
         */

        private FieldOperator GetApplicableOperator(FieldOperator operatorCandidate)
        {
            // Every other operator is passed through untouched. Only LIKE depends on the subclass
            // supporting it.
            if (FieldOperator.LIKE == operatorCandidate && !IsLikeOperatorApplicable)
            {
                return FieldOperator.EQUAL;
            }
            return operatorCandidate;
        }

        /**
         * default LIKE operator not applicable, override if applicable
         * return false
         */
        protected virtual bool IsLikeOperatorApplicable
        {
            get
            {
                return false;
            }
        }

        /**
         * Only the following operators will accept multiple criteria:
         * AND, OR
         */
        public virtual void AddCriteria(IBrokerCriteria childCriteria)
        {
            // This base version accepts a child on any criteria. Only CriteriaOperator also sets
            // the child's ParentOperator.
            CriteriaChildren.Add(childCriteria);
        }

        public virtual void AddCriteria(IEnumerable<IBrokerCriteria> childCriteria)
        {
            CriteriaChildren.AddRange(childCriteria);
        }
    }
}
