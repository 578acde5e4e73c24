using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Provides the ability to convert objects to a specified type.
    /// </summary>
    public class ObjectDeserializer
    {
        private readonly JsonSettings _settings;

        /// <summary>
        /// Accepts UTC "Z" forms, with or without fractional seconds, and explicit offsets; other
        /// layouts throw.
        /// </summary>
        private readonly string[] _iso8601Format = 
        {
            "yyyy-MM-dd\\THH:mm:ss.FFFFFFF\\Z",
            "yyyy-MM-dd\\THH:mm:ss\\Z",
            "yyyy-MM-dd\\THH:mm:ssK"
        };

        /// <summary>
        /// Initialises an instance of the ObjectDeserializer without settings
        /// </summary>
        public ObjectDeserializer()
        {
        }

        /// <summary>
        /// Initialises an instance of the ObjectSerializer with user specified settings
        /// </summary>
        /// <param name="settings">JsonSettings instance</param>
        public ObjectDeserializer(JsonSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Deserializes the given object into the nominated type.
        /// </summary>
        /// <typeparam name="T"> the type of object to deserialize to</typeparam>
        /// <param name = "value">The object to convert.</param>
        /// <returns>An object of the nominated value.</returns>
        public T Deserialize<T>(object value)
        {
            // The cast throws if the result is null and T is a non-nullable value type.
            return (T) Deserialize(value, typeof (T));
        }

        /// <summary>
        /// Deserializes the given object into the nominated type.
        /// </summary>
        /// <param name = "value">The object to convert.</param>
        /// <param name = "type">The type to which it should be deserialized</param>
        /// <returns>An object of the nominated value.</returns>
        public object Deserialize(object value, Type type)
        {
            if (type == null)
            {
                return null;
            }

            //
            // If there is a type specific deserializer configured and the type 
            // supports object instantiation e.g. not a primitive type,
            // use the configured type specific deserializer instead of doing this manually.
            //
            object typeSpecificDeserializedInstance;
            // _settings is null when the parameterless constructor was used, so this step is then
            // skipped.
            if (_settings != null && _settings.TypeSpecificDeserializer(type, value, out typeSpecificDeserializedInstance))
            {
                return typeSpecificDeserializedInstance;
            }

            //
            // If type has changed as a result of a custom deserializer specified in the 
            // json settings, then we need to update the type as we go along.
            //
            Type typeHint = type;

            // If there is an override for deserializing json dictionaries given below in "CustomInstanceCreator" hook, use that instead.
            if (_settings != null && _settings.DeserializeObject != null)
            {
                // The hook may replace both the target type and the value; a null type is restored
                // from typeHint.
                var deserializationResult = _settings.DeserializeObject(type, value);

                type = deserializationResult.Key;
                value = deserializationResult.Value;
            }

            // If type hint was lost in the above custom deserializer hook, maintain it for the resulting instance.
            if (typeHint != null && type == null)
            {
                type = typeHint;
            }

            var str = value as string;

            // Check for empty Guid, treat it as such if the target type is a Guid.
            if (type == typeof (Guid) && string.IsNullOrEmpty(str))
            {
                // Null or empty text for a Guid target gives Guid.Empty rather than null.
                return default(Guid);
            }

            // Considered null value if the value is null.
            if (value == null)
            {
                return null;
            }

            // Same as target type, we're done.
            if (value.GetType() == type)
            {
                // Exact type match only; a subtype or boxed nullable goes through the conversions
                // below.
                return value;
            }
            
            object obj = null;
            if (str != null)
            {
                //
                // Easy cases first - string values, date values, numeric types and a last ditch effort via TypeConvert.ChangeTypeOf
                //
                if (str.Length == 0)
                {
                    if (type == typeof(Guid))
                    {
                        obj = default(Guid);
                    }
                    else if (ReflectionUtils.IsNullableType(type) && Nullable.GetUnderlyingType(type) == typeof(Guid))
                    {
                        obj = null;
                    }
                    else
                    {
                        obj = str;
                    }

                    if (!ReflectionUtils.IsNullableType(type) && Nullable.GetUnderlyingType(type) == typeof(Guid))
                    {
                        return str;
                    }
                }
                else
                {
                    // Target is of type string, we're done.
                    if (type == typeof(string))
                    {
                        return str;
                    }

                    // Parse and return the DateTime instance.
                    if (type == typeof(DateTime) ||
                        (ReflectionUtils.IsNullableType(type) && Nullable.GetUnderlyingType(type) == typeof(DateTime)))
                    {
                        // Parses with the current culture and without the ISO formats used for
                        // DateTimeOffset.
                        return DateTime.Parse(str);
                    }

                    // Parse and return the DateTimeOffset instance.
                    if (type == typeof(DateTimeOffset) ||
                        (ReflectionUtils.IsNullableType(type) && Nullable.GetUnderlyingType(type) == typeof(DateTimeOffset)))
                    {
                        // The result is normalised to UTC, and input without an offset is treated
                        // as UTC.
                        return DateTimeOffset.ParseExact(str, _iso8601Format, CultureInfo.InvariantCulture,
                                                         DateTimeStyles.AdjustToUniversal |
                                                         DateTimeStyles.AssumeUniversal);
                    }

                    // Convert and return the Guid instance.
                    if (type == typeof(Guid) || (ReflectionUtils.IsNullableType(type) && Nullable.GetUnderlyingType(type) == typeof(Guid)))
                    {
                        return new Guid(str);
                    }

                    if (type == typeof (Uri))
                    {
                        // Malformed URIs give null instead of throwing.
                        bool isValid = Uri.IsWellFormedUriString(str, UriKind.RelativeOrAbsolute);

                        Uri result;
                        if (isValid && Uri.TryCreate(str, UriKind.RelativeOrAbsolute, out result))
                        {
                            return result;
                        }

                        return null;
                    }

                    // Finally, convert and return the target type using the invariant culture, were done.
                    return Convert.ChangeType(str, type, CultureInfo.InvariantCulture);
                }
            }
            else if (value is bool)
            {
                // Booleans pass through unchanged, whatever the target type.
                return value;
            }

            // Numbers are expected as Int64 or double, the forms the JSON parser produces.
            var isLong = value is Int64;
            var isDouble = value is double;

            if ((isLong && type == typeof(Int64)) ||
                (isDouble && type == typeof(double)))
            {
                return value;
            }
            if ((isDouble && type != typeof(Double)) ||
                (isLong && type != typeof(Int64)))
            {
                // For example, double 3.7 to int becomes 4 by rounding; out-of-range values throw
                // OverflowException.
                obj = type == typeof(int) || type == typeof(long) || type == typeof(double) ||
                                 type == typeof(float) || type == typeof(bool) || type == typeof(decimal) ||
                                 type == typeof(byte) || type == typeof(short)
                    ? System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture)
                    : value;
            }
            else
            {
                //
                // If we are dealing with a complex object here (not a primitive type as above), it can only mean
                // we are dealing with a complex type as the result of a custom deserialization, we are therefore
                // expecting value to be of type IDictionary<string, object> and can subsequently leverage
                // recursion on this instance to deserialize individual properties.  
                // 
                // Initialise instance using target type constructor either with no arguments and retrieve
                // the property metadata for the given instance via reflection.
                //
                var anonDeserializedJson = value as IDictionary<string, object>;
                if (anonDeserializedJson != null)
                {
                    //
                    // If the type is an anonymous dictionary, loop through the values
                    // and convert to appropriate generic types.
                    //
                    IDictionary<string, object> json = anonDeserializedJson;
                    if (ReflectionUtils.IsTypeDictionary(type))
                    {
                        var genericTypes = ReflectionUtils.GetGenericTypeArguments(type);
                        var keyType = genericTypes[0];
                        var valueType = genericTypes[1];

                        var items = ReflectionUtils.CreateGenericDictionaryInstance(keyType, valueType);

                        foreach (var item in json)
                        {
                            // Keys arrive as strings and are converted to the dictionary's key
                            // type, for example "5" to int.
                            items.Add(Deserialize(item.Key, keyType), Deserialize(item.Value, valueType));
                        }

                        obj = items;
                    }
                    else if (type == typeof(object))
                    {
                        obj = value;
                    }
                    else if (type.IsArray)
                    {
                        type = type.GetElementType();
                        // A single JSON object given for an array target becomes a one-element
                        // array.
                        var instance = ReflectionUtils.CreateArray(type, 1);
                        if (value != null)
                        {
                            obj = Deserialize(json, type);
                        }

                        instance[0] = obj;
                        obj = instance;
                    }
                    else
                    {
                        try
                        {
                             obj = CreateInstance(type);
                             List<string> properties = ReflectionCache.Instance.GetPropertyNames(obj);

                             bool deserialized = false;

                             foreach (string propertyName in properties)
                             {
                                 // Bail out if this is a property setting that needs to be ignored by the mapper.
                                 string mapperPropertyName = propertyName;

                                 if (_settings != null)
                                 {
                                     // Exclusion is checked against the C# property name, before
                                     // any rename.
                                     if (_settings.ExcludedProperty(type, propertyName, JsonSettings.SerializiationType.Deserialize))
                                     {
                                         continue;
                                     }

                                     // Apply optional property renames.
                                     mapperPropertyName = _settings.RemapProperty(propertyName, JsonSettings.SerializiationType.Deserialize);

                                     // Apply camelCase if no rename rule is specified.
                                     if (!_settings.IgnoreCamelCaseConversion(propertyName))
                                     {
                                         // The camel-case step runs on the renamed name, so a
                                         // rename can still be altered here unless exempted.
                                         mapperPropertyName = StringUtils.ToCamelCase(mapperPropertyName, _settings.CamelCase);
                                     }
                                 }

                                 object destValue;
                                 if (json.TryGetValue(mapperPropertyName, out destValue))
                                 {
                                     try
                                     {
                                         destValue = Deserialize(destValue, ReflectionCache.Instance.GetPropertyType(obj, propertyName));
                                         ReflectionCache.Instance.SetPropertyValue(obj, propertyName, destValue);
                                         // Properties that fail conversion are skipped; the object
                                         // survives if at least one property was set.
                                         deserialized = true;
                                     }
                                     catch
                                     {
                                     }
                                 }
                             }
                             
                             if (!deserialized)
                             {
                                 // An object with no matching properties becomes null rather than
                                 // an empty instance.
                                 obj = null;
                             }
                        }
                        catch
                        {
                            obj = null;
                            Logger.Trace("Failed to create instance of type: " + type.Name);
                        }
                    }
                }
                else
                {
                    var jsonList = value as IList<object>;
                    if (jsonList != null)
                    {
                        IList<object> json = jsonList;
                        IList instance = null;

                        if (type.IsArray)
                        {
                            // Array length equals the JSON list count; each element is converted
                            // recursively.
                            instance = ReflectionUtils.CreateArray(type.GetElementType(), json.Count);

                            int i = 0;
                            foreach (object o in json)
                            {
                                instance[i++] = Deserialize(o, type.GetElementType());
                            }

                            obj = instance;
                        }
                        else if (ReflectionUtils.IsTypeGenericeCollectionInterface(type) ||
                            ReflectionUtils.IsAssignableFrom(typeof(IList), type))
                        {
                            try
                            {
                                Type innerType = ReflectionUtils.GetGenericListElementType(type);
                                instance = ReflectionUtils.CreateGenericListInstance(innerType);

                                foreach (object o in json)
                                {
                                    instance.Add(Deserialize(o, innerType));
                                }

                                // The target collection type is built from the filled list through
                                // its constructor.
                                obj = CreateInstance(type, new object[] { instance });
                            }
                            catch
                            {
                                obj = null;
                                Logger.Trace("Failed to create instance of type: " + type.Name);
                            }
                        }
                        else
                        {
                            obj = null;
                            Logger.Trace("Failed to create instance of type: " + type.Name);
                        }
                    }
                }
                // Results from the complex path return here and skip the nullable wrapping below.
                return obj;
            }

            // finally return value if its of a nullable type
            return ReflectionUtils.IsNullableType(type) ? ReflectionUtils.ToNullableType(obj, type) : obj;
        }

        /// <summary>
        /// Attempt to instantiate the given type with the specified constructor arguments.
        /// </summary>
        /// <param name="type">the type of instance to instantiate.</param>
        /// <param name="constructorArgs">Optional array of parameters to seed the instance constructor</param>
        /// <returns>The instance created.</returns>
        private object CreateInstance(Type type, object[] constructorArgs = null)
        {
            // The custom creator runs first; if it returns null, reflection creation is used
            // instead.
            object instance = null;

            //
            // If there is an override for instantiating user types, or indeed types that have no parameterless constructor, apply it here.
            //
            if (_settings != null && _settings.CustomInstanceCreator != null)
            {
                instance = _settings.CustomInstanceCreator(type, constructorArgs);
            }

            //
            // Otherwise delegate to our reflection utils for object instantiation.
            //
            if (instance == null)
            {
                instance = ReflectionUtils.CreateInstance(type, constructorArgs);
            }
            return instance;
        }
    }
}
