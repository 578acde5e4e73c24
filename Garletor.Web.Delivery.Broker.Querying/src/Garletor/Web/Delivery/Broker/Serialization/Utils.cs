using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Garletor.Web.Delivery.Broker.Querying.Sorting;
using Garletor.Web.Delivery.Broker.Serialization.Criteria;
using Garletor.Web.Delivery.Broker.Serialization.Filter;
using Garletor.Web.Delivery.Broker.Serialization.Sorting;

namespace Garletor.Web.Delivery.Broker.Serialization
{
    /// <summary>
    /// Utils class
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Serialize a broker criteria
        /// </summary>
        /// <param name="brokerCriteria"></param>
        /// <returns></returns>
        public static string Serialize(IBrokerCriteria brokerCriteria)
        {
            // A new serializer is built on every call because CriteriaSerializer remembers the
            // root criteria between calls.
            return new CriteriaSerializer().Serialize(brokerCriteria);
        }

        /// <summary>
        /// Serialize a sorting
        /// </summary>
        /// <param name="sorting"></param>
        /// <returns></returns>
        public static string Serialize(IBrokerSorting sorting)
        {
            return new SortingSerializer().Serialize(sorting);
        }

        /// <summary>
        /// Serialize a filter
        /// </summary>
        /// <param name="resultFilter"></param>
        /// <returns></returns>
        public static string Serialize(IBrokerResultFilter resultFilter)
        {
            return new FilterSerializer().Serialize(resultFilter);
        }

        /// <summary>
        /// Serialize a list of strings
        /// </summary>
        /// <param name="strings"></param>
        /// <returns></returns>
        public static string Serialize(List<string> strings)
        {
            // Written as a plain JSON array with no type wrapping.
            return Json.Serialize(strings);
        }

        /// <summary>
        /// Gets a new Deserializer
        /// </summary>
        /// <returns></returns>
        public static Deserializer Deserializer()
        {
            return new Garletor.Web.Delivery.Broker.Serialization.Deserializer();
        }

        /// <summary>
        /// Get dotnet typename
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetJavaCanonicalTypename(object obj)
        {
            // Returns the short .NET type name without the namespace, for example "AndCriteria".
            return obj.GetType().Name;
        }

        /// <summary>
        /// Marker keys of a type-wrapped JSON value; the case-conversion rule in
        /// BrokerJsonSerializer is turned off for them.
        /// </summary>
        public const string INSTANCE_PROPERTY = "INSTANCE";

        public const string CLASS_NAME_PROPERTY = "CLASSNAME";

    }
}
