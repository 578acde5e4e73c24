/*
 * Hooks the ASP.NET request lifecycle to fill a per-request claim store, keep session and tracking
 * ID cookies, and exchange the store with the content service through OData actions.
 * CreateClaimStoreFromTemplate must run first: it clones a template store and returns the
 * template's read-only, immutable and session-scope claim sets that OnRequestStart later applies.
 * OnRequestStart adds request and session claims, reads or issues the ID cookies, applies the
 * forwarded claim cookies and seals the store before it sends the request-start action. The
 * HttpContext items "statusCode" and "serviceAvailable" carry state from OnRequestStart to
 * OnRequestEnd and ExecuteODataAction. OnRequestEnd then sends the request-end action or writes a
 * JSON error body.
 */
using Garletor.Web.Delivery.ADF.ClaimStore.Cookie;
using Garletor.Web.Delivery.ADF.Processing;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Web;
using System.Web.SessionState;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.ADF
{
    /// <summary>
    /// Class AmbientRuntime.
    /// </summary>
    sealed class AmbientRuntime
    {
        #region Fields

        /// <summary>
        /// Path prefixes that OnRequestStart leaves untouched; a match returns before any context
        /// item is set, so OnRequestEnd later does nothing for that request.
        /// </summary>
        private List<string> _excludePaths;
        private string _globallyAcceptedClaimsCookieName;
        private List<string> _globallyAcceptedClaims;
        private string _adfCookiePrefix;
        private CookieConfig _sessionCookieConfig;
        private CookieConfig _trackingCookieConfig;
        private bool _cookieClaimDefaultValue;
        private string _cookieClaimName;
        /// <summary>
        /// Parsed once from the configured claim name; the Uri constructor throws for a relative or
        /// malformed name, which makes construction of the singleton fail.
        /// </summary>
        private Uri _cookieClaimNameURI;
        private string _forwadedClaimsCookieName;
        private List<string> _forwardedClaims;
        /// <summary>
        /// True only when at least one forwarded claim is configured; it gates whether claim
        /// cookies are turned into claims at all.
        /// </summary>
        private bool _isAcceptingForwardedClaims;
        private HTTPHeaderProcessor _httpHeaderProcessor;
        /// <summary>
        /// Fixed at construction from the content service version, so a service upgrade is only
        /// seen after the process restarts.
        /// </summary>
        private readonly bool _unescapeJson;
        /// <summary>
        /// Lazy with a factory uses thread-safe, execution-and-publication mode, so concurrent
        /// first requests build one instance; an exception thrown by the constructor is cached and
        /// rethrown on every later access.
        /// </summary>
        private static readonly Lazy<AmbientRuntime> _instance = new Lazy<AmbientRuntime>(() => new AmbientRuntime());

        #endregion

        /// <summary>
        /// Gets the singleton instance of the AmbientRuntime.
        /// </summary>
        public static AmbientRuntime Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        private AmbientRuntime()
        {
            // Asks the content service for its version while the singleton is being built, so the
            // service provider must be usable before the first access to Instance.
            _unescapeJson = ContentServiceProvider.Instance.CisVersionLessThan("8.2");

            // Configure content claims
            _globallyAcceptedClaims = AmbientDataConfig.Instance.GloballyAcceptedClaims;
            _globallyAcceptedClaimsCookieName = AmbientDataConfig.Instance.GloballyAcceptedClaimsCookieName;
            _forwardedClaims = AmbientDataConfig.Instance.ForwardedClaims;
            _forwadedClaimsCookieName = AmbientDataConfig.Instance.ForwardedClaimsCookieName;

            // Are we accepting cookie forwarding
            _isAcceptingForwardedClaims = _forwardedClaims != null && _forwardedClaims.Count > 0;
            // The message is built only when debug logging is on, which avoids the string
            // interpolation cost on every startup otherwise.
            if (_isAcceptingForwardedClaims && Logger.AllowDebug)
            {
                Logger.Debug($"Cookie forwarding is enabled since we have {_forwardedClaims.Count} cookies configured for forwarding.");
            }

            // Configure excluded paths
            _excludePaths = new List<string>(AmbientDataConfig.Instance.ExcludedPaths);
            // Cookies whose names start with this prefix are treated as serialized claim cookies
            // in ExtractAmbientRuntimeCookies.
            _adfCookiePrefix = AmbientDataConfig.Instance.ADFCookiePrefix;

            _cookieClaimDefaultValue = AmbientDataConfig.Instance.DefaultCookieClaimValue;
            _cookieClaimName = AmbientDataConfig.Instance.CookieClaimNameString;
            // Holds the claim whose boolean value decides whether a new tracking cookie is sent to
            // the client; CreateClaimStoreFromTemplate seeds it with the configured default.
            _cookieClaimNameURI = new Uri(_cookieClaimName);


            // Domain specific configurations
            _sessionCookieConfig = AmbientDataConfig.Instance.GetCookieConfiguration(CookieType.SESSION);
            // Each configuration supplies the cookie name used to find the ID cookie on incoming
            // requests and the settings used when a new ID cookie is created.
            _trackingCookieConfig = AmbientDataConfig.Instance.GetCookieConfiguration(CookieType.TRACKING);

            _httpHeaderProcessor = new HTTPHeaderProcessor();
        }

        #region Public Properties
        /// <summary>
        /// Gets the HTTP header processor
        /// </summary>
        /// <value>The HTTP header processor.</value>
        public HTTPHeaderProcessor HttpHeaderProcessor
        {
            get
            {
                return _httpHeaderProcessor;
            }
        }
        #endregion

        #region Hooks
        /// <summary>
        /// Called by the Event Handler every time a request starts.
        /// </summary>
        /// <param name="application">HttpApplication object used to get to Request and Response objects.</param>
        /// <param name="context">HttpContext for the current request.</param>
        /// <param name="claimStore">ClaimStore associated with this session.</param>
        /// <param name="templateReadOnlyClaims">Claims that should have their read only flag set to true.</param>
        /// <param name="templateImmutableClaims">Claims that should have their immutable flag set to true.</param>
        /// <param name="templateSessionScopeClaims">Claims that are session scope.</param>
        internal int OnRequestStart(System.Web.HttpApplication application, System.Web.HttpContext context, IClaimStore claimStore, ISet<Uri> templateReadOnlyClaims, ISet<Uri> templateImmutableClaims,
                ISet<Uri> templateSessionScopeClaims, bool dispatchOdataRequest)
        {
            // Entered a new HTTP request
            var currentSession = context.Session;
            // The Items dictionary lives for one request only, so the values stored here reach
            // OnRequestEnd without leaking into other requests.
            var contextItems = context.Items;
            AmbientDataContext.UserAgent = application.Request.UserAgent;

            // Request.Path excludes the query string, so exclusion depends only on the path part
            // of the URL.
            string path = application.Request.Path;
            // Ensure excluded paths are not touched
            for (int i = 0; i < _excludePaths.Count; i++)
            {
                // Case-sensitive prefix test: an entry "/static" excludes "/static/a.css" but also
                // "/staticfiles", and not "/Static/a.css".
                if (path.StartsWith(_excludePaths[i]))
                {
                    return (int)HttpStatusCode.OK;
                }
            }

            // initialize context items
            contextItems["statusCode"] = (int)HttpStatusCode.OK;
            // ExecuteODataAction runs only while this key is present; a failed service call
            // removes it so later calls in the same request are skipped.
            contextItems["serviceAvailable"] = true;

            try
            {
                // setting ambient configurations in thread scope, later forwarded to CID where they are set in cid session scope
                AmbientDataContext.GloballyAcceptedClaims = new List<string>(_globallyAcceptedClaims);
                AmbientDataContext.GloballyAcceptedClaimsCookieName = _globallyAcceptedClaimsCookieName;
                // The globally accepted list is copied per request above, while the forwarded list
                // is shared by reference with this singleton, so anything that changes it changes
                // it for every request.
                AmbientDataContext.ForwardedClaims = _forwardedClaims;
                AmbientDataContext.ForwardedClaimsCookieName = _forwadedClaimsCookieName;
                // Request claims are written before the claim store is sealed, since sealing marks
                // these same claims read-only.
                SetWebRequestClaims(application.Request, AmbientDataContext.CurrentClaimStore);
                HttpCookie sessionIdCookie;
                HttpCookie trackingIdCookie;
                // Cookies with a missing or invalid ID value come back as null out parameters,
                // which the steps below treat as needing a new ID.
                var claimsCookies = ExtractAmbientRuntimeCookies(application, out sessionIdCookie, out trackingIdCookie);

                // New session id is needed, generate one and record new cookie
                if (sessionIdCookie == null)
                {
                    // A generated cookie takes its name and settings from the session cookie
                    // configuration.
                    sessionIdCookie = CookieHelpers.CreateInstanceBoundUniqueIdCookie(_sessionCookieConfig);
                }

                // If the session id is empty or generated on request start, a cookie must be produced for it
                var sessionIdCookieValue = sessionIdCookie.Value;
                string sessionCookieValue;
                // The helper may replace the ID through the ref argument and returns whether a new
                // session was detected; only then is the cookie value updated and sent, so an
                // existing valid cookie is never rewritten.
                var detectedNewSession = CookieHelpers.GetOrCreateIdAndCookieValue("sessionId", ref sessionIdCookieValue, out sessionCookieValue);
                if (detectedNewSession)
                {
                    sessionIdCookie.Value = sessionIdCookieValue;
                    // AppendCookie adds the Set-Cookie header to the response; a valid cookie
                    // already sent by the browser is not sent back.
                    application.Response.AppendCookie(sessionIdCookie);
                }

                // New tracking id is needed, generate one and record new cookie
                if (trackingIdCookie == null)
                {
                    trackingIdCookie = CookieHelpers.CreateInstanceBoundUniqueIdCookie(_trackingCookieConfig);
                }

                var trackingIdCookieValue = trackingIdCookie.Value;
                string trackingCookieValue;
                // Unlike the session cookie, the tracking cookie is not written yet; that waits
                // until the cookie claim has been checked below.
                var detectedNewTracking = CookieHelpers.GetOrCreateIdAndCookieValue("trackingId", ref trackingIdCookieValue, out trackingCookieValue);
                // Puts the final session and tracking values into the store, including new values
                // produced just above.
                SetWebSessionClaims(currentSession, sessionCookieValue, trackingCookieValue, claimStore);

                // Process any claim cookies received
                ProcessClaimsCookies(claimsCookies, claimStore);

                // Sealing happens after all request, session and cookie claims are added, so these
                // writes are not blocked by read-only or immutable flags set here.
                SealClaimStore(claimStore, templateReadOnlyClaims, templateImmutableClaims, templateSessionScopeClaims);

                if (dispatchOdataRequest)
                {
                    // The request-start action sees the sealed store and whether the session is
                    // new; an authentication failure inside it has already set statusCode to 401
                    // before the HttpException reaches the catch below.
                    ExecuteODataAction(application, contextItems, true, detectedNewSession);
                }

                // CookieClaim value from the ClaimStore returns true, set a cookie!
                if (detectedNewTracking)
                {
                    if (Logger.AllowDebug)
                    {
                        Logger.Debug("Trying to get the cookie claim using cookieClaimName: " + _cookieClaimName);
                    }

                    // The unboxing cast throws if the claim is missing or not a bool; the catch
                    // below then turns that into status 500. CreateClaimStoreFromTemplate puts a
                    // default value so the claim is normally present.
                    bool boolObj = (bool)claimStore.Get(_cookieClaimNameURI);

                    if (Logger.AllowDebug)
                    {
                        Logger.Debug("CookieClaim value:" + boolObj);
                    }

                    if (boolObj)
                    {
                        if (Logger.AllowDebug)
                        {
                            Logger.Debug("CookieClaim is true! Writing the tracking cookie to the headers.");
                        }
                        trackingIdCookie.Value = trackingIdCookieValue;
                        // A far-future expiry makes the tracking cookie persistent, unlike a
                        // session cookie that ends with the browser session.
                        trackingIdCookie.Expires = new DateTime(2100, 1, 1);
                        application.Response.AppendCookie(trackingIdCookie);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error("Problem", e);
                // Only a status below 400 is overwritten, so an earlier 401 from
                // ExecuteODataAction stays 401 instead of becoming 500.
                if ((int)HttpContext.Current.Items["statusCode"] < 400)
                {
                    HttpContext.Current.Items["statusCode"] = (int)HttpStatusCode.InternalServerError;
                    Logger.Error("Setting status code:" + HttpContext.Current.Items["statusCode"]);
                }
            }

            // Callers get 200 when all steps succeed, 401 after an authentication failure with the
            // content service, or 500 for any other exception caught above.
            return (int)contextItems["statusCode"];
        }

        /// <summary>
        /// Called by the Event Handler every time a request ends.
        /// </summary>
        /// <param name="application">HttpApplication object used to get to Request and Response objects.</param>
        /// <param name="claimStore">The <see cref="ClaimStore"/> to use.</param>
        internal void OnRequestEnd(System.Web.HttpApplication application, IClaimStore claimStore)
        {
            // OnRequestEnd gets no context parameter and reads the current request context
            // directly.
            var currentSession = HttpContext.Current.Session;
            var contextItems = HttpContext.Current.Items;

            // The key is absent when OnRequestStart returned early for an excluded path, so such
            // requests get no end action and no error body.
            if (contextItems.Contains("statusCode"))
            {
                // The value was stored as a boxed int, and unboxing to the enum works because
                // HttpStatusCode has int as its underlying type.
                HttpStatusCode statusCode = (HttpStatusCode)contextItems["statusCode"];
                if (statusCode == HttpStatusCode.OK)
                {
                    // If the request-start call removed "serviceAvailable", ExecuteODataAction
                    // skips the request-end call here without error.
                    try
                    {
                        // Process back end scripts
                        ExecuteODataAction(application, contextItems, requestStart: false, sessionIsNew: false);
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Failed sending request end event", e);
                    }
                    finally
                    {
                        // Clearing the thread's store in finally keeps the next request served on
                        // this thread from seeing this request's claims, even when the end action
                        // fails.
                        AmbientDataContext.CurrentClaimStore = null;
                    }
                }
                else
                {
                    Logger.Error("An error occured while the request was processed. OnRequestEnd will not be triggered!");
                    // Example: after a 401, the client receives status 401, description
                    // "Unauthorized" and the body {"error":"Unauthorized"}, since the enum name is
                    // used in both places.
                    application.Response.StatusCode = (int)statusCode;
                    application.Response.StatusDescription = statusCode.ToString();
                    application.Response.ContentType = "application/json";
                    application.Response.ClearContent();
                    // Any content written before this point was cleared above, so the JSON error
                    // is the whole body.
                    application.Response.Write("{\"error\":\"" + statusCode + "\"}");
                    application.Response.Flush();
                    application.Response.Close();
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Loads the claimstore with asp.net HttpSession related claims.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="sessionId">The session identifier.</param>
        /// <param name="trackingId">The tracking identifier.</param>
        /// <param name="claimStore">The claim store.</param>
        private void SetWebSessionClaims(HttpSessionState session, string sessionId, string trackingId, IClaimStore claimStore)
        {
            // The ID claims are set even without a session, so they are present for modules that
            // run before session state is loaded.
            claimStore.Put(new Uri(WebClaims.SESSION_ID), sessionId);
            claimStore.Put(new Uri(WebClaims.TRACKING_ID), trackingId);

            // this could be null when a HTTP Module
            if (session == null)
            {
                if (Logger.AllowDebug)
                {
                    Logger.Debug("Unable to set WebSession claims, no HttpSession loaded");
                }
                // Without a session the SESSION_ATTRIBUTES claim is not written at all, rather
                // than written as an empty map.
                return;
            }

            // Copies the session entries into a new dictionary, so adding or removing session keys
            // later does not change the claim; the values themselves are the same objects as in
            // the session.
            IDictionary<string, object> claimStoreAttribute = new Dictionary<string, object>();
            foreach (string key in session.Keys)
            {
                // The ClaimStore itself is available as a session variable so do not include it when serializing over to OData or another application
                if (key.Equals(AmbientDataContext.SessionKeyClaimstore)) continue;

                object val = session[key];

                // Session entries with null values are left out of the map, so a key that holds
                // null looks the same as a missing key.
                if (val == null) continue;

                claimStoreAttribute[key] = val;
            }

            claimStore.Put(new Uri(WebClaims.SESSION_ATTRIBUTES), claimStoreAttribute);
        }

        /// <summary>
        /// Loads the claimstore with http request related claims.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="claimStore">The claim store.</param>
        /// <exception cref="ArgumentNullException">request</exception>
        private void SetWebRequestClaims(HttpRequest request, IClaimStore claimStore)
        {
            // Checked before any claim is written, so a null request leaves the store unchanged.
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // REQUEST_URI holds only the path; REQUEST_FULL_URL below also has the scheme, host
            // and port.
            claimStore.Put(new Uri(WebClaims.REQUEST_URI), request.Path);

            string fullUrl = Uri.UnescapeDataString(request.Url.GetLeftPart(UriPartial.Path));
            claimStore.Put(new Uri(WebClaims.REQUEST_FULL_URL), fullUrl);

            IDictionary<String, String[]> headers = new Dictionary<String, String[]>();
            foreach (var header in request.Headers)
            {
                string headerKey = header as string;
                string headerValue = request.Headers[headerKey];
                // Header names are lower-cased so lookups in the claim need not care about case;
                // each header becomes a one-element array holding the collection's combined value.
                headers.Add(headerKey.ToLowerInvariant(), new String[] { headerValue });
            }
            claimStore.Put(new Uri(WebClaims.REQUEST_HEADERS), headers);

            IDictionary<string, string> cookiesMap = new Dictionary<string, string>();
            foreach (string cookieName in request.Cookies.AllKeys)
            {
                HttpCookie cookie = request.Cookies[cookieName];
                // Only the first cookie for each name is kept, so a repeated cookie name does not
                // cause a duplicate-key exception.
                if (cookie != null && !cookiesMap.ContainsKey(cookieName))
                    cookiesMap.Add(cookieName, cookie.Value);
            }
            claimStore.Put(new Uri(WebClaims.REQUEST_COOKIES), cookiesMap);

            IDictionary<string, string[]> requestParameters = new Dictionary<string, string[]>();
            if (request.QueryString.Count > 0)
            {
                foreach (string param in request.QueryString)
                {
                    // A query item without a name, such as "?flag", has a null key and is skipped.
                    if (param == null) continue;
                    requestParameters.Add(param, new string[] { request.QueryString[param] });
                }
            }

            if (request.Form.Count > 0)
            {
                foreach (string param in request.Form)
                {
                    // ignore .net postback params
                    if (param == null || "__VIEWSTATE".Equals(param) || "__EVENTVALIDATION".Equals(param))
                        continue;

                    // Query values come first and form values with the same name are appended:
                    // "?a=1" plus a posted a=2 gives a = ["1", "2"].
                    if (!requestParameters.ContainsKey(param))
                    {
                        requestParameters.Add(param, new String[] { request.Form[param] });
                    }
                    else
                    {
                        String[] cur = requestParameters[param];
                        int curLength = cur.Length;
                        String[] sum = new String[curLength + 1];
                        for (int i = 0; i < curLength; i++)
                        {
                            sum[i] = cur[i];
                        }
                        sum[curLength] = request.Form[param];
                        requestParameters[param] = sum;
                    }
                }
            }

            // Occasionally users may need to see these
            requestParameters.Add("CONTENT_TYPE", new string[] { request.ContentType });
            // Both extra entries are added with Add, after the query and form keys, and hold the
            // raw content type and the whole query string.
            requestParameters.Add("QUERY_STRING", new string[] { request.QueryString.ToString() });

            claimStore.Put(new Uri(WebClaims.REQUEST_PARAMETERS), requestParameters);

            IDictionary<string, string> serverVariables = new Dictionary<string, string>();
            var serverMap = request.ServerVariables;
            // Only this fixed set of server variables is copied; a variable the host does not
            // provide is stored with a null value.
            serverVariables.Add("AUTH_TYPE", serverMap.Get("AUTH_TYPE"));
            serverVariables.Add("DOCUMENT_ROOT", serverMap.Get("DOCUMENT_ROOT"));
            serverVariables.Add("PATH_TRANSLATED", serverMap.Get("PATH_TRANSLATED"));
            serverVariables.Add("REMOTE_ADDR", serverMap.Get("REMOTE_ADDR"));
            serverVariables.Add("REMOTE_HOST", serverMap.Get("REMOTE_HOST"));
            serverVariables.Add("REMOTE_USER", serverMap.Get("REMOTE_USER"));
            serverVariables.Add("REQUEST_METHOD", serverMap.Get("REQUEST_METHOD"));
            // The comparison ignores case. Any other value, or a missing variable,
            // yields "false".
            serverVariables.Add("SECURE", string.Equals(serverMap.Get("HTTPS"), "ON", StringComparison.OrdinalIgnoreCase) ? "true" : "false");
            serverVariables.Add("SCRIPT_NAME", serverMap.Get("SCRIPT_NAME"));
            serverVariables.Add("SERVER_NAME", serverMap.Get("SERVER_NAME"));
            serverVariables.Add("SERVER_PORT", serverMap.Get("SERVER_PORT"));
            serverVariables.Add("SERVER_PROTOCOL", serverMap.Get("SERVER_PROTOCOL"));

            claimStore.Put(new Uri(WebClaims.SERVER_VARIABLES), serverVariables);
        }

        /// <summary>
        /// Sorts the request cookies into the session ID cookie, the tracking ID cookie and the
        /// prefixed claim cookies, and returns the claim cookies. An ID cookie that fails
        /// validation is logged with the client address and left as null, which makes the caller
        /// issue a new ID; cookies matching none of the three cases are ignored.
        /// </summary>
        private List<ClaimsCookie> ExtractAmbientRuntimeCookies(HttpApplication application, out HttpCookie sessionIdCookie, out HttpCookie trackingIdCookie)
        {
            // Create a list to store our claims cookies in
            List<ClaimsCookie> claimsCookies = new List<ClaimsCookie>();

            HttpCookieCollection cookies = application.Request.Cookies;
            sessionIdCookie = null;
            trackingIdCookie = null;

            var userHostAddress = application.Request.UserHostAddress;
            var invalidSessionIdWarning = "Received an invalid session ID cookie ({0}) " +
                (String.IsNullOrEmpty(userHostAddress) ? "from an undetermined IP address" : ("from IP address " + userHostAddress)) + ".";
            var invalidTrackingIdWarning = "Received an invalid tracking ID cookie ({0}) " +
                (String.IsNullOrEmpty(userHostAddress) ? "from an undetermined IP address" : ("from IP address " + userHostAddress)) + ".";

            var sessionIdCookieName = _sessionCookieConfig.CookieName;
            var trackingIdCookieName = _trackingCookieConfig.CookieName;
            foreach (string key in cookies.AllKeys)
            {
                HttpCookie cookie = cookies[key];
                // Names are compared case-sensitively and the ID names are checked before the
                // prefix, so an ID cookie whose name also starts with the prefix is never read as
                // a claim cookie.
                if (sessionIdCookieName.Equals(key))
                {
                    if (CookieHelpers.IsCookieValid(cookie))
                    {
                        sessionIdCookie = cookie;
                    }
                    else
                    {
                        // The rejected cookie value is written into the warning as it was
                        // received.
                        Logger.Warn(string.Format(invalidSessionIdWarning, cookie.Value));
                    }
                }
                else if (trackingIdCookieName.Equals(key))
                {
                    if (CookieHelpers.IsCookieValid(cookie))
                    {
                        trackingIdCookie = cookie;
                    }
                    else
                    {
                        Logger.Warn(string.Format(invalidTrackingIdWarning, cookie.Value));
                    }
                }
                else if (key.StartsWith(_adfCookiePrefix))
                {
                    // Claim cookies keep their full names, prefix included, and are collected in
                    // request order for deserialization.
                    claimsCookies.Add(new ClaimsCookie(key, CookieHelpers.GetCookieValue(cookie)));
                }
            }

            return claimsCookies;
        }

        /// <summary>
        /// Deserializes all claim cookies into claims and keeps only those whose URI string exactly
        /// matches an entry of the globally accepted list; kept claims are stored with type ADF,
        /// and a null result adds nothing.
        /// </summary>
        private void AddGloballyAcceptedClaimsToClaimstore(List<ClaimsCookie> claimsCookies, IClaimStore claimStore)
        {
            IDictionary<Uri, object> restoredClaims = ClaimCookieDeserializer.DeserializeClaims(claimsCookies);
            if (restoredClaims != null)
            {
                foreach (Uri key in restoredClaims.Keys)
                {
                    // The match is an exact, case-sensitive string comparison on Uri.ToString(),
                    // so each configured entry must be written in the same form that Uri produces.
                    if (_globallyAcceptedClaims.Contains(key.ToString()))
                    {
                        claimStore.Put(key, restoredClaims[key], ClaimType.ADF);
                    }
                    else if (Logger.AllowDebug)
                    {
                        Logger.Debug("Claim: " + key.ToString() + " is not on the globally accepted claims list.");
                    }
                }
            }
        }

        /// <summary>
        /// Claim cookies are only used when forwarding is enabled; even then only the globally
        /// accepted claims from them are kept.
        /// </summary>
        private void ProcessClaimsCookies(List<ClaimsCookie> claimsCookies, IClaimStore claimStore)
        {
            // Add claims that were setup as part of a cookie exchange with another application in a shared session context
            if (_isAcceptingForwardedClaims)
            {
                AddGloballyAcceptedClaimsToClaimstore(claimsCookies, claimStore);
            }
        }

        /// <summary>
        /// Seals the claim store making most claims immutable unless overridden
        /// </summary>
        /// <param name="claimStore"></param>
        /// <param name="templateReadOnlyClaims"></param>
        /// <param name="templateImmutableClaims"></param>
        /// <param name="templateSessionScopeClaims"></param>
        private void SealClaimStore(IClaimStore claimStore, ISet<Uri> templateReadOnlyClaims, ISet<Uri> templateImmutableClaims, ISet<Uri> templateSessionScopeClaims)
        {
            // Read-only claims go first, then immutable claims, then session-scope claims; the
            // sets come from CreateClaimStoreFromTemplate.
            ApplyReadOnlyClaims(claimStore, templateReadOnlyClaims);
            ApplyImmutableClaims(claimStore, templateImmutableClaims);
            ApplySessionScopeClaims(claimStore, templateSessionScopeClaims);
        }

        private void ApplySessionScopeClaims(IClaimStore claimStore, ISet<Uri> templateSessionScopeClaims)
        {
        }

        /// <summary>
        /// Applies the immutable claims.
        /// </summary>
        /// <param name="claimStore">The claim store.</param>
        /// <param name="templateImmutableClaims">The template immutable claims.</param>
        private void ApplyImmutableClaims(IClaimStore claimStore, ISet<Uri> templateImmutableClaims)
        {
            // The template's immutable set is passed on as it is, with no built-in defaults added.
            claimStore.SetImmutableClaims(templateImmutableClaims);
        }

        /// <summary>
        /// Applies the read only claims.
        /// </summary>
        /// <param name="claimStore">The claim store.</param>
        /// <param name="previousReadOnlyClaims">The template default read only claims.</param>
        private void ApplyReadOnlyClaims(IClaimStore claimStore, ISet<Uri> previousReadOnlyClaims)
        {
            // Default claims that are read only
            ISet<Uri> readOnlyClaims = new HashSet<Uri>();
            // Nine built-in request and session claims are always read-only, whatever the template
            // says, so later code cannot overwrite what this runtime recorded for the request.
            readOnlyClaims.Add(new Uri(WebClaims.SESSION_ID));
            readOnlyClaims.Add(new Uri(WebClaims.TRACKING_ID));
            readOnlyClaims.Add(new Uri(WebClaims.SESSION_ATTRIBUTES));
            readOnlyClaims.Add(new Uri(WebClaims.REQUEST_URI));
            readOnlyClaims.Add(new Uri(WebClaims.REQUEST_FULL_URL));
            readOnlyClaims.Add(new Uri(WebClaims.REQUEST_HEADERS));
            readOnlyClaims.Add(new Uri(WebClaims.REQUEST_PARAMETERS));
            readOnlyClaims.Add(new Uri(WebClaims.SERVER_VARIABLES));
            readOnlyClaims.Add(new Uri(WebClaims.REQUEST_COOKIES));

            // UnionWith needs a non-null set; CreateClaimStoreFromTemplate always supplies one,
            // even when there is no template.
            readOnlyClaims.UnionWith(previousReadOnlyClaims);

            claimStore.SetReadOnlyClaims(readOnlyClaims);
        }

        /// <summary>
        /// Builds the per-request claim store and reports the template's read-only, immutable and
        /// session-scope claim URIs through the out parameters, to be passed to OnRequestStart.
        /// Every claim key in the template counts as session scope, and the cookie claim is added
        /// with its configured default when the store lacks it. With no template, a new empty store
        /// and empty sets are returned.
        /// </summary>
        public IClaimStore CreateClaimStoreFromTemplate(IClaimStore claimStoreTemplate, out ISet<Uri> templateReadOnlyClaims, out ISet<Uri> templateImmutableClaims, out ISet<Uri> templateSessionScopeClaims)
        {
            templateSessionScopeClaims = new HashSet<Uri>();
            IClaimStore claimStore;
            // Clone, not copy, to not affect the claimstore template itself
            if (claimStoreTemplate != null)
            {
                // The clone's flags are cleared so request claims can be written; they are applied
                // again by SealClaimStore, using the sets saved below.
                claimStore = claimStoreTemplate.Clone();
                claimStore.ClearImmutable();
                claimStore.ClearReadOnly();

                foreach (var claimPair in claimStoreTemplate.GetAll())
                {
                    // Keys are read from the template itself, not the clone, so the session-scope
                    // set matches the template exactly.
                    templateSessionScopeClaims.Add(claimPair.Key);
                }

                // Save these for later since we clear the claimstore before applying our modifications
                templateReadOnlyClaims = new HashSet<Uri>(claimStoreTemplate.GetAllReadOnlyClaims());
                templateImmutableClaims = new HashSet<Uri>(claimStoreTemplate.GetAllImmutableClaims());
            }
            else
            {
                claimStore = new global::Garletor.Web.Delivery.ADF.ClaimStore.ClaimStore();
                templateReadOnlyClaims = new HashSet<Uri>();
                templateImmutableClaims = new HashSet<Uri>();
            }

            // May be due to a cloning problem
            if (claimStore == null)
            {
                claimStore = new global::Garletor.Web.Delivery.ADF.ClaimStore.ClaimStore();
            }

            // Setting a default value for the cookieClaim
            if (!claimStore.Contains(_cookieClaimNameURI))
            {
                if (Logger.AllowDebug)
                {
                    Logger.Debug("Putting the default cookie claim value into the ClaimStore(cookieName:" + _cookieClaimName + ", cookieValue:" + _cookieClaimDefaultValue + ")");
                }

                // A default added here also counts as session scope, so the cookie claim is
                // reported like a template claim.
                claimStore.Put(_cookieClaimNameURI, _cookieClaimDefaultValue);
                templateSessionScopeClaims.Add(_cookieClaimNameURI);
            }

            return claimStore;
        }

        /// <summary>
        /// Sends the current thread's claim store to the content service as a request-start or
        /// request-end OData action and loads the returned JSON back into that store. An
        /// authentication failure sets status 401, removes "serviceAvailable" and throws
        /// HttpException; any other failure only removes "serviceAvailable" and is logged. A null
        /// contextItems runs the call with no gating and no status tracking.
        /// </summary>
        internal void ExecuteODataAction(HttpApplication application, IDictionary contextItems, bool requestStart, bool sessionIsNew)
        {
            // After a failure has removed "serviceAvailable", every later call for the same
            // request returns at once without contacting the service.
            if (contextItems == null || contextItems.Contains("serviceAvailable"))
            {
                try
                {
                    // Check if token needs refreshing
                    if (ContentServiceProvider.Instance.ServiceClient.OAuthEnabled)
                    {
                        // The token is refreshed before each call when OAuth is on, so a
                        // long-lived process does not send an expired token.
                        ContentServiceProvider.Instance.ServiceClient.TokenProvider.Refresh();
                    }

                    // Send claimstore with request start/end
                    var action = new ODataV4ClientAction((requestStart ? "RequestStartActionImport" : "RequestEndActionImport"), false);

                    // Remove static scoped claims from claim store
                    AmbientDataContext.CurrentClaimStore.RemoveStaticScopedClaims();
                    // "{}" is sent when the thread has no claim store.
                    string claimStoreJson = "{}";
                    IClaimStore threadClaimStore = AmbientDataContext.CurrentClaimStore;
                    if (threadClaimStore != null)
                    {
                        Logger.Debug("Found claimstore on session. Serializing...");
                        claimStoreJson = threadClaimStore.SeraializeJson();
                    }
                    else
                    {
                        Logger.Debug("Current claimstore is null on session!!");
                    }
                    action.WithParam("ClaimStore", claimStoreJson);
                    if (requestStart)
                    {
                        // Only the request-start action carries the NewSession flag.
                        action.WithParam("NewSession", sessionIsNew);
                    }

                    Logger.Debug("Sending claimstore to CIS");
                    var responses = ContentServiceProvider.Instance.ServiceClient.Execute<string>(action, false);
                    // Only the first response is used; an empty response leaves the store
                    // unchanged.
                    var allJson = responses.FirstOrDefault();
                    if (allJson != null)
                    {
                        Logger.Debug("Updating session claimstore with results from CIS.");
                        var original = allJson;

                        if (Logger.AllowTrace)
                        {
                            Logger.Trace("claimstore json=" + original);
                        }

                        // Potential bug in recent versions of OData which causes some of the json to be escaped.
                        if (_unescapeJson)
                        {
                            Logger.Debug("Unescaping json for claimstore because CIS version is less than 8.2");
                            // Path \" is serialized as \\\" and path \\ is serialized as \\\\
                            allJson = allJson.Replace(@"\""", @"""").Replace(@"\\", @"\");
                        }

                        Logger.Debug("Decoding claimstore returned from CIS.");
                        // HTML entity decoding runs after the optional unescaping, so an entity
                        // such as &quot; inside the payload becomes a plain quote.
                        allJson = HttpUtils.HtmlDecode(allJson); // this fixes any special characters

                        Logger.Debug("Updating claimstore on session.");
                        // Update reports failure by returning false instead of throwing, so the
                        // request goes on with the store as it was.
                        bool updateResult = AmbientDataContext.CurrentClaimStore.Update(allJson);

                        // Log out the original json if there was a problem updating the claimstore
                        if (!updateResult)
                        {
                            // The logged JSON is the value before unescaping and decoding, as the
                            // service sent it.
                            if (Logger.AllowError)
                                Logger.Error("claimstore json: " + original);
                        }
                    }
                    else
                    {
                        Logger.Debug("CIS returned a null claimstore, nothing to update!");
                    }
                }
                catch (AuthenticationException ex)
                {
                    if (contextItems != null)
                    {
                        contextItems.Remove("serviceAvailable");
                        // 401 is stored in the items so OnRequestStart keeps it and OnRequestEnd
                        // writes it as the error response.
                        contextItems["statusCode"] = 401;
                    }

                    Logger.Error("Failed to send claimstore due to authentication problem.", ex);
                    // The original AuthenticationException is logged above but not attached as the
                    // inner exception of the HttpException.
                    throw new HttpException(401, "Failed to send claimstore due to authentication problem. Please check your authentication configuration settings.");
                }
                catch (Exception e)
                {
                    if (contextItems != null)
                    {
                        // Other failures leave statusCode unchanged, so the request still
                        // completes normally and only the service calls are skipped.
                        contextItems.Remove("serviceAvailable");
                    }

                    Logger.Error("Failed to send claimstore", e);
                }
            }
        }
        #endregion
    }
}
