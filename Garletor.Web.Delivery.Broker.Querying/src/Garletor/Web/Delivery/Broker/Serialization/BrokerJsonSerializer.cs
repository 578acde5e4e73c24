using System;
using System.Collections.Generic;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Broker.Serialization
{
    /// <summary>
    /// Simple wrapper for the JSON support classes
    /// </summary>
    /// <typeparam name="T">Type of object to serialize</typeparam>
    public class BrokerJsonSerializer<T>
    {
        private readonly JsonSettings _settings;
        private readonly JsonParser _jsonParser;

        /// <summary>
        /// Constructor (protected!)
        /// </summary>
        protected BrokerJsonSerializer()
        {
            // Shared by every subclass, which adds its own rules to these settings in its
            // constructor.
            _settings = new JsonSettings
            {
                CamelCase = StringUtils.CamelCase.Lower,
                DeserializeObject = (type, obj) =>
                {
                    // A wrapped value carries its runtime type name next to the payload; the type
                    // found by name replaces the declared type.
                    if (obj is JsonObject)
                    {
                        var o = obj as JsonObject;
                        // Both keys must be present; an object with only one of them is
                        // deserialized as the declared type.
                        if(o.ContainsKey(Utils.CLASS_NAME_PROPERTY) &&  o.ContainsKey(Utils.INSTANCE_PROPERTY))
                        {
                            return new KeyValuePair<Type, object>(TypeLoader.Find(o.Get(Utils.CLASS_NAME_PROPERTY)), o[Utils.INSTANCE_PROPERTY]);
                        }
                    }
                    // Anything that is not a wrapped object passes through unchanged under the
                    // declared type.
                    return new KeyValuePair<Type, object>(type, obj);
                }
            };
            // The two marker keys must keep their exact upper-case spelling, so the lower
            // camel-case rule is switched off for them.
            _settings.IgnoreCamelCaseConversion(Utils.CLASS_NAME_PROPERTY,Utils.INSTANCE_PROPERTY);

            // Built after the settings so that the parser is tied to this one settings object.
            _jsonParser=new JsonParser(_settings);
        }

        /// <summary>
        /// returns the settings
        /// </summary>
        protected JsonSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// serializes an object
        /// </summary>
        /// <param name="obj">the object</param>
        /// <returns>the json serialized object</returns>
        public virtual string Serialize(T obj)
        {
            return _jsonParser.Serialize(obj);
        }

        /// <summary>
        /// deserializes an object
        /// </summary>
        /// <param name="json">the json serialized object</param>
        /// <returns>the object</returns>
        public virtual T Deserialize(string json)
        {
            return _jsonParser.Deserialize<T>(json);
        }

        /// <summary>
        /// deserializes an json object into an object
        /// </summary>
        /// <param name="jObject">the json object</param>
        /// <returns>the object</returns>
        public virtual T Deserialize(JsonObject jObject)
        {
            return _jsonParser.Deserialize<T>(jObject);
        }
    }
}
