using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;
using Xunit;

namespace Core.Tests
{
    public enum TestColor { Red, Green }

    public interface ITestShape { }

    public class TestCircle : ITestShape
    {
        public int Radius { get; set; }
    }

    public class TestDrawing
    {
        public string Title { get; set; }
        public TestColor Color { get; set; }
        public DateTime Created { get; set; }
        public ITestShape Shape { get; set; }
        public List<ITestShape> Shapes { get; set; }
        public int PublicationId { get; set; }
        public string URLPath { get; set; }
        [JsonIgnoreSerialization]
        public string Lazy { get { throw new InvalidOperationException("must not be read"); } }
    }

    public class TestBinary
    {
        public string BinaryType { get; private set; }
        public long? Size { get; set; }
        public TestColor[] Colors { get; set; }
        public Dictionary<string, int> Counts { get; set; }
    }

    public class JsonTests
    {
        private const string Wrapped = "{\"title\":\"t\",\"color\":\"Green\",\"created\":\"2024/03/05 14:07:09\"," +
            "\"shape\":{\"CLASSNAME\":\"TestCircle\",\"INSTANCE\":{\"radius\":2}}," +
            "\"shapes\":[{\"CLASSNAME\":\"TestCircle\",\"INSTANCE\":{\"radius\":3}}],\"urlPath\":\"/a\"}";

        /// <summary>
        /// The settings the broker serializers (005) build: lower camel case, enums by name, local
        /// dates in DATE_FORMAT, root plain and nested objects in CLASSNAME/INSTANCE envelopes.
        /// </summary>
        private static JsonSettings BrokerSettings(Func<object> root)
        {
            var settings = new JsonSettings
            {
                CamelCase = StringUtils.CamelCase.Lower,
                DeserializeObject = (type, obj) =>
                {
                    var o = obj as JsonObject;
                    if (o != null && o.ContainsKey("CLASSNAME") && o.ContainsKey("INSTANCE"))
                        return new KeyValuePair<Type, object>(TypeLoader.Find(o.Get("CLASSNAME")), o["INSTANCE"]);
                    return new KeyValuePair<Type, object>(type, obj);
                },
                SerializeObject = (jo, o) => o == root() ? jo : new JsonObject { { "CLASSNAME", o.GetType().Name }, { "INSTANCE", jo } }
            };
            settings.IgnoreCamelCaseConversion("CLASSNAME", "INSTANCE");
            settings.SerializeEnumValueAsString(typeof(TestColor));
            settings.UseUTC = false;
            settings.SerializedDateFormat = TimeUtils.DATE_FORMAT;
            settings.ExcludeProperty(typeof(TestDrawing), "PublicationId", JsonSettings.SerializiationType.Serialize);
            settings.RemapPropertyName("PublicationId", "pubId", JsonSettings.SerializiationType.Deserialize);
            return settings;
        }

        [Fact]
        public void BrokerShapeIsWrittenWithEnvelopesNamesEnumsAndDates()
        {
            var drawing = new TestDrawing
            {
                Title = "t", Color = TestColor.Green, Created = new DateTime(2024, 3, 5, 14, 7, 9, DateTimeKind.Local),
                Shape = new TestCircle { Radius = 2 }, Shapes = new List<ITestShape> { new TestCircle { Radius = 3 } },
                PublicationId = 5, URLPath = "/a"
            };
            Assert.Equal(Wrapped, new JsonParser(BrokerSettings(() => drawing)).Serialize(drawing));
        }

