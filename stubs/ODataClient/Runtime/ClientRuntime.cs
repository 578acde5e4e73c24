// Stand-in for the OData client libraries (OData v4 client, WCF Data Services 5 client), which no registry serves
// for net48: the engine both client namespaces share — HTTP with the context's request events, error mapping and
// reading the JSON replies (OData v4 `value` collections or bare objects; v2 verbose `{"d":…}`).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ODataClientStub.Runtime
{
    /// <summary>What the engine needs from a DataServiceContext of either namespace.</summary>
    internal interface IClientContext
    {
        Uri BaseUri { get; }
        bool IsV4 { get; }
        bool IgnoreMissingProperties { get; }
        bool IgnoreResourceNotFoundException { get; }
        int Timeout { get; }
        Func<string, Type> ResolveType { get; }
        /// <summary>Raises BuildingRequest; returns the URI the handlers leave (headers are changed in place).</summary>
        Uri OnBuildingRequest(string method, Uri uri, IDictionary<string, string> headers);
        /// <summary>Raises SendingRequest2 with the final URI, method and headers.</summary>
        void OnSendingRequest(string method, Uri uri, IDictionary<string, string> headers);
        Exception QueryFailed(int statusCode, string message);
        Exception TransportFailed(Exception inner);
    }

    internal sealed class Reply
    {
        public int StatusCode;
        public string Text;
    }

    internal static class ClientRuntime
    {
        public static Uri Combine(Uri baseUri, string path)
        {
            if (path == null) path = string.Empty;
            if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return new Uri(path);
            }
            if (baseUri == null) throw new InvalidOperationException("The context has no BaseUri.");
            string b = baseUri.AbsoluteUri;
            if (!b.EndsWith("/")) b += "/";
            return new Uri(b + path.TrimStart('/'));
        }

        public static Dictionary<string, string> DefaultHeaders(IClientContext ctx, bool hasBody)
        {
            var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (ctx.IsV4)
            {
                h["Accept"] = "application/json;odata.metadata=minimal";
                h["Accept-Charset"] = "UTF-8";
                h["OData-Version"] = "4.0";
                h["OData-MaxVersion"] = "4.0";
                if (hasBody) h["Content-Type"] = "application/json;odata.metadata=minimal";
            }
            else
            {
                h["Accept"] = "application/json;odata=verbose";
                h["Accept-Charset"] = "UTF-8";
                h["DataServiceVersion"] = "2.0";
                h["MaxDataServiceVersion"] = "2.0";
                if (hasBody) h["Content-Type"] = "application/json";
            }
            return h;
        }

        /// <summary>Sends one request. Handler exceptions propagate as thrown; failures without an HTTP reply become
        /// the context's transport exception; an HTTP reply of any status is returned.</summary>
        public static Reply Send(IClientContext ctx, string method, Uri uri, string body)
        {
            method = (method ?? "GET").ToUpperInvariant();
            var headers = DefaultHeaders(ctx, body != null);
            uri = ctx.OnBuildingRequest(method, uri, headers) ?? uri;
            ctx.OnSendingRequest(method, uri, headers);

            HttpWebResponse response = null;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = method;
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                if (ctx.Timeout > 0)
                {
                    // Timeout is passed on unchanged as the millisecond value that
                    // HttpWebRequest.Timeout and ReadWriteTimeout expect, whereas
                    // DataServiceContext.Timeout in the OData client counts seconds.
                    request.Timeout = ctx.Timeout;
                    request.ReadWriteTimeout = ctx.Timeout;
                }
                foreach (var header in headers) ApplyHeader(request, header.Key, header.Value);
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentLength = bytes.Length;
                    using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
                }
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException we) when (we.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)we.Response;
                }
                using (response)
                {
                    var reply = new Reply { StatusCode = (int)response.StatusCode };
                    byte[] data;
                    using (var rs = response.GetResponseStream())
                    using (var ms = new MemoryStream())
                    {
                        if (rs != null) rs.CopyTo(ms);
                        data = ms.ToArray();
                    }
                    reply.Text = Decode(data, response.ContentType);
                    return reply;
                }
            }
            catch (WebException we)
            {
                throw ctx.TransportFailed(we);
            }
            catch (IOException ioe)
            {
                throw ctx.TransportFailed(ioe);
            }
        }

        private static void ApplyHeader(HttpWebRequest request, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "accept": request.Accept = value; break;
                case "content-type": request.ContentType = value; break;
                case "user-agent": request.UserAgent = value; break;
                case "referer": request.Referer = value; break;
                case "connection": case "content-length": case "host": case "transfer-encoding": case "expect": break;
                default: request.Headers[name] = value; break;
            }
        }

        /// <summary>Decodes with the reply's charset (UTF-8 by default), throwing DecoderFallbackException on bytes the
        /// charset cannot decode.</summary>
        private static string Decode(byte[] data, string contentType)
        {
            Encoding encoding = null;
            var m = Regex.Match(contentType ?? string.Empty, "charset\\s*=\\s*\"?([^;\"]+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                try
                {
                    encoding = Encoding.GetEncoding(m.Groups[1].Value.Trim(), EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
                }
                catch (ArgumentException)
                {
                    encoding = null;
                }
            }
            if (encoding == null) encoding = new UTF8Encoding(false, true);
            return encoding.GetString(data);
        }

        public static string ErrorMessage(Reply reply)
        {
            if (!string.IsNullOrWhiteSpace(reply.Text))
            {
                try
                {
                    var token = JToken.Parse(reply.Text);
                    var error = token["error"] ?? token["odata.error"];
                    var message = error?["message"];
                    if (message is JObject mo && mo["value"] != null) return (string)mo["value"];
                    if (message != null && message.Type == JTokenType.String) return (string)message;
                }
                catch (JsonException)
                {
                }
                return reply.Text;
            }
            return "HTTP " + reply.StatusCode;
        }

        /// <summary>Sends the request and reads the reply as a list of elementType; HTTP errors become the context's
        /// query exception, a 404 on a GET gives an empty list when IgnoreResourceNotFoundException is set.</summary>
        public static IList Run(IClientContext ctx, Type elementType, string method, Uri uri, string body)
        {
            var reply = Send(ctx, method, uri, body);
            CheckStatus(ctx, reply, method);
            if (reply.StatusCode == 204 || reply.StatusCode == 404 || string.IsNullOrWhiteSpace(reply.Text))
            {
                return Materializer.NewList(elementType);
            }
            return Materializer.ReadList(ctx, reply.Text, elementType);
        }

        public static List<T> Run<T>(IClientContext ctx, string method, Uri uri, string body)
        {
            return ((List<T>)Run(ctx, typeof(T), method, uri, body));
        }

        /// <summary>Throws the context's query exception for an error status (404 on a GET passes when
        /// IgnoreResourceNotFoundException is set).</summary>
        public static void CheckStatus(IClientContext ctx, Reply reply, string method)
        {
            if (reply.StatusCode == 404 && ctx.IgnoreResourceNotFoundException && string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (reply.StatusCode >= 400)
            {
                throw ctx.QueryFailed(reply.StatusCode, ErrorMessage(reply));
            }
        }

        public static long ReadCount(IClientContext ctx, Uri uri)
        {
            var reply = Send(ctx, "GET", uri, null);
            CheckStatus(ctx, reply, "GET");
            string text = (reply.Text ?? string.Empty).Trim();
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n)) return n;
            var token = Materializer.Parse(text);
            if (token is JObject o && o["d"] != null) token = o["d"];
            if (token is JObject v && v["value"] != null) token = v["value"];
            if (token is JValue value && value.Value != null) return Convert.ToInt64(value.Value, CultureInfo.InvariantCulture);
            throw new InvalidOperationException("The reply is not a count: " + text);
        }

        /// <summary>JSON body of an action: every parameter as a member, in order.</summary>
        public static string WriteBody(IEnumerable<KeyValuePair<string, object>> parameters)
        {
            var body = new JObject();
            foreach (var p in parameters) body[p.Key] = ToJson(p.Value);
            return body.ToString(Formatting.None);
        }

        public static JToken ToJson(object value)
        {
            switch (value)
            {
                case null: return JValue.CreateNull();
                case JToken token: return token;
                case string s: return new JValue(s);
                case DateTime d: return new JValue(d.ToString("o", CultureInfo.InvariantCulture));
                case DateTimeOffset dto: return new JValue(dto.ToString("o", CultureInfo.InvariantCulture));
                case Guid g: return new JValue(g.ToString());
                case TimeSpan ts: return new JValue(System.Xml.XmlConvert.ToString(ts));
                case byte[] bytes: return new JValue(Convert.ToBase64String(bytes));
                case Enum e: return new JValue(WireNames.EnumName(e));
                case IDictionary dict:
                    var o = new JObject();
                    foreach (DictionaryEntry entry in dict) o[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = ToJson(entry.Value);
                    return o;
                case IEnumerable list:
                    return new JArray(list.Cast<object>().Select(ToJson).ToArray());
            }
            var type = value.GetType();
            if (type.IsPrimitive || value is decimal) return new JValue(value);
            var result = new JObject();
            foreach (var p in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
                result[WireNames.PropertyName(p)] = ToJson(p.GetValue(value, null));
            }
            return result;
        }
    }
}
