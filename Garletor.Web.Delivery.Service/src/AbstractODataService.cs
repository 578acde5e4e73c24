using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using Microsoft.Data.OData;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ServicesCore;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Base class used by CIS Consumer Library clients to centralize certain functionality 
    /// (most notably, plumbing for the <see cref="PreBuildingRequest"/> event) and enforce
    /// a consistent pattern.
    /// </summary>
    /// <remarks>
    /// All CIL clients should derive from this class and encapsulate any service-specific functionality
    /// in a service-specific client class. This centralizes evolution of the CIL client framework and  
    /// maximizes reuse where possible.
    /// </remarks>
    public abstract class AbstractODataService : IODataService
    {
        private readonly IServiceConfiguration _serviceConfiguration;
        private IOAuthTokenProvider _tokenProvider;

        #region Events

        /// <summary>
        /// Event that subscribers can use to tweak request headers prior to making requests to the OData service.
        /// </summary>
        /// <remarks>
        /// This is the primary mechanism to 'plug in' features such as security tokens.
        /// </remarks>
        protected event EventHandler<BuildRequestArgs> _preBuildingRequest;

        #endregion

        #region Constructor

        /// <summary>
        /// Both arguments are stored as given; passing a null token provider leaves OAuth disabled
        /// until TokenProvider is set.
        /// </summary>
        public AbstractODataService(IServiceConfiguration serviceConfiguration, IOAuthTokenProvider tokenProvider)
        {
            _serviceConfiguration = serviceConfiguration;
            _tokenProvider = tokenProvider;
        }
        #endregion

        #region Public properties and methods

        /// <summary>
        /// Fetches the OData service configuration details (service Uri, any auth details etc).
        /// </summary>
        public IServiceConfiguration Configuration
        {
            get { return _serviceConfiguration; }
        }

        public IOAuthTokenProvider TokenProvider
        {
            get { return _tokenProvider; }
            set { _tokenProvider = value; }
        }

        public bool OAuthEnabled
        {
            // OAuth is on exactly when a token provider is present, so assigning null to
            // TokenProvider turns off every auth header this class adds.
            get { return TokenProvider != null; }
        }

        public bool ServiceAvailable
        {
            get
            {
                IDictionary<string, string> authHeader = null;

                // Without OAuth the ping goes out with a null header dictionary rather than an
                // empty one.
                if (OAuthEnabled)
                {
                    authHeader = new Dictionary<string, string>();
                    authHeader.Add(TokenProvider.AuthRequestHeaderName,
                        TokenProvider.AuthRequestHeaderValue);
                }
                return HttpUtils.Ping(Configuration.ServiceEndpoint,
                    authHeader);
            }
        }

        /// <summary>
        /// Gets the OData metadata document (as a string).
        /// </summary>
        public abstract string Metadata { get; }

      
        public abstract void UpdateServiceBaseUri(Uri uri);

        /// <summary>
        /// Grabs the base URI of the service with a trailing slash (for standard fetch / concatenation operations).
        /// </summary>
        protected virtual string BaseUri(string uri)
        {
            return uri.EndsWith("/") ? uri : uri + "/";
        }

        protected virtual string BaseUri(Uri uri)
        {
            return BaseUri(uri.ToString());
        }

        protected virtual string BaseUri(DataServiceContext service)
        {
            return BaseUri(service.BaseUri);
        }

        protected virtual string BaseUri(Microsoft.OData.Client.DataServiceContext service)
        {
            return BaseUri(service.BaseUri);
        }
        #endregion

        #region Event methods

        public event EventHandler<BuildRequestArgs> PreBuildingRequest
        {
            // The public event forwards to the protected field so derived classes can raise it
            // while outside callers can only subscribe and unsubscribe.
            add { _preBuildingRequest += value; }
            remove { _preBuildingRequest -= value; }
        }

        protected virtual void PreRequestBuild(BuildRequestArgs args)
        {
            // Raising is skipped when there are no subscribers, since invoking a null delegate
            // would throw.
            if (_preBuildingRequest != null)
                _preBuildingRequest(this, args);
        }

        /// <summary>
        /// Creates a request for a URI, using the specified method & including any specified content.
        /// </summary>
        /// <param name="uri">The URI to create a request for.</param>
        /// <param name="method">The method for the request.</param>
        /// <param name="content">Any content for the request. Can be NULL.</param>
        protected HttpRequestMessage CreateHttpRequestMessage(Uri uri, HttpMethod method, string content, string contentType)
        {
            var headers = new Dictionary<string, string>()
            {
                { "Accept", "application/json;odata.metadata=minimal" },
                { "User-Agent", "Microsoft ADO.NET Data Services" },
                { "OData-MaxVersion", "2.0" }
            };
            
            // The auth header is added before the event is raised, so subscribers see it and can
            // replace or remove it.
            AddAuthenticationHeader(headers);

            var args = new BuildRequestArgs(uri, method.Method, headers);
            // Handlers run on the same dictionary that is passed to CreateRequest below, so their
            // header changes reach the outgoing request; a handler may also throw to stop the
            // request, as the version check does.
            PreRequestBuild(args);

            if (Logger.AllowTrace)
            {
                Logger.Trace("Making request for uri " + uri + " with method " + method);
                // The auth header value is masked in trace output so the token is never written to
                // the log.
                foreach (string header in headers.Keys)
                    Logger.Trace("Header: " + header + ": " +
                        (OAuthEnabled && header == TokenProvider.AuthRequestHeaderName ? "********" : headers[header]));

                if (!string.IsNullOrEmpty(content))
                    Logger.Trace("content-type: " + contentType + " content: " + content);
                else
                    Logger.Trace("No content for request");
            }

            var condtentString = HttpUtils.CreateStringContent(contentType, content);

            var request = HttpUtils.CreateRequest(uri, method, condtentString, headers);

            return request;
        }

        /// <summary>
        /// Creates and submits a request a request for a URI, using the specified method & including any specified content.
        /// </summary>
        /// <param name="uri">The URI to create a request for.</param>
        /// <param name="method">The method for the request.</param>
        /// <param name="content">Any content for the request. Can be NULL.</param>
        protected string CreateHttpRequest(Uri uri, HttpMethod method, string content, string contentType)
        {
            var request = CreateHttpRequestMessage(uri, method, content, contentType);

            // Claim cookies are attached here at send time, separately from the headers built
            // above.
            return HttpUtils.Request(request, ForwardedClaims);
        }

        /// <summary>
        /// Gets a stream for a request to the specified URI.
        /// </summary>
        /// <param name="uri">The endpoint for the request.</param>
        /// <returns>a stream for a request to the specified URI</returns>
        public Stream GetStream(Uri uri, bool useCookies = true)
        {
            // Only the OAuth path passes a header dictionary; otherwise the overload without
            // headers is used.
            if (OAuthEnabled)
            {
                return HttpUtils.GetStream(uri,
                    new Dictionary<string, string>() { { TokenProvider.AuthRequestHeaderName, TokenProvider.AuthRequestHeaderValue } },
                    useCookies ? ForwardedClaims : null);
            }
            return HttpUtils.GetStream(uri, useCookies ? ForwardedClaims : null);
        }

        /// <summary>
        /// Attempts to fetch the metadata document from the OData service.
        /// </summary>
        /// <param name="baseServiceUri">The versionless base service URI.</param>
        /// <remarks>
        /// The assumption is the service will be able to deduce the version from the request context.
        /// </remarks>
        /// <returns>The OData metadata document as a String.</returns>
        protected string GetMetadata(string baseServiceUri)
        {
            try
            {
                var uri = new Uri(BaseUri(baseServiceUri) + "$metadata");
                // Cookies are turned off for the metadata fetch, so no claims are forwarded with
                // it.
                return IOUtils.ReadStream(GetStream(uri, false));
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Gets CIS domain.
        /// </summary>
        public string Domain
        {
            get
            {
                return Configuration.ServiceEndpoint.Host;
            }
        }

        /// <summary>
        /// Returns cookies containing claim information retrieved from the ambient claims store.
        /// </summary>
        public virtual CookieContainer ForwardedClaims
        {
            // A new container is built on every read, so each request reflects the ambient claim
            // store at that moment.
            get
            {
                var container = new CookieContainer();

                //grab the claim store from the ambient context
                var store = AmbientDataContext.CurrentClaimStore;
                if (store != null)
                {
                    //get and claims markes for forwarding
                    var toForward = AmbientDataContext.ForwardedClaims;
                    if (toForward != null && toForward.Count > 0)
                    {
                        try
                        {
                            //we only forward claims that we can actually set into cookies
                            var filteredClaims = toForward
                            .Select(claim => new Uri(claim, UriKind.RelativeOrAbsolute))
                            .Distinct()
                            .Where(uri => store.Contains(uri) && store.Get<object>(uri) != null)
                            .ToDictionary(uri => uri, uri => store.Get<object>(uri));

                            //check we have something to forward
                            if (filteredClaims.Count > 0)
                            {
                                Logger.Debug(String.Format("Forwarding {0} claim(s)", filteredClaims.Count));

                                var cookieSerializer =
                                    new ClaimCookieSerializer(AmbientDataContext.ForwardedClaimsCookieName);

                                var forwardCookies = cookieSerializer.SerializeClaims(filteredClaims);
                                foreach (var fCookie in forwardCookies)
                                {
                                    var bytes = fCookie.Value;
                                    // The serialized cookie bytes are decoded as ASCII to form the
                                    // cookie value.
                                    var cookie = new Cookie(fCookie.Name, new ASCIIEncoding().GetString(bytes));
                                    // Cookies are scoped to the service host so the container
                                    // sends them only to the service endpoint.
                                    cookie.Domain = Domain;

                                    if (Logger.AllowTrace)
                                        Logger.Trace(String.Format("Forwarding cookie: {0} with value {1}", cookie.Name, cookie.Value));
                                    container.Add(cookie);
                                }
                            }

                        }
                        catch(Exception ex)
                        {
                            Logger.Error("Failed to forward claims.", ex);
                        }
                    }
                }

                return container;
            }
        }

        /// <summary>
        /// Merges in cookies for the given URI from the specific cookie container with any exisitng cookie header.
        /// </summary>
        /// <param name="requestUri">The URI to look for cookies for.</param>
        /// <param name="headers">The dictioanry of header keys and values.</param>
        /// <param name="cookieContainer">The cookie container to look in for cookies.</param>
        protected virtual void AddCookiesToHeader(Uri requestUri, IDictionary<string, string> headers, CookieContainer cookieContainer)
        {
            var cookies = cookieContainer.GetCookies(requestUri);

            //only do something if we got some cookies, if not we'll go ahead and assume 
            //the request doesn't need 'em
            if (cookies != null && cookies.Count > 0)
            {
                var value = String.Empty;

                //handle any existing cookies
                if (headers.ContainsKey("Cookie"))
                {
                    value = headers["Cookie"];
                }

                foreach (Cookie cookie in cookies)
                {
                    // Cookies are joined with ";" and appended after any existing Cookie header,
                    // so earlier values are kept.
                    if (value.Length > 0)
                        value = value + ";";

                    value = value + cookie.ToString();
                }

                headers["Cookie"] = value;

                if (Logger.AllowTrace)
                    Logger.Trace("Cookie header value = " + value);
            }
        }

        /// <summary>
        /// Add the authentication header (if OAuth is enabled).
        /// </summary>
        /// <param name="headers">The dictionary of request headers.</param>
        protected virtual void AddAuthenticationHeader(IDictionary<string, string> headers)
        {
            if (OAuthEnabled)
            {
                // Add throws if the header name is already in the dictionary, so callers must pass
                // a dictionary that does not already hold it.
                headers.Add(TokenProvider.AuthRequestHeaderName, TokenProvider.AuthRequestHeaderValue);
            }
        }
        #endregion

        #region Exception handling
        /// <summary>
        /// Translates the .NET DataService exception response code into strongly typed exceptions.
        /// </summary>
        /// <param name="e">The inner exception.</param>
        /// <param name="statusCode">The numeric response code.</param>
        internal static void HandleHttpResponseCode(Exception e, int statusCode)
        {
            switch (statusCode)
            {
                // A 200 status still arrives here as a query exception, so it is reported as a
                // query failure rather than as success.
                case 200:
                    throw new ServiceQueryException(e);
                case 401:
                    throw new AuthenticationException("Unauthorized Request -- Please check your configuration settings to make sure your authentication details are correct.");
                case 403:
                    throw new AuthenticationException("Unauthorized Request -- Please check your configuration settings to make sure your authentication details are correct.");
                case 404:
                    throw new InvalidResourceException("Unable to locate resource:", e);
                default:
                    throw new ServiceQueryException(e);
            }
        }

        /// <summary>
        /// Rethrows the exception if it is a web request timeout.
        /// </summary>
        /// <param name="e">The exception to inspect.</param>
        internal static void HandleTimeout(Exception e)
        {
            var webException = e as WebException;
            if (webException != null && webException.Status == System.Net.WebExceptionStatus.Timeout)
            {
                // Only timeouts are rethrown unchanged; other transport failures fall through and
                // become ServiceUnavailableException at the call site.
                throw e;
            }
        }

        /// <summary>
        /// This method always throws; the returns after HandleHttpResponseCode are never reached
        /// because that method throws for every status code.
        /// </summary>
        internal static void HandleException(Exception e)
        {
            // NotSupportedException is rethrown first so version-incompatibility errors from the
            // request handlers pass through without being wrapped.
            if (e is NotSupportedException)
                throw e;

            // Both the System.Data.Services.Client and Microsoft.OData.Client exception types are
            // handled, because the class works with contexts from both libraries.
            if (e is DataServiceTransportException)
            {
                HandleTimeout(e.InnerException);
                throw new ServiceUnavailableException("Service unavailable", e);
            }

            if (e is Microsoft.OData.Client.DataServiceTransportException)
            {
                HandleTimeout(e.InnerException);
                throw new ServiceUnavailableException("Service unavailable", e);
            }

            if (e is DataServiceQueryException)
            {
                var dsqe = e as DataServiceQueryException;
                HandleHttpResponseCode(dsqe, dsqe.Response.StatusCode);
                return;
            }

            if (e is Microsoft.OData.Client.DataServiceQueryException)
            {
                var dsqe = e as Microsoft.OData.Client.DataServiceQueryException;
                HandleHttpResponseCode(dsqe, dsqe.Response.StatusCode);
                return;
            }

            if (e is WebException)
                throw e;

            if (e is IOException)
            {
                throw e;
            }

            // Any exception not matched above is wrapped as a ServiceQueryException.
            throw new ServiceQueryException(e);
        }

        
       #endregion
    }
}
