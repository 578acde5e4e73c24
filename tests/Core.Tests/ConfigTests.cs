/*
 * Checks AppConfigReader's lookups in the application settings and ConfigReader's path and
 * attribute lookups in test-config.xml, which sits next to the test binaries. AppConfigReader
 * prefers a secure setting over a public one. It falls back to the given default when neither
 * exists or when the value cannot be parsed as the default's type. The ConfigReader tests show
 * that a path may match elements at any depth and that a missing file throws as soon as the reader
 * is constructed.
 */
using System;
using System.IO;
using Garletor.Web.Delivery.Core;
using Xunit;

namespace Core.Tests
{
    public class ConfigTests
    {
        [Theory]
        [InlineData("both", "secure")]
        [InlineData("public-only", "public")]
        [InlineData("secure-only", "secure")]
        [InlineData("secure-blank", "")]
        [InlineData("missing", "def")]
        public void SecureSettingWinsOverPublicAndDefault(string key, string expected)
        {
            // "secure-blank" expects an empty string, so a secure setting that exists but is blank
            // still wins over the default. Only "missing" falls back to "def".
            Assert.Equal(expected, AppConfigReader.GetSecureSettingWithFallback(key, "def"));
        }

        [Theory]
        [InlineData("int-setting", 42)]
        [InlineData("bad-int", -1)]
        [InlineData("blank", -1)]
        [InlineData("missing", -1)]
        public void TypedSettingParsesOrFallsBackToDefault(string key, int expected)
        {
            // The default -1 fixes the result type as int. Unparsable text, a blank value and a
            // missing key all give -1.
            Assert.Equal(expected, AppConfigReader.GetSetting(key, -1));
        }

        [Fact]
        public void TypedSecureSettingFallsBackToTypedPublicSetting()
        {
            // "secure-int" is found among the secure settings. "int-setting" exists only as a
            // public setting, so the typed fallback reaches it and returns 42.
            Assert.Equal(7, AppConfigReader.GetSecureSettingWithFallback("secure-int", 0));
            Assert.Equal(42, AppConfigReader.GetSecureSettingWithFallback("int-setting", 0));
            Assert.Equal(1.5, AppConfigReader.GetSetting("double-setting", 0.0));
            Assert.True(AppConfigReader.GetSetting("bool-setting", false));
        }

        private static ConfigReader Reader()
        {
            // Every test builds its own reader over test-config.xml in the test base directory.
            return new ConfigReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-config.xml"));
        }

        [Theory]
        [InlineData("Configuration/Security/Header", "secret")]
        [InlineData("Security/Header", "secret")]
        [InlineData("Configuration/Header", "secret")]
        [InlineData("Configuration/Missing", "def")]
        [InlineData("/", "def")]
        public void StringValueFollowsDescendantPath(string path, string expected)
        {
            // The first three paths all reach the same value, so a path can start at the root or
            // skip levels. "/" names no element and gives the default.
            Assert.Equal(expected, Reader().GetStringValue(path, "def"));
        }

        [Fact]
        public void AttributesAreReadFromTheFirstOrAnyMatchingElement()
        {
            var reader = Reader();
            // The Name attribute is read from the first Cookie element. That element has no Domain
            // attribute, so the next lookup returns the default "x".
            Assert.Equal("TAFContext", reader.GetStringValueOfAttribute("Cookies/Cookie", "Name", "x"));
            Assert.Equal("x", reader.GetStringValueOfAttribute("Cookies/Cookie", "Domain", "x"));
            // ElementExistsAndContainsAttribute is true when a matching element carries the
            // attribute with the given value. The bool overload compares Enabled against true.
            Assert.True(reader.ElementExistsAndContainsAttribute("Cookies/Cookie", "Type", "TRACKING"));
            Assert.False(reader.ElementExistsAndContainsAttribute("Cookies/Cookie", "Type", "SESSION"));
            Assert.True(reader.ElementExistsAndContainsAttribute("Security/Header", "Enabled", true));
            Assert.False(reader.ElementExistsAndContainsAttribute("Cookies/Cookie", "Enabled", true));
        }

        [Fact]
        public void MissingFileThrowsConfigurationException()
        {
            // The constructor checks the file, so the exception comes before any value is read.
            Assert.Throws<ConfigurationException>(() => new ConfigReader("/nonexistent/cd_ambient_conf.xml"));
        }
    }
}
