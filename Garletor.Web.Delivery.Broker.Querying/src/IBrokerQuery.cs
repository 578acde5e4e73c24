namespace Garletor.Web.Delivery.Broker.Querying
{
    using Criteria;
    using Filter;
    using Model;
    using Model.Meta;
    using Sorting;

    /// <summary>
    /// A query holds one criteria tree, an optional result filter, and sort parameters that are
    /// added one at a time.
    /// </summary>
    public interface IBrokerQuery
    {
        /// <summary>
        /// Search criteria.
        /// </summary>
        IBrokerCriteria Criteria { get; set; }

        /// <summary>
        /// Results filter.
        /// </summary>
        IBrokerResultFilter ResultFilter { set; }

        /// <summary>
        /// Specifies order by parameter.
        /// </summary>
        /// <param name="sortParameter">The sort parameter which will be used in 
        /// the order by part for the query. </param>
        void AddSorting(IBrokerSortParameter sortParameter);

        /// <summary>
        /// Execute the query and returns a string array of the results.
        /// </summary>
        /// <returns>Query results.</returns>
        string[] ExecuteQuery();

        /// <summary>
        /// Executes the Broker Query and returns a new instance of 
        /// the IItem interface which is initialized from the IbrokerQuery.ExecuteQuery results.
        /// </summary>
        /// <returns>Query results</returns>
        IItem[] ExecuteEntityQuery();
    }
}
