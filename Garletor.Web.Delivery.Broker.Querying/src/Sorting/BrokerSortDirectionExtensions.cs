/*
 * Converts a sort direction to its short text, ASCENDING to ASC and DESCENDING to DESC; any other
 * value throws KeyNotFoundException from the dictionary lookup.
 */
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    public static class BrokerSortDirectionExtensions
    {
        private static readonly IDictionary<BrokerSortDirection, string> dict =
            new Dictionary<BrokerSortDirection, string>
                {
                    {BrokerSortDirection.ASCENDING, "ASC"},
                    {BrokerSortDirection.DESCENDING, "DESC"}
                };

        public static string GetAsString(this BrokerSortDirection op)
        {
            return dict[op];
        }
    }
}
