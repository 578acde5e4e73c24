namespace Garletor.Web.Delivery.Broker.Querying
{
    using System.Collections.Generic;

    using Garletor.Web.Delivery.Model;

    /// <summary>
    /// IBrokerQueryResult executes a query and returns the Ids of the published items that match the query.
    /// If a query has multiple result fields it can be used to retrieve any values of those fields of each published item.
    /// </summary>
    public interface IBrokerQueryResult
    {
        /// <summary>
        /// List of query result ids.
        /// WARNING: This property is only valid if IBrokerQuery.ResultFilter is set to null;
        /// </summary>
        List<string> ResultIds { get; }

        /// <summary>
        /// List of query result rows.
        /// WARNING: This property is only valid if IBrokerQuery.ResultFilter is missing or if a ISelectedItemSet 
        /// result filter is used.
        /// </summary>
        List<IBrokerQueryResultRow> ResultRows { get; }
        
        /// <summary>
        /// Gets the results of the given type.
        /// </summary>
        /// <param name="desiredType">Result type.</param>
        /// <returns>List of results.</returns>
        List<T> GetResults<T>(T desiredType);
        
        /// <summary>
        /// Implementors add a result row.
        /// </summary>
        /// <param name="resultRow">Query result row.</param>
        void AddResultRow(IBrokerQueryResultRow resultRow);
    }
}
