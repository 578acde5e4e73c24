// Replaces the content service's dynamic-content calls, answered from data/: the v2 entity sets PageContents and
// BinaryContents (addressed by key), the v4 functions GetComponentPresentationFunctionImport and
// GetComponentPresentationContentFunctionImport, and the v4 action GetComponentPresentationMetaActionImport (the
// component-presentation meta DAO methods). Publication mappings and URLs are answered by ContentEntities.
// Rendering replaces each {{name}} placeholder by the render parameter / page query variable `name`, empty when absent.
// Missing items give an empty v2 set, an empty collection, or 204 for the single-valued v4 function.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    /// <summary>
    /// Handle picks one handler from the text after the v2 or v4 prefix, the HTTP method and the
    /// parsed call name, and returns false when none fits. Once a handler is chosen it returns
    /// true, whether or not RequireToken lets that handler run. Each handler reads its numeric keys
    /// through Int, which throws FormatException when a key is missing or not a number, then looks
    /// the item up in DataSet and writes the answer through the request's writer methods.
    /// PageContents fills placeholders in Render from the query variables, and
    /// ComponentPresentationContent from the function parameters other than the four ContentKeys
    /// names.
    /// </summary>
    public class ContentDynamic : IStubService
    {
        private const string V2 = "/client/v2/content.svc/";
        private const string V4 = "/client/v4/content.svc/";
        private static readonly string[] ContentKeys = { "PublicationId", "ComponentId", "ComponentTemplateId", "PageId" };

        public bool Handle(StubRequest request)
        {
            string v2 = request.RawPathAfter(V2), v4 = request.RawPathAfter(V4);
            var call = OData.ParseCall(v2 ?? v4 ?? "");
            Action<StubRequest, ODataCall> answer = null;
            if (v2 != null && request.Method == "GET" && call.HasParentheses)
            {
                if (call.Name == "PageContents") answer = PageContents;
                else if (call.Name == "BinaryContents") answer = BinaryContents;
            }
            else if (v4 != null && request.Method == "GET")
            {
                if (call.Name == "GetComponentPresentationFunctionImport") answer = ComponentPresentation;
                else if (call.Name == "GetComponentPresentationContentFunctionImport") answer = ComponentPresentationContent;
            }
            else if (v4 != null && request.Method == "POST" && call.Name == "GetComponentPresentationMetaActionImport")
            {
                answer = ComponentPresentationMetas;
            }
            if (answer == null) return false;
            if (request.RequireToken()) answer(request, call);
            return true;
        }

        private static int Int(ODataCall call, string name) =>
            call.GetInt(name) ?? throw new FormatException("Missing or non-numeric parameter " + name + " in " + call.Name + ".");

        /// <summary>Replaces {{name}} by value(name), empty when it gives null.</summary>
        private static string Render(string content, Func<string, string> value) =>
            content == null ? null : Regex.Replace(content, @"\{\{(\w+)\}\}", m => value(m.Groups[1].Value) ?? "");

        private static void PageContents(StubRequest request, ODataCall call)
        {
            int pub = Int(call, "PublicationId"), id = Int(call, "PageId");
            var page = DataSet.Page(pub, id);
            if (page == null) { request.WriteV2Collection(new JToken[0]); return; }
            // Query variables (the client doubles quotes, then URL-encodes); system options ($top…) are not variables.
            var variables = request.QueryPairs.Where(p => !p.Key.StartsWith("$"))
                .GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.First().Value.Replace("''", "'"));
            string content = call.GetBool("RenderContent") == false
                ? (string)page["content"]
                : Render((string)page["content"], n => variables.TryGetValue(n, out var v) ? v : null);
            request.WriteV2Entity(OData.V2Entity(request, "PageContents", "PageContent", "PageId=" + id + ",PublicationId=" + pub, new JObject
            {
                ["PageId"] = id, ["PublicationId"] = pub, ["Content"] = content, ["CharSet"] = (string)page["charSet"]
            }));
        }

        private static void BinaryContents(StubRequest request, ODataCall call)
        {
            int pub = Int(call, "PublicationId"), id = Int(call, "BinaryId");
            string sent = call.Get("VariantId"), variantId;
            try
            {
                string b64 = (sent ?? "").Replace('-', '+').Replace('_', '/');
                variantId = b64.Length == 0 ? null : Encoding.UTF8.GetString(Convert.FromBase64String(b64.PadRight((b64.Length + 3) / 4 * 4, '=')));
            }
            catch (FormatException) { throw new FormatException("VariantId '" + sent + "' is not Base64."); }
            var variant = DataSet.BinaryVariant(DataSet.Binary(pub, id), variantId);
            if (variant == null) { request.WriteV2Collection(new JToken[0]); return; }
            request.WriteV2Entity(OData.V2Entity(request, "BinaryContents", "BinaryContent", "PublicationId=" + pub + ",BinaryId=" + id + ",VariantId='" + sent + "'", new JObject
            {
                ["PublicationId"] = pub, ["BinaryId"] = id, ["VariantId"] = sent,
                ["BinaryContentPath"] = BinaryBytesService.ContentPath(request, pub, id, (string)variant["variantId"])
            }));
        }

        private static void WriteSingle(StubRequest request, string type, JObject value)
        {
            if (value == null) request.WriteStatus(204);
            else request.WriteV4Object("Tridion.ContentDelivery." + type, value);
        }

        private static void ComponentPresentation(StubRequest request, ODataCall call)
        {
            int pub = Int(call, "PublicationId"), comp = Int(call, "ComponentId"), tmpl = Int(call, "ComponentTemplateId");
            var cp = DataSet.ComponentPresentation(pub, comp, tmpl);
            WriteSingle(request, "ComponentPresentation", cp == null ? null : new JObject
            {
                ["PublicationId"] = pub, ["ComponentId"] = comp, ["ComponentTemplateId"] = tmpl, ["Content"] = cp["content"], ["FileLocation"] = null
            });
        }

        private static void ComponentPresentationContent(StubRequest request, ODataCall call)
        {
            var cp = DataSet.ComponentPresentation(Int(call, "PublicationId"), Int(call, "ComponentId"), Int(call, "ComponentTemplateId"));
            var parameters = call.Parameters.Where(p => !ContentKeys.Contains(p.Key, StringComparer.OrdinalIgnoreCase))
                .GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.First().Value);
            if (cp == null) request.WriteV4Strings();
            else request.WriteV4Strings(Render((string)cp["content"], n => parameters.TryGetValue(n, out var v) ? v : null));
        }

        private static JObject Meta(JObject cp)
        {
            int pub = (int)cp["publicationId"], tmpl = (int)cp["templateId"];
            return new JObject
            {
                ["PublicationId"] = pub, ["ComponentId"] = cp["componentId"], ["ComponentTemplateId"] = tmpl,
                ["TemplatePriority"] = DataSet.Template(pub, tmpl)?["priority"], ["ContentType"] = cp["contentType"], ["Encoding"] = cp["encoding"]
            };
        }

        /// <summary>The DAO methods of the component-presentation meta action over the metas of one component.</summary>
        private static void ComponentPresentationMetas(StubRequest request, ODataCall call)
        {
            var body = request.BodyJson as JObject ?? throw new FormatException("Expected a JSON body.");
            string method = ((string)body["ComponentPresentationMetaDAOMethodName"] ?? "").Trim('\'');
            JArray args;
            try { args = JArray.Parse((string)body["ComponentPresentationMetaDAOParameters"] ?? ""); }
            catch (Exception) { throw new FormatException("ComponentPresentationMetaDAOParameters must be a JSON array."); }
            Func<int, JToken> arg = i => args.Count > i ? args[i] : throw new FormatException(method + " expects " + (i + 1) + " parameters.");
            int pub = (int)arg(0), comp = (int)arg(1);
            var metas = DataSet.ComponentPresentations(pub, comp).Select(Meta).ToList();
            Func<JObject, int> priority = m => (int?)m["TemplatePriority"] ?? 0;
            switch (method)
            {
                case "findByPrimaryKey": metas = metas.Where(m => (int)m["ComponentTemplateId"] == (int)arg(2)).ToList(); break;
                case "findByComponent": break;
                case "getComponentPresentationWithHighestPriority": metas = metas.OrderByDescending(priority).Take(1).ToList(); break;
                case "getComponentPresentationWithLowestPriority": metas = metas.OrderBy(priority).Take(1).ToList(); break;
                case "getComponentPresentationWithPriority": metas = metas.Where(m => priority(m) == (int)arg(2)).Take(1).ToList(); break;
                case "getComponentPresentationWithOutputFormat":
                    string format = (string)arg(2);
                    metas = DataSet.ComponentPresentations(pub, comp)
                        .Where(cp => string.Equals((string)cp["outputFormat"], format, StringComparison.OrdinalIgnoreCase)).Select(Meta).Take(1).ToList();
                    break;
                default: throw new FormatException("Unknown component presentation meta DAO method '" + method + "'.");
            }
            request.WriteV4Collection("Collection(Tridion.ContentDelivery.ComponentPresentationMeta)", metas);
        }
    }
}
