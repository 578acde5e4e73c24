// Part of the remote-services stand-in (replaces the delivery services' HTTP front end): one incoming request,
// with its parsed path, query, headers and body, and the writers every stub service answers with.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class StubRequest
    {
        private string _body;

        public StubRequest(HttpListenerContext context)
        {
            Context = context;
            Method = context.Request.HttpMethod;
            RawUrl = context.Request.RawUrl ?? "/";
            string raw = RawUrl;
            if (raw.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || raw.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = raw.IndexOf('/', raw.IndexOf("//", StringComparison.Ordinal) + 2);
                raw = slash < 0 ? "/" : raw.Substring(slash);
            }
            int q = raw.IndexOf('?');
            RawPath = q < 0 ? raw : raw.Substring(0, q);
            Path = Uri.UnescapeDataString(RawPath);
            QueryPairs = new List<KeyValuePair<string, string>>();
            Query = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var pair in ParsePairs(q < 0 ? "" : raw.Substring(q + 1), true))
            {
                QueryPairs.Add(pair);
                if (!Query.ContainsKey(pair.Key)) Query[pair.Key] = pair.Value;
            }
        }

        public HttpListenerContext Context { get; }
        public HttpListenerResponse Response => Context.Response;
        public string Method { get; }
        /// <summary>The request target as sent (path and query, still escaped).</summary>
        public string RawUrl { get; }
        /// <summary>The absolute path as sent (escaped).</summary>
        public string RawPath { get; }
        /// <summary>The absolute path, unescaped.</summary>
        public string Path { get; }
        /// <summary>Query options, decoded; the first value of a repeated name.</summary>
        public Dictionary<string, string> Query { get; }
        /// <summary>Query options, decoded, in the order sent.</summary>
        public List<KeyValuePair<string, string>> QueryPairs { get; }
        public NameValueCollection Headers => Context.Request.Headers;
        public int StatusCode { get; private set; } = 200;

        /// <summary>"http://host:port" as the client addressed this program.</summary>
        public string BaseUrl
        {
            get
            {
                string host = Context.Request.Headers["Host"];
                if (string.IsNullOrEmpty(host)) host = Context.Request.Url.Authority;
                return "http://" + host;
            }
        }

        /// <summary>The request body as text (read once).</summary>
        public string Body
        {
            get
            {
                if (_body == null)
                {
                    if (!Context.Request.HasEntityBody) _body = "";
                    else using (var reader = new StreamReader(Context.Request.InputStream, Context.Request.ContentEncoding ?? Encoding.UTF8))
                        _body = reader.ReadToEnd();
                }
                return _body;
            }
        }

        /// <summary>The body as a form (`a=b&amp;c=d`); values kept as sent (the token client does not encode them).</summary>
        public Dictionary<string, string> Form => ParsePairs(Body, false)
            .GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.First().Value, StringComparer.Ordinal);

        /// <summary>The body parsed as JSON (null when empty).</summary>
        public JToken BodyJson => string.IsNullOrWhiteSpace(Body) ? null : JToken.Parse(Body);

        public string Header(string name) => Context.Request.Headers[name];

        /// <summary>True when the unescaped path starts with the prefix (case-insensitive).</summary>
        public bool PathStartsWith(string prefix) => Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);

        /// <summary>The escaped rest of the path after the prefix (case-insensitive), or null when it does not start with it.</summary>
        public string RawPathAfter(string prefix)
        {
            return RawPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? RawPath.Substring(prefix.Length) : null;
        }

        /// <summary>Segments of the escaped path after the prefix, split on '/', empty ones dropped (null when the prefix does not match).</summary>
        public string[] SegmentsAfter(string prefix)
        {
            string rest = RawPathAfter(prefix);
            return rest?.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>True when the unescaped path is the prefix itself or goes on below it with '/' (case-insensitive).</summary>
        public bool IsService(string prefix) =>
            PathStartsWith(prefix) && !(Path.Length > prefix.Length && Path[prefix.Length] != '/');

        /// <summary>The token of an "Authorization: Bearer …" header, or null when none came.</summary>
        private string BearerToken
        {
            get
            {
                string auth = Header("authorization");
                return auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : null;
            }
        }

        /// <summary>Checks the bearer token when OAuth is on; writes 401 and returns false when it is missing or not granted.</summary>
        public bool RequireToken()
        {
            if (!StubConfig.OAuthEnabled) return true;
            string token = BearerToken;
            if (token != null && TokenStore.IsValid(token)) return true;
            WriteError(401, "401", token == null ? "Missing bearer token." : "The bearer token is not valid or has expired.");
            return false;
        }

        public void SetHeader(string name, string value) => Response.Headers[name] = value;

        public void WriteText(string text, string contentType = "text/plain; charset=utf-8", int status = 200)
        {
            WriteBytes(contentType, Encoding.UTF8.GetBytes(text ?? ""), status);
        }

        public void WriteBytes(string contentType, byte[] bytes, int status = 200)
        {
            StatusCode = status;
            Response.StatusCode = status;
            Response.ContentType = contentType;
            Response.ContentLength64 = bytes.Length;
            if (Method != "HEAD") Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void WriteStatus(int status)
        {
            StatusCode = status;
            Response.StatusCode = status;
            Response.ContentLength64 = 0;
        }

        /// <summary>Writes a value as JSON (ISO dates).</summary>
        public void WriteJson(object value, int status = 200)
        {
            WriteText(Serialize(value, DateFormatHandling.IsoDateFormat), "application/json; charset=utf-8", status);
        }

        /// <summary>The common error reply: {"error":{"code","message"}}.</summary>
        public void WriteError(int status, string code, string message)
        {
            WriteJson(new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } }, status);
        }

        /// <summary>OData v4 collection: {"@odata.context":context,"value":[…]}. context may be a full URL or a fragment after $metadata#.</summary>
        public void WriteV4Collection(string context, IEnumerable<JToken> items)
        {
            WriteJson(new JObject { ["@odata.context"] = V4Context(context), ["value"] = new JArray(items.Select(i => i.DeepClone())) });
        }

        /// <summary>OData v4 single entity: the object itself with @odata.context (ending in "/$entity") first.</summary>
        public void WriteV4Entity(string context, JObject entity)
        {
            WriteV4Object(context + (context.EndsWith("/$entity") ? "" : "/$entity"), entity);
        }

        /// <summary>OData v4 single object: the object itself with @odata.context first, the context taken as given.</summary>
        public void WriteV4Object(string context, JObject value)
        {
            var result = new JObject { ["@odata.context"] = V4Context(context) };
            foreach (var p in value.Properties()) result[p.Name] = p.Value.DeepClone();
            WriteJson(result);
        }

        /// <summary>The single value of a function of the given type, or an empty Collection(type) when there is none (null).</summary>
        public void WriteV4ObjectOrEmpty(string type, JObject value)
        {
            if (value == null) WriteV4Collection("Collection(" + type + ")", new JToken[0]);
            else WriteV4Object(type, value);
        }

        /// <summary>The service document: {"@odata.context":"…/$metadata","value":[{"name","kind":"EntitySet","url"}…]}.</summary>
        public void WriteServiceDocument(IEnumerable<string> sets)
        {
            WriteJson(new JObject
            {
                ["@odata.context"] = ServiceRoot + "$metadata",
                ["value"] = new JArray(sets.Select(n => new JObject { ["name"] = n, ["kind"] = "EntitySet", ["url"] = n }))
            });
        }

        /// <summary>OData v4 reply of a function/action returning strings: {"value":["…"]}.</summary>
        public void WriteV4Strings(params string[] values)
        {
            WriteJson(new JObject { ["@odata.context"] = V4Context("Collection(Edm.String)"), ["value"] = new JArray(values.Cast<object>().ToArray()) });
        }

        /// <summary>OData v2 verbose set: {"d":{"results":[…]}}, dates as \/Date(ms)\/.</summary>
        public void WriteV2Collection(IEnumerable<JToken> items)
        {
            WriteV2(new JObject { ["d"] = new JObject { ["results"] = new JArray(items.Select(i => i.DeepClone())) } });
        }

        /// <summary>OData v2 verbose single entity: {"d":{…}}, dates as \/Date(ms)\/.</summary>
        public void WriteV2Entity(JToken entity, int status = 200)
        {
            WriteV2(new JObject { ["d"] = entity.DeepClone() }, status);
        }

        private void WriteV2(JObject root, int status = 200)
        {
            SetHeader("DataServiceVersion", "2.0");
            WriteText(Serialize(root, DateFormatHandling.MicrosoftDateFormat), "application/json; charset=utf-8", status);
        }

        /// <summary>The service root of this request: everything of the path up to and including the ".svc" segment (or the given prefix).</summary>
        public string ServiceRoot
        {
            get
            {
                int i = Path.IndexOf(".svc", StringComparison.OrdinalIgnoreCase);
                return BaseUrl + (i < 0 ? "" : Path.Substring(0, i + 4)) + "/";
            }
        }

        private string V4Context(string context)
        {
            if (context.StartsWith("http", StringComparison.OrdinalIgnoreCase)) return context;
            return ServiceRoot + "$metadata#" + context;
        }

        /// <summary>JSON text of a value; dates in ISO or \/Date(ms)\/ form, UTC.</summary>
        public static string Serialize(object value, DateFormatHandling dates)
        {
            var token = value as JToken ?? (value == null ? JValue.CreateNull() : JToken.FromObject(value));
            var sw = new StringWriter();
            using (var writer = new JsonTextWriter(sw) { DateFormatHandling = dates, DateTimeZoneHandling = DateTimeZoneHandling.Utc, Formatting = Formatting.None })
            {
                token.WriteTo(writer);
            }
            return sw.ToString();
        }

        /// <summary>Splits "a=b&amp;c=d"; decodes names and values ('+' = space) when asked.</summary>
        public static IEnumerable<KeyValuePair<string, string>> ParsePairs(string text, bool decode)
        {
            if (string.IsNullOrEmpty(text)) yield break;
            foreach (var part in text.Split('&'))
            {
                if (part.Length == 0) continue;
                int eq = part.IndexOf('=');
                string key = eq < 0 ? part : part.Substring(0, eq);
                string value = eq < 0 ? "" : part.Substring(eq + 1);
                yield return decode
                    ? new KeyValuePair<string, string>(UrlDecode(key), UrlDecode(value))
                    : new KeyValuePair<string, string>(key, value);
            }
        }

        /// <summary>Form/query decoding: '+' is a space, %XX escapes are decoded.</summary>
        public static string UrlDecode(string text) => text == null ? null : Uri.UnescapeDataString(text.Replace('+', ' '));
    }
}
