namespace Garletor.Web.Delivery.Broker.Querying.Criteria
{
    using System.Collections.Generic;

    /// <summary>
    /// An IbrokerCriteria can either be a Criteria instance or a Criteria group.
    /// If the IBrokerCriteria instance is a Criteria group then we have a boolean operator which describes how the child criteria should be logically combined 
    /// and the group instance is also a substitute for the root IBrokerCriteria.
    /// Criteria groups can for example contain two child Criteria where one Criteria describes a schema that should be included 
    /// in the result set and the second criteria describes a schema that should be excluded from the result set.
    /// 
    /// Queries only can have one criteria group else the IBrokerCriteria interface can be used to create child criteria for
    /// a specific criteria group/operator.
    /// </summary>
    public interface IBrokerCriteria
    {
        /// <summary>
        /// Bool specifying the operation AND|OR or NOT between the criteria
        /// AND - All criteria should be met
        /// OR - Any of the criteria should be met 
        /// NOT - Used for not equal operations
        /// </summary>
        bool IsOperator { get; }

        /// <summary>
        /// Adds IBrokerCriteria to the current criteria group. This method can only be called if the IsOperator flag is set to true. 
        /// </summary>
        /// <param name="childCriteria">IBrokerCriteria which will be added to the criteria group</param>
        void AddCriteria(IBrokerCriteria childCriteria);
        
        /// <summary>
        /// Adds a collection of IBrokerCriteria to the current criteria group.
        /// </summary>
        /// <param name="childCriteria">List of IBrokerCriteria which will be added to the criteria group</param>
        void AddCriteria(IEnumerable<IBrokerCriteria> childCriteria);

        /// <summary>
        /// Name/Type of the IBrokerCriteria
        /// </summary>
        string CriteriaName { get; }
    }
}
