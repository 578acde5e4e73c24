/*
 * Provides the shared base for cache serializers. Subclasses implement Serialize and Deserialize
 * and use these helpers for two jobs. The first is to check whether a type tree is built only from
 * primitives and strings, or only from types marked Serializable. The second is to frame the
 * payload with a one-byte flags header. Compress prepends that flags byte and may deflate the
 * payload. Decompress reads the byte back and inflates only when COMPRESSED is set, so the two
 * must be used as a pair over the same byte layout.
 */
using Garletor.Web.Delivery.Core;
using System;

namespace Garletor.Web.Delivery.Caching
{
    public abstract class AbstractCacheSerializer<T> : ICacheSerializer<T>
    {
        public abstract byte[] Serialize(T data, bool compress, int compression_limit);
        public abstract T Deserialize(byte[] data);

        protected bool IsPrimitive(Type[] types)
        {
            // A null or empty type list counts as not primitive, so a generic type with no type
            // arguments also ends up false.
            if (types == null || types.Length == 0)
            {
                return false;
            }
            foreach (Type type in types)
            {
                if (!IsPrimitive(type))
                    return false;
            }
            return true;

        }
        protected bool IsPrimitive(Type t)
        {
            // Recurses through arrays, generic lists and dictionaries, so string[] or List<int[]>
            // is primitive only because every element or argument type reduces to a primitive or
            // string.
            if (t.IsPrimitive || t == typeof(string))
                return true;
            if (t.IsArray)
            {
                return IsPrimitive(t.GetElementType());
            }
            else if (ReflectionUtils.IsTypeGenericList(t))
            {
                return IsPrimitive(t.GenericTypeArguments);
            }
            else if (ReflectionUtils.IsTypeDictionary(t))
            {
                return IsPrimitive(t.GenericTypeArguments);
            }
            return false; //unknown return false
        }

        protected bool IsSerializable(Type[] types)
        {
            if (types == null || types.Length == 0)
            {
                return false;
            }
            foreach (Type type in types)
            {
                if (!IsSerializable(type))
                    return false;
            }
            return true;

        }
        protected bool IsSerializable(Type t)
        {
            // The type is first swapped for the concrete type TypeLoader finds, if any, and it
            // must carry SerializableAttribute before its element or argument types are checked at
            // all.
            t = TypeLoader.FindConcreteType(t) ?? t;
            if (!ReflectionUtils.HasAttribute(t, typeof(System.SerializableAttribute)))
                return false;
            if (t.IsArray)
            {
                return IsSerializable(t.GetElementType());
            }
            else if (ReflectionUtils.IsTypeGenericList(t))
            {
                return IsSerializable(t.GenericTypeArguments);
            }
            else if (ReflectionUtils.IsTypeDictionary(t))
            {
                return IsSerializable(t.GenericTypeArguments);
            }
            return true; //unknown  return true;  we know it's marked as serializable
        }

        // convenience api for no special options
        public byte[] Serialize(T data)
        {
            return Serialize(data, false, 0);
        }

        protected byte[] Compress(CacheSerializerFlags flags, byte[] src, bool compress, int compression_limit)
        {
            // Only payloads strictly longer than compression_limit are deflated: with a limit of
            // 100, a 100-byte payload stays raw and a 101-byte one is compressed.
            if (compress && src.Length > compression_limit)
            {
                flags = flags | CacheSerializerFlags.COMPRESSED;
                src = IOUtils.Deflate(src);
            }
            // The output is one flags byte followed by the payload, compressed or not, so a
            // 10-byte payload gives an 11-byte array.
            byte[] result = new byte[src.Length + 1];
            result[0] = (byte)flags;
            System.Buffer.BlockCopy(src, 0, result, 1, src.Length);
            return result;
        }
        protected byte[] Decompress(byte[] src)
        {
            // Expects at least the flags byte written by Compress; an empty array throws at this
            // index.
            var serializerFlags = (CacheSerializerFlags)(src[0]); // get the flags
            var buffer = new byte[src.Length - 1]; //skip the flags
            System.Buffer.BlockCopy(src, 1, buffer, 0, src.Length - 1);
            if (serializerFlags.HasFlag(CacheSerializerFlags.COMPRESSED))
            {
                return IOUtils.Inflate(buffer);

            }
            return buffer;
        }
    }
}
