// Part of the remote-services stand-in (replaces the delivery services' content store): the published data set,
// loaded lazily from data/*.json beside the executable, with lookup helpers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class DataSet
    {
        private static readonly ConcurrentDictionary<string, JToken> Files = new ConcurrentDictionary<string, JToken>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The data folder: "data" beside StubServices.exe.</summary>
        public static string Folder => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(DataSet).Assembly.Location), "data");

        /// <summary>The parsed content of data/&lt;name&gt;.json (cached; ISO date strings become dates).</summary>
        public static JToken Get(string name) => Files.GetOrAdd(name, n =>
        {
            string path = System.IO.Path.Combine(Folder, n + ".json");
            using (var reader = new JsonTextReader(new StreamReader(path)) { DateParseHandling = DateParseHandling.DateTime, DateTimeZoneHandling = DateTimeZoneHandling.Utc })
            {
                return JToken.ReadFrom(reader);
            }
        });

        /// <summary>The objects of data/&lt;name&gt;.json when it is an array (or of its property `property` when given).</summary>
        public static IEnumerable<JObject> Items(string name, string property = null)
        {
            var token = property == null ? Get(name) : Get(name)[property];
            return token is JArray array ? array.OfType<JObject>() : Enumerable.Empty<JObject>();
        }

        /// <summary>The first object of the file matching the predicate, or null.</summary>
        public static JObject Find(string name, Func<JObject, bool> predicate) => Items(name).FirstOrDefault(predicate);

        /// <summary>The object of the file with the given publicationId and id, or null.</summary>
        public static JObject ById(string name, int publicationId, int id) =>
            Find(name, o => (int?)o["publicationId"] == publicationId && (int?)o["id"] == id);

        public static JObject Publication(int id) => Find("publications", o => (int?)o["id"] == id);
        public static JObject Page(int publicationId, int id) => ById("pages", publicationId, id);
        public static JObject Component(int publicationId, int id) => ById("components", publicationId, id);
        public static JObject Template(int publicationId, int id) => ById("templates", publicationId, id);
        public static JObject Schema(int publicationId, int id) => ById("schemas", publicationId, id);
        public static JObject StructureGroup(int publicationId, int id) => ById("structure-groups", publicationId, id);
        public static JObject Binary(int publicationId, int id) => ById("binaries", publicationId, id);
        public static JObject Keyword(int publicationId, int id) => Items("taxonomies", "keywords")
            .FirstOrDefault(o => (int?)o["publicationId"] == publicationId && (int?)o["id"] == id);
        public static JObject Category(int publicationId, int id) => Items("taxonomies", "categories")
            .FirstOrDefault(o => (int?)o["publicationId"] == publicationId && (int?)o["id"] == id);

        /// <summary>The component presentations (component + template) of a component in a publication.</summary>
        public static IEnumerable<JObject> ComponentPresentations(int publicationId, int componentId) => Items("component-presentations")
            .Where(o => (int?)o["publicationId"] == publicationId && (int?)o["componentId"] == componentId);

        /// <summary>The component presentation of a component with the given template in a publication, or null.</summary>
        public static JObject ComponentPresentation(int publicationId, int componentId, int templateId) =>
            ComponentPresentations(publicationId, componentId).FirstOrDefault(o => (int?)o["templateId"] == templateId);

        /// <summary>True when a variant id names a binary's default variant: null, "", "null", "default", "[#def#]".</summary>
        public static bool IsDefaultVariant(string variantId) =>
            string.IsNullOrEmpty(variantId) || variantId == "null" || variantId.Equals("default", StringComparison.OrdinalIgnoreCase) || variantId == "[#def#]";

        /// <summary>The variant of a binary (entry of data/binaries.json) by id (case-insensitive; default-variant names map to "[#def#]"), or null.</summary>
        public static JObject BinaryVariant(JObject binary, string variantId)
        {
            string wanted = IsDefaultVariant(variantId) ? "[#def#]" : variantId;
            return Variants(binary).FirstOrDefault(v => string.Equals((string)v["variantId"], wanted, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The variants of a binary (entry of data/binaries.json); none when the binary is null or has none.</summary>
        public static IEnumerable<JObject> Variants(JObject binary) => (binary?["variants"] as JArray ?? new JArray()).OfType<JObject>();

        /// <summary>Bytes of a file under data/ (path relative to data/, '/' separated).</summary>
        public static byte[] ReadBytes(string relativePath) =>
            File.ReadAllBytes(System.IO.Path.Combine(Folder, relativePath.Replace('/', System.IO.Path.DirectorySeparatorChar)));

        /// <summary>"tcm:pub-id[-type]" (type omitted for components, 16).</summary>
        public static string TcmUri(int publicationId, int id, int itemType) =>
            itemType == 16 ? "tcm:" + publicationId + "-" + id : "tcm:" + publicationId + "-" + id + "-" + itemType;

        /// <summary>Parses "tcm:p-i[-t[-v]]" into publication, item id and type (16 when absent); false when not a tcm URI.</summary>
        public static bool TryParseTcmUri(string uri, out int publicationId, out int id, out int itemType)
        {
            publicationId = id = 0; itemType = 16;
            if (uri == null || !uri.StartsWith("tcm:", StringComparison.OrdinalIgnoreCase)) return false;
            var parts = uri.Substring(4).Split('-');
            if (parts.Length < 2 || !int.TryParse(parts[0], out publicationId) || !int.TryParse(parts[1], out id)) return false;
            if (parts.Length > 2 && !int.TryParse(parts[2], out itemType)) return false;
            return true;
        }
    }
}
