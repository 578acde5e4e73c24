using System;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// Serializer of the distributed caches: a value of a primitive or [Serializable] type is
    /// written by the native (binary) serializer, any other value, or one the native serializer
    /// fails on, as JSON, and as XML when JSON fails too. Reading picks the serializer by the
    /// flag byte the value starts with.
    /// </summary>
    public class CacheSerializer<T> : AbstractCacheSerializer<T>
    {
        private readonly NativeTypeSerializer<T> _native = new NativeTypeSerializer<T>();
        private readonly JsonSerializer<T> _json = new JsonSerializer<T>();
        private readonly XmlSerializer<T> _xml = new XmlSerializer<T>();

        public override byte[] Serialize(T data, bool compress, int compression_limit)
        {
            if (data == null)
            {
                return null;
            }
            Type type = data.GetType();
            byte[] result = null;
            if (IsPrimitive(type) || IsSerializable(type))
            {
                result = _native.Serialize(data, compress, compression_limit);
            }
            return result
                ?? _json.Serialize(data, compress, compression_limit)
                ?? _xml.Serialize(data, compress, compression_limit);
        }

        public override T Deserialize(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return default(T);
            }
            var flags = (CacheSerializerFlags)data[0];
            if (flags.HasFlag(CacheSerializerFlags.NATIVE))
            {
                return _native.Deserialize(data);
            }
            if (flags.HasFlag(CacheSerializerFlags.XML))
            {
                return _xml.Deserialize(data);
            }
            if (flags.HasFlag(CacheSerializerFlags.JSON))
            {
                return _json.Deserialize(data);
            }
            return default(T);
        }
    }
}
