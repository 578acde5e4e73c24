/*
 * Forwards matching incoming requests to a Contextual Image Delivery service and streams its
 * answer back as if the site had produced it. The static constructor resolves the service address
 * once, from the discovery service or else from configuration, and also reads the token provider
 * and the URL pattern into static fields that every request shares. Init hooks BeginRequest; for a
 * path that matches the pattern, BeginRequest rebuilds the URL against the service, copies the
 * method, headers, cookies and POST body, adds an auth header and sends the call. It then copies
 * the body, status, Location, encoding and cookies back and ends the request, so the site's own
 * pipeline never handles it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform;
namespace Garletor.Web.Context.Image.Proxy
{
    public class ContextualImageProxyModule : IHttpModule
    {
        /// <summary>
        /// Used when the configuration has no pattern; a lone wildcard reduces to an empty prefix,
        /// so the whole path and query is forwarded.
        /// </summary>
        private static readonly string DEFAULT_PATTERN = "*";
        /// <summary>
        /// Service base address without a trailing slash, fixed for the life of the AppDomain.
        /// </summary>
        private static readonly string _cidUri;
        private static IOAuthTokenProvider _cidTokenProvider = null;
        private static string _cidPattern;
        /// <summary>
        /// Runs once before first use; if it throws, the type cannot be initialised and the module
        /// fails on every later use.
        /// </summary>
        static ContextualImageProxyModule()
        {
            Logger.Debug("Initializating proxy.", null);
            _cidUri = ContextualImageServiceUri;
            if (Logger.AllowTrace)
            {
                _cidUri = _cidUri.Replace("localhost:", "localhost.:"); // forces fiddler to capture localhost calls
            }
            // The module cannot work without a target, so a missing address stops start-up instead
            // of failing per request.
            if (String.IsNullOrEmpty(_cidUri)) throw new ConfigurationException("Unable to get Contextual Image Service URL.");
            // May be null; requests are then sent without an auth header.
            _cidTokenProvider = DiscoveryServiceProvider.DefaultTokenProvider;
            _cidPattern = AppConfigReader.GetSetting("cid-service-proxy-pattern", DEFAULT_PATTERN);
        }
        public void Init(HttpApplication application)
        {
            application.BeginRequest += BeginRequest;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Requests that do not match the pattern fall through untouched; matching ones are
        /// answered here and ended.
        /// </summary>
        private void BeginRequest(object sender, EventArgs e)
        {
            HttpApplication app = sender as HttpApplication;
            if (app != null)
            {
                var ctx = HttpContext.Current;
                Logger.Trace(String.Format("Processing request: {0} and checking for pattern {1}", ctx.Request.Url.AbsoluteUri, _cidPattern), null);

                if (StringUtils.Match(ctx.Request.Url.AbsolutePath, _cidPattern))
                {
                    Logger.Debug("Found pattern - building forwarding uri.", null);
                    string pPattern = Regex.Escape(_cidPattern).Replace(@"\*", "").Replace(@"\?", "").ToLower();

                    // Remove any preceding properties.
                    var url = ctx.Request.Url.PathAndQuery;
                    // Cuts everything up to and including the prefix, matched without regard to
                    // case; with prefix "/cid/", "/CID/scale/img.jpg?w=1" leaves
                    // "scale/img.jpg?w=1".
                    var pNew = url.Substring(url.ToLower().IndexOf(pPattern) + pPattern.Length);
                    url = HttpUtils.UrlEncodePartial(pNew.TrimStart('/'));

                    string sUri = _cidUri.TrimEnd('/') + "/" + url;
                    Uri newUri = new Uri(sUri);

                    Logger.Debug("Forwarding request to " + newUri, null);

                    // Copy this request to new one on new service
                    var webRequest = (HttpWebRequest)WebRequest.Create(newUri);

                    // Copy headers if valid...
                    Logger.Debug("Request headers:", null);
                    foreach (String sKey in ctx.Request.Headers.AllKeys)
                    {
                        try // Cannot trust the headers returned could throw exception when checked e.g. Accept
                        {
                            String sValue = ctx.Request.Headers[sKey];
                            // Masking affects only the log line; the real value is still
                            // forwarded.
                            bool sensitive = "Authorization".Equals(sKey, StringComparison.OrdinalIgnoreCase) || "Cookie".Equals(sKey, StringComparison.OrdinalIgnoreCase);
                            Logger.Debug(String.Format("{0} = {1}", sKey, sensitive ? "*****" : sValue), null);
                            webRequest.Headers.Add(sKey, sValue);
                        }
                        catch { }
                    }
                    // Redirects go back to the browser unchanged, together with their Location
                    // header, instead of being followed here.
                    webRequest.AllowAutoRedirect = false;
                    webRequest.Method = ctx.Request.RequestType;
                    webRequest.UserAgent = ctx.Request.UserAgent;
                    webRequest.CookieContainer = new CookieContainer();
                    try
                    {
                        // One bad cookie aborts the loop, so the remaining cookies are not copied
                        // either; the request still goes out.
                        foreach (String sKey in ctx.Request.Cookies)
                        {
                            var oldCookie = ctx.Request.Cookies.Get(sKey);
                            // Cookies without a domain are bound to the service host so the
                            // container will send them there.
                            webRequest.CookieContainer.Add(new Cookie
                            {
                                Name = oldCookie.Name,
                                Value = oldCookie.Value,
                                Path = oldCookie.Path,
                                Domain = oldCookie.Domain ?? newUri.Host,
                                Secure = oldCookie.Secure,
                                Expires = oldCookie.Expires,
                                HttpOnly = oldCookie.HttpOnly
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Warn("Failed to copy cookies from proxy request.", ex);
                    }

                    webRequest.ContentType = ctx.Request.ContentType;
                    // Copied from the incoming request, so the body written below must be exactly
                    // TotalBytes long.
                    webRequest.ContentLength = ctx.Request.ContentLength;
                    webRequest.Referer = sUri;

                    // A one-second limit on reading and writing the streams, not on connecting.
                    webRequest.ReadWriteTimeout = 1000;
                    if (ctx.Request.AcceptTypes != null && ctx.Request.AcceptTypes.Length > 0)
                    {
                        // Only the first Accept type is used.
                        webRequest.MediaType = ctx.Request.AcceptTypes[0];
                    }

                    if (webRequest.Method.ToUpper() == "POST") // Copy content if POST method.
                    {
                        Logger.Debug("POST Method detected: Writing input stream.", null);
                        // The body is read whole into memory and written unchanged, so the bytes
                        // sent match the copied Content-Length.
                        byte[] bPost = ctx.Request.BinaryRead(ctx.Request.TotalBytes);

                        using (var swPost = webRequest.GetRequestStream()) 
                        {
                            swPost.Write(bPost, 0, bPost.Length);
                        }
                    }
                    
                    // A failure to add the header is only logged; the call goes ahead
                    // unauthenticated.
                    if (_cidTokenProvider != null)
                    {
                        Logger.Debug("Adding authentication header.", null);
                        try
                        {
                            webRequest.Headers.Add(_cidTokenProvider.AuthRequestHeaderName, _cidTokenProvider.AuthRequestHeaderValue);
                        }
                        catch (Exception ex)
                        {
                            Logger.Warn("Failed to add authentication headers to request.", null);
                            Logger.Debug("Being unable to add authentication headers to this request may result in a failure.", ex); 
                        }
                    }

                    Logger.Debug("Getting response.", null);

                    // Get the response from the request that has occured.
                    HttpWebResponse webResponse = null;
                    // An error status raises WebException, but its Response still holds the
                    // service's answer, so 4xx and 5xx bodies reach the browser; a timeout or
                    // refused connection leaves it null.
                    try
                    {
                        webResponse = (HttpWebResponse)webRequest.GetResponse();
                    }
                    catch (WebException ex)
                    {
                        Logger.Error("Failed to make http request", ex);
                        webResponse = (HttpWebResponse)ex.Response;
                    }

                    // With no response, nothing is copied and the request is ended below with
                    // whatever the response already holds.
                    if (webResponse != null)
                    {
                        // Take the returned binary data and copy this to the output stream of the response to the current request. Use
                        // the original URI so that it appears from the site's perspective that it returned the data.
                        byte[] bytes = IOUtils.ConvertStreamToByteArray(webResponse.GetResponseStream());
                        // The body is written before the content type, status and headers are set.
                        // This works only while the response is still buffered and its headers
                        // have not been flushed. An empty body, as a redirect has, is not written:
                        // Mono's response stream refuses a zero-length write.
                        if (bytes.Length > 0) IOUtils.WriteData(ctx.Response.OutputStream, bytes);

                        // Copy content type for response
                        ctx.Response.ContentType = webResponse.ContentType;

                        // Copy back status
                        ctx.Response.StatusCode = (int)webResponse.StatusCode;
                        ctx.Response.StatusDescription = webResponse.StatusDescription;
                        if (!String.IsNullOrEmpty(webResponse.Headers["Location"]))
                        {
                            // A 3xx names its target here; the browser needs it to follow.
                            ctx.Response.AppendHeader("Location", webResponse.Headers["Location"]);
                        }

                        // The body was copied as raw bytes, so its encoding header must go with it
                        // for the browser to decode it.
                        if (!String.IsNullOrEmpty(webResponse.ContentEncoding))
                        {
                            ctx.Response.AppendHeader("Content-Encoding", webResponse.ContentEncoding);
                        }

                        // Handle cookies
                        try
                        {
                            // Response cookies are copied one by one, and as with request cookies
                            // one failure stops the rest.
                            foreach (Cookie oldCookie in webResponse.Cookies)
                            {
                                ctx.Response.Cookies.Add(new HttpCookie(oldCookie.Name)
                                {
                                    Value = oldCookie.Value,
                                    Path = oldCookie.Path,
                                    Domain = oldCookie.Domain ?? newUri.Host,
                                    Secure = oldCookie.Secure,
                                    Expires = oldCookie.Expires,
                                    HttpOnly = oldCookie.HttpOnly
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Warn("Failed to copy cookies from proxy response.", ex);
                        }
                        // Releases the connection back to the pool.
                        webResponse.Close();
                        
                    }
                    // Runs whether or not a response arrived, so a matching request never reaches
                    // the site's own handlers.
                    ctx.Response.End();
                }
            }
        }

        /// <summary>
        /// Looks first at the discovery service and then at the cid-service-uri setting; the result
        /// has its trailing slash removed, or is null when neither source yields one.
        /// </summary>
        private static string ContextualImageServiceUri
        {
            get
            {
                String url = null;

                try
                {
                    #region Try to get Contextual Image Services Endpoint from Discovery Service

                    // Only the first capability the discovery service lists is used.
                    var service = ((IODataV4Service)DiscoveryServiceProvider.Instance.ServiceClient)
                                              .CreateQuery<ContextualImageDeliveryCapability>()
                                              .Take(1)
                                              .FirstOrDefault();

                    if (service != null)
                    {
                        Logger.Info(String.Format("Attempting to use Contextual Image Delivery service '{0}' obtained from the discovery service.", service.URI), null);
                        url = service.URI.TrimEnd('/');
                    }

                    #endregion
                }
                catch
                {
                    Logger.Info("Unable to find or use Contextual Image Delivery service endpoint from discovery service.", null);
                }

                if (String.IsNullOrEmpty(url))
                {
                    #region Try to get Contextual Image Services Endpoint from App Config

                    try
                    {
                        url = AppConfigReader.GetSetting("cid-service-uri", null);
                        // A missing setting leaves url null, which makes the static constructor
                        // throw.
                        if (url != null)
                        {
                            url = url.TrimEnd('/');
                            Logger.Info(String.Format("Using Contextual Image Delivery service uri '{0}' from configuration.", url), null);
                        }
                    }
                    catch
                    {
                        Logger.Warn("No valid Contextual Image Delivery service endpoint defined.", null);
                    }

                    #endregion
                }
                return url;
            }
        }
    }
}
