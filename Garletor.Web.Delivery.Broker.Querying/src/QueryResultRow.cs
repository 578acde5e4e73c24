using System.Collections.Generic;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Querying
{
    /// <summary>
    /// Represents a query result row
    /// Contains an Item
    /// </summary>
    public class QueryResultRow : IBrokerQueryResultRow
    {

        public QueryResultRow()
        {
            // Starts with an all-default URI instead of null, so ItemURI is never null until it is
            // set.
            ItemURI=new TcmUri(default(int),default(int),default(int),default(int));
            ResultItems = new List<object>();
        }

        /// <summary>
        /// Item URI
        /// </summary>
        public TcmUri ItemURI { get; set; }

        /// <summary>
        /// Add result
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="resultItem"></param>
        public void AddItem<T>(T resultItem)
        {
            ResultItems.Add(resultItem);
        }

        /// <summary>
        /// Gets search result of given type if available
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetItem<T>()
        {
            // Returns the first match in insertion order, so a later item of the same type cannot
            // be reached.
            foreach (object resultItem in ResultItems)
            {
                if (resultItem is T)
                {
                    return (T)resultItem;
                }
            }
            // With no match this is null for reference types and zero or default for value types.
            return default(T);
        }


        public List<object> ResultItems { get; protected set; }
    }
}
