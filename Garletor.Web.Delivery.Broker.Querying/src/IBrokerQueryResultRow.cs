namespace Garletor.Web.Delivery.Broker.Querying
{
    using System.Collections.Generic;

    using Garletor.Web.Delivery.Model;

    /// <summary>
    /// One row of a query result: the item URI plus any number of extra values, each stored and
    /// read back by its type.
    /// </summary>
    public interface IBrokerQueryResultRow
    {
        /// <summary>
        /// URI for the broker query result item. 
        /// </summary>
        TcmUri ItemURI { get; set; }

        /// <summary>
        /// Adds a result item.
        /// A result item is a specific query result.
        /// </summary>
        /// <param name="resultItem">Result item.</param>
        void AddItem<T>(T resultItem);

        /// <summary>
        /// Retrieves a result item of the specified type.
        /// </summary>
        /// <returns>Result.</returns>
        T GetItem<T>();

        /// <summary>
        /// Returns a list of result items.
        /// </summary>
        List<object> ResultItems { get; }
    }
}
