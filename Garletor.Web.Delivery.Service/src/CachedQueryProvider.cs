/*
 * Wraps an inner LINQ query provider so that running a query goes through a retry loop and the
 * shared service cache, while building a query is passed straight to the inner provider. Each run
 * builds a string key from the expression, the request URI and the source object. It then asks the
 * cache for that key within a region chosen at construction. The inner provider only runs when the
 * cache invokes the supplied factory.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Garletor.Web.Delivery.Caching;
using Garletor.Web.Delivery.Core;
namespace Garletor.Web.Delivery.Service
{
    internal class CachedQueryProvider : System.Linq.IQueryProvider
    {
        private readonly IODataServiceBase _service;
        private readonly System.Linq.IQueryProvider _provider;
        /// <summary>
        /// The source object the query came from. When it is an AbstractODataRequest, its
        /// CacheRegion and CacheKeyPrefix pick the cache region and the key prefix. Any non-null
        /// source also adds its hash code to every key.
        /// </summary>
        private readonly object _src;
        private readonly System.Uri _uri;
        private readonly string _cacheRegion;
        private readonly string _cacheKeyPrefix;

        public CachedQueryProvider(IODataServiceBase service, System.Linq.IQueryProvider provider, System.Uri uri, object src)
        {
            _service = service;
            _provider = provider;
            _src = src;
            _uri = uri;
            // A null source also fails the type test, so null and non-request sources both fall
            // back to ServiceCacheProvider.REGION and an empty prefix.
            if (src != null && src is AbstractODataRequest)
            {
                _cacheRegion = (src as AbstractODataRequest).CacheRegion ?? ServiceCacheProvider.REGION;
                _cacheKeyPrefix = (src as AbstractODataRequest).CacheKeyPrefix ?? "";
            }
            else
            {
                _cacheRegion = ServiceCacheProvider.REGION;
                _cacheKeyPrefix = "";
            }
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return _provider.CreateQuery<TElement>(expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            return _provider.CreateQuery(expression);
        }

        /// <summary>
        /// The number of attempts handed to Utils.Retry: Utils.RETRY_COUNT when the service has a
        /// token provider, otherwise a single attempt.
        /// </summary>
        private int RetryCount
        {
            get { return _service.TokenProvider != null ? Utils.RETRY_COUNT : 1; }
        }

        public TResult Execute<TResult>(Expression expression)
        {
            return Utils.Retry(
                () =>
                {
                    try
                    {
                        var key = Hash(expression);
                        return (TResult) (ServiceCacheProvider.Instance.Cache.SetOrGetExisting(key, _cacheRegion,
                            () => DoExecute<TResult>(expression)));
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including one from building the key or from the cache
                        // itself, goes to the shared handler. If the handler returns without
                        // throwing, the attempt yields default(TResult).
                        AbstractODataService.HandleException(ex);
                    }
                    return default(TResult);
                }, RetryCount);
        }

        public object Execute(Expression expression)
        {
            return Utils.Retry(() =>
            {
                try
                {
                    var key = Hash(expression);
                    return ServiceCacheProvider.Instance.Cache.SetOrGetExisting(key, _cacheRegion, () => DoExecute(expression));
                }
                catch (Exception ex)
                {
                    AbstractODataService.HandleException(ex);
                }
                return null;
            }, RetryCount);
        }

        /// <summary>
        /// Runs the inner provider. On a DecoderFallbackException it re-reads the entity from _uri
        /// through CustomODataV2ResponseMessage, which always reports an Atom content type to the
        /// reader.
        /// </summary>
        private TResult DoExecute<TResult>(Expression expr)
        {
            try
            {
                return _provider.Execute<TResult>(expr);
            }
            catch (System.Text.DecoderFallbackException)
            {
                // We have UTF encoding issues with the Content-Type header
                return CustomODataV2ResponseMessage.ReadEntity<TResult>(_uri);
            }
        }

        /// <summary>
        /// Untyped variant: the same decoder failure yields null instead of a re-read.
        /// </summary>
        private object DoExecute(Expression expr)
        {
            try
            {
                return _provider.Execute(expr);
            }
            catch (System.Text.DecoderFallbackException)
            {
                // We have UTF encoding issues with the Content-Type header
            }
            return null;
        }

        /// <summary>
        /// Builds the key by concatenation in this order: prefix, expression type full name, ".",
        /// expression text, URI, then the source hash when a source exists. For example, an empty
        /// prefix and no source gives just type name + "." + expression + URI.
        /// </summary>
        private string Hash(Expression expression)
        {
            var key = _cacheKeyPrefix + expression.Type.FullName + "." + expression.ToString() + _uri.ToString();
            if (_src != null)
            {
                key += _src.GetHashCode();
            }
            return key;
        }
    }
}
