// Replaces the content service's broker query actions (POST /client/v4/content.svc/ExecuteQueryActionImport and
// ExecuteEntityQueryActionImport): evaluates the criteria tree the client sends (body strings CriteriaClass, Criteria,
// SortingClass, Sorting, [FilterClass, Filter]; nested objects as {"CLASSNAME","INSTANCE"}) against the data set's
// components and pages, sorts and limits/pages the matches and answers {"value":["<JSON array>"]}: item URIs
// ("tcm:5-101", "tcm:5-201-64") or item objects in the CLASSNAME/INSTANCE envelope (ComponentMetaImpl, PageMetaImpl).
// An unknown criteria, sorting or filter class, operator or column, or a malformed parameter, gives 400.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class BrokerQueries : IStubService
    {
        private const string Prefix = "/client/v4/content.svc/";
        private const string DateFormat = "yyyy/MM/dd HH:mm:ss";

        public bool Handle(StubRequest request)
        {
            if (request.Method != "POST" || !request.PathStartsWith(Prefix)) return false;
            string action = request.Path.Substring(Prefix.Length).TrimEnd('/');
            bool entities = action == "ExecuteEntityQueryActionImport";
            if (!entities && action != "ExecuteQueryActionImport") return false;
            if (!request.RequireToken()) return true;

            List<JObject> items;
            try
            {
                items = Query(request.BodyJson as JObject ?? new JObject());
            }
            catch (Exception ex) when (ex is FormatException || ex is JsonException || ex is InvalidCastException || ex is ArgumentException)
            {
                request.WriteError(400, "400", ex.Message);
                return true;
            }
            var result = new JArray(items.Select(i => entities ? (JToken)Entity(i) : DataSet.TcmUri(Pub(i), Id(i), Type(i))));
            request.WriteV4Strings(result.ToString(Formatting.None));
            return true;
        }

        /// <summary>The matching items, sorted and filtered as the body asks.</summary>
        public static List<JObject> Query(JObject body)
        {
            string criteriaClass = (string)body["CriteriaClass"];
            Func<JObject, bool> match = criteriaClass == null ? (_ => true) : Compile(criteriaClass, Parse(body["Criteria"]));
            IEnumerable<JObject> items = DataSet.Items("components").Concat(DataSet.Items("pages")).Where(match)
                .OrderBy(Pub).ThenBy(Id).ThenBy(Type);

            string sortingClass = (string)body["SortingClass"];
            if (sortingClass != null)
            {
                if (sortingClass != "Sorting") throw new FormatException("Unknown sorting class '" + sortingClass + "'.");
                var comparer = Sorting(Parse(body["Sorting"]));
                items = items.OrderBy(i => i, comparer);
            }

            string filterClass = (string)body["FilterClass"];
            if (filterClass != null)
            {
                var filter = Parse(body["Filter"]);
                int max = (int?)V(filter, "maximumResults") ?? 0;
                if (filterClass == "PagingFilter") items = items.Skip(Math.Max(0, (int?)V(filter, "firstResult") ?? 0));
                else if (filterClass != "LimitFilter") throw new FormatException("Unknown filter class '" + filterClass + "'.");
                if (max > 0) items = items.Take(max);
            }
            return items.ToList();
        }

        // ---- criteria -------------------------------------------------------------------------------------------

        private static Func<JObject, bool> Compile(string cls, JObject c)
        {
            string op = (string)V(c, "operator") ?? "EQUAL";
            switch (cls)
            {
                case "AndCriteria": { var kids = Children(c); return i => kids.All(k => k(i)); }
                case "OrCriteria": { var kids = Children(c); return i => kids.Any(k => k(i)); }
                case "InCriteria": return Nested(V(c, "criteria"));
                case "NotInCriteria": { var inner = Nested(V(c, "criteria")); return i => !inner(i); }

                case "PublicationCriteria": return Field(op, V(c, "publicationId"), i => i["publicationId"]);
                case "ItemTypeCriteria": return Field(op, V(c, "itemType"), i => i["itemType"]);
                case "ItemReferenceCriteria": return Field(op, V(c, "itemReferenceId"), i => i["id"]);
                case "ItemTitleCriteria": return Field(op, V(c, "itemTitle"), i => i["title"]);
                case "ItemSchemaCriteria": return Field(op, V(c, "schemaId"), i => i["schemaId"]);
                case "SchemaTitleCriteria":
                    return Field(op, V(c, "schemaTitle"), i => i["schemaId"] == null ? null : DataSet.Schema(Pub(i), (int)i["schemaId"])?["title"]);
                case "MultimediaCriteria": return Field(op, V(c, "isMultimedia"), i => i["multimedia"]);
                case "BinaryTypeCriteria": return Field(op, V(c, "binaryType"), i => DataSet.Binary(Pub(i), Id(i))?["binaryType"]);
                case "PageURLCriteria": return Field(op, V(c, "url"), i => i["url"]);
                case "PageTemplateCriteria": return Field(op, V(c, "templateId"), i => i["templateId"]);
                case "ItemTemplateCriteria":
                    {
                        var expected = V(c, "templateId");
                        return i => Templates(i).Any(t => Test(op, t, expected));
                    }
                case "ItemCreationDateCriteria": return Field(op, Date(V(c, "convertedDate")), i => i["creationDate"]);
                case "ItemModificationDateCriteria": return Field(op, Date(V(c, "convertedDate")), i => i["modificationDate"]);
                case "ItemInitialPublishDateCriteria": return Field(op, Date(V(c, "convertedDate")), i => i["initialPublicationDate"]);
                case "ItemLastPublishedDateCriteria": return Field(op, Date(V(c, "convertedDate")), i => i["lastPublicationDate"]);

                case "PublicationKeyCriteria": return PublicationField(op, V(c, "publicationKey"), "key");
                case "PublicationTitleCriteria": return PublicationField(op, V(c, "publicationTitle"), "title");
                case "PublicationPathCriteria": return PublicationField(op, V(c, "publicationPath"), "publicationPath");
                case "PublicationURLCriteria": return PublicationField(op, V(c, "publicationURL"), "publicationUrl");
                case "PublicationMultimediaPathCriteria": return PublicationField(op, V(c, "multimediaPath"), "multimediaPath");
                case "PublicationMultimediaURLCriteria": return PublicationField(op, V(c, "multimediaUrl"), "multimediaUrl");

                case "CustomMetaKeyCriteria":
                    {
                        var key = V(c, "keyName");
                        return i => Metas(i).Any(m => Test(op, m["name"], key));
                    }
                case "CustomMetaValueCriteria":
                    {
                        string type = (string)V(c, "metaDataType") ?? "STRING";
                        var expected = type == "DATE" ? Date(V(c, "keyValue")) : V(c, "keyValue");
                        return i => MetaValues(i, (string)V(c, "metadataKey"), type).Any(v => Test(op, v, expected));
                    }
                case "CustomMetaStringRangeCriteria":
                case "NumericalRangeCriteria":
                case "CustomMetaDateRangeCriteria":
                    {
                        string type = (string)V(c, "metadataType") ?? "STRING";
                        Func<JToken, JToken> typed = t => type == "DATE" ? Date(t) : t;
                        JToken begin = typed(V(c, "beginRange")), end = typed(V(c, "endRange"));
                        bool included = (bool?)V(c, "rangeIncluded") ?? true;
                        string lower = included ? "GREATER_OR_EQUAL_THAN" : "GREATER_THAN", upper = included ? "LESS_OR_EQUAL_THAN" : "LESS_THAN";
                        return i => MetaValues(i, (string)V(c, "metadataKey"), type)
                            .Any(v => (IsNull(begin) || Test(lower, v, begin)) && (IsNull(end) || Test(upper, v, end)));
                    }

                case "StructureGroupCriteria":
                    {
                        DataSet.TryParseTcmUri((string)V(c, "structureGroupURI"), out int pub, out int id, out _);
                        return InGroups(g => Pub(g) == pub && Id(g) == id, Branches(c));
                    }
                case "StructureGroupDirectoryCriteria":
                    {
                        var dir = V(c, "structureGroupDirectory");
                        return InGroups(g => Test(op, g["directory"], dir) || Test(op, g["url"], dir), Branches(c));
                    }
                case "StructureGroupTitleCriteria": return InGroups(g => Test(op, g["title"], V(c, "structureGroupTitle")), Branches(c));

                case "CategorizationCriteria":
                    {
                        var names = (V(c, "keywords") as JArray ?? new JArray()).ToList();
                        int pub = (int?)V(c, "publicationId") ?? 0;
                        return Classified(k => Pub(k) == pub && InCategory(k, "EQUAL", V(c, "category")) && names.Any(n => Test("EQUAL", k["title"], n)), false);
                    }
                case "KeywordCriteria":
                    {
                        var names = (V(c, "keywords") as JArray ?? new JArray()).ToList();
                        return Classified(k => InCategory(k, "EQUAL", V(c, "categoryName")) && names.Any(n => Test(op, k["title"], n)), false);
                    }
                case "CategoryCriteria": return Classified(k => InCategory(k, op, V(c, "categoryName")), false);
                case "TaxonomyCriteria":
                    {
                        int taxonomy = (int?)V(V(c, "taxonomyURI") as JObject, "itemId") ?? -1;
                        return Classified(k => (int?)k["taxonomyId"] == taxonomy, false);
                    }
                case "TaxonomyKeywordCriteria":
                    return Classified(k => InTaxonomy(k, c) && Id(k) == ((int?)V(c, "taxonomyKeywordId") ?? -1), Branches(c));
                case "TaxonomyKeywordNameCriteria": return Classified(k => InTaxonomy(k, c) && Test(op, k["title"], V(c, "keywordName")), Branches(c));
                case "TaxonomyKeywordKeyCriteria": return Classified(k => InTaxonomy(k, c) && Test(op, k["key"], V(c, "keywordKey")), Branches(c));
                case "TaxonomyKeywordDescriptionCriteria":
                    return Classified(k => InTaxonomy(k, c) && Test(op, k["description"], V(c, "keywordDescription")), Branches(c));
                case "TaxonomyUsedForIdentificationCriteria":
                    return Classified(k => Test("EQUAL", k["usedForIdentification"], V(c, "usedForIdentification")), false);

                default: throw new FormatException("Unknown criteria class '" + cls + "'.");
            }
        }

        private static List<Func<JObject, bool>> Children(JObject c) =>
            (V(c, "criteriaChildren") as JArray ?? new JArray()).Select(Nested).ToList();

        /// <summary>A nested criteria: {"CLASSNAME":"<type>","INSTANCE":{…}}.</summary>
        private static Func<JObject, bool> Nested(JToken wrapped)
        {
            var o = wrapped as JObject;
            if (o?["CLASSNAME"] == null || !(o["INSTANCE"] is JObject instance)) throw new FormatException("A nested criteria lacks CLASSNAME/INSTANCE.");
            return Compile((string)o["CLASSNAME"], instance);
        }

        private static Func<JObject, bool> Field(string op, JToken expected, Func<JObject, JToken> actual)
        {
            Test(op, expected, expected); // rejects an unknown operator before any item is read
            return i => Test(op, actual(i), expected);
        }

        private static Func<JObject, bool> PublicationField(string op, JToken expected, string field) =>
            Field(op, expected, i => DataSet.Publication(Pub(i))?[field]);

        private static bool Branches(JObject c) => (bool?)V(c, "includeKeywordBranches") ?? false;

        /// <summary>Items in one of the structure groups matched (and their descendants when asked): pages by their group,
        /// multimedia components by their binary's group.</summary>
        private static Func<JObject, bool> InGroups(Func<JObject, bool> group, bool descendants)
        {
            var set = WithDescendants(DataSet.Items("structure-groups"), group, descendants);
            return i =>
            {
                var sg = i["structureGroupId"] ?? DataSet.Binary(Pub(i), Id(i))?["structureGroupId"];
                return sg != null && set.Contains(Pub(i) + "-" + (int)sg);
            };
        }

        /// <summary>Items classified with one of the keywords matched (and their descendants in the keyword tree when asked).</summary>
        private static Func<JObject, bool> Classified(Func<JObject, bool> keyword, bool descendants)
        {
            var set = WithDescendants(DataSet.Items("taxonomies", "keywords"), keyword, descendants);
            return i => DataSet.Items("taxonomies", "classifications").Any(k => (int)k["publicationId"] == Pub(i)
                && (int)k["itemId"] == Id(i) && (int)k["itemType"] == Type(i) && set.Contains(Pub(i) + "-" + (int)k["keywordId"]));
        }

        /// <summary>"pub-id" of the nodes matched, plus their descendants (by parentId) when asked.</summary>
        private static HashSet<string> WithDescendants(IEnumerable<JObject> nodes, Func<JObject, bool> match, bool descendants)
        {
            var all = nodes.ToList();
            var set = new HashSet<string>(all.Where(match).Select(n => Pub(n) + "-" + Id(n)));
            for (bool grown = descendants; grown;)
            {
                grown = false;
                foreach (var n in all.Where(n => n["parentId"]?.Type == JTokenType.Integer && set.Contains(Pub(n) + "-" + (int)n["parentId"])))
                {
                    grown |= set.Add(Pub(n) + "-" + Id(n));
                }
            }
            return set;
        }

        private static bool InCategory(JObject keyword, string op, JToken categoryName)
        {
            var category = DataSet.Category(Pub(keyword), (int)keyword["taxonomyId"]);
            return category != null && Test(op, category["title"], categoryName);
        }

        private static bool InTaxonomy(JObject keyword, JObject c) =>
            Pub(keyword) == ((int?)V(c, "publicationId") ?? -1) && (int)keyword["taxonomyId"] == ((int?)V(c, "taxonomyId") ?? -1);

        /// <summary>Templates an item uses: a page's page template, a component's component templates.</summary>
        private static IEnumerable<JToken> Templates(JObject item) => item["templateId"] != null
            ? new[] { item["templateId"] }
            : DataSet.ComponentPresentations(Pub(item), Id(item)).Select(p => p["templateId"]);

        private static IEnumerable<JObject> Metas(JObject item) => (item["customMeta"] as JArray ?? new JArray()).OfType<JObject>();

        /// <summary>Custom meta values of the type (STRING, FLOAT, DATE), of the key when one is given.</summary>
        private static IEnumerable<JToken> MetaValues(JObject item, string key, string type) => Metas(item)
            .Where(m => string.Equals((string)m["type"], type, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(key) || string.Equals((string)m["name"], key, StringComparison.OrdinalIgnoreCase)))
            .SelectMany(m => m["values"] as JArray ?? new JArray());

        // ---- sorting --------------------------------------------------------------------------------------------

        private static readonly Dictionary<string, Func<JObject, JToken>> Columns = new Dictionary<string, Func<JObject, JToken>>
        {
            ["ITEM_ID"] = i => i["id"],
            ["ITEM_PUBLICATION_COLUMN"] = i => i["publicationId"],
            ["ITEM_MAJOR_VERSION"] = i => i["majorVersion"],
            ["ITEM_MINOR_VERSION"] = i => i["minorVersion"],
            ["ITEM_OWNING_PUBLICATION_ID"] = i => i["owningPublicationId"],
            ["ITEM_TYPE_COLUMN"] = i => i["itemType"],
            ["ITEM_TITLE_COLUMN"] = i => i["title"],
            ["ITEM_CREATION_DATE_COLUMN"] = i => i["creationDate"],
            ["ITEM_INITIAL_PUBLICATION_COLUMN"] = i => i["initialPublicationDate"],
            ["ITEM_LAST_PUBLISH_COLUMN"] = i => i["lastPublicationDate"],
            ["ITEM_TRUSTEE_COLUMN"] = i => i["author"],
            ["ITEM_MODIFICATION_COLUMN"] = i => i["modificationDate"],
            ["PAGE_FILENAME_COLUMN"] = i => i["fileName"],
            ["PAGE_TEMPLATE_COLUMN"] = i => i["templateId"],
            ["PAGE_URL_COLUMN"] = i => i["url"],
            ["COMPONENT_SCHEMA_COLUMN"] = i => i["schemaId"],
            ["PUBLICATION_TITLE_COLUMN"] = i => DataSet.Publication(Pub(i))?["title"],
        };

        /// <summary>Comparer of the sortParameters in order: a column name or a CustomMetaKeyColumn (first value of the key
        /// and type), ASCENDING or DESCENDING; a missing value sorts first.</summary>
        private static IComparer<JObject> Sorting(JObject sorting)
        {
            var keys = new List<Tuple<Func<JObject, JToken>, int>>();
            foreach (var wrapped in V(sorting, "sortParameters") as JArray ?? new JArray())
            {
                var p = wrapped["INSTANCE"] as JObject ?? throw new FormatException("A sort parameter lacks CLASSNAME/INSTANCE.");
                string direction = (string)V(p, "sortingDirection") ?? "ASCENDING";
                if (direction != "ASCENDING" && direction != "DESCENDING") throw new FormatException("Unknown sort direction '" + direction + "'.");
                var columns = V(p, "sortColumn") is JArray many ? many.ToList() : new List<JToken> { V(p, "sortColumn") };
                foreach (var column in columns) keys.Add(Tuple.Create(Column(column), direction == "DESCENDING" ? -1 : 1));
            }
            return Comparer<JObject>.Create((a, b) =>
            {
                foreach (var key in keys)
                {
                    int c = Cmp(key.Item1(a), key.Item1(b));
                    if (c != 0) return c * key.Item2;
                }
                return 0;
            });
        }

        private static Func<JObject, JToken> Column(JToken column)
        {
            if (column?.Type == JTokenType.String && Columns.TryGetValue((string)column, out var get)) return get;
            if (column is JObject o && (string)o["CLASSNAME"] == "CustomMetaKeyColumn" && o["INSTANCE"] is JObject meta)
            {
                string key = (string)V(meta, "customMetadataKey"), type = (string)V(meta, "metadataType") ?? "STRING";
                return i => MetaValues(i, key, type).FirstOrDefault();
            }
            throw new FormatException("Unknown sort column " + column?.ToString(Formatting.None) + ".");
        }

        // ---- values ---------------------------------------------------------------------------------------------

        private static readonly string[] Operators =
            { "EQUAL", "GREATER_THAN", "LESS_THAN", "GREATER_OR_EQUAL_THAN", "LESS_OR_EQUAL_THAN", "LIKE", "NOT_EQUAL" };

        /// <summary>actual OP expected; a missing actual value never matches. Text compares ignoring case; LIKE takes % and _.</summary>
        private static bool Test(string op, JToken actual, JToken expected)
        {
            if (Array.IndexOf(Operators, op) < 0) throw new FormatException("Unknown operator '" + op + "'.");
            if (IsNull(actual) || IsNull(expected)) return false;
            if (op == "LIKE") return Like(Text(actual), Text(expected));
            int c = Cmp(actual, expected);
            switch (op)
            {
                case "EQUAL": return c == 0;
                case "NOT_EQUAL": return c != 0;
                case "GREATER_THAN": return c > 0;
                case "LESS_THAN": return c < 0;
                case "GREATER_OR_EQUAL_THAN": return c >= 0;
                default: return c <= 0;
            }
        }

        /// <summary>Orders values: missing first, numbers as single-precision floats (the client sends floats), dates to the
        /// second, booleans, else text ignoring case.</summary>
        private static int Cmp(JToken a, JToken b)
        {
            bool na = IsNull(a), nb = IsNull(b);
            if (na || nb) return na == nb ? 0 : (na ? -1 : 1);
            if (IsNumber(a) && IsNumber(b)) return ((float)(double)a).CompareTo((float)(double)b);
            if (a.Type == JTokenType.Date && b.Type == JTokenType.Date)
                return (((DateTime)a).ToUniversalTime().Ticks / TimeSpan.TicksPerSecond).CompareTo(((DateTime)b).ToUniversalTime().Ticks / TimeSpan.TicksPerSecond);
            if (a.Type == JTokenType.Boolean && b.Type == JTokenType.Boolean) return ((bool)a).CompareTo((bool)b);
            return string.Compare(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
        }

        private static bool Like(string text, string pattern)
        {
            string regex = "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>A date sent by the client (local time, "yyyy/MM/dd HH:mm:ss", or ISO) as a UTC date value.</summary>
        private static JToken Date(JToken t)
        {
            if (IsNull(t) || t.Type == JTokenType.Date) return t;
            string s = (string)t;
            if (DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out var d)
                || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d))
            {
                return new JValue(DateTime.SpecifyKind(d, DateTimeKind.Utc));
            }
            throw new FormatException("Not a date: '" + s + "'.");
        }

        private static bool IsNull(JToken t) => t == null || t.Type == JTokenType.Null;
        private static bool IsNumber(JToken t) => t.Type == JTokenType.Integer || t.Type == JTokenType.Float;
        private static string Text(JToken t) => t is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : t.ToString(Formatting.None);

        /// <summary>A property by its lower-camel name (case-insensitive), or null.</summary>
        private static JToken V(JObject o, string name) => o?.GetValue(name, StringComparison.OrdinalIgnoreCase);

        /// <summary>A body parameter holding JSON text (or an object) as an object; dates stay text.</summary>
        private static JObject Parse(JToken parameter)
        {
            if (parameter is JObject o) return o;
            if (parameter?.Type != JTokenType.String) throw new FormatException("A query parameter is missing or not JSON text.");
            using (var reader = new JsonTextReader(new StringReader((string)parameter)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader) as JObject ?? throw new FormatException("A query parameter is not a JSON object.");
            }
        }

        private static int Pub(JObject o) => (int)o["publicationId"];
        private static int Id(JObject o) => (int)o["id"];
        private static int Type(JObject o) => (int?)o["itemType"] ?? 16;

        // ---- entities -------------------------------------------------------------------------------------------

        /// <summary>An item as the client's item serializer reads it: lower-camel properties of the 012 meta class, "type" = item type.</summary>
        private static JObject Entity(JObject i)
        {
            bool page = Type(i) == 64;
            var o = new JObject { ["id"] = Id(i), ["type"] = Type(i), ["publicationId"] = Pub(i) };
            foreach (var name in new[] { "title", "author", "owningPublicationId", "majorVersion", "minorVersion",
                "creationDate", "modificationDate", "initialPublicationDate", "lastPublicationDate" })
            {
                if (i[name] != null) o[name] = i[name].DeepClone();
            }
            if (page)
            {
                o["path"] = i["path"];
                o["templateId"] = i["templateId"];
                o["urlPath"] = i["url"];
                o["structureGroup"] = DataSet.TcmUri(Pub(i), (int)i["structureGroupId"], 4);
            }
            else
            {
                o["schemaId"] = i["schemaId"];
                o["isMultimedia"] = i["multimedia"];
            }
            return new JObject { ["CLASSNAME"] = page ? "PageMetaImpl" : "ComponentMetaImpl", ["INSTANCE"] = o };
        }
    }
}
