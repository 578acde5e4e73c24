/*
 * Serializes a sort specification to JSON for the content service. The sorting object itself is
 * written plain, and each other object, such as a sort parameter, is wrapped as {CLASSNAME,
 * INSTANCE} with its short .NET type name. Unlike the criteria serializer, no date or property
 * exclusion settings are applied.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Broker.Querying;
using Garletor.Web.Delivery.Broker.Querying.Sorting;

namespace Garletor.Web.Delivery.Broker.Serialization.Sorting
{
    /// <summary>
    /// Broker sorting serializer
    /// </summary>
    internal class SortingSerializer : BrokerJsonSerializer<IBrokerSorting>
    {
        public SortingSerializer()
        {
            // Sort column, sort direction and metadata type enum values are written as strings
            // rather than as numbers.
            Settings.SerializeEnumValueAsString(typeof(BrokerSortColumn));
            Settings.SerializeEnumValueAsString(typeof(BrokerSortDirection));
            Settings.SerializeEnumValueAsString(typeof(MetadataType));

            Settings.SerializeObject = (jo,o) =>
                                           {
                                               if(o is IBrokerSorting)
                                                   return jo;
                                               JsonObject jsonObject=new JsonObject
                                                                         {
                                                                             {Utils.CLASS_NAME_PROPERTY,Utils.GetJavaCanonicalTypename(o)},
                                                                             {Utils.INSTANCE_PROPERTY,jo}
                                                                         };
                                               return jsonObject;
                                           };
        }
    }
}
