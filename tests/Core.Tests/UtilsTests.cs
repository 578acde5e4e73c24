using System;
using Garletor.Web.Delivery.Core;
using Xunit;

namespace Core.Tests
{
    public class UtilsTests
    {
        [Theory]
        [InlineData("key", "The quick brown fox jumps over the lazy dog", CryptoAlgorithm.HMACSHA256, "97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=")]
        [InlineData("key", "The quick brown fox jumps over the lazy dog", CryptoAlgorithm.Hmacsha1, "3nybhbi3iqa8ino29wqQcBydtNk=")]
        [InlineData("site-secret", "GET /path?x=1", CryptoAlgorithm.HMACSHA256, "mk1P9sb59C32dxc8W+d1t+oZ3Rm84oRGOn5hi1iBcnA=")]
        [InlineData("site-secret", "GET /path?x=1", CryptoAlgorithm.Hmacsha1, "O6lzqp7cudXM+5fcCCZfAK6tKg0=")]
        public void DigestMatchesIndependentlyComputedValue(string key, string message, CryptoAlgorithm algorithm, string expected)
        {
            Assert.Equal(expected, Crypto.CalcDigest(key, message, algorithm));
        }

        [Theory]
        [InlineData("Keyword", "Keywords")]
        [InlineData("PageContent", "PageContents")]
        [InlineData("BinaryContent", "BinaryContents")]
        [InlineData("Page", "Pages")]
        [InlineData("Component", "Components")]
        [InlineData("Comment", "Comments")]
        [InlineData("Rating", "Ratings")]
        [InlineData("ItemStat", "ItemStats")]
        [InlineData("ContentServiceCapability", "ContentServiceCapabilities")]
        [InlineData("PublicationMapping", "PublicationMappings")]
        [InlineData("UGCCommunityServiceTarget", "UGCCommunityServiceTargets")]
        [InlineData("Environment", "Environments")]
        [InlineData("WebApplication", "WebApplications")]
        public void PluralizeGivesEntitySetNames(string type, string set)
        {
            Assert.Equal(set, Pluralizer.Pluralize(type));
        }

        [Theory]
        [InlineData("/cid/scale/img.jpg", "/cid/*", true)]
        [InlineData("/CID/scale/img.jpg", "/cid/*", true)]
        [InlineData("/site/cid/img.jpg", "/cid/*", false)]
        [InlineData("/a.jpg", "/?.jpg", true)]
        [InlineData("/ab.jpg", "/?.jpg", false)]
        [InlineData("/axb", "/a.b", false)]
        [InlineData("/anything/at/all", "*", true)]
        public void MatchSupportsStarAndQuestionMarkWildcards(string path, string pattern, bool expected)
        {
            Assert.Equal(expected, StringUtils.Match(path, pattern));
        }

        [Theory]
        [InlineData("2030-01-02T10:20:30", "yyyy-MM-dd'T'HH:mm:ss")]
        [InlineData("2030/01/02 10:20:30", TimeUtils.DATE_FORMAT)]
        [InlineData("02/01/2030 10:20:30", "dd/MM/yyyy HH:mm:ss")]
        public void ParseDateTakesJavaStyleFormats(string text, string format)
        {
            Assert.Equal(new DateTime(2030, 1, 2, 10, 20, 30), TimeUtils.ParseDate(text, format));
        }

        [Theory]
        [InlineData("2030-01-02", TimeUtils.DATE_FORMAT)]
        [InlineData("02/01/2030", "yyyy-MM-dd'T'HH:mm:ss")]
        public void ParseDateThrowsWhenTheFormatDoesNotMatch(string text, string format)
        {
            Assert.Throws<FormatException>(() => TimeUtils.ParseDate(text, format));
        }

        [Theory]
        [InlineData("/a b/ü.jpg?x=1&y=2#top", "/a%20b/%C3%BC.jpg?x=1&y=2#top")]
        [InlineData("/already%20encoded/\"q\"", "/already%20encoded/%22q%22")]
        public void UrlEncodePartialKeepsUrlStructure(string url, string expected)
        {
            Assert.Equal(expected, HttpUtils.UrlEncodePartial(url));
        }
    }
}
