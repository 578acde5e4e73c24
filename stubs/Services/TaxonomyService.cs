// Replaces the content service's taxonomy calls, answered from data/taxonomies.json: the v4 function
// GetTaxonomiesByPublicationIdFunctionImport (KeywordURIs; no entity when a publication has no taxonomy), the bound
// function Keywords/Tridion.ContentDelivery.GetTaxonomyKeywordsFunction(TaxonomyUri, TaxonomyFilters[, SelectedKeywords]
// [, ContextKeyword], expand), the v4 action GetTaxonomyKeywordsByContentActionImport and the v2 entity set Keywords
// ($filter, $expand=Parent,CustomMetas,KeywordRelations). A taxonomy's tree holds its category (item type 512, the root)
// and its keywords; a top-level keyword's parent is the category. The filter text is evaluated like the client's filter
// contexts, TF being a start keyword and TF1 a candidate: DepthFilter(d,dir) (dir 1 down: TF1 within TF's left/right and
// depth <= TF.depth+d; dir 0 up: TF1 encloses TF and depth >= TF.depth-d; d = -1 unlimited), AbstractKeywordFilter(fc,fa)
// (fa keeps concrete, fc keeps abstract keywords), KeywordPropertyFilter(fhc,fn) (fhc keeps keywords with children, fn
// navigable ones), both always keeping TF itself; CompositeFilter(…) ANDs its other filters and ORs its depth filters.
// Without any depth filter the default DepthFilter(-1,1) applies. Start keywords: the selected keywords and the context
// keyword, else the taxonomy root. A candidate is kept when it passes for some start keyword; results are in tree order.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class TaxonomyService : IStubService
    {
        private const string V2 = "/client/v2/content.svc/";
        private const string V4 = "/client/v4/content.svc/";
        private const string Bound = "Keywords/Tridion.ContentDelivery.";

        public bool Handle(StubRequest request)
        {
            string v4 = request.RawPathAfter(V4), v2 = request.RawPathAfter(V2);
            if (v4 != null && request.Method == "POST" && v4.TrimEnd('/') == "GetTaxonomyKeywordsByContentActionImport")
            {
                if (request.RequireToken()) KeywordsByContent(request);
                return true;
            }
            if (request.Method != "GET") return false;
            if (v4 != null && v4.StartsWith(Bound, StringComparison.Ordinal))
            {
                var call = OData.ParseCall(v4.Substring(Bound.Length));
                if (call.Name != "GetTaxonomyKeywordsFunction") return false;
                if (request.RequireToken()) TaxonomyKeywords(request, call);
                return true;
            }
            var v4Call = v4 == null ? null : OData.ParseCall(v4);
            if (v4Call != null && v4Call.Name == "GetTaxonomiesByPublicationIdFunctionImport")
            {
                if (request.RequireToken()) Taxonomies(request, v4Call);
                return true;
            }
            var v2Call = v2 == null ? null : OData.ParseCall(v2);
            if (v2Call != null && v2Call.Name == "Keywords")
            {
                if (request.RequireToken()) V2Keywords(request, v2Call);
                return true;
            }
            return false;
        }

        // ---- the tree ----------------------------------------------------------------------------------------------

        private class Node
        {
            public JObject Data;
            public int Pub, Id, Type, Taxonomy, Left, Right, Depth;
            public Node Parent;
            public string Uri => DataSet.TcmUri(Pub, Id, Type);
            public bool HasChildren => Right - Left > 1;
            public bool Abstract => (bool?)Data["abstract"] ?? false;
            public bool Navigable => (bool?)Data["navigable"] ?? true;
        }

        /// <summary>Category and keywords of one taxonomy in tree (left) order; empty when there is no such taxonomy.</summary>
        private static List<Node> Tree(int pub, int taxonomy)
        {
            var category = DataSet.Category(pub, taxonomy);
            if (category == null) return new List<Node>();
            var root = NewNode(category, taxonomy);
            var nodes = new List<Node> { root };
            nodes.AddRange(DataSet.Items("taxonomies", "keywords")
                .Where(k => (int)k["publicationId"] == pub && (int)k["taxonomyId"] == taxonomy).Select(k => NewNode(k, taxonomy)));
            foreach (var node in nodes.Skip(1))
            {
                int? parentId = (int?)node.Data["parentId"];
                node.Parent = parentId == null ? root : nodes.Skip(1).FirstOrDefault(n => n.Id == parentId);
            }
            return nodes.OrderBy(n => n.Left).ToList();
        }

        private static Node NewNode(JObject data, int taxonomy) => new Node
        {
            Data = data, Pub = (int)data["publicationId"], Id = (int)data["id"], Type = (int)data["itemType"], Taxonomy = taxonomy,
            Left = (int)data["left"], Right = (int)data["right"], Depth = (int)data["depth"]
        };

        private static IEnumerable<JObject> Classifications(Node n) => n.Type != 1024 ? Enumerable.Empty<JObject>()
            : DataSet.Items("taxonomies", "classifications").Where(c => (int)c["publicationId"] == n.Pub && (int)c["keywordId"] == n.Id);

        private static IEnumerable<JObject> CustomMetas(Node n) => ContentEntities.CustomMetas(n.Data["customMeta"]);

        private static IEnumerable<JObject> Relations(Node n) =>
            (n.Data["relatedKeywords"] as JArray ?? new JArray()).Select(id => new JObject { ["KeywordToId"] = id });

        /// <summary>The v4 Keyword entity, custom metas and relations inline.</summary>
        private static JObject V4Keyword(Node n) => new JObject
        {
            ["PublicationId"] = n.Pub, ["Id"] = n.Id, ["ItemType"] = n.Type, ["TaxonomyId"] = n.Taxonomy, ["Name"] = n.Data["title"],
            ["Key"] = n.Data["key"], ["Description"] = n.Data["description"], ["ParentURI"] = n.Parent?.Uri ?? "",
            ["Abstract"] = n.Abstract, ["Navigable"] = n.Navigable, ["UsedForIdentification"] = (bool?)n.Data["usedForIdentification"] ?? false,
            ["HasChildren"] = n.HasChildren, ["Left"] = n.Left, ["Right"] = n.Right, ["Depth"] = n.Depth,
            ["TotalRelatedItems"] = Classifications(n).Count(),
            ["CustomMetas"] = new JArray(CustomMetas(n)), ["KeywordRelations"] = new JArray(Relations(n))
        };

        /// <summary>The v2 Keyword entity without its navigation properties.</summary>
        private static JObject V2Keyword(StubRequest request, Node n) =>
            OData.V2Entity(request, "Keywords", "Keyword", "PublicationId=" + n.Pub + ",Id=" + n.Id + ",ItemType=" + n.Type, new JObject
            {
                ["PublicationId"] = n.Pub, ["Id"] = n.Id, ["ItemType"] = n.Type, ["TaxonomyId"] = n.Taxonomy, ["Title"] = n.Data["title"],
                ["Key"] = n.Data["key"], ["Description"] = n.Data["description"], ["Abstract"] = n.Abstract, ["Navigable"] = n.Navigable,
                ["IsUsedForIdentification"] = (bool?)n.Data["usedForIdentification"] ?? false, ["HasChildren"] = n.HasChildren,
                ["Left"] = n.Left, ["Right"] = n.Right, ["Depth"] = n.Depth, ["TotalRelatedItems"] = Classifications(n).Count()
            });

        // ---- calls -------------------------------------------------------------------------------------------------

        private static void Taxonomies(StubRequest request, ODataCall call)
        {
            int pub = call.Parameters.Count == 1 && !call.Quoted.Contains("PublicationId") ? call.GetInt("PublicationId") ?? -1
                : throw new FormatException("GetTaxonomiesByPublicationIdFunctionImport takes one number PublicationId.");
            var uris = DataSet.Items("taxonomies", "categories").Where(c => (int)c["publicationId"] == pub)
                .Select(c => DataSet.TcmUri(pub, (int)c["id"], 512)).ToList();
            request.WriteV4ObjectOrEmpty("Tridion.ContentDelivery.KeywordURI", uris.Count == 0 ? null : new JObject { ["KeywordURIs"] = new JArray(uris) });
        }

        private static void TaxonomyKeywords(StubRequest request, ODataCall call)
        {
            var names = new[] { "TaxonomyUri", "TaxonomyFilters", "SelectedKeywords", "ContextKeyword" };
            if (!call.Has("TaxonomyUri") || !call.Has("TaxonomyFilters") || call.GetBool("expand") == null || call.Quoted.Contains("expand")
                || call.Parameters.Any(p => p.Key != "expand" && (!names.Contains(p.Key) || !call.Quoted.Contains(p.Key))))
            {
                throw new FormatException("GetTaxonomyKeywordsFunction takes TaxonomyUri, TaxonomyFilters[, SelectedKeywords][, ContextKeyword] (strings) and expand (bool): " + call);
            }
            var result = new List<Node>();
            if (DataSet.TryParseTcmUri(call["TaxonomyUri"], out int pub, out int taxonomy, out int type) && type == 512)
            {
                var tree = Tree(pub, taxonomy);
                var filter = ParseFilter(call["TaxonomyFilters"]);
                var starts = new List<string>();
                if (!string.IsNullOrEmpty(call["SelectedKeywords"])) starts.AddRange(call["SelectedKeywords"].Split(',').Select(s => s.Trim()));
                if (!string.IsNullOrEmpty(call["ContextKeyword"])) starts.Add(call["ContextKeyword"]);
                var startNodes = starts.Count == 0 ? tree.Take(1).ToList() : tree.Where(n => starts.Contains(n.Uri)).ToList();
                result = tree.Where(n => startNodes.Any(s => filter(s, n))).ToList();
            }
            request.WriteV4Collection("Keywords", result.Select(V4Keyword));
        }

        private static void KeywordsByContent(StubRequest request)
        {
            var body = request.BodyJson as JObject ?? throw new FormatException("Expected a JSON body.");
            Func<string, int?> number = name => body[name]?.Type == JTokenType.String && int.TryParse((string)body[name], out var v) ? v
                : body[name] == null ? (int?)null : throw new FormatException(name + " must be a number in a string.");
            int pub = number("PublicationId") ?? throw new FormatException("PublicationId is missing.");
            int itemType = number("ItemType") ?? throw new FormatException("ItemType is missing.");
            int? taxonomy = number("TaxonomyId");
            var ids = body["ContentIds"] as JArray ?? throw new FormatException("ContentIds must be an array of numbers.");
            if (ids.Any(i => i.Type != JTokenType.Integer)) throw new FormatException("ContentIds must be an array of numbers.");
            var keywordIds = new HashSet<int>(DataSet.Items("taxonomies", "classifications")
                .Where(c => (int)c["publicationId"] == pub && (int)c["itemType"] == itemType && ids.Any(i => (int)i == (int)c["itemId"]))
                .Select(c => (int)c["keywordId"]));
            var keywords = DataSet.Items("taxonomies", "categories").Where(c => (int)c["publicationId"] == pub && (taxonomy == null || (int)c["id"] == taxonomy))
                .SelectMany(c => Tree(pub, (int)c["id"])).Where(n => n.Type == 1024 && keywordIds.Contains(n.Id));
            request.WriteV4Collection("Collection(Tridion.ContentDelivery.Keyword)", keywords.Select(V4Keyword));
        }

        private static void V2Keywords(StubRequest request, ODataCall call)
        {
            var nodes = DataSet.Items("taxonomies", "categories").SelectMany(c => Tree((int)c["publicationId"], (int)c["id"])).ToList();
            Func<JObject, Node> node = e => nodes.First(n => n.Pub == (int)e["PublicationId"] && n.Id == (int)e["Id"] && n.Type == (int)e["ItemType"]);
            OData.WriteV2Set(request, call, nodes.Select(n => V2Keyword(request, n)), (e, name) =>
            {
                switch (name)
                {
                    case "Parent": var parent = node(e).Parent; return parent == null ? null : V2Keyword(request, parent);
                    case "CustomMetas": return new JArray(CustomMetas(node(e)));
                    case "KeywordRelations": return new JArray(Relations(node(e)));
                }
                return null;
            });
        }

        // ---- filters -----------------------------------------------------------------------------------------------

        /// <summary>The filter text as a test of (start keyword TF, candidate TF1); the default depth filter is added when none is given.</summary>
        private static Func<Node, Node, bool> ParseFilter(string text)
        {
            var parts = Parse(text ?? "");
            var depth = parts.Where(p => p.Item1).Select(p => p.Item2).ToList();
            if (depth.Count == 0) depth.Add(Depth(-1, 1));
            var others = parts.Where(p => !p.Item1).Select(p => p.Item2).ToList();
            return (tf, tf1) => others.All(f => f(tf, tf1)) && depth.Any(f => f(tf, tf1));
        }

        /// <summary>The top-level filters of a text: (is a depth filter, test); a composite gives its own filters.</summary>
        private static List<Tuple<bool, Func<Node, Node, bool>>> Parse(string text)
        {
            var result = new List<Tuple<bool, Func<Node, Node, bool>>>();
            text = text.Trim();
            if (text.Length == 0) return result;
            int open = text.IndexOf('(');
            if (open < 0 || !text.EndsWith(")")) throw new FormatException("Malformed taxonomy filter '" + text + "'.");
            string name = text.Substring(0, open);
            var args = OData.SplitTopLevel(text.Substring(open + 1, text.Length - open - 2)).Select(a => a.Trim()).ToList();
            Func<int, bool> flag = i => bool.TryParse(args[i], out var b) ? b : throw new FormatException("Expected True or False in '" + text + "'.");
            Func<int, int> number = i => int.TryParse(args[i], out var n) ? n : throw new FormatException("Expected a number in '" + text + "'.");
            if (name != "CompositeFilter" && args.Count != 2) throw new FormatException("Filter '" + text + "' takes two arguments.");
            switch (name)
            {
                case "CompositeFilter":
                    var inner = args.SelectMany(Parse).ToList();
                    var depth = inner.Where(p => p.Item1).Select(p => p.Item2).ToList();
                    result.AddRange(inner.Where(p => !p.Item1));
                    if (depth.Count > 0) result.Add(Tuple.Create<bool, Func<Node, Node, bool>>(true, (tf, tf1) => depth.Any(f => f(tf, tf1))));
                    break;
                case "DepthFilter":
                    result.Add(Tuple.Create(true, Depth(number(0), number(1))));
                    break;
                case "AbstractKeywordFilter":
                    bool concrete = flag(0), @abstract = flag(1);
                    result.Add(Tuple.Create<bool, Func<Node, Node, bool>>(false, (tf, tf1) => tf1 == tf
                        || ((!@abstract || !tf1.Abstract) && (!concrete || tf1.Abstract))));
                    break;
                case "KeywordPropertyFilter":
                    bool children = flag(0), navigable = flag(1);
                    result.Add(Tuple.Create<bool, Func<Node, Node, bool>>(false, (tf, tf1) => tf1 == tf
                        || ((!children || tf1.HasChildren) && (!navigable || tf1.Navigable))));
                    break;
                default: throw new FormatException("Unknown taxonomy filter '" + name + "'.");
            }
            return result;
        }

        private static Func<Node, Node, bool> Depth(int max, int direction)
        {
            bool limited = max >= 0;
            if (direction == 1) return (tf, tf1) => tf1.Left >= tf.Left && tf1.Right <= tf.Right && (!limited || tf1.Depth <= tf.Depth + max);
            if (direction == 0) return (tf, tf1) => tf1.Left <= tf.Left && tf1.Right >= tf.Right && (!limited || tf1.Depth >= tf.Depth - max);
            return (tf, tf1) => true;
        }
    }
}
