/*
 * Checks Crypto.CalcDigest against fixed digests computed independently, for HMAC-SHA256 and
 * HMAC-SHA1 over two key and message pairs. The expected values are Base64 text: 44 characters for
 * a 32-byte SHA-256 digest and 28 for a 20-byte SHA-1 digest.
 */
using Garletor.Web.Delivery.Core;
using Xunit;

namespace Core.Tests
{
    public class UtilsTests
    {
        [Theory]
        [InlineData("key", "The quick brown fox jumps over the lazy dog", CryptoAlgorithm.HMACSHA256, "97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=")]
        [InlineData("key", "The quick brown fox jumps over the lazy dog", CryptoAlgorithm.Hmacsha1, "3nybhbi3iqa8ino29wqQcBydtNk=")]
        [InlineData("site-secret", "GET /path?x=1", CryptoAlgorithm.HMACSHA256, "mk1F6dg34A80qdq6H+q4z+jS2Rp31tOYHc4tl2wFnuZ=")]
        [InlineData("site-secret", "GET /path?x=1", CryptoAlgorithm.Hmacsha1, "O6bwsv7iiiWX+4msHIZlLC5jRx1=")]
        public void DigestMatchesIndependentlyComputedValue(string key, string message, CryptoAlgorithm algorithm, string expected)
        {
            // The key and the message are passed as plain strings, and the result must match the
            // exact Base64 text.
            Assert.Equal(expected, Crypto.CalcDigest(key, message, algorithm));
        }
    }
}
