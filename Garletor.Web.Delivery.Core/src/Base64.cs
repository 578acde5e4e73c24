using System;
using System.Text;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Converts to and from Base64 and Base64Url representation.
    /// </summary>
    public static class Base64
    {
        /// <summary>
        /// Converts the specified input to its Base64Url representation.
        /// </summary>
        public static byte[] UrlEncodeToBytes(byte[] bytes)
        {
            // Convert to Base64.
            var base64 = Encode(bytes);

            // Base64Url representation excludes padding.
            base64 = base64.Split(new[] { '=' })[0];

            // Replace characters to make Base64Url representation.
            base64 = base64.Replace('+', '-');
            // Base64 bytes 0xFB 0xFF encode as "+/8=", which becomes "-_8" here with the padding
            // removed.
            base64 = base64.Replace('/', '_');

            // Base64 output is ASCII, so the UTF-8 bytes map one-to-one onto the characters.
            return Encoding.UTF8.GetBytes(base64);
        }

        /// <summary>
        /// Gets the Base64 representation of the given plain text.
        /// </summary>
        /// <param name="plainTxt">The plain text to encode to Base64.</param>
        /// <returns>The Base64 representation of the input.</returns>
        public static string Encode(string plainTxt)
        {
            return Encode(plainTxt, Encoding.UTF8);
        }

        /// <summary>
        /// Gets the Base64 representation of the given plain text.
        /// </summary>
        /// <param name="plainTxt">The plain text to encode to Base64.</param>
        /// <returns>The Base64 representation of the input.</returns>
        public static byte[] EncodeToBytes(string plainTxt)
        {
            var encoding = Encoding.UTF8;
            // UTF-8 is used both for the input text and for the bytes of the Base64 output.
            return encoding.GetBytes(Encode(plainTxt, encoding));
        }

        /// <summary>
        /// Gets the Base64 representation of the given input bytes.
        /// </summary>
        /// <param name="bytes">The plain text to encode to Base64.</param>
        /// <returns>The Base64 representation of the input.</returns>
        public static byte[] EncodeToBytes(byte[] bytes)
        {
            var encoding = Encoding.UTF8;
            return encoding.GetBytes(Encode(bytes));
        }

        /// <summary>
        /// Gets the Base64 representation of the given input bytes.
        /// </summary>
        /// <param name="bytes">The plain text to encode to Base64.</param>
        /// <param name="encoding"> </param>
        /// <returns>The Base64 representation of the input.</returns>
        public static byte[] EncodeToBytes(byte[] bytes, Encoding encoding)
        {
            // The encoding applies only to the Base64 characters, not to the input bytes.
            return encoding.GetBytes(Encode(bytes));
        }

        /// <summary>
        /// Encodes the given string to its Base64 representation.
        /// </summary>
        /// <param name="plainTxt">The string to encode to Base64.</param>
        /// <param name="encoding">Encoding to use for the conversion to/from base64 </param>
        /// <returns>The Base64 representation of the input.</returns>
        public static string Encode(string plainTxt, Encoding encoding)
        {
            var plainTextBytes = encoding.GetBytes(plainTxt);
            // Empty input gives an empty string; null input throws.
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Encodes the given string to its Base64 representation.
        /// </summary>
        /// <param name="bytes">The String to encode to Base64.</param>
        /// <returns>The Base64 representation of the input.</returns>
        public static string Encode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Decodes the given Base64 representation to the equivalent plain text String using the default code page of the system.
        /// </summary>
        /// <param name="base64Txt"></param>
        /// <returns></returns>
        public static string Decode(string base64Txt)
        {
            return Decode(base64Txt, Encoding.UTF8);
        }

        /// <summary>
        /// Decodes the given Base64 representation to the equivalent plain text String using the default code page of the system.
        /// </summary>
        /// <param name="bytes"> </param>
        /// <returns></returns>
        public static string Decode(byte[] bytes)
        {
            // Expects standard Base64 with padding; Base64Url output from UrlEncodeToBytes is
            // rejected by FromBase64String.
            return Decode(Encoding.UTF8.GetString(bytes), Encoding.UTF8);
        }

        /// <summary>
        /// Decodes the given Base64 representation to the equivalent plain text String using the provided encoding.
        /// </summary>
        /// <param name="base64Txt"></param>
        /// <param name="encoding">Encoding to use for conversion </param>
        /// <returns></returns>
        public static string Decode(string base64Txt, Encoding encoding)
        {
            // Throws FormatException on malformed text or on a length that is not a multiple of
            // four.
            var encodedBytes = Convert.FromBase64String(base64Txt);
            return encoding.GetString(encodedBytes, 0, encodedBytes.Length);
        }
    }
}
