using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Operators
{
    /// <summary>
    /// Wraps a single inner criteria for IN or NOT IN. The wrapped criteria is stored here, not in
    /// CriteriaChildren, and no ParentOperator is set on it.
    /// </summary>
    public abstract class AbstractInCriteria : CriteriaOperator
    {
        public AbstractInCriteria(IBrokerCriteria criteria, string statement) : base(statement)
        {
            this.Criteria = criteria;
            // Starts with no parameters and an empty query string. Nothing shown here fills them
            // in.
            QueryParameters = new Dictionary<string,object>();
            QueryString = string.Empty;
        }

        public IBrokerCriteria Criteria
        {
            get;
            protected set;
        }

        /**
         * Query string with parameterized values for normal FROM - WHERE queries
         */
        public string QueryString
        {
            get;
            protected set;
        }

        /**
         * Query key-value parameters for parameterized queries. The query string may contain 
         * a number of parameters, this is a dictionary containing the possible values to substitute 
         * the named keypairs in the query string with. This is for parameterized queries (protection against attaks)
         */
        public Dictionary<string, object> QueryParameters
        {
            get;
            protected set;
        }
    }
}
