/*
 * Serializes cache values to UTF-8 JSON with embedded type information so they can be rebuilt as
 * their runtime type. Serialize wraps the value in a CacheItem of its runtime type and tags
 * objects with CLASSNAME and INSTANCE, adding a nested GENERIC_TYPE list for generics. Deserialize
 * reads those tags to pick the concrete type and rebuilds closed generic types from the list. Both
 * directions use the base class's one-byte flags header, and both log failures and return null or
 * default(T) instead of throwing.
 */
using Garletor.Web.Delivery.Core;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;

namespace Garletor.Web.Delivery.Caching
{
    public class JsonSerializer<T> : AbstractCacheSerializer<T>
    {
        /// <summary>
        /// Writes each generic argument as its namespace-qualified name, or, when the argument is
        /// itself generic, as an object mapping that name to its own list. For example,
        /// Dictionary&lt;string, List&lt;int&gt;&gt; gives ["System.String",
        /// {"System.Collections.Generic.List`1": ["System.Int32"]}].
        /// </summary>
        protected JsonArray EmitTypeList(Type genericType)
        {
            var jA = new JsonArray();
            for (int i = 0; i < genericType.GenericTypeArguments.Length; i++)
            {
                Type t = genericType.GenericTypeArguments[i];
                String s = t.Namespace + "." + t.Name;
                if (t.GenericTypeArguments != null && t.GenericTypeArguments.Length > 0)
                {
                    var x = new JsonObject();
                    x.Add(s, EmitTypeList(t));
                    jA.Add(x);
                }
                else
                {
                    jA.Add(s);
                }
            }
            return jA;
        }

        /// <summary>
        /// The inverse of EmitTypeList: resolves each name through TypeLoader, recursing into
        /// object entries, then closes baseType over the collected arguments in their listed order.
        /// </summary>
        protected Type CreateBaseType(Type baseType, JsonArray jA)
        {
            var l = new List<Type>();
            for (int i = 0; i < jA.Count; i++)
            {
                if (jA[i] is JsonObject)
                {
                    JsonObject j = jA[i] as JsonObject;
                    Type t = TypeLoader.Find(j.Keys.First());
                    l.Add(CreateBaseType(t, j.Values.First() as JsonArray));
                }
                else
                {
                    l.Add(TypeLoader.Find(jA[i] as string));
                }
            }
            return baseType.MakeGenericType(l.ToArray());
        }
        protected bool TypesEqual(Type t1, Type t2)
        {
            // Compares namespace and name only, so a closed DataServiceCollection<X> still matches
            // the open type, since both are named DataServiceCollection`1.
            return t1 != null && t2 != null && t1.Namespace.Equals(t2.Namespace) && t1.Name.Equals(t2.Name);
        }

        protected bool IsDataServicesCollectionV2(Type type)
        {
            return TypesEqual(type, typeof(DataServiceCollection<>));
        }
        protected bool IsDataServicesCollectionV4(Type type)
        {
            return TypesEqual(type, typeof(Microsoft.OData.Client.DataServiceCollection<>));
        }
        
        public override byte[] Serialize(T cacheData, bool compress , int compression_limit )
        {
            if (cacheData != null)
            {
                try
                {
                    // The value is wrapped using its runtime type, not T, so a subclass value is
                    // stored under its own CacheItem<> type.
                    ICacheItem c1 = (ICacheItem)ReflectionUtils.CreateInstance(typeof(CacheItem<>).MakeGenericType(cacheData.GetType()), cacheData);
                    JsonSettings settings = new JsonSettings();
                    // The hook receives an object's JSON (jo) and the object itself, and returns
                    // an envelope recording the object's type alongside that JSON under INSTANCE.
                    settings.SerializeObject = (jo, o) =>
                    {
                        var o2 = new JsonObject();
                        Type t = o.GetType();
                        if (ReflectionUtils.IsTypeGeneric(t))
                        {
                            o2.Add("GENERIC_TYPE", EmitTypeList(t));
                        }
                        o2.Add("CLASSNAME", o.GetType().Namespace + "." + o.GetType().Name);
                        o2.Add("INSTANCE", jo);
                        return o2;
                    };
                    String c2 = Json.Serialize(c1, settings);
                    byte[] result = System.Text.Encoding.UTF8.GetBytes(c2);
                    CacheSerializerFlags flags = CacheSerializerFlags.JSON;
                    // The JSON flag marks the payload; Compress may add COMPRESSED and prepends
                    // the flags byte.
                    return Compress(flags, result, compress, compression_limit);   
                }
                catch (Exception ex)
                {
                    Logger.Debug(string.Format("Failed to serialize data of type '{0}' due to '{1}'", typeof(T).FullName, ex.Message));
                }
            }
            // Null input or any serialization failure yields null rather than bytes.
            return null;
        }

        public override T Deserialize(byte[] data)
        {
            if (data != null)
            {
                try
                {
                    // Strips the flags byte and inflates the payload if needed before the UTF-8
                    // text is decoded.
                    data = Decompress(data);
                    JsonSettings s = new JsonSettings();
                    // Unwraps the CLASSNAME/INSTANCE envelope written by Serialize and returns the
                    // resolved type with the inner JSON; values without the envelope pass through
                    // with the type the reader proposed.
                    s.DeserializeObject = (Type type, object obj) =>
                    {
                        if (obj is JsonObject)
                        {
                            JsonObject jO = obj as JsonObject;
                            if (jO.ContainsKey("CLASSNAME") && jO.ContainsKey("INSTANCE"))
                            {
                                if (jO.ContainsKey("GENERIC_TYPE"))
                                {
                                    var baseClass = TypeLoader.Find(jO.Get("CLASSNAME"));
                                    type = CreateBaseType(baseClass, jO.Get<JsonArray>("GENERIC_TYPE"));
                                }
                                else
                                {
                                    type = TypeLoader.Find(jO.Get("CLASSNAME"));
                                }
                                return new KeyValuePair<Type, object>(type, jO["INSTANCE"]);
                            }
                        }
                        return new KeyValuePair<Type, object>(type, obj);
                    };
                    // DataServiceCollection types from both client libraries get TrackingMode.None
                    // appended to their constructor arguments; for every other type this returns
                    // null.
                    s.CustomInstanceCreator = (Type type, object[] args) =>
                    {
                        if (type != null)
                        {
                            if (IsDataServicesCollectionV2(type))
                            {
                                var newArgs = new List<Object>(args);
                                newArgs.Add(TrackingMode.None);
                                return ReflectionUtils.CreateInstance(type, newArgs.ToArray());
                            }
                            else if (IsDataServicesCollectionV4(type))
                            {
                                var newArgs = new List<Object>(args);
                                newArgs.Add(Microsoft.OData.Client.TrackingMode.None);
                                return ReflectionUtils.CreateInstance(type, newArgs.ToArray());
                            }
                        }
                        return null;
                    };
                    // The root is read as ICacheItem, so the envelope's CLASSNAME decides which
                    // CacheItem<> is built; a failed cast to T throws and is caught below.
                    var cacheItem = Json.Deserialize<ICacheItem>(System.Text.Encoding.UTF8.GetString(data), s);
                    return (T)cacheItem.GetData();
                }
                catch (Exception ex)
                {
                    Logger.Debug(string.Format("Failed to deserialize data to type '{0}' due to '{1}'", typeof(T).FullName, ex.Message));
                }
            }
            // Reached for null input or any failure; it returns null for reference types and the
            // zero value for value types.
            return default(T); //nothing to deserialize
        }
    }
}
