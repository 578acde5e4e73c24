using System.Collections.Generic;
using Garletor.Web.Context.Api.Resolution;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Context.OData.Client.Serialization
{
    /// <summary>
    /// Wrapper for serializing the context evidence into the format that is required by OData Context Engine service.
    /// </summary>
    public class EvidenceSerializer
    {
        /// <summary>
        /// Serializes the specified evidence.
        /// </summary>
        /// <param name="evidence">The evidence that is about to be serialized.</param>
        /// <returns>The string representation of the serialized evidence.</returns>
        public string Serialize(IEvidence evidence)
        {
            // Property names are always camel-cased, so Key, Value and Origin go out as key, value
            // and origin in the service's JSON format.
            JsonSettings jsonSettings = new JsonSettings { CamelCase = StringUtils.CamelCase.Lower };

            List<SerializableEvidenceItem> evidenceToSerialize = new List<SerializableEvidenceItem>();

            // An evidence set with no items still serializes, producing an empty JSON array rather
            // than null.
            foreach (IEvidenceItem evidenceItem in evidence)
            {
                evidenceToSerialize.Add(new SerializableEvidenceItem(evidenceItem));
            }

            return Delivery.Core.Json.Serialize(evidenceToSerialize, jsonSettings);
        }
    }
}
