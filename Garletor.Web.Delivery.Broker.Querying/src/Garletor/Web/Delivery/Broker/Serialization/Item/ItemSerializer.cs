/*
 * Reads and writes items as JSON; when writing, IItem objects stay plain and other objects get the
 * CLASSNAME/INSTANCE wrapper.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Broker.Serialization.Item
{
    /// <summary>
    /// Item Serializer
    /// </summary>
    internal class ItemSerializer : BrokerJsonSerializer<IItem>
    {

        public ItemSerializer()
        {
            Settings.SerializeObject = (jo, o) =>
            {
                if (o is IItem)
                    return jo;
                JsonObject jsonObject = new JsonObject
                {
                    {Utils.CLASS_NAME_PROPERTY, Utils.GetJavaCanonicalTypename(o)},
                    {Utils.INSTANCE_PROPERTY, jo}
                };
                return jsonObject;
            };
            // When reading, the JSON name type fills ItemType. The ICategory Keywords property is
            // excluded while KeywordList takes the name Keywords, so the two properties don't both
            // claim that name.
            Settings.RemapPropertyName("ItemType", "type", JsonSettings.SerializiationType.Deserialize);
            Settings.ExcludeProperty(typeof(ICategory), "Keywords", JsonSettings.SerializiationType.Deserialize);
            Settings.RemapPropertyName("KeywordList", "Keywords", JsonSettings.SerializiationType.Deserialize);
        }
    }
}
