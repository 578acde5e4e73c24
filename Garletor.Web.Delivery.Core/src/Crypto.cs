using System.Security.Cryptography;
using System.Text;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Provides cryptography functions.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Calculates the digest of a message according to an input secret/key.
        /// </summary>
        /// <param name="secretKey">The shared key to use.</param>
        /// <param name="message">The message to hash.</param>
        /// <param name="algorithm">The Digest algorithm to use.</param>
        /// <returns>A base64 representation of the hash.</returns>
        public static string CalcDigest(string secretKey, string message, CryptoAlgorithm algorithm = CryptoAlgorithm.HMACSHA256)
        {
            // The message is hashed as UTF-8 bytes; the key is encoded the same way below.
            return CalcDigest(secretKey, Encoding.UTF8.GetBytes(message), algorithm);
        }

        /// <summary>
        /// Calculates the digest of a message according to an input secret/key.
        /// </summary>
        /// <param name="secretKey">The shared key to use.</param>
        /// <param name="message">The message to hash.</param>
        /// <param name="algorithm">The Digest algorithm to use.</param>
        /// <returns>A base64 representation of the hash.</returns>
        public static string CalcDigest(string secretKey, byte[] message, CryptoAlgorithm algorithm = CryptoAlgorithm.HMACSHA256)
        {
            KeyedHashAlgorithm digestAlgo = null;

            switch (algorithm)
            {
                case CryptoAlgorithm.HMACSHA256:
                    digestAlgo = new HMACSHA256();
                    break;
                case CryptoAlgorithm.Hmacsha1:
                    digestAlgo = new HMACSHA1();
                    break;
            }

            // A UTF-8 key of any length is accepted; HMAC hashes keys longer than the 64-byte
            // block.
            digestAlgo.Key = Encoding.UTF8.GetBytes(secretKey);
            var digestBytes = digestAlgo.ComputeHash(message);

            // HMAC-SHA256 yields 32 bytes, encoded as 44 Base64 characters including one '='.
            return Base64.Encode(digestBytes);
        }
    }
}
