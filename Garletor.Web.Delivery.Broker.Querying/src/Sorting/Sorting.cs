using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    /// <summary>
    /// Class Sorting
    /// </summary>
    public class Sorting : IBrokerSorting
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Sorting()
        {
            SortParameters = new List<IBrokerSortParameter>();
        }

        /// <summary>
        /// Adds a sort parameter
        /// </summary>
        /// <param name="sortParameter"></param>
        public void AddSortParameter(IBrokerSortParameter sortParameter)
        {
            // Order of addition is the sort priority; duplicates and nulls are kept.
            SortParameters.Add(sortParameter);
        }

        /// <summary>
        /// Gets the sort parameter List
        /// </summary>
        public List<IBrokerSortParameter> SortParameters { get; protected set; }
    }
}
