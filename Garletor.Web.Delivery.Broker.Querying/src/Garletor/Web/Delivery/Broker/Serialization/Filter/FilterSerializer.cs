/*
 * Serializes result filters to JSON. Any IBrokerResultFilter object stays unwrapped, and every
 * other object is wrapped as {CLASSNAME, INSTANCE} with its short type name, the shape the base
 * class unwraps when reading.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Broker.Querying.Filter;

namespace Garletor.Web.Delivery.Broker.Serialization.Filter
{
    internal class FilterSerializer : BrokerJsonSerializer<IBrokerResultFilter>
    {
        public FilterSerializer()
        {
            Settings.SerializeObject = (jo, o) =>
            {
                if (o is IBrokerResultFilter)
                    return jo;
                JsonObject jsonObject = new JsonObject
                {
                    {Utils.CLASS_NAME_PROPERTY, Utils.GetJavaCanonicalTypename(o)},
                    {Utils.INSTANCE_PROPERTY, jo}
                };
                return jsonObject;
            };
        }
    }
}
