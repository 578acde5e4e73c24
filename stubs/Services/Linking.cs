// Replaces the content service's link resolving: the v4 functions GET /client/v4/content.svc/
// GetPageLinkFunctionImport, GetComponentLinkFunctionImport, GetDynamicComponentLinkFunctionImport,
// GetBinaryLinkFunctionImport and the action POST BatchLinkRequestActionImport (body RequestParamsList = JSON array of
// rendered parameter objects, each with a LinkType). Each answers a Link (Url, Anchor, Parameters, Attributes, Text,
// TextOnFail, TargetURI, LinkUUID) worked out from the data set:
// - page link: the page by id (else by TargetPageUrl) in the publication; Url = its url, with the given anchor/parameters;
// - component link: the pages of the publication holding the component in a template other than ExcludeTemplateId;
//   the highest template priority wins, then a page other than the source page, then the lowest page id;
//   with ShowAnchor the anchor is "<componentId>_<templateId>";
// - dynamic component link: the target page, when the component presentation (component, template) exists;
// - binary link: the url path of the binary's variant (default variant when none is given), with the given anchor.
// No target: Url empty, Text = the link text, TextOnFail as asked.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class Linking : IStubService
    {
        private const string Prefix = "/client/v4/content.svc/";

        public bool Handle(StubRequest request)
        {
            string rest = request.RawPathAfter(Prefix);
            if (rest == null) return false;
            if (request.Method == "POST")
            {
                if (rest.TrimEnd('/') != "BatchLinkRequestActionImport") return false;
                if (!request.RequireToken()) return true;
                JArray list;
                try { list = JArray.Parse((string)(request.BodyJson as JObject)?["RequestParamsList"] ?? "[]"); }
                catch (Exception ex) when (ex is Newtonsoft.Json.JsonException || ex is InvalidCastException)
                {
                    request.WriteError(400, "400", "RequestParamsList is not a JSON array: " + ex.Message);
                    return true;
                }
                var links = new JArray();
                foreach (var item in list.OfType<JObject>())
                {
                    Func<string, string> get = name => Unrender((string)item[name]);
                    var link = Resolve(get("LinkType"), get);
                    if (link == null)
                    {
                        request.WriteError(400, "400", "Unknown LinkType '" + get("LinkType") + "'.");
                        return true;
                    }
                    link["LinkUUID"] = (string)item["LinkUUID"];
                    links.Add(link);
                }
                request.WriteV4Collection("Collection(Tridion.ContentDelivery.Link)", links);
                return true;
            }
            if (request.Method != "GET") return false;
            var call = OData.ParseCall(rest);
            string type = call.Name.EndsWith("LinkFunctionImport") && call.Name.StartsWith("Get")
                ? call.Name.Substring(3, call.Name.Length - 3 - "FunctionImport".Length) : null;
            if (type != "PageLink" && type != "ComponentLink" && type != "DynamicComponentLink" && type != "BinaryLink") return false;
            if (!request.RequireToken()) return true;
            request.WriteV4Object("Tridion.ContentDelivery.Link", Resolve(type, call.Get));
            return true;
        }

        /// <summary>Resolves one link of the given type from its (decoded) parameters; null for an unknown type.</summary>
        public static JObject Resolve(string linkType, Func<string, string> get)
        {
            int pub = Int(get("PublicationId"));
            var link = new JObject
            {
                ["Url"] = "", ["Anchor"] = null, ["Parameters"] = null, ["Attributes"] = get("LinkTagAttributes"),
                ["Text"] = get("LinkText"), ["TextOnFail"] = Bool(get("ShowTextOnFail")), ["TargetURI"] = null, ["LinkUUID"] = null
            };
            switch (linkType)
            {
                case "PageLink":
                {
                    int id = Int(get("TargetPageId"));
                    string url = get("TargetPageUrl");
                    var page = DataSet.Page(pub, id)
                        ?? (string.IsNullOrEmpty(url) ? null : DataSet.Find("pages", o => (int?)o["publicationId"] == pub && (string)o["url"] == url));
                    if (page != null || id > 0) link["TargetURI"] = DataSet.TcmUri(pub, page == null ? id : (int)page["id"], 64);
                    if (page != null)
                    {
                        link["Url"] = (string)page["url"];
                        link["Anchor"] = get("Anchor");
                        link["Parameters"] = get("Parameters");
                    }
                    return link;
                }
                case "ComponentLink":
                {
                    int source = Int(get("SourcePageId")), component = Int(get("TargetComponentId")), exclude = Int(get("ExcludeTemplateId"));
                    link["TargetURI"] = DataSet.TcmUri(pub, component, 16);
                    var target = DataSet.Items("pages")
                        .Where(p => (int?)p["publicationId"] == pub)
                        .SelectMany(p => (p["componentPresentations"] as JArray ?? new JArray()).OfType<JObject>()
                            .Where(cp => (int?)cp["componentId"] == component && (int?)cp["templateId"] != exclude)
                            .Select(cp => new { Page = p, Template = (int)cp["templateId"] }))
                        .OrderByDescending(t => (int?)DataSet.Template(pub, t.Template)?["priority"] ?? 0)
                        .ThenBy(t => (int)t.Page["id"] == source ? 1 : 0)
                        .ThenBy(t => (int)t.Page["id"])
                        .FirstOrDefault();
                    if (target != null)
                    {
                        link["Url"] = (string)target.Page["url"];
                        if (Bool(get("ShowAnchor"))) link["Anchor"] = component + "_" + target.Template;
                    }
                    return link;
                }
                case "DynamicComponentLink":
                {
                    int component = Int(get("TargetComponentId")), template = Int(get("TargetTemplateId"));
                    var page = DataSet.Page(pub, Int(get("TargetPageId")));
                    link["TargetURI"] = DataSet.TcmUri(pub, component, 16);
                    if (page != null && DataSet.ComponentPresentation(pub, component, template) != null)
                    {
                        link["Url"] = (string)page["url"];
                    }
                    return link;
                }
                case "BinaryLink":
                {
                    int id = Int(get("BinaryComponentId"));
                    link["TargetURI"] = DataSet.TcmUri(pub, id, 16);
                    var variant = DataSet.BinaryVariant(DataSet.Binary(pub, id), get("VariantId"));
                    if (variant != null)
                    {
                        link["Url"] = (string)variant["urlPath"];
                        link["Anchor"] = get("Anchor");
                    }
                    return link;
                }
                default:
                    return null;
            }
        }

        /// <summary>A batch parameter value as rendered by the client: quotes stripped ('' = '), then URL-decoded.</summary>
        private static string Unrender(string value)
        {
            if (value == null) return null;
            if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
            {
                value = value.Substring(1, value.Length - 2).Replace("''", "'");
            }
            return Uri.UnescapeDataString(value);
        }

        private static int Int(string value) => int.TryParse(value, out var v) ? v : -1;

        private static bool Bool(string value) => bool.TryParse(value, out var v) && v;
    }
}
