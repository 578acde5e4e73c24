/*
 * Wraps an OData V4 client context: it configures the context, hooks its request pipeline and runs
 * actions and functions against it. Actions are POSTed with the request's body parameters, while
 * functions are sent to their URI with no body. Synchronous calls run inside Utils.Retry with
 * RetryCount, and async calls run once. When a request allows caching, the result is read into a
 * list and stored through ServiceCacheProvider. The cache key is built from the request's prefix
 * and URI, plus the request hash for actions.
 */
using System;
using System.Collections.Generic;
using System.Data.Services;
using System.Data.Services.Client;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Garletor.Web.Delivery.Caching;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.OAuthClient;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using DataServiceContext = Microsoft.OData.Client.DataServiceContext;
using MergeOption = Microsoft.OData.Client.MergeOption;
using OperationParameter = Microsoft.OData.Client.OperationParameter;

namespace Garletor.Web.Delivery.Service
{
    public class ODataV4Service : AbstractODataService, IODataV4Service
    {
        private readonly DataServiceContext _service;

        public ODataV4Service(DataServiceContext service, IServiceConfiguration serviceConfig) : this(service, serviceConfig, null)
        {
        }

        public ODataV4Service(DataServiceContext service, IServiceConfiguration serviceConfig, IOAuthTokenProvider tokenProvider) : base(serviceConfig, tokenProvider)
        {
            if (service == null)
            {
                throw new ArgumentNullException("Service should not be null.");
            }
            // Rejects a context without a base URI before any handler is registered, since every
            // request URI starts from it.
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

            _service.MergeOption = MergeOption.OverwriteChanges;
            _service.IgnoreMissingProperties = true;
            _service.IgnoreResourceNotFoundException = false;
            _service.BuildingRequest += (s, e) =>
            {
                try
                {
                    // Empty parentheses are stripped and PreRequestBuild may replace the URI; the
                    // auth header and cookies are added afterwards for the final URI.
                    string url = e.RequestUri.AbsoluteUri.Replace("()", string.Empty);
                    var buildRequestArgs = new BuildRequestArgs(new Uri(url), e.Method, e.Headers);
                    PreRequestBuild(buildRequestArgs);
                    e.RequestUri = buildRequestArgs.RequestUri;

                    AddAuthenticationHeader(e.Headers);

                    AddCookiesToHeader(buildRequestArgs.RequestUri, e.Headers, ForwardedClaims);
                }
                catch (NotSupportedException nse)
                {
                    Logger.Error(nse.Message);
                    throw nse;
                }
                catch (Exception ex)
                {
                    Logger.Error("Problem building request.", ex);
                }
            };

            // Registered only when tracing is on at construction time.
            if (Logger.AllowTrace)
            {
                _service.SendingRequest2 += (s, e) =>
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("OData V4 Service Request: {0} ({1})", e.RequestMessage.Url, e.RequestMessage.Method).AppendLine();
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

        private int RetryCount
        {
            get
            {
                // Without a token provider Utils.Retry is given 1; with one it gets
                // Utils.RETRY_COUNT.
                return TokenProvider == null ? 1 : Utils.RETRY_COUNT;
            }
        }

        public IServiceQuery<T> CreateQuery<T>()
        {
            return new ServiceQuery<T>(this, _service.CreateQuery<T>(string.Format("{0}", Pluralizer.Pluralize(typeof(T).Name))), null);
        }

        public IServiceQuery<T> CreateQuery<T>(string path)
        {
            // A null or empty path falls back to the unexpanded query instead of calling Expand.
            if (string.IsNullOrEmpty(path))
            {
                return CreateQuery<T>();
            }
            return new ServiceQuery<T>(this, _service.CreateQuery<T>(string.Format("{0}", Pluralizer.Pluralize(typeof(T).Name))).Expand(path), null);
        }

        public IServiceQuery<T> CreateQuery<T>(ODataClientQuery query)
        {
            // The query's text follows the set name directly, then its expand value and each query
            // option are applied.
            var req = _service.CreateQuery<T>(string.Format("{0}{1}", Pluralizer.Pluralize(typeof(T).Name), query));
            if (query.HasExpandParameter)
            {
                req = req.Expand(query.ExpandParameter);
            }
            if (query.HasQueryParameters)
            {
                foreach (string key in query.QueryParameters.Keys)
                {
                    req = req.AddQueryOption(key, query.QueryParameters[key]);
                }
            }

            return new ServiceQuery<T>(this, req, query);
        }

        public IEnumerable<T> Execute<T>(ODataV4ClientAction action)
        {
            // Sends the action as a POST whose body parameters are Parameters followed by
            // RawParameters, inside Utils.Retry.
            return Utils.Retry(() =>
            {
                try
                {
                    var uri = new Uri(string.Format("{0}{1}", BaseUri(_service), action));
                    if (action.AllowCaching)
                    {
                        // Joins prefix, URI and action hash with no separators: for prefix -17 and
                        // hash 42, the key is -17, then the URI, then 42. Two actions with the
                        // same URI but different body parameters differ only through the hash.
                        var cacheKey = action.CacheKeyPrefix + uri + action.GetHashCode();
                        // A null CacheRegion falls back to the provider's default region.
                        var cacheRegion = action.CacheRegion ?? ServiceCacheProvider.REGION;
                        var result = ServiceCacheProvider.Instance.Cache.SetOrGetExisting(cacheKey, cacheRegion,
                             () => (_service.Execute<T>(uri, HttpMethod.Post.ToString(), action.OperationParameters).ToList()));
                        
                        return (IEnumerable<T>)result;
                    }

                    return _service.Execute<T>(uri, HttpMethod.Post.ToString(), action.OperationParameters).ToList();

                }
                catch (Exception ex)
                {
                    // If HandleException returns without throwing, this attempt yields null.
                    HandleException(ex);
                }
                return null;
            }, RetryCount);
        }

        /// <summary>
        /// Async variant with no Utils.Retry wrapper, so there is a single attempt; an exception
        /// goes to HandleException and then null is returned.
        /// </summary>
        public async Task<IEnumerable<T>> ExecuteAsync<T>(ODataV4ClientAction action)
        {

            try
            {
                var uri = new Uri(string.Format("{0}{1}", BaseUri(_service), action));
                if (action.AllowCaching)
                {
                    var cacheKey = action.CacheKeyPrefix + uri + action.GetHashCode();
                    var cacheRegion = action.CacheRegion ?? ServiceCacheProvider.REGION;
                    var result = await ServiceCacheProvider.Instance.Cache.SetOrGetExistingAsync<IEnumerable<T>>(cacheKey, cacheRegion,
                         async () => (await _service.ExecuteAsync<T>(uri, HttpMethod.Post.ToString(), action.OperationParameters)).ToList());

                    return result;
                }

                // Unlike the cached branch, the uncached result is returned as the client gives
                // it, not copied into a list.
                return await _service.ExecuteAsync<T>(uri, HttpMethod.Post.ToString(), action.OperationParameters);

            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        /// <summary>
        /// Same as the other Execute&lt;T&gt; action overload, except that locking is passed on to
        /// Utils.Retry.
        /// </summary>
        public IEnumerable<T> Execute<T>(ODataV4ClientAction action, bool locking)
        {
            return Utils.Retry(() =>
            {
                try
                {
                    var uri = new Uri(string.Format("{0}{1}", BaseUri(_service), action));
                    if (action.AllowCaching)
                    {
                        var cacheKey = action.CacheKeyPrefix + uri + action.GetHashCode();
                        var cacheRegion = action.CacheRegion ?? ServiceCacheProvider.REGION;
                        var result = ServiceCacheProvider.Instance.Cache.SetOrGetExisting(cacheKey, cacheRegion,
                            () => (_service.Execute<T>(uri, HttpMethod.Post.ToString(), action.OperationParameters).ToList()));
                        return (IEnumerable<T>)result;
                    }

                    return _service.Execute<T>(uri, HttpMethod.Post.ToString(), action.OperationParameters).ToList();

                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
                return null;
            }, RetryCount, locking);
        }

        public bool Execute(ODataV4ClientAction action)
        {
            // Runs the action without reading a result body; an exception that HandleException
            // does not rethrow makes this attempt return false.
            return Utils.Retry(() =>
            {
                try
                {
                    var uri = new Uri(string.Format("{0}{1}", BaseUri(_service), action));
                    var result = _service.Execute(uri, HttpMethod.Post.ToString(), action.OperationParameters);

                    // Status 200 or 204 counts as success; any other status returns false.
                    return result.StatusCode == 200 || result.StatusCode == 204;
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
                return false;
            }, RetryCount);
        }

        public IEnumerable<T> Execute<T>(ODataV4ClientFunction function)
        {
            // Invokes a function by URI alone; no body parameters are sent, so only what the
            // function's text puts into the URI reaches the service.
            return Utils.Retry(() =>
            {
                try
                {
                    var uri = new Uri(string.Format("{0}{1}", BaseUri(_service), function));
                    if (function.AllowCaching)
                    {
                        // Function cache keys are the prefix plus the URI, with no hash part, so
                        // two functions with the same prefix and URI share one entry.
                        var cacheKey = function.CacheKeyPrefix + uri;
                        var cacheRegion = function.CacheRegion ?? ServiceCacheProvider.REGION;
                        var result = ServiceCacheProvider.Instance.Cache.SetOrGetExisting(cacheKey, cacheRegion,
                            () => (_service.Execute<T>(uri).ToList()));
                        return (IEnumerable<T>)result;
                    }

                    return _service.Execute<T>(uri).ToList();

                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
                return null;
            }, RetryCount);
        }

        /// <summary>
        /// Single attempt like the async action call; the uncached result is returned without being
        /// copied into a list.
        /// </summary>
        public async Task<IEnumerable<T>> ExecuteAsync<T>(ODataV4ClientFunction function)
        {
            try
            {
                var uri = new Uri(string.Format("{0}{1}", BaseUri(_service), function));
                if (function.AllowCaching)
                {
                    var cacheKey = function.CacheKeyPrefix + uri;
                    var cacheRegion = function.CacheRegion ?? ServiceCacheProvider.REGION;
                    var result = await ServiceCacheProvider.Instance.Cache.SetOrGetExistingAsync<IEnumerable<T>>(cacheKey, cacheRegion,
                         async () => (await _service.ExecuteAsync<T>(uri)).ToList());

                    return result;
                }

                return await _service.ExecuteAsync<T>(uri);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Function counterpart of the locking action overload: locking goes to Utils.Retry with
        /// RetryCount, and the caching and error handling stay the same.
        /// </summary>
        public IEnumerable<T> Execute<T>(ODataV4ClientFunction function, bool locking)
        {
            return Utils.Retry(() =>
            {
                try
                {
                    Uri uri = new Uri(string.Format("{0}{1}", BaseUri(_service), function));
                    if (function.AllowCaching)
                    {
                        var cacheKey = function.CacheKeyPrefix + uri;
                        var cacheRegion = function.CacheRegion ?? ServiceCacheProvider.REGION;
                        var result = ServiceCacheProvider.Instance.Cache.SetOrGetExisting(cacheKey, cacheRegion,
                            () => (_service.Execute<T>(uri).ToList()));
                        return (IEnumerable<T>)result;
                    }

                    return _service.Execute<T>(uri).ToList();

                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
                return null;
            }, RetryCount, locking);
        }
    }
}
