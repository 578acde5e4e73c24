/*
 * Turns a criteria tree into JSON for the content service. The root criteria is written as a plain
 * object, and every other object the hook sees, except a TcmUri, is wrapped as {CLASSNAME: short
 * .NET type name, INSTANCE: its JSON}. The base class's deserialize hook reads the same shape back
 * by looking up the type from CLASSNAME.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Broker.Querying;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Model;

namespace Garletor.Web.Delivery.Broker.Serialization.Criteria
{
    internal class CriteriaSerializer : BrokerJsonSerializer<IBrokerCriteria>
    {
        private IBrokerCriteria _criteria;

        public CriteriaSerializer()
        {
            // ParentOperator is skipped when writing, so a criterion's link to its enclosing
            // operator does not appear in the output.
            Settings.ExcludeProperty(typeof(IBrokerCriteria), "ParentOperator", JsonSettings.SerializiationType.Serialize);
            Settings.ExcludeProperty(typeof(Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyCriteria), "TaxonomyId", JsonSettings.SerializiationType.Serialize);
            Settings.ExcludeProperty(typeof(TcmUri), "IsNullUri", JsonSettings.SerializiationType.Serialize);
            Settings.ExcludeProperty(typeof(TcmUri), "PublicationId", JsonSettings.SerializiationType.Serialize);
            // This applies only when reading: the PublicationId property is matched to the JSON
            // name pubId.
            Settings.RemapPropertyName("PublicationId", "pubId", JsonSettings.SerializiationType.Deserialize);
            Settings.SerializeEnumValueAsString(typeof(FieldOperator));
            Settings.SerializeEnumValueAsString(typeof(MetadataType));
            // Dates are written with TimeUtils.DATE_FORMAT and are not converted to UTC.
            Settings.UseUTC = false;
            Settings.SerializedDateFormat = TimeUtils.DATE_FORMAT;
            Settings.SerializeObject = (jo, o) =>
            {
                // This is a reference comparison against the root stored by Serialize, so the root
                // stays unwrapped. For example, with an AndCriteria holding two children, the top
                // level holds the And's own fields and each child becomes {"CLASSNAME": its type
                // name, "INSTANCE": {...}}.
                if (o == _criteria)
                    return jo;
                // can't call SET on TCMURI type because it causes deserialization error (extra " prepended and postpended)
                if (o is TcmUri)
                    return jo;
                JsonObject jsonObject = new JsonObject
                {
                    {Utils.CLASS_NAME_PROPERTY, Utils.GetJavaCanonicalTypename(o)},
                    {Utils.INSTANCE_PROPERTY, jo}
                };
                return jsonObject;
            };
        }

        public override string Serialize(IBrokerCriteria criteria)
        {
            // The root is kept in instance state for the hook above, so one instance should
            // serialize one tree at a time; Utils creates a fresh serializer for each call.
            _criteria = criteria;
            return base.Serialize(criteria);
        }
    }
}
