/*
 * Turns cache values into XML inside a CacheItem wrapper, with the wrapper's full type name placed
 * in front so the reader can rebuild the matching XmlSerializer. The bytes are tagged with the XML
 * flag and may be compressed by the base class. Failures return null or default(T).
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Caching
{
	public class XmlSerializer<T> : AbstractCacheSerializer<T>
	{
    public override byte[] Serialize(T cacheData, bool compress, int compression_limit)
    {
      if (cacheData != null)
      {
        try
        {
          // The wrapper uses the value's runtime type, not T, so a string stored as object becomes
          // CacheItem<String> and round-trips as a string.
          var dataType = typeof(CacheItem<>).MakeGenericType(cacheData.GetType());
          var dataItem = (ICacheItem) ReflectionUtils.CreateInstance(dataType, cacheData);
          XmlSerializer formatter = new XmlSerializer(dataType);
          using (StringWriter sw = new StringWriter())
          {
            formatter.Serialize(sw, dataItem);
            var xml = sw.ToString();
            // The type name and the XML are joined with no separator. Reading splits at the first
            // '<', which works because a full name such as CacheItem`1[[System.String, ...]] uses
            // brackets.
            var data = Encoding.UTF8.GetBytes(dataType.FullName + xml);
            var flags = CacheSerializerFlags.XML;
            return Compress(flags, data, compress, compression_limit);
          }
        }
        catch
        {
          //no op
        }
      }
      // Returned both for null input and for any serialization error, which is swallowed here
      // without logging.
      return null;
    }

		public override T Deserialize(byte[] data)
		{
			if (data != null)
			{
				try
				{
					data = Decompress(data);
					var gram = Encoding.UTF8.GetString(data); //gets the entire gram
					// If the data has no '<', IndexOf returns -1 and Substring throws, which the
					// catch below logs.
					var xmlStart = gram.IndexOf("<");  //gets the xml starting position
					var typeName = gram.Substring(0, xmlStart); //gets the type
					var xml = gram.Substring(xmlStart); //gets the xml
					// Type.GetType looks only in the calling assembly and the core library for a
					// name without an assembly qualifier. A null result makes the XmlSerializer
					// constructor throw, and the catch handles it.
					XmlSerializer formatter = new XmlSerializer(Type.GetType(typeName));
					using (StringReader sr = new StringReader(xml))
					{
						// GetData unwraps the stored value. A value that is not a T makes the cast
						// throw, which is caught, logged and returned as default(T).
						return (T) ((ICacheItem) formatter.Deserialize(sr)).GetData();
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
