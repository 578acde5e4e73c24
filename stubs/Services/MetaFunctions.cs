// Replaces the content service's metadata functions (GET /client/v4/content.svc/<Name>(…)): component, component
// presentation, page, publication (by id, list, by property, custom meta), schema and binary meta (by id, list, by URL,
// referencing pages) and GetDynamicMetaFunctionImport, answered from data/ as {"value":["<meta JSON>"]}: the properties
// of the client's meta implementation classes in lower camel case (URLPath → urlPath, BinaryType → type, custom meta as
// {"name","nameValues":{key:{"name","type","values"}},"children"}), an object for one item, an array for a list; nothing
// found gives {"value":[]}. Parameters are typed as the client sends them: ids unquoted numbers, strings quoted (the
// binary list by id takes both ids quoted); URLs of Url parameters arrive path-encoded and form-encoded twice.
// A parameter set that matches no overload gives 400.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class MetaFunctions : IStubService
    {
        private const string V4 = "/client/v4/content.svc/";
        private const long BinaryMetaType = 0x7000000010;

        /// <summary>Overloads per function: parameter lists "Name:type" with type n (number), s (quoted string).</summary>
        private static readonly Dictionary<string, string[]> Overloads = new Dictionary<string, string[]>
        {
            ["GetComponentMetaFunctionImport"] = new[] { "ComponentId:n PublicationId:n" },
            ["GetComponentPresentationMetaFunctionImport"] = new[] { "PublicationId:n ComponentId:n ComponentTemplateId:n" },
            ["GetComponentPresentationMetaListFunctionImport"] = new[] { "PublicationId:n ComponentId:n" },
            ["GetPageMetaFunctionImport"] = new[] { "PageId:n PublicationId:n" },
            ["GetPageMetaListByUrlFunctionImport"] = new[] { "PageURL:s" },
            ["GetPageMetaByUrlFunctionImport"] = new[] { "PageURL:s PublicationId:n" },
            ["GetPublicationMetaFunctionImport"] = new[] { "PublicationId:n" },
            ["GetPublicationMetaListFunctionImport"] = new[] { "", "PublicationProperty:s PropertyValue:s" },
            ["GetPublicationCustomMetaFunctionImport"] = new[] { "PublicationId:n" },
            ["GetSchemaMetaFunctionImport"] = new[] { "PublicationId:n SchemaId:n" },
            ["GetSchemaMetaListFunctionImport"] = new[] { "", "PublicationId:n" },
            ["GetBinaryMetaReferencedPagesFunctionImport"] = new[] { "PublicationId:n BinaryId:n", "PublicationId:n BinaryId:n VariantId:s" },
            ["GetBinaryMetaByIdFunctionImport"] = new[] { "BinaryId:n PublicationId:n", "BinaryId:n PublicationId:n VariantId:s" },
            ["GetBinaryMetaListFunctionImport"] = new[] { "BinaryId:s PublicationId:s", "PublicationId:n", "PublicationId:n VariantId:s" },
            ["GetBinaryMetaByUrlFunctionImport"] = new[] { "Url:s", "Url:s PublicationId:n" },
            ["GetDynamicMetaFunctionImport"] = new[] { "Url:s ItemType:s" },
        };

        public bool Handle(StubRequest request)
        {
            string rest = request.Method == "GET" ? request.RawPathAfter(V4) : null;
            if (rest == null) return false;
            // URL parameters carry slashes, so the rest of the path is one call segment.
            var call = OData.ParseCall(rest);
            if (!Overloads.TryGetValue(call.Name, out var overloads)) return false;
            if (!request.RequireToken()) return true;
            if (!overloads.Any(o => Matches(call, o)))
            {
                request.WriteError(400, "BadRequest", "No overload of " + call.Name + " takes the parameters of '" + call + "'.");
                return true;
            }
            JToken result = Answer(call);
            if (result == null) request.WriteV4Strings();
            else request.WriteV4Strings(StubRequest.Serialize(result, DateFormatHandling.IsoDateFormat));
            return true;
        }

        /// <summary>True when the call has exactly the overload's parameters, numbers unquoted and strings quoted.</summary>
        private static bool Matches(ODataCall call, string overload)
        {
            var wanted = overload.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':')).ToList();
            if (call.Positional.Count > 0 || call.Parameters.Count != wanted.Count) return false;
            return wanted.All(w => call.Has(w[0]) && (w[1] == "s"
                ? call.Quoted.Contains(w[0])
                : !call.Quoted.Contains(w[0]) && call.GetLong(w[0]) != null));
        }

        private static JToken Answer(ODataCall call)
        {
            switch (call.Name)
            {
                case "GetComponentMetaFunctionImport":
                    return ComponentMeta(DataSet.Component(Int(call, "PublicationId"), Int(call, "ComponentId")));
                case "GetComponentPresentationMetaFunctionImport":
                    var presentation = DataSet.ComponentPresentation(Int(call, "PublicationId"), Int(call, "ComponentId"), Int(call, "ComponentTemplateId"));
                    return presentation == null ? null : PresentationMeta(presentation);
                case "GetComponentPresentationMetaListFunctionImport":
                    return new JArray(DataSet.ComponentPresentations(Int(call, "PublicationId"), Int(call, "ComponentId")).Select(PresentationMeta));
                case "GetPageMetaFunctionImport":
                    return PageMeta(DataSet.Page(Int(call, "PublicationId"), Int(call, "PageId")));
                case "GetPageMetaListByUrlFunctionImport":
                    return new JArray(PagesByUrl(call["PageURL"], null).Select(PageMeta));
                case "GetPageMetaByUrlFunctionImport":
                    return PagesByUrl(call["PageURL"], Int(call, "PublicationId")).Select(PageMeta).FirstOrDefault();
                case "GetPublicationMetaFunctionImport":
                    return PublicationMeta(DataSet.Publication(Int(call, "PublicationId")));
                case "GetPublicationMetaListFunctionImport":
                    return new JArray(Publications(call["PublicationProperty"], call["PropertyValue"]).Select(PublicationMeta));
                case "GetPublicationCustomMetaFunctionImport":
                    var publication = DataSet.Publication(Int(call, "PublicationId"));
                    return publication == null ? null : CustomMeta(publication["customMeta"]);
                case "GetSchemaMetaFunctionImport":
                    return SchemaMeta(DataSet.Schema(Int(call, "PublicationId"), Int(call, "SchemaId")));
                case "GetSchemaMetaListFunctionImport":
                    return new JArray(DataSet.Items("schemas").Where(s => !call.Has("PublicationId") || (int)s["publicationId"] == Int(call, "PublicationId"))
                        .Select(SchemaMeta));
                case "GetBinaryMetaReferencedPagesFunctionImport":
                    {
                        var binary = DataSet.Binary(Int(call, "PublicationId"), Int(call, "BinaryId"));
                        bool known = binary != null && (!call.Has("VariantId") || DataSet.BinaryVariant(binary, call["VariantId"]) != null);
                        return known ? binary["referencingPages"].DeepClone() : new JArray();
                    }
                case "GetBinaryMetaByIdFunctionImport":
                    {
                        var binary = DataSet.Binary(Int(call, "PublicationId"), Int(call, "BinaryId"));
                        var variant = DataSet.BinaryVariant(binary, call.Has("VariantId") ? call["VariantId"] : null);
                        return variant == null ? null : BinaryMeta(binary, variant);
                    }
                case "GetBinaryMetaListFunctionImport":
                    {
                        int pub = Int(call, "PublicationId");
                        var binaries = DataSet.Items("binaries").Where(b => (int)b["publicationId"] == pub
                            && (!call.Has("BinaryId") || (int)b["id"] == Int(call, "BinaryId")));
                        string variantId = call.Has("VariantId") ? call["VariantId"] : null;
                        return new JArray(binaries.SelectMany(b => DataSet.Variants(b).Where(v => variantId == null || v == DataSet.BinaryVariant(b, variantId))
                            .Select(v => BinaryMeta(b, v))));
                    }
                case "GetBinaryMetaByUrlFunctionImport":
                    {
                        int? pub = call.Has("PublicationId") ? Int(call, "PublicationId") : (int?)null;
                        var metas = BinariesByUrl(Url(call["Url"]), pub).ToList();
                        return pub == null ? new JArray(metas) : (JToken)metas.FirstOrDefault();
                    }
                case "GetDynamicMetaFunctionImport":
                    {
                        string url = Url(call["Url"]), type = call["ItemType"];
                        if (type == "PageMeta") return PagesByUrl(url, null).Select(PageMeta).FirstOrDefault();
                        if (type == "BinaryMeta") return BinariesByUrl(url, null).FirstOrDefault();
                        throw new FormatException("ItemType must be 'PageMeta' or 'BinaryMeta', not '" + type + "'.");
                    }
            }
            return null;
        }

        private static int Int(ODataCall call, string name) =>
            call.GetInt(name) ?? throw new FormatException("Parameter " + name + " of " + call.Name + " is not a number.");

        /// <summary>A Url parameter (already decoded once by the call parser) with the client's two form encodings undone.</summary>
        private static string Url(string value) => StubRequest.UrlDecode(StubRequest.UrlDecode(value));

        // ---- items -------------------------------------------------------------------------------------------------

        private static IEnumerable<JObject> PagesByUrl(string url, int? publicationId) => DataSet.Items("pages")
            .Where(p => (string)p["url"] == url && (publicationId == null || (int)p["publicationId"] == publicationId));

        private static IEnumerable<JObject> Publications(string property, string value)
        {
            if (property == null) return DataSet.Items("publications");
            value = value.Replace("|", "\\");
            string field;
            switch (property)
            {
                case "TITLE": field = "title"; break;
                case "KEY": field = "key"; break;
                case "PUB_PATH": field = "publicationPath"; break;
                case "PUB_URL": field = "publicationUrl"; break;
                case "MULTIMEDIA_PATH": field = "multimediaPath"; break;
                case "MULTIMEDIA_URL": field = "multimediaUrl"; break;
                default: throw new FormatException("Unknown publication property '" + property + "'.");
            }
            return DataSet.Items("publications").Where(p => (string)p[field] == value);
        }

        /// <summary>Binary metas of the variants whose URL is the given one, each followed by the other variants of its binary.</summary>
        private static IEnumerable<JObject> BinariesByUrl(string url, int? publicationId)
        {
            foreach (var binary in DataSet.Items("binaries").Where(b => publicationId == null || (int)b["publicationId"] == publicationId))
            {
                var matched = DataSet.Variants(binary).Where(v => (string)v["urlPath"] == url).ToList();
                if (matched.Count == 0) continue;
                foreach (var variant in matched.Concat(DataSet.Variants(binary).Except(matched))) yield return BinaryMeta(binary, variant);
            }
        }

        // ---- meta JSON ---------------------------------------------------------------------------------------------

        /// <summary>Fields of every item (publication items: components, pages).</summary>
        private static JObject ItemMeta(JObject item, int itemType)
        {
            int pub = (int)item["publicationId"], id = (int)item["id"];
            var o = new JObject
            {
                ["id"] = id, ["itemType"] = itemType, ["publicationId"] = pub, ["title"] = item["title"], ["author"] = item["author"],
                ["owningPublicationId"] = item["owningPublicationId"], ["majorVersion"] = item["majorVersion"], ["minorVersion"] = item["minorVersion"],
                ["creationDate"] = item["creationDate"], ["modificationDate"] = item["modificationDate"],
                ["initialPublicationDate"] = item["initialPublicationDate"], ["lastPublicationDate"] = item["lastPublicationDate"],
                ["customMeta"] = CustomMeta(item["customMeta"])
            };
            // Categories: the taxonomies of the keywords the item is classified with, with those keywords' names.
            var keywords = DataSet.Items("taxonomies", "classifications")
                .Where(c => (int)c["publicationId"] == pub && (int)c["itemId"] == id && (int)c["itemType"] == itemType)
                .Select(c => DataSet.Keyword(pub, (int)c["keywordId"])).Where(k => k != null);
            o["categories"] = new JArray(keywords.GroupBy(k => (int)k["taxonomyId"]).OrderBy(g => g.Key).Select(g => new JObject
            {
                ["name"] = DataSet.Category(pub, g.Key)?["title"],
                ["keywords"] = new JArray(g.Select(k => k["title"]))
            }));
            return o;
        }

        private static JObject ComponentMeta(JObject component)
        {
            if (component == null) return null;
            var o = ItemMeta(component, 16);
            o["schemaId"] = component["schemaId"];
            o["isMultimedia"] = component["multimedia"];
            return o;
        }

        private static JObject PageMeta(JObject page)
        {
            if (page == null) return null;
            int pub = (int)page["publicationId"];
            var o = ItemMeta(page, 64);
            o["path"] = page["path"];
            o["templateId"] = page["templateId"];
            o["urlPath"] = page["url"];
            o["structureGroup"] = DataSet.TcmUri(pub, (int)page["structureGroupId"], 4);
            o["componentPresentationMetas"] = new JArray((page["componentPresentations"] as JArray ?? new JArray()).OfType<JObject>()
                .Select(cp => DataSet.ComponentPresentation(pub, (int)cp["componentId"], (int)cp["templateId"]))
                .Where(cp => cp != null).Select(PresentationMeta));
            return o;
        }

        private static JObject PresentationMeta(JObject cp)
        {
            int pub = (int)cp["publicationId"], template = (int)cp["templateId"];
            return new JObject
            {
                ["contentType"] = cp["contentType"], ["templatePriority"] = DataSet.Template(pub, template)?["priority"], ["templateId"] = template,
                ["componentId"] = cp["componentId"], ["publicationId"] = pub, ["encoding"] = cp["encoding"]
            };
        }

        private static JObject PublicationMeta(JObject publication) => publication == null ? null : new JObject
        {
            ["id"] = publication["id"], ["title"] = publication["title"], ["key"] = publication["key"],
            ["publicationPath"] = publication["publicationPath"], ["publicationUrl"] = publication["publicationUrl"],
            ["multimediaPath"] = publication["multimediaPath"], ["multimediaUrl"] = publication["multimediaUrl"]
        };

        private static JObject SchemaMeta(JObject schema) => schema == null ? null : new JObject
        {
            ["schemaId"] = schema["id"], ["publicationId"] = schema["publicationId"], ["title"] = schema["title"]
        };

        /// <summary>A binary variant: "type" is the binary's MIME type, "uri" the tcd URI object (publication, binary-meta type, ids, variant).</summary>
        private static JObject BinaryMeta(JObject binary, JObject variant)
        {
            int pub = (int)binary["publicationId"], id = (int)binary["id"];
            return new JObject
            {
                ["type"] = binary["binaryType"], ["structureGroupId"] = DataSet.TcmUri(pub, (int)binary["structureGroupId"], 4),
                ["path"] = variant["path"], ["urlPath"] = variant["urlPath"], ["description"] = variant["description"],
                ["isComponent"] = binary["isComponent"], ["customMeta"] = CustomMeta(DataSet.Component(pub, id)?["customMeta"]),
                ["uri"] = new JObject { ["publicationId"] = pub, ["itemType"] = BinaryMetaType, ["itemIds"] = new JArray(id), ["variantId"] = variant["variantId"] }
            };
        }

        /// <summary>Custom meta from the data's [{"name","type","values"}]: name-value pairs keyed by name.</summary>
        public static JObject CustomMeta(JToken entries)
        {
            var values = new JObject();
            foreach (var entry in (entries as JArray ?? new JArray()).OfType<JObject>())
            {
                values[(string)entry["name"]] = new JObject { ["name"] = entry["name"], ["type"] = entry["type"], ["values"] = entry["values"].DeepClone() };
            }
            return new JObject { ["name"] = "custom-meta", ["nameValues"] = values, ["children"] = new JObject() };
        }
    }
}
