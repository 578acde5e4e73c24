// Part of the remote-services stand-in (replaces the OData server side of the delivery services): parsing of
// function-call and key segments, $filter/$orderby/$skip/$top/$expand over JSON entities.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    /// <summary>A parsed path segment `Name(P1=v1,P2='s')`, `Set('x')` or `Set(5)`: values unquoted and URL-decoded.</summary>
    public class ODataCall
    {
        public string Name { get; set; }
        /// <summary>True when the segment had a parameter list.</summary>
        public bool HasParentheses { get; set; }
        /// <summary>Named parameters in the order sent.</summary>
        public List<KeyValuePair<string, string>> Parameters { get; } = new List<KeyValuePair<string, string>>();
        /// <summary>Unnamed values (`Set('x')`, `Set(5)`).</summary>
        public List<string> Positional { get; } = new List<string>();
        /// <summary>Names of the parameters whose value was quoted.</summary>
        public HashSet<string> Quoted { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The single unnamed key value, else null.</summary>
        public string Key => Positional.FirstOrDefault();

        public bool Has(string name) => Parameters.Any(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The parameter's value (name case-insensitive), or null.</summary>
        public string Get(string name) =>
            Parameters.Where(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value).FirstOrDefault();

        public string this[string name] => Get(name);

        public int? GetInt(string name) => int.TryParse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : (int?)null;
        public long? GetLong(string name) => long.TryParse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : (long?)null;
        public bool? GetBool(string name) => bool.TryParse(Get(name), out var v) ? v : (bool?)null;

        public override string ToString() =>
            Name + (HasParentheses ? "(" + string.Join(",", Positional.Concat(Parameters.Select(p => p.Key + "=" + p.Value))) + ")" : "");
    }

    public static class OData
    {
        /// <summary>Parses an escaped path segment: `Name`, `Name(P1=v1,P2='s''t')`, `Set('x')`, `Set(5)`.
        /// Quoted values: '' becomes '. Every value and name is URL-decoded once.</summary>
        public static ODataCall ParseCall(string rawSegment)
        {
            string s = rawSegment.Replace("%27", "'").Replace("%28", "(").Replace("%29", ")");
            var call = new ODataCall();
            int open = s.IndexOf('(');
            if (open < 0)
            {
                call.Name = Uri.UnescapeDataString(s);
                return call;
            }
            call.Name = Uri.UnescapeDataString(s.Substring(0, open));
            call.HasParentheses = true;
            int i = open + 1;
            while (i < s.Length && s[i] != ')')
            {
                // name (or a positional value)
                string name = null;
                int start = i;
                if (s[i] != '\'')
                {
                    while (i < s.Length && s[i] != '=' && s[i] != ',' && s[i] != ')') i++;
                    if (i < s.Length && s[i] == '=')
                    {
                        name = Uri.UnescapeDataString(s.Substring(start, i - start));
                        i++;
                    }
                    else
                    {
                        i = start;
                    }
                }
                bool quoted;
                string value = ReadValue(s, ref i, out quoted);
                if (name == null) call.Positional.Add(value);
                else
                {
                    call.Parameters.Add(new KeyValuePair<string, string>(name, value));
                    if (quoted) call.Quoted.Add(name);
                }
                if (i < s.Length && s[i] == ',') i++;
            }
            return call;
        }

        private static string ReadValue(string s, ref int i, out bool quoted)
        {
            quoted = i < s.Length && s[i] == '\'';
            if (quoted)
            {
                var sb = new StringBuilder();
                i++;
                while (i < s.Length)
                {
                    if (s[i] == '\'')
                    {
                        if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(s[i++]);
                }
                return Uri.UnescapeDataString(sb.ToString());
            }
            int start = i, depth = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '(') depth++;
                else if (c == ')') { if (depth == 0) break; depth--; }
                else if (c == ',' && depth == 0) break;
                i++;
            }
            return Uri.UnescapeDataString(s.Substring(start, i - start));
        }

        /// <summary>A property by name (case-sensitive first, then not) or by path `A/B`; null when absent.</summary>
        public static JToken Property(JObject item, string path)
        {
            JToken current = item;
            foreach (var part in path.Split('/'))
            {
                var obj = current as JObject;
                if (obj == null) return null;
                // When no exact match exists, the lookup falls back to a case-insensitive match,
                // so a name in the wrong case still resolves. An unknown name gives null, so in
                // $filter a comparison with it is simply false or null. In OData, property names
                // are case-sensitive and an unknown property in $filter or $orderby makes the
                // request fail.
                current = obj[part] ?? obj.GetValue(part, StringComparison.OrdinalIgnoreCase);
                if (current == null) return null;
            }
            return current;
        }

        /// <summary>Orders two JSON values: null first, numbers numerically, dates by time, bools, else ordinal text.</summary>
        public static int Compare(JToken a, JToken b)
        {
            bool na = a == null || a.Type == JTokenType.Null, nb = b == null || b.Type == JTokenType.Null;
            if (na || nb) return na == nb ? 0 : (na ? -1 : 1);
            if (TryNumber(a, out var da) && TryNumber(b, out var db)) return da.CompareTo(db);
            if (TryDate(a, out var ta) && TryDate(b, out var tb)) return ta.CompareTo(tb);
            if (a.Type == JTokenType.Boolean || b.Type == JTokenType.Boolean)
            {
                if (bool.TryParse(a.ToString(), out var ba) && bool.TryParse(b.ToString(), out var bb)) return ba.CompareTo(bb);
            }
            return string.CompareOrdinal(Text(a), Text(b));
        }

        private static string Text(JToken t) => t is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : t.ToString();

        private static bool TryNumber(JToken t, out double d)
        {
            d = 0;
            if (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) { d = t.Value<double>(); return true; }
            if (t.Type == JTokenType.String) return double.TryParse((string)t, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return false;
        }

        private static bool TryDate(JToken t, out DateTime d)
        {
            d = default(DateTime);
            if (t.Type == JTokenType.Date) { d = ((DateTime)t).ToUniversalTime(); return true; }
            return t.Type == JTokenType.String && ((string)t).Length >= 10 && char.IsDigit(((string)t)[0])
                && DateTime.TryParse((string)t, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out d);
        }

        /// <summary>Parses a $filter expression (eq ne gt ge lt le, and or not, parentheses, string/number/bool/null/datetime'…' literals,
        /// property paths A/B, functions substringof startswith endswith contains tolower toupper) into a predicate.</summary>
        public static Func<JObject, bool> ParseFilter(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter)) return _ => true;
            var parser = new FilterParser(filter);
            var predicate = parser.ParseOr();
            parser.ExpectEnd();
            return item => Truthy(predicate(item));
        }

        internal static bool Truthy(JToken t) => t != null && t.Type == JTokenType.Boolean && (bool)t;

        /// <summary>Applies the request's $filter, $orderby, $skip, $top (a negative one is a bad request) and $expand to the entities.
        /// expand(item, navigationName) returns the navigation value (object, array or null); wrapCollections makes v2 {"results":[…]}.</summary>
        public static List<JObject> ApplyQuery(IEnumerable<JObject> items, StubRequest request,
            Func<JObject, string, JToken> expand = null, bool wrapCollections = false)
        {
            // Of the query options, only $filter, $orderby, $skip, $top and $expand are read.
            // $select, $inlinecount and $count are ignored, so every property and no count comes
            // back, unlike an OData service, which applies them.
            IEnumerable<JObject> result = items;
            if (request.Query.TryGetValue("$filter", out var filter)) result = result.Where(ParseFilter(filter));
            if (request.Query.TryGetValue("$orderby", out var orderby)) result = OrderBy(result, orderby);
            if (request.Query.TryGetValue("$skip", out var skip)) result = result.Skip(Paging("$skip", skip));
            if (request.Query.TryGetValue("$top", out var top)) result = result.Take(Paging("$top", top));
            var list = result.ToList();
            if (expand != null && request.Query.TryGetValue("$expand", out var expandOption))
            {
                list = list.Select(i => Expand(i, expandOption, expand, wrapCollections)).ToList();
            }
            return list;
        }

        private static int Paging(string option, string value) =>
            int.TryParse(value, out var n) && n >= 0 ? n : throw new FormatException(option + " must be a non-negative integer, not '" + value + "'.");

        /// <summary>Answers a v2 entity set: the items whose properties equal the segment's key parameters, with the request's
        /// query applied (collections wrapped); the collection when the segment has no parentheses, else the first item or 404.</summary>
        public static void WriteV2Set(StubRequest request, ODataCall call, IEnumerable<JObject> items, Func<JObject, string, JToken> expand)
        {
            // Only named key parameters filter the set. A positional key, as in `Set('x')` or
            // `Set(5)`, is never matched against any property, so such a segment answers with the
            // first item left after the query. An OData service would return the entity with that
            // key, or 404 when there is none.
            foreach (var key in call.Parameters)
            {
                string name = key.Key, value = key.Value;
                items = items.Where(i => string.Equals((string)Property(i, name), value, StringComparison.Ordinal));
            }
            var result = ApplyQuery(items, request, expand, true);
            if (!call.HasParentheses)
            {
                request.WriteV2Collection(result);
            }
            else if (result.Count == 0)
            {
                request.WriteError(404, "NotFound", "Resource not found for the segment '" + call + "'.");
            }
            else
            {
                request.WriteV2Entity(result[0]);
            }
        }

        /// <summary>A v2 entity: __metadata {uri: service root + set(key), type: Tridion.ContentDelivery.type} followed by the properties.</summary>
        public static JObject V2Entity(StubRequest request, string set, string type, string key, JObject properties)
        {
            var entity = new JObject { ["__metadata"] = new JObject { ["uri"] = request.ServiceRoot + set + "(" + key + ")", ["type"] = "Tridion.ContentDelivery." + type } };
            entity.Merge(properties);
            return entity;
        }

        /// <summary>Sorts by an $orderby text: `X`, `X desc`, `X asc, Y desc`.</summary>
        public static IEnumerable<JObject> OrderBy(IEnumerable<JObject> items, string orderby)
        {
            IOrderedEnumerable<JObject> ordered = null;
            foreach (var clause in orderby.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                var parts = clause.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string path = parts[0];
                bool desc = parts.Length > 1 && parts[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
                var comparer = Comparer<JToken>.Create(Compare);
                Func<JObject, JToken> key = o => Property(o, path);
                ordered = ordered == null
                    ? (desc ? items.OrderByDescending(key, comparer) : items.OrderBy(key, comparer))
                    : (desc ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
            }
            return ordered ?? items;
        }

        /// <summary>A copy of the item with the $expand paths (`A,B/C`) filled by resolve(item, name).</summary>
        public static JObject Expand(JObject item, string expandOption, Func<JObject, string, JToken> resolve, bool wrapCollections = false)
        {
            var copy = (JObject)item.DeepClone();
            // Whatever follows an expand path in parentheses is cut off by StripOptions, so OData
            // v4 nested options such as `Items($filter=…;$select=…)` expand the whole navigation
            // value. An OData v4 service applies those options to the expanded items.
            var paths = SplitTopLevel(expandOption).Select(p => StripOptions(p).Trim()).Where(p => p.Length > 0).ToList();
            foreach (var path in paths) ExpandPath(copy, path.Split('/'), 0, resolve);
            if (wrapCollections) Wrap(copy, paths);
            return copy;
        }

        private static void ExpandPath(JObject target, string[] parts, int index, Func<JObject, string, JToken> resolve)
        {
            string name = parts[index];
            JToken value = target[name];
            if (value == null || value.Type == JTokenType.Null)
            {
                value = resolve(target, name)?.DeepClone() ?? JValue.CreateNull();
                target[name] = value;
            }
            if (index + 1 >= parts.Length) return;
            var children = value is JArray a ? a.OfType<JObject>() : value is JObject o ? new[] { o } : Enumerable.Empty<JObject>();
            foreach (var child in children) ExpandPath(child, parts, index + 1, resolve);
        }

        private static void Wrap(JObject target, IEnumerable<string> paths)
        {
            foreach (var path in paths)
            {
                var parts = path.Split('/');
                WrapPath(target, parts, 0);
            }
        }

        private static void WrapPath(JObject target, string[] parts, int index)
        {
            var value = target[parts[index]];
            IEnumerable<JObject> children;
            if (value is JArray array)
            {
                children = array.OfType<JObject>().ToList();
                target[parts[index]] = new JObject { ["results"] = array };
            }
            else if (value is JObject o && o["results"] is JArray inner) children = inner.OfType<JObject>().ToList();
            else children = value is JObject single ? new[] { single } : Enumerable.Empty<JObject>();
            if (index + 1 < parts.Length) foreach (var c in children) WrapPath(c, parts, index + 1);
        }

        private static string StripOptions(string path)
        {
            int p = path.IndexOf('(');
            return p < 0 ? path : path.Substring(0, p);
        }

        /// <summary>Splits on commas outside parentheses and quotes.</summary>
        public static List<string> SplitTopLevel(string text)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool quote = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'') quote = !quote;
                else if (!quote && c == '(') depth++;
                else if (!quote && c == ')') depth--;
                else if (!quote && depth == 0 && c == ',') { parts.Add(text.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        private class FilterParser
        {
            private readonly List<string> _tokens = new List<string>();
            private int _pos;

            public FilterParser(string text)
            {
                int i = 0;
                while (i < text.Length)
                {
                    char c = text[i];
                    if (char.IsWhiteSpace(c)) { i++; continue; }
                    if (c == '(' || c == ')' || c == ',') { _tokens.Add(c.ToString()); i++; continue; }
                    int start = i;
                    if (c == '\'')
                    {
                        i = SkipString(text, i);
                    }
                    else
                    {
                        while (i < text.Length && !char.IsWhiteSpace(text[i]) && "(),'".IndexOf(text[i]) < 0) i++;
                        // typed literal: datetime'…', guid'…', datetimeoffset'…'
                        if (i < text.Length && text[i] == '\'') i = SkipString(text, i);
                    }
                    _tokens.Add(text.Substring(start, i - start));
                }
            }

            private static int SkipString(string text, int i)
            {
                i++;
                while (i < text.Length)
                {
                    if (text[i] == '\'')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '\'') { i += 2; continue; }
                        return i + 1;
                    }
                    i++;
                }
                throw new FormatException("Unterminated string in $filter.");
            }

            private string Peek => _pos < _tokens.Count ? _tokens[_pos] : null;
            private string Next() => _pos < _tokens.Count ? _tokens[_pos++] : throw new FormatException("Unexpected end of $filter.");
            private bool Accept(string word)
            {
                if (Peek != null && Peek.Equals(word, StringComparison.OrdinalIgnoreCase)) { _pos++; return true; }
                return false;
            }
            private void Expect(string word)
            {
                if (!Accept(word)) throw new FormatException("Expected '" + word + "' in $filter at '" + Peek + "'.");
            }
            public void ExpectEnd()
            {
                if (Peek != null) throw new FormatException("Unexpected '" + Peek + "' in $filter.");
            }

            public Func<JObject, JToken> ParseOr()
            {
                var left = ParseAnd();
                while (Accept("or"))
                {
                    var l = left; var r = ParseAnd();
                    left = o => Truthy(l(o)) || Truthy(r(o));
                }
                return left;
            }

            private Func<JObject, JToken> ParseAnd()
            {
                var left = ParseComparison();
                while (Accept("and"))
                {
                    var l = left; var r = ParseComparison();
                    left = o => Truthy(l(o)) && Truthy(r(o));
                }
                return left;
            }

            private Func<JObject, JToken> ParseComparison()
            {
                if (Accept("not"))
                {
                    var inner = ParseComparison();
                    return o => !Truthy(inner(o));
                }
                var left = ParseOperand();
                string op = Peek?.ToLowerInvariant();
                // Only the six comparison operators are recognised here. OData's arithmetic
                // operators add, sub, mul, div and mod are not parsed, so a filter such as `Price
                // add 5 gt 10` stops at `add` and ExpectEnd throws a FormatException, while an
                // OData service evaluates it.
                if (op == "eq" || op == "ne" || op == "gt" || op == "ge" || op == "lt" || op == "le")
                {
                    _pos++;
                    var right = ParseOperand();
                    switch (op)
                    {
                        case "eq": return o => Equal(left(o), right(o));
                        case "ne": return o => !Equal(left(o), right(o));
                        case "gt": return o => Ordered(left(o), right(o), c => c > 0);
                        case "ge": return o => Ordered(left(o), right(o), c => c >= 0);
                        case "lt": return o => Ordered(left(o), right(o), c => c < 0);
                        default: return o => Ordered(left(o), right(o), c => c <= 0);
                    }
                }
                return left;
            }

            private static bool Equal(JToken a, JToken b) => Compare(a, b) == 0;

            private static bool Ordered(JToken a, JToken b, Func<int, bool> test)
            {
                if (a == null || a.Type == JTokenType.Null || b == null || b.Type == JTokenType.Null) return false;
                return test(Compare(a, b));
            }

            private Func<JObject, JToken> ParseOperand()
            {
                string token = Next();
                if (token == "(")
                {
                    var inner = ParseOr();
                    Expect(")");
                    return inner;
                }
                if (token.StartsWith("'")) { var v = new JValue(Unquote(token)); return _ => v; }
                int q = token.IndexOf('\'');
                if (q > 0)
                {
                    string kind = token.Substring(0, q).ToLowerInvariant();
                    string text = Unquote(token.Substring(q));
                    JToken v = kind.StartsWith("datetime") && DateTime.TryParse(text, CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d) ? new JValue(d) : new JValue(text);
                    return _ => v;
                }
                string lower = token.ToLowerInvariant();
                if (lower == "true" || lower == "false") { var v = new JValue(lower == "true"); return _ => v; }
                if (lower == "null") { var v = JValue.CreateNull(); return _ => v; }
                if (char.IsDigit(token[0]) || token[0] == '-')
                {
                    string number = token.TrimEnd('L', 'l', 'M', 'm', 'D', 'd', 'F', 'f');
                    if (long.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l)) { var v = new JValue(l); return _ => v; }
                    if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var dbl)) { var v = new JValue(dbl); return _ => v; }
                    if (DateTime.TryParse(token, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var dt))
                    { var v = new JValue(dt); return _ => v; }
                }
                if (Peek == "(") return ParseFunction(lower);
                return o => Property(o, token);
            }

            private Func<JObject, JToken> ParseFunction(string name)
            {
                Expect("(");
                var args = new List<Func<JObject, JToken>>();
                if (!Accept(")"))
                {
                    do { args.Add(ParseOr()); } while (Accept(","));
                    Expect(")");
                }
                Func<JObject, int, string> arg = (o, n) => { var t = args[n](o); return t == null || t.Type == JTokenType.Null ? null : Text(t); };
                switch (name)
                {
                    case "substringof": return o => Contains(arg(o, 1), arg(o, 0));
                    case "contains": return o => Contains(arg(o, 0), arg(o, 1));
                    case "startswith": return o => new JValue(arg(o, 0) != null && arg(o, 1) != null && arg(o, 0).StartsWith(arg(o, 1), StringComparison.Ordinal));
                    case "endswith": return o => new JValue(arg(o, 0) != null && arg(o, 1) != null && arg(o, 0).EndsWith(arg(o, 1), StringComparison.Ordinal));
                    case "tolower": return o => new JValue(arg(o, 0)?.ToLowerInvariant());
                    case "toupper": return o => new JValue(arg(o, 0)?.ToUpperInvariant());
                    // Only substringof, contains, startswith, endswith, tolower and toupper are
                    // supported. Other standard OData functions, such as length, indexof,
                    // substring, trim, concat, year or round, give a FormatException here rather
                    // than being evaluated.
                    default: throw new FormatException("Unsupported $filter function '" + name + "'.");
                }
            }

            private static JToken Contains(string text, string part) => new JValue(text != null && part != null && text.Contains(part));

            private static string Unquote(string token) => token.Substring(1, token.Length - 2).Replace("''", "'");
        }
    }
}
