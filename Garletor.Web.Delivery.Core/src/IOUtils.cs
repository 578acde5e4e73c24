using System.IO;
using System.IO.Compression;
using System.Text;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Stream and byte helpers.
    /// </summary>
    public static class IOUtils
    {
        /// <summary>
        /// Reads the whole stream as text (UTF-8 unless a byte order mark says otherwise) and
        /// closes it.
        /// </summary>
        public static string ReadStream(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A readable stream over the UTF-8 bytes of the text.
        /// </summary>
        public static Stream CreateStreamFromString(string value)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(value ?? string.Empty));
        }

        public static byte[] Deflate(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var deflate = new DeflateStream(output, CompressionMode.Compress))
                {
                    deflate.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] Inflate(byte[] data)
        {
            using (var input = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                return ConvertStreamToByteArray(input);
            }
        }

        /// <summary>
        /// Reads the stream to its end.
        /// </summary>
        public static byte[] ConvertStreamToByteArray(Stream stream)
        {
            using (var output = new MemoryStream())
            {
                stream.CopyTo(output);
                return output.ToArray();
            }
        }

        public static void WriteData(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }
    }
}
