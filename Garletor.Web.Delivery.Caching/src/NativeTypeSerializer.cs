/*
 * Turns cache values into bytes with BinaryFormatter and back, tagging them with the native flag
 * and compressing through the base class. Failures are logged, and they return null or default(T)
 * instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Caching
{
  public class NativeTypeSerializer<T> : AbstractCacheSerializer<T>
  {
    public override byte[] Serialize(T data, bool compress, int compression_limit)
    {
      // A null value is not serialized and returns null, the same as a failed serialization.
      if (data != null)
      {
        try
        {
          var flags = CacheSerializerFlags.NATIVE;
          byte[] byteArray = null;
          BinaryFormatter bf = new BinaryFormatter();
          using (var ms = new MemoryStream())
          {
            bf.Serialize(ms, data);
            byteArray = ms.ToArray();
          }
          return Compress(flags, byteArray, compress, compression_limit);
        }
        catch (Exception e)
        {
          Logger.Debug($"Failed to serialize data of type '{typeof(T).FullName}' due to '{e.Message}'");
        }
      }
      return null;
    }

    public override T Deserialize(byte[] data)
    {
      if (data != null)
      {
        try
        {
          // Compression must be undone before BinaryFormatter reads the payload.
          data = Decompress(data);
          using (var ms = new MemoryStream())
          {
            BinaryFormatter bf = new BinaryFormatter();
            ms.Write(data, 0, data.Length);
            // The stream must be rewound after writing; otherwise Deserialize would start at the
            // end and fail.
            ms.Seek(0, SeekOrigin.Begin);
            // A stored object of another type makes the cast throw, which is caught and returned
            // as default(T).
            return (T)bf.Deserialize(ms);
          }
        }
        catch (Exception e)
        {
          Logger.Debug($"Failed to deserialize data to type '{typeof(T).FullName}' due to '{e.Message}'");
        }
      }
      return default(T);
    }
  }
}
