// Replaces part of the content service: the OData v2 entity sets Pages and Components (key segments, $filter,
// $orderby, $skip, $top; $expand of CustomMetas, StructureGroup, ComponentPresentations/Template) and the v4 functions
// GetPublicationMappingsFunctionImport and GetPublicationUrlsFunctionImport, answered from the data set.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    /// <summary>
    /// Handle accepts only GET. A single path segment after the v2 prefix naming Pages or
    /// Components, compared without regard to case, goes to AnswerSet. AnswerSet maps each stored
    /// item to entity properties and hands filtering, paging and expansion to OData.WriteV2Set,
    /// with Navigation supplying the expanded properties. Other paths are parsed whole after the v4
    /// prefix and matched by exact function name. Navigation tells a page from a component by
    /// whether the entity has a Url property. CustomMetas is public and turns each meta value into
    /// one entity, with the value placed in the field for its type.
    /// </summary>
    public class ContentEntities : IStubService
    {
        private const string V2 = "/client/v2/content.svc/";
        private const string V4 = "/client/v4/content.svc/";

        public bool Handle(StubRequest request)
        {
            if (request.Method != "GET") return false;
            var v2 = request.SegmentsAfter(V2);
            if (v2 != null && v2.Length == 1)
            {
                var call = OData.ParseCall(v2[0]);
                bool pages = call.Name.Equals("Pages", StringComparison.OrdinalIgnoreCase);
                if (!pages && !call.Name.Equals("Components", StringComparison.OrdinalIgnoreCase)) return false;
                if (request.RequireToken()) AnswerSet(request, call, pages);
                return true;
            }
            // The mapping function carries an unencoded URL, slashes included, so the path is not split.
            string rest = request.RawPathAfter(V4);
            if (rest == null) return false;
            var function = OData.ParseCall(rest);
            if (function.Name == "GetPublicationMappingsFunctionImport")
            {
                if (request.RequireToken()) AnswerMapping(request, function.Get("Url"));
                return true;
            }
            if (function.Name == "GetPublicationUrlsFunctionImport")
            {
                if (request.RequireToken()) AnswerUrls(request, function.GetInt("PublicationId"));
                return true;
            }
            return false;
        }

        private static void AnswerSet(StubRequest request, ODataCall call, bool pages)
        {
            var items = DataSet.Items(pages ? "pages" : "components").Select(o => pages ? Page(o) : Component(o));
            OData.WriteV2Set(request, call, items, Navigation);
        }

        private static JObject Page(JObject page) => new JObject
        {
            ["ItemId"] = page["id"], ["PublicationId"] = page["publicationId"], ["TemplateId"] = page["templateId"],
            ["Title"] = page["title"], ["Author"] = page["author"], ["PagePath"] = page["path"], ["Url"] = page["url"],
            ["CreationDate"] = page["creationDate"], ["ModificationDate"] = page["modificationDate"],
            ["InitialPublishDate"] = page["initialPublicationDate"], ["LastPublishDate"] = page["lastPublicationDate"]
        };

        private static JObject Component(JObject component) => new JObject
        {
            ["ItemId"] = component["id"], ["PublicationId"] = component["publicationId"]
        };

        /// <summary>The value of a navigation property of a Page, Component or ComponentPresentation entity.</summary>
        private static JToken Navigation(JObject entity, string name)
        {
            int publicationId = (int)entity["PublicationId"];
            switch (name)
            {
                case "CustomMetas":
                    var item = entity["Url"] != null ? DataSet.Page(publicationId, (int)entity["ItemId"]) : DataSet.Component(publicationId, (int)entity["ItemId"]);
                    return new JArray(CustomMetas(item?["customMeta"]));
                case "StructureGroup":
                    var page = DataSet.Page(publicationId, (int)entity["ItemId"]);
                    var group = DataSet.StructureGroup(publicationId, (int?)page?["structureGroupId"] ?? 0);
                    return group == null ? null : new JObject { ["Title"] = group["title"] };
                case "ComponentPresentations":
                    var presentations = DataSet.Page(publicationId, (int)entity["ItemId"])?["componentPresentations"] as JArray;
                    return new JArray((presentations ?? new JArray()).OfType<JObject>().Select(cp =>
                    {
                        var stored = DataSet.ComponentPresentation(publicationId, (int)cp["componentId"], (int)cp["templateId"]);
                        return new JObject
                        {
                            ["PublicationId"] = publicationId, ["ComponentId"] = cp["componentId"], ["TemplateId"] = cp["templateId"],
                            ["OutputFormat"] = stored?["outputFormat"], ["Encoding"] = stored?["encoding"]
                        };
                    }));
                case "Template":
                    var template = DataSet.Template(publicationId, (int)entity["TemplateId"]);
                    return template == null ? null : new JObject { ["TemplatePriority"] = template["priority"] };
            }
            return null;
        }

        /// <summary>One CustomMeta entity per value of each {"name","type","values"} entry (of a page, component or keyword).</summary>
        public static IEnumerable<JObject> CustomMetas(JToken entries)
        {
            foreach (var entry in (entries as JArray ?? new JArray()).OfType<JObject>())
            {
                string type = (string)entry["type"];
                foreach (var value in (entry["values"] as JArray ?? new JArray()))
                {
                    yield return new JObject
                    {
                        ["KeyName"] = entry["name"],
                        ["StringValue"] = type == "STRING" ? value : null,
                        ["FloatValue"] = type == "FLOAT" ? value : null,
                        ["DateValue"] = type == "DATE" ? value : null
                    };
                }
            }
        }

        /// <summary>The mapping of the URL's scheme, host and port with the longest path that prefixes the URL's path
        /// within the mapping's path scan depth; an empty collection when none matches.</summary>
        private static void AnswerMapping(StubRequest request, string url)
        {
            Uri uri;
            JObject best = null;
            if (Uri.TryCreate(url ?? "", UriKind.Absolute, out uri))
            {
                var segments = uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var mapping in DataSet.Items("mappings", "mappings"))
                {
                    var path = ((string)mapping["path"] ?? "/").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    bool matches = string.Equals((string)mapping["protocol"], uri.Scheme, StringComparison.OrdinalIgnoreCase)
                        && string.Equals((string)mapping["domain"], uri.Host, StringComparison.OrdinalIgnoreCase)
                        && (string)mapping["port"] == uri.Port.ToString()
                        && path.Length <= ((int?)mapping["pathScanDepth"] ?? 0) && path.Length <= segments.Length
                        && path.Select((p, i) => p == segments[i]).All(x => x);
                    if (matches && (best == null || path.Length > ((string)best["path"]).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length))
                    {
                        best = mapping;
                    }
                }
            }
            request.WriteV4ObjectOrEmpty("Tridion.ContentDelivery.PublicationMapping", best == null ? null : new JObject
            {
                ["PublicationId"] = best["publicationId"], ["Protocol"] = best["protocol"], ["Domain"] = best["domain"],
                ["Port"] = best["port"], ["Path"] = best["path"], ["PathScanDepth"] = best["pathScanDepth"]
            });
        }

        private static void AnswerUrls(StubRequest request, int? publicationId)
        {
            var urls = DataSet.Items("mappings", "publicationUrls").FirstOrDefault(o => (int?)o["publicationId"] == publicationId);
            request.WriteV4ObjectOrEmpty("Tridion.ContentDelivery.PublicationUrl", urls == null ? null : new JObject { ["Urls"] = urls["urls"] });
        }
    }
}
