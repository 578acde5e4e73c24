using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// URL encoding and plain HTTP requests (HttpWebRequest). HTTP error statuses surface as
    /// WebException carrying the response, as HttpWebRequest raises them.
    /// </summary>
    public static class HttpUtils
    {
        /// <summary>
        /// Characters a URL may hold as they are; UrlEncodePartial escapes every other one.
        /// </summary>
        private const string UrlChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-._~:/?#[]@!$&'()*+,;=%";

        /// <summary>
        /// Null for empty or malformed input.
        /// </summary>
        public static Uri CreateUri(string uri, UriKind kind)
        {
            Uri result;
            if (string.IsNullOrWhiteSpace(uri) || !Uri.TryCreate(uri.Trim(), kind, out result))
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Form encoding: a space becomes '+', reserved characters %XX.
        /// </summary>
        public static string UrlEncode(string value)
        {
            return HttpUtility.UrlEncode(value);
        }

        /// <summary>
        /// Path encoding: spaces and non-ASCII characters are escaped, everything else stays.
        /// </summary>
        public static string UrlPathEncode(string value)
        {
            if (value == null)
            {
                return null;
            }
            var result = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                if (b <= 0x20 || b >= 0x7f)
                {
                    result.AppendFormat("%{0:X2}", b);
                }
                else
                {
                    result.Append((char)b);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Escapes only the characters a URL cannot hold (spaces, quotes, angle brackets,
        /// non-ASCII…), keeping the URL's structure ('/', '?', '&amp;', '=', '#') and any %XX already present.
        /// </summary>
        public static string UrlEncodePartial(string url)
        {
            if (url == null)
            {
                return null;
            }
            var result = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(url))
            {
                if (b < 0x80 && UrlChars.IndexOf((char)b) >= 0)
                {
                    result.Append((char)b);
                }
                else
                {
                    result.AppendFormat("%{0:X2}", b);
                }
            }
            return result.ToString();
        }

        public static string HtmlDecode(string value)
        {
            return HttpUtility.HtmlDecode(value);
        }

        /// <summary>
        /// Sends the body with the given method and content type and returns the reply text.
        /// An error status throws WebException with the Response set.
        /// </summary>
        public static string GetResponseString(Uri uri, string method, string contentType, string body, IDictionary<string, string> headers)
        {
            HttpWebRequest request = (HttpWebRequest)CreateRequest(uri, headers, null);
            request.Method = method;
            byte[] bytes = null;
            if (body != null)
            {
                bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
            }
            return Send(request, bytes);
        }

        /// <summary>
        /// Null when there is no content.
        /// </summary>
        public static HttpContent CreateStringContent(string contentType, string content)
        {
            if (content == null)
            {
                return null;
            }
            var result = new StringContent(content, Encoding.UTF8);
            if (!string.IsNullOrEmpty(contentType))
            {
                result.Headers.ContentType = MediaTypeHeaderValue.Parse(contentType);
            }
            return result;
        }

        public static HttpRequestMessage CreateRequest(Uri uri, HttpMethod method, HttpContent content, IDictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(method, uri) { Content = content };
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && content != null)
                    {
                        content.Headers.Remove(header.Key);
                        content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            return request;
        }

        /// <summary>
        /// A GET request with the given headers and cookies (either may be null).
        /// </summary>
        public static WebRequest CreateRequest(Uri uri, IDictionary<string, string> headers, CookieContainer cookies)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "GET";
            if (cookies != null)
            {
                request.CookieContainer = cookies;
            }
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    SetHeader(request, header.Key, header.Value);
                }
            }
            return request;
        }

        /// <summary>
        /// Sends the message and returns the reply text; an error status throws WebException
        /// (Status ProtocolError, Response set), a timeout WebException with Status Timeout.
        /// </summary>
        public static string Request(HttpRequestMessage message, CookieContainer cookies)
        {
            HttpWebRequest request = (HttpWebRequest)CreateRequest(message.RequestUri, null, cookies);
            request.Method = message.Method.Method;
            foreach (var header in message.Headers)
            {
                SetHeader(request, header.Key, string.Join(",", header.Value));
            }
            byte[] body = null;
            if (message.Content != null)
            {
                body = message.Content.ReadAsByteArrayAsync().Result;
                foreach (var header in message.Content.Headers.Where(h => !h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)))
                {
                    SetHeader(request, header.Key, string.Join(",", header.Value));
                }
            }
            return Send(request, body);
        }

        /// <summary>
        /// The body stream of a GET reply; the caller reads and closes it.
        /// </summary>
        public static Stream GetStream(Uri uri, IDictionary<string, string> headers, CookieContainer cookies)
        {
            return CreateRequest(uri, headers, cookies).GetResponse().GetResponseStream();
        }

        public static Stream GetStream(Uri uri, CookieContainer cookies)
        {
            return GetStream(uri, null, cookies);
        }

        public static Stream GetStream(Uri uri)
        {
            return GetStream(uri, null, null);
        }

        /// <summary>
        /// True when a GET of the URI gets a reply with a success status.
        /// </summary>
        public static bool Ping(Uri uri, IDictionary<string, string> headers)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest(uri, headers, null).GetResponse())
                {
                    return (int)response.StatusCode < 400;
                }
            }
            catch (Exception e)
            {
                Logger.Debug("Ping of " + uri + " failed.", e);
                return false;
            }
        }

        /// <summary>
        /// Writes the body (when there is one) with its Content-Length and returns the reply
        /// text; an error status throws WebException with the Response set.
        /// </summary>
        private static string Send(HttpWebRequest request, byte[] body)
        {
            if (body != null)
            {
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            using (WebResponse response = request.GetResponse())
            {
                return IOUtils.ReadStream(response.GetResponseStream());
            }
        }

        /// <summary>
        /// HttpWebRequest takes the restricted headers only through its properties.
        /// </summary>
        private static void SetHeader(HttpWebRequest request, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "accept":
                    request.Accept = value;
                    break;
                case "user-agent":
                    request.UserAgent = value;
                    break;
                case "content-type":
                    request.ContentType = value;
                    break;
                case "referer":
                    request.Referer = value;
                    break;
                case "expect":
                    request.Expect = value;
                    break;
                case "connection":
                    if (value.Equals("keep-alive", StringComparison.OrdinalIgnoreCase))
                        request.KeepAlive = true;
                    else if (value.Equals("close", StringComparison.OrdinalIgnoreCase))
                        request.KeepAlive = false;
                    else
                        request.Connection = value;
                    break;
                case "host":
                    request.Host = value;
                    break;
                case "content-length":
                    request.ContentLength = long.Parse(value);
                    break;
                case "cookie":
                    // Merged with the container's cookies rather than replacing them.
                    if (request.CookieContainer == null)
                        request.Headers[name] = value;
                    else
                        request.CookieContainer.SetCookies(request.RequestUri, value.Replace(";", ","));
                    break;
                default:
                    request.Headers[name] = value;
                    break;
            }
        }
    }
}
