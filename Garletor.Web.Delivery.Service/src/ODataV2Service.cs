/*
 * Wraps a WCF Data Services client context for an OData V2 endpoint. It checks the context on
 * construction and hooks its request pipeline, so every outgoing request passes through
 * PreRequestBuild and gets an authentication header and forwarded-claim cookies. Queries are
 * created against the entity set named by Pluralizer.Pluralize of the type name. Actions are sent
 * through CreateHttpRequest to a URI built from the base URI and the action's text.
 */
using System;
using System.Data.Services.Client;
using System.Text;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.OAuthClient;
using DataServiceContext = System.Data.Services.Client.DataServiceContext;
using MergeOption = System.Data.Services.Client.MergeOption;

namespace Garletor.Web.Delivery.Service
{
    public class ODataV2Service : AbstractODataService, IODataV2Service
    {
        private readonly DataServiceContext _service;

        public ODataV2Service(DataServiceContext service, IServiceConfiguration serviceConfig) : this(service, serviceConfig, null)
        {
        }

        public ODataV2Service(DataServiceContext service, IServiceConfiguration serviceConfig, IOAuthTokenProvider tokenProvider) : base(serviceConfig, tokenProvider)
        {
            if (service == null)
            {
                throw new ArgumentNullException("Service should not be null.");
            }
            // Construction stops here when the context has no base URI, since every query and
            // action URI is built from it.
            if (service.BaseUri == null)
            {
                Logger.Error("Failed to construct service due to no or malformed service endpoint being specified. Please check configuration.");
                throw new InvalidServiceEndpoint("Service endpoint is invalid.");
            }

            _service = service;
            if (Logger.AllowTrace)
            {
                Logger.Trace(String.Format("Registering OData V2 Service: {0}", BaseUri(_service)));
            }

            // Server data overwrites tracked entities, unknown properties in responses are
            // ignored, and missing resources raise exceptions rather than giving empty results.
            _service.MergeOption = MergeOption.OverwriteChanges;
            _service.IgnoreMissingProperties = true;
            _service.IgnoreResourceNotFoundException = false;
            _service.BuildingRequest += (s, e) =>
            {
                try
                {
                    // Empty parentheses are removed from the generated URI before PreRequestBuild
                    // sees it, and the possibly rewritten URI is written back to the request.
                    string url = e.RequestUri.AbsoluteUri.Replace("()", string.Empty);
                    var buildRequestArgs = new BuildRequestArgs(new Uri(url), e.Method, e.Headers);
                    PreRequestBuild(buildRequestArgs);
                    e.RequestUri = buildRequestArgs.RequestUri;

                    // Headers are added after the URI rewrite, so cookies are chosen for the final
                    // URI.
                    AddAuthenticationHeader(e.Headers);

                    AddCookiesToHeader(buildRequestArgs.RequestUri, e.Headers, ForwardedClaims);
                }                
                catch (Exception ex)
                {
                    // Failures in the hook are logged and not rethrown, so the request still goes
                    // out with whatever URI and headers were set before the failure.
                    Logger.Error("Problem building request.", ex);
                }
            };

            // The trace handler is attached only if tracing is enabled when the service is
            // constructed; enabling it later has no effect on this instance.
            if (Logger.AllowTrace)
            {
                _service.SendingRequest2 += (s, e) =>
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("OData V2 Service Request: {0} ({1})", e.RequestMessage.Url, e.RequestMessage.Method).AppendLine();
                    foreach (var header in e.RequestMessage.Headers)
                    {
                        sb.AppendFormat("{0}:{1}", header.Key, header.Value).AppendLine();
                    }
                    Logger.Trace(sb.ToString());
                };
            }

            _service.Timeout = serviceConfig.Timeout;
        }

        public string ServiceUri => BaseUri(_service);

        public override string Metadata => GetMetadata(ServiceUri);

        public DataServiceContext Service => _service;

        public override void UpdateServiceBaseUri(Uri uri)
        {
            Logger.Debug("Updating service base uri: " + uri);
            _service.BaseUri = uri;
        }

        public IServiceQuery<T> CreateQuery<T>()
        {
            // The entity set name is Pluralizer.Pluralize applied to the CLR type name; no
            // expansion or options are added.
            return new ServiceQuery<T>(this, _service.CreateQuery<T>(string.Format("{0}", Pluralizer.Pluralize(typeof(T).Name))), null);
           
        }

        public IServiceQuery<T> CreateQuery<T>(string path)
        {
            // Same entity set as the parameterless overload, with path passed to Expand.
            return new ServiceQuery<T>(this, _service.CreateQuery<T>(string.Format("{0}", Pluralizer.Pluralize(typeof(T).Name))).Expand(path), null);
        }

        public IServiceQuery<T> CreateQuery<T>(ODataClientQuery query)
        {
            // The query object's text is appended directly to the set name; its expand value and
            // each query option are then applied through Expand and AddQueryOption.
            var req = _service.CreateQuery<T>(string.Format("{0}{1}", Pluralizer.Pluralize(typeof(T).Name), query));
            if (query.HasExpandParameter) {
                req = req.Expand(query.ExpandParameter);
            }
            if (query.HasQueryParameters) {
                foreach (string key in query.QueryParameters.Keys) {
                    req = req.AddQueryOption(key, query.QueryParameters[key]);
                }
            }

            return new ServiceQuery<T>(this, req, query);
        }

        public void Execute(ODataV2ClientAction action)
        {
            Uri uri = new Uri(string.Format("{0}{1}", BaseUri(_service), action));
            // The URI is the base URI followed by the action's text, and the string returned by
            // CreateHttpRequest is discarded here.
            CreateHttpRequest(uri, action.Method, action.RawPostData, action.ContentType);
        }

        public void Execute<T>(ODataV2ClientAction action)
        {
            // Inserts the pluralized type name between the base URI and the action text, and logs
            // the returned string only when info logging is on.
            Uri uri = new Uri(string.Format("{0}{1}{2}", BaseUri(_service), Pluralizer.Pluralize(typeof(T).Name), action));
            string postString = CreateHttpRequest(uri, action.Method, action.RawPostData, action.ContentType);
            if (Logger.AllowInfo)
            {
                Logger.Info(postString);
            }
        }
    }
}
