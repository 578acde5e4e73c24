/*
 * Collects sort parameters added one at a time and exposes them as a list.
 */
namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    using System.Collections.Generic;

    public interface IBrokerSorting
    {
        void AddSortParameter(IBrokerSortParameter sortParameter);

        List<IBrokerSortParameter> SortParameters { get; }
    }
}
