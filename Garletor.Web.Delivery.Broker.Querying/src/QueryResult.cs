/*
 * Collects query result rows and gives views over them: the row URIs as strings, or the first
 * object of a requested type from each row.
 */
using System.Collections.Generic;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Querying
{
    /// <summary>
    /// Broker Query Result
    /// </summary>
    public class QueryResult : IBrokerQueryResult
    {
        public QueryResult()
        {
            ResultRows = new List<IBrokerQueryResultRow>();
        }

        /// <summary>
        /// ResultIDs
        /// </summary>
        public List<string> ResultIds
        {
            get
            {
                // Each row's ItemURI goes through TcmUri's explicit string conversion, and a new
                // list is built on every read.
                return ResultRows.ConvertAll(x => (string) x.ItemURI);
            }
        }

        /// <summary>
        /// ResultRows
        /// </summary>
        public List<IBrokerQueryResultRow> ResultRows { get; protected set; }

        /// <summary>
        /// Get results
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="desiredType"></param>
        /// <returns></returns>
        public List<T> GetResults<T>(T desiredType)
        {
            // The desiredType argument only fixes T; its value is never read. Rows with no object
            // of type T are skipped by the null check below, but for a value-type T that check
            // always passes and default(T) is added.
            List<T> results = new List<T>();
            foreach (IBrokerQueryResultRow resultRow in ResultRows)
            {
                T result = resultRow.GetItem<T>();
                if (result != null)
                {
                    results.Add(result);
                }
            }
            return results;
        }

        /// <summary>
        /// Add a result row
        /// </summary>
        /// <param name="resultRow"></param>
        public void AddResultRow(IBrokerQueryResultRow resultRow)
        {
            ResultRows.Add(resultRow);
        }
    }
}