        [Fact]
        public void BrokerShapeIsReadBackIntoTypedObjects()
        {
            string json = Wrapped.Replace("\"urlPath\"", "\"pubId\":7,\"urlPath\"");
            var drawing = new JsonParser(BrokerSettings(() => null)).Deserialize<TestDrawing>(json);
            Assert.Equal("t", drawing.Title);
            Assert.Equal(TestColor.Green, drawing.Color);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), drawing.Created);
            Assert.Equal(2, Assert.IsType<TestCircle>(drawing.Shape).Radius);
            Assert.Equal(3, Assert.IsType<TestCircle>(drawing.Shapes.Single()).Radius);
            Assert.Equal(7, drawing.PublicationId);
            Assert.Equal("/a", drawing.URLPath);
        }

        [Fact]
        public void TwoArgumentRemapAppliesBothWaysAndDefaultsKeepNamesAndEnumNumbers()
        {
            var settings = new JsonSettings { CamelCase = StringUtils.CamelCase.Lower };
            settings.RemapPropertyName("binaryType", "type");
            var binary = Json.Deserialize<TestBinary>("{\"type\":\"image\",\"size\":12,\"colors\":[\"Green\",0],\"counts\":{\"a\":1}}", settings);
            Assert.Equal("image", binary.BinaryType);
            Assert.Equal(12L, binary.Size);
            Assert.Equal(new[] { TestColor.Green, TestColor.Red }, binary.Colors);
            Assert.Equal(1, binary.Counts["a"]);
            Assert.Equal("{\"type\":\"image\",\"size\":12,\"colors\":[1,0],\"counts\":{\"a\":1}}", Json.Serialize(binary, settings));
            Assert.Equal("{\"BinaryType\":\"image\",\"Size\":12,\"Colors\":[1,0],\"Counts\":{\"a\":1}}", Json.Serialize(binary, null));
        }

        [Fact]
        public void DefaultDatesAreUtcIso8601AndReadBackToTheSameInstant()
        {
            var created = new DateTime(2024, 3, 5, 14, 7, 9, DateTimeKind.Utc);
            string json = Json.Serialize(new TestDrawing { Created = created, Title = "x" });
            Assert.Contains("\"Created\":\"2024-03-05T14:07:09Z\"", json);
            Assert.Equal(created, Json.Deserialize<TestDrawing>(json).Created.ToUniversalTime());
        }

        [Fact]
        public void TextParsesIntoJsonTrees()
        {
            var root = Assert.IsType<JsonObject>(Json.Deserialize("{\"access_token\":\"abc\",\"expires_in\":3600,\"f\":1.5,\"a\":[\"x\",{\"k\":null}]}"));
            Assert.Equal("abc", root.Get("access_token"));
            Assert.Equal("3600", root.Get("expires_in"));
            Assert.Equal(3600, root.Get<int>("expires_in"));
            Assert.Equal(1.5, root["f"]);
            Assert.Null(root.Get("missing"));
            var array = root.Get<JsonArray>("a");
            Assert.Equal("x", array[0]);
            var native = Assert.IsType<List<object>>(JsonArray.ToNative(array));
            Assert.IsType<Dictionary<string, object>>(native[1]);
            Assert.Equal("{\"k\":null}", array[1].ToString());
            Assert.IsType<JsonArray>(Json.Deserialize("[1,2]"));
            Assert.ThrowsAny<Exception>(() => Json.Deserialize("{\"a\":"));
        }

        [Fact]
        public void ClaimStoreShapeWritesUriKeysAndEnumNames()
        {
            var settings = new JsonSettings();
            settings.SerializeEnumValueAsString(typeof(TestColor));
            var parser = new JsonParser(settings);
            var claims = new Dictionary<Uri, object>
            {
                { new Uri("taf:request:headers"), new Dictionary<string, string[]> { { "accept", new[] { "*/*" } } } },
                { new Uri("taf:session:id"), "s1" }
            };
            Assert.Equal("{\"taf:request:headers\":{\"accept\":[\"*/*\"]},\"taf:session:id\":\"s1\"}", parser.Serialize(claims));
            Assert.Equal("[\"taf:session:id\"]", parser.Serialize(new HashSet<Uri> { new Uri("taf:session:id") }));
            Assert.Equal("{\"taf:session:id\":\"Green\"}", parser.Serialize(new Dictionary<Uri, TestColor> { { new Uri("taf:session:id"), TestColor.Green } }));
        }
    }
}
