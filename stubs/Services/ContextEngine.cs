// Replaces the context engine (OData v4 at /context.svc/), whose device detection can't be had here: the
// vocabulary comes from data/context.json; a context map is worked out from the evidence sent as the key of
// ContextMaps('<evidence JSON>') by the detection rules of that file (first matching regex on the named evidence
// item, "$1" taking its group), an evidence item named "aspect.property" setting that property directly, the
// definitions' expressions and implies, else their default values; EvaluateExpressionFunctionImport evaluates a
// simple expression (aspect.property, literals, == != < <= > >=, ! && ||, parentheses) against the context of
// the request's own headers (its user-agent). A bearer token is required.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class ContextEngine : IStubService
    {
        private const string Prefix = "/context.svc";

        public bool Handle(StubRequest request)
        {
            if (!request.IsService(Prefix)) return false;
            if (!request.RequireToken()) return true;
            if (request.Method != "GET")
            {
                request.WriteError(405, "MethodNotAllowed", "The context engine is read-only.");
                return true;
            }
            // The whole rest is parsed as one segment: an evidence key may hold '/' (as in "Mozilla/5.0").
            string rest = (request.RawPathAfter(Prefix) ?? "").TrimStart('/');
            try
            {
                if (rest.Length == 0)
                {
                    request.WriteServiceDocument(new[] { "ContextVocabularies", "ContextMaps" });
                    return true;
                }
                if (rest == "$metadata")
                {
                    request.SetHeader(ContentMetadataService.VersionHeader, Version4(ContentMetadataService.CisVersion));
                    request.WriteText(Metadata, "application/xml; charset=utf-8");
                    return true;
                }
                var call = OData.ParseCall(rest);
                switch (call.Name)
                {
                    case "ContextVocabularies":
                        var vocabulary = Vocabulary();
                        if (!call.HasParentheses)
                        {
                            request.WriteV4Collection("ContextVocabularies", new[] { vocabulary });
                        }
                        else if ((call.Key ?? call.Get("id")) == (string)vocabulary["id"])
                        {
                            request.WriteV4Entity("ContextVocabularies", vocabulary);
                        }
                        else
                        {
                            request.WriteError(404, "NotFound", "No context vocabulary '" + (call.Key ?? call.Get("id")) + "'.");
                        }
                        return true;
                    case "ContextMaps":
                        string key = call.Key ?? call.Parameters.Select(p => p.Value).FirstOrDefault();
                        if (key == null) throw new FormatException("A context map is addressed by its evidence: ContextMaps('<evidence JSON>').");
                        request.WriteV4Entity("ContextMaps", new JObject
                        {
                            ["evidenceListsKey"] = key,
                            ["aspects"] = Aspects(Resolve(ParseEvidence(key)))
                        });
                        return true;
                    case "EvaluateExpressionFunctionImport":
                        string expression = call.Get("Expression");
                        if (expression == null) throw new FormatException("Missing parameter Expression.");
                        var context = Resolve(HeaderEvidence(request));
                        object result = new ExpressionParser(expression, context).ParseAll();
                        request.WriteV4Strings(AsType(result, call.Get("Type") ?? "STRING", expression));
                        return true;
                    default:
                        request.WriteError(404, "NotFound", "Unknown resource '" + call.Name + "'.");
                        return true;
                }
            }
            catch (FormatException ex)
            {
                request.WriteError(400, "BadRequest", ex.Message);
                return true;
            }
        }

        /// <summary>The configured version in four parts ("8.5.0" → "8.5.0.0"): the client compares it as a
        /// System.Version with TryEvaluateExpression's [SupportedCisVersion("8.5.0.0")], and 8.5.0 &lt; 8.5.0.0 there.</summary>
        private static string Version4(string version) =>
            System.Version.TryParse(version, out var v) ? new System.Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0)).ToString() : version;

        private static JObject Vocabulary()
        {
            var data = (JObject)DataSet.Get("context");
            return new JObject { ["id"] = data["id"], ["propertyDefinitions"] = data["propertyDefinitions"] };
        }

        /// <summary>Evidence items [{"key","value","origin"}…] as (key, value text) pairs.</summary>
        private static List<KeyValuePair<string, string>> ParseEvidence(string json)
        {
            JArray items;
            try { items = JArray.Parse(json); }
            catch (Exception ex) { throw new FormatException("The evidence is not a JSON array: " + ex.Message); }
            return items.OfType<JObject>()
                .Select(i => new KeyValuePair<string, string>((string)i["key"], i["value"] == null || i["value"].Type == JTokenType.Null ? null
                    : i["value"].Type == JTokenType.String ? (string)i["value"] : i["value"].ToString(Newtonsoft.Json.Formatting.None)))
                .Where(p => p.Key != null)
                .ToList();
        }

        /// <summary>The request's headers as evidence, keys lower-case.</summary>
        private static List<KeyValuePair<string, string>> HeaderEvidence(StubRequest request) =>
            request.Headers.AllKeys.Select(k => new KeyValuePair<string, string>(k.ToLowerInvariant(), request.Headers[k])).ToList();

        /// <summary>Works out every property of the vocabulary ("aspect.property" → typed property value) from the evidence.</summary>
        private static Dictionary<string, JObject> Resolve(List<KeyValuePair<string, string>> evidence)
        {
            var data = (JObject)DataSet.Get("context");
            var definitions = data["propertyDefinitions"].OfType<JObject>().ToList();
            var detection = (data["detection"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            Func<string, string> evidenceValue = k => evidence.Where(e => string.Equals(e.Key, k, StringComparison.OrdinalIgnoreCase)).Select(e => e.Value).FirstOrDefault();

            var values = new Dictionary<string, JObject>(StringComparer.Ordinal);
            var detected = new HashSet<string>(StringComparer.Ordinal);
            foreach (var definition in definitions)
            {
                string name = (string)definition["aspectName"] + "." + (string)definition["propertyName"];
                string type = (string)definition["propertyType"];
                string given = evidenceValue(name);
                JToken raw = given != null ? (JToken)given : null;
                foreach (var entry in detection.Where(d => (string)d["aspectName"] + "." + (string)d["propertyName"] == name))
                {
                    if (raw != null) break;
                    string text = evidenceValue((string)entry["evidence"]);
                    if (text == null) continue;
                    foreach (var rule in entry["rules"].OfType<JObject>())
                    {
                        var match = Regex.Match(text, (string)rule["regex"]);
                        if (!match.Success) continue;
                        raw = rule["value"].Type == JTokenType.String ? match.Result((string)rule["value"]) : rule["value"];
                        break;
                    }
                }
                if (raw != null)
                {
                    values[name] = Typed(type, raw);
                    detected.Add(name);
                }
                else
                {
                    values[name] = (JObject)definition["defaultValue"]?.DeepClone() ?? new JObject { ["type"] = type };
                }
            }
            // A true boolean property sets the booleans it implies.
            foreach (var definition in definitions.Where(d => (bool?)values[d["aspectName"] + "." + d["propertyName"]]["booleanValue"] == true))
            {
                foreach (string implied in definition["implies"]?.Values<string>() ?? Enumerable.Empty<string>())
                {
                    if (values.TryGetValue(implied, out var value) && (string)value["type"] == "BOOLEAN") value["booleanValue"] = true;
                }
            }
            // Properties defined by an expression are worked out from the others (unless the evidence gave them).
            foreach (var definition in definitions.Where(d => !string.IsNullOrEmpty((string)d["expression"])))
            {
                string name = (string)definition["aspectName"] + "." + (string)definition["propertyName"];
                if (detected.Contains(name)) continue;
                values[name] = Typed((string)definition["propertyType"], JToken.FromObject(ToJsonValue(new ExpressionParser((string)definition["expression"], values).ParseAll())));
            }
            return values;
        }

        /// <summary>The map's aspects: one per aspect name, in vocabulary order.</summary>
        private static JArray Aspects(Dictionary<string, JObject> values)
        {
            return new JArray(values.GroupBy(v => v.Key.Substring(0, v.Key.IndexOf('.'))).Select(g => new JObject
            {
                ["contextProperties"] = new JArray(g.Select(v => new JObject
                {
                    ["aspectName"] = g.Key,
                    ["propertyName"] = v.Key.Substring(g.Key.Length + 1),
                    ["propertyValue"] = v.Value
                }))
            }));
        }

        /// <summary>A property value {"type", "&lt;type&gt;Value"} of the given type from a raw JSON value or text.</summary>
        private static JObject Typed(string type, JToken raw)
        {
            var value = new JObject { ["type"] = type };
            string text = raw.Type == JTokenType.String ? (string)raw : raw.ToString(Newtonsoft.Json.Formatting.None);
            var ic = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "BOOLEAN":
                    if (!bool.TryParse(text, out var b)) throw new FormatException("'" + text + "' is not a BOOLEAN.");
                    value["booleanValue"] = b;
                    break;
                case "INTEGER":
                    if (!int.TryParse(text, NumberStyles.Integer, ic, out var i)) throw new FormatException("'" + text + "' is not an INTEGER.");
                    value["integerValue"] = i;
                    break;
                case "FLOAT":
                    if (!double.TryParse(text, NumberStyles.Float, ic, out var f)) throw new FormatException("'" + text + "' is not a FLOAT.");
                    value["floatValue"] = f;
                    break;
                case "SET":
                    value["setValue"] = raw is JArray array ? new JArray(array.Select(a => (string)a))
                        : new JArray(text.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
                    break;
                case "VERSION":
                    value["versionValue"] = Version(text);
                    break;
                case "PATH":
                    value["pathValue"] = new JObject { ["segments"] = new JArray(text.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)), ["key"] = text };
                    break;
                default:
                    value["stringValue"] = text;
                    break;
            }
            return value;
        }

        /// <summary>"17_1_2", "115.0.5790", "2.0b3": up to three parts, each a number with an optional modifier and its number.</summary>
        private static JObject Version(string text)
        {
            var parts = text.Split('.', '_');
            var version = new JObject { ["name"] = string.Join(".", parts) };
            string[] names = { "majorVersionPart", "minorVersionPart", "incrementalVersionPart" };
            for (int i = 0; i < names.Length; i++)
            {
                if (i >= parts.Length) { version[names[i]] = null; continue; }
                var m = Regex.Match(parts[i], @"^(\d+)([A-Za-z]*)(\d*)$");
                if (!m.Success) throw new FormatException("'" + text + "' is not a VERSION.");
                string modifier = m.Groups[2].Value.ToLowerInvariant();
                version[names[i]] = new JObject
                {
                    ["number"] = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                    ["modifier"] = modifier.Length == 0 ? null : modifier,
                    ["modifierNumber"] = m.Groups[3].Value.Length == 0 ? 0 : int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
                    // A release outranks a release candidate, which outranks beta and alpha.
                    ["modifierPriority"] = modifier.Length == 0 ? 4 : modifier == "rc" ? 3 : modifier.StartsWith("b") ? 2 : 1
                };
            }
            return version;
        }

        /// <summary>The expression's result as the text of the requested ODataContextPropertyType.</summary>
        private static string AsType(object result, string type, string expression)
        {
            var ic = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "BOOLEAN":
                    if (result is bool b) return b ? "true" : "false";
                    break;
                case "INTEGER":
                    if (result is double d && d == Math.Floor(d)) return ((long)d).ToString(ic);
                    break;
                case "FLOAT":
                    if (result is double f) return f.ToString("R", ic);
                    break;
                case "VERSION":
                    if (result is JObject version) return (string)version["name"];
                    if (result is string s) return (string)Version(s)["name"];
                    break;
                case "SET":
                    if (result is List<string> set) return string.Join(",", set);
                    break;
                case "STRING":
                case "PATH":
                    return Text(result);
                default:
                    throw new FormatException("Unknown type '" + type + "'.");
            }
            throw new FormatException("The expression '" + expression + "' does not give a " + type + " value.");
        }

        private static string Text(object value)
        {
            switch (value)
            {
                case null: return null;
                case bool b: return b ? "true" : "false";
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case JObject version: return (string)version["name"];
                case List<string> set: return string.Join(",", set);
                default: return value.ToString();
            }
        }

        private static object ToJsonValue(object value) => value is JObject version ? (object)(string)version["name"] : value;

        /// <summary>A property value as the evaluator's value: bool, double, string, List&lt;string&gt; (SET) or the version object.</summary>
        private static object Value(JObject propertyValue)
        {
            switch ((string)propertyValue["type"])
            {
                case "BOOLEAN": return (bool?)propertyValue["booleanValue"];
                case "INTEGER": return (double?)propertyValue["integerValue"];
                case "FLOAT": return (double?)propertyValue["floatValue"];
                case "SET": return propertyValue["setValue"]?.Values<string>().ToList();
                case "VERSION": return propertyValue["versionValue"] as JObject;
                case "PATH": return (string)propertyValue["pathValue"]?["key"];
                default: return (string)propertyValue["stringValue"];
            }
        }

        /// <summary>Recursive-descent evaluator: or := and ('||' and)*; and := not ('&amp;&amp;' not)*; not := '!' not | cmp;
        /// cmp := primary (op primary)?; primary := '(' or ')' | 'text' | "text" | number | true | false | aspect.property.</summary>
        private class ExpressionParser
        {
            private readonly string _text;
            private readonly Dictionary<string, JObject> _values;
            private int _pos;

            public ExpressionParser(string text, Dictionary<string, JObject> values)
            {
                _text = text;
                _values = values;
            }

            public object ParseAll()
            {
                object result = ParseOr();
                Skip();
                if (_pos < _text.Length) throw new FormatException("Unexpected '" + _text.Substring(_pos) + "' in expression '" + _text + "'.");
                return result;
            }

            private object ParseOr()
            {
                object left = ParseAnd();
                while (Accept("||")) { object right = ParseAnd(); left = Bool(left) | Bool(right); }
                return left;
            }

            private object ParseAnd()
            {
                object left = ParseNot();
                while (Accept("&&")) { object right = ParseNot(); left = Bool(left) & Bool(right); }
                return left;
            }

            private object ParseNot()
            {
                Skip();
                if (_pos < _text.Length && _text[_pos] == '!' && !Peek("!=")) { _pos++; return !Bool(ParseNot()); }
                object left = ParsePrimary();
                foreach (var op in new[] { "==", "!=", "<=", ">=", "<", ">" })
                {
                    if (!Accept(op)) continue;
                    object right = ParsePrimary();
                    switch (op)
                    {
                        case "==": return Equal(left, right);
                        case "!=": return !Equal(left, right);
                        case "<": return Order(left, right) < 0;
                        case "<=": return Order(left, right) <= 0;
                        case ">": return Order(left, right) > 0;
                        default: return Order(left, right) >= 0;
                    }
                }
                return left;
            }

            private object ParsePrimary()
            {
                Skip();
                if (_pos >= _text.Length) throw new FormatException("Unexpected end of expression '" + _text + "'.");
                char c = _text[_pos];
                if (c == '(')
                {
                    _pos++;
                    object inner = ParseOr();
                    if (!Accept(")")) throw new FormatException("Missing ')' in expression '" + _text + "'.");
                    return inner;
                }
                if (c == '\'' || c == '"')
                {
                    int end = _text.IndexOf(c, _pos + 1);
                    if (end < 0) throw new FormatException("Unterminated text in expression '" + _text + "'.");
                    string s = _text.Substring(_pos + 1, end - _pos - 1);
                    _pos = end + 1;
                    return s;
                }
                int start = _pos;
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '.' || _text[_pos] == '_' || _text[_pos] == '-')) _pos++;
                string word = _text.Substring(start, _pos - start);
                if (word.Length == 0) throw new FormatException("Unexpected '" + c + "' in expression '" + _text + "'.");
                if (word == "true" || word == "false") return word == "true";
                if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) return number;
                if (!_values.TryGetValue(word, out var value)) throw new FormatException("Unknown property '" + word + "' in expression '" + _text + "'.");
                return Value(value);
            }

            private bool Bool(object value)
            {
                if (value is bool b) return b;
                throw new FormatException("'" + Text(value) + "' is not a BOOLEAN in expression '" + _text + "'.");
            }

            private bool Equal(object a, object b)
            {
                if (a is List<string> set) return b is List<string> other ? set.SequenceEqual(other) : set.Contains(Text(b));
                if (b is List<string>) return Equal(b, a);
                if (a is JObject || b is JObject) return Order(a, b) == 0;
                if (a is double x && b is double y) return x == y;
                return string.Equals(Text(a), Text(b), StringComparison.Ordinal);
            }

            private int Order(object a, object b)
            {
                if (a is JObject || b is JObject) return CompareVersions(AsVersion(a), AsVersion(b));
                if (a is double x && b is double y) return x.CompareTo(y);
                if (a is string s && b is string t) return string.CompareOrdinal(s, t);
                throw new FormatException("'" + Text(a) + "' and '" + Text(b) + "' cannot be ordered in expression '" + _text + "'.");
            }

            private static JObject AsVersion(object value) => value as JObject ?? ContextEngine.Version(Text(value));

            private static int CompareVersions(JObject a, JObject b)
            {
                foreach (var part in new[] { "majorVersionPart", "minorVersionPart", "incrementalVersionPart" })
                {
                    var pa = a[part] as JObject;
                    var pb = b[part] as JObject;
                    foreach (var field in new[] { "number", "modifierPriority", "modifierNumber" })
                    {
                        int c = ((int?)pa?[field] ?? 0).CompareTo((int?)pb?[field] ?? 0);
                        if (c != 0) return c;
                    }
                }
                return 0;
            }

            private void Skip()
            {
                while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos])) _pos++;
            }

            private bool Peek(string token) => string.CompareOrdinal(_text, _pos, token, 0, token.Length) == 0;

            private bool Accept(string token)
            {
                Skip();
                if (!Peek(token)) return false;
                _pos += token.Length;
                return true;
            }
        }

        private static readonly string Metadata =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<edmx:Edmx xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\" Version=\"4.0\"><edmx:DataServices>" +
            "<Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"ODataContextualDelivery\">" +
            "<EntityType Name=\"ODataContextVocabulary\"><Key><PropertyRef Name=\"id\"/></Key><Property Name=\"id\" Type=\"Edm.String\"/>" +
            "<Property Name=\"propertyDefinitions\" Type=\"Collection(ODataContextualDelivery.ODataContextPropertyDefinition)\"/></EntityType>" +
            "<EntityType Name=\"ODataContextMap\"><Key><PropertyRef Name=\"evidenceListsKey\"/></Key><Property Name=\"evidenceListsKey\" Type=\"Edm.String\"/>" +
            "<Property Name=\"aspects\" Type=\"Collection(ODataContextualDelivery.ODataAspect)\"/></EntityType>" +
            "<ComplexType Name=\"ODataContextPropertyDefinition\"><Property Name=\"propertyName\" Type=\"Edm.String\"/><Property Name=\"aspectName\" Type=\"Edm.String\"/>" +
            "<Property Name=\"expression\" Type=\"Edm.String\"/><Property Name=\"propertyType\" Type=\"ODataContextualDelivery.ODataContextPropertyType\"/>" +
            "<Property Name=\"identifier\" Type=\"Edm.Boolean\" Nullable=\"false\"/><Property Name=\"expressionTrust\" Type=\"Edm.Int32\" Nullable=\"false\"/>" +
            "<Property Name=\"defaultValue\" Type=\"ODataContextualDelivery.ODataContextPropertyValue\"/><Property Name=\"requires\" Type=\"Collection(Edm.String)\"/>" +
            "<Property Name=\"implies\" Type=\"Collection(Edm.String)\"/></ComplexType>" +
            "<ComplexType Name=\"ODataContextPropertyValue\"><Property Name=\"booleanValue\" Type=\"Edm.Boolean\"/><Property Name=\"integerValue\" Type=\"Edm.Int32\"/>" +
            "<Property Name=\"floatValue\" Type=\"Edm.Double\"/><Property Name=\"setValue\" Type=\"Collection(Edm.String)\"/><Property Name=\"stringValue\" Type=\"Edm.String\"/>" +
            "<Property Name=\"versionValue\" Type=\"ODataContextualDelivery.ODataVersion\"/><Property Name=\"pathValue\" Type=\"ODataContextualDelivery.ODataContextSegmentPath\"/>" +
            "<Property Name=\"type\" Type=\"ODataContextualDelivery.ODataContextPropertyType\"/></ComplexType>" +
            "<ComplexType Name=\"ODataVersion\"><Property Name=\"name\" Type=\"Edm.String\"/><Property Name=\"majorVersionPart\" Type=\"ODataContextualDelivery.ODataVersionPart\"/>" +
            "<Property Name=\"minorVersionPart\" Type=\"ODataContextualDelivery.ODataVersionPart\"/><Property Name=\"incrementalVersionPart\" Type=\"ODataContextualDelivery.ODataVersionPart\"/></ComplexType>" +
            "<ComplexType Name=\"ODataVersionPart\"><Property Name=\"number\" Type=\"Edm.Int32\" Nullable=\"false\"/><Property Name=\"modifier\" Type=\"Edm.String\"/>" +
            "<Property Name=\"modifierNumber\" Type=\"Edm.Int32\" Nullable=\"false\"/><Property Name=\"modifierPriority\" Type=\"Edm.Int32\" Nullable=\"false\"/></ComplexType>" +
            "<ComplexType Name=\"ODataContextSegmentPath\"><Property Name=\"segments\" Type=\"Collection(Edm.String)\"/><Property Name=\"key\" Type=\"Edm.String\"/></ComplexType>" +
            "<ComplexType Name=\"ODataAspect\"><Property Name=\"contextProperties\" Type=\"Collection(ODataContextualDelivery.ODataContextProperty)\"/></ComplexType>" +
            "<ComplexType Name=\"ODataContextProperty\"><Property Name=\"propertyValue\" Type=\"ODataContextualDelivery.ODataContextPropertyValue\"/>" +
            "<Property Name=\"aspectName\" Type=\"Edm.String\"/><Property Name=\"propertyName\" Type=\"Edm.String\"/></ComplexType>" +
            "<EnumType Name=\"ODataContextPropertyType\"><Member Name=\"PATH\"/><Member Name=\"BOOLEAN\"/><Member Name=\"INTEGER\"/><Member Name=\"FLOAT\"/>" +
            "<Member Name=\"SET\"/><Member Name=\"STRING\"/><Member Name=\"VERSION\"/></EnumType>" +
            "<Function Name=\"EvaluateExpression\"><Parameter Name=\"Expression\" Type=\"Edm.String\"/><Parameter Name=\"Type\" Type=\"Edm.String\"/>" +
            "<ReturnType Type=\"Collection(Edm.String)\"/></Function>" +
            "<EntityContainer Name=\"ODataContextualDelivery\">" +
            "<EntitySet Name=\"ContextVocabularies\" EntityType=\"ODataContextualDelivery.ODataContextVocabulary\"/>" +
            "<EntitySet Name=\"ContextMaps\" EntityType=\"ODataContextualDelivery.ODataContextMap\"/>" +
            "<FunctionImport Name=\"EvaluateExpressionFunctionImport\" Function=\"ODataContextualDelivery.EvaluateExpression\"/>" +
            "</EntityContainer></Schema></edmx:DataServices></edmx:Edmx>";
    }
}
