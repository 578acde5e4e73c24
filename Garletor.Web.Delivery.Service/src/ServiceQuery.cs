using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq.Expressions;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// WCF DS specific implementation of the IQueryProvider interface.
    /// This class delegates to the inener DataServiceQuery
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ServiceQuery<T> : IServiceQuery<T>
    {
        /// <summary>
        /// Only one of the two query fields is set, depending on which constructor ran; every
        /// member below checks the v2 field first.
        /// </summary>
        private readonly Microsoft.OData.Client.DataServiceQuery<T> _v4query;

        private readonly System.Data.Services.Client.DataServiceQuery<T> _v2query;

        private readonly System.Linq.IQueryProvider _provider;

        /// <summary>
        /// Constructor: sets the reference for the underlying WCF DS query
        /// </summary>
        /// <param name="query"></param>
        public ServiceQuery(IODataServiceBase service, System.Data.Services.Client.DataServiceQuery<T> query, object src = null)
        {
            _v2query = query;
            // The provider is built from the query's URI, which also becomes part of each cache
            // key. ToString must therefore give an absolute URI, or the Uri constructor throws.
            _provider = new CachedQueryProvider(service, query.Provider, new Uri(query.ToString()), src);
        }

        /// <summary>
        /// Constructor: sets the reference for the underlying WCF DS query
        /// </summary>
        /// <param name="query"></param>
        public ServiceQuery(IODataServiceBase service, Microsoft.OData.Client.DataServiceQuery<T> query, object src = null)
        {
            _v4query = query;
            _provider = new CachedQueryProvider(service, query.Provider, new Uri(query.ToString()), src);
        }


        /// <summary>
        /// Inherited method from IServiceQuery<T> - hides the base 
        /// IEnumerable<T> GetEnumerator() to delegate to _query
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> Execute()
        {
            if(_v2query != null)
            {
                // Execute and GetEnumerator run the query directly and skip the cached provider;
                // only calls made through Provider use the cache.
                return _v2query.Execute();
            }
            // Blocks on the async v4 call, which can deadlock when called under a synchronization
            // context.
            return _v4query.ExecuteAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Inherited method from IEnumerable<T> - hides the untyped IEnumerable.GetEnumerator()
        /// and delegates to _query
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            if (_v2query != null)
            {
                return _v2query.GetEnumerator();
            }
            return _v4query.GetEnumerator();
        }

        /// <summary>
        /// Inherited method from IEnumerable
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (_v2query != null)
            {
                return _v2query.GetEnumerator();
            }
            return _v4query.GetEnumerator();
        }

        /// <summary>
        /// Inherited property from IEnumerable<T>.ElementType - delegates to _query
        /// </summary>
        /// <returns></returns>
        public Type ElementType
        {
            get
            {
                if(_v2query != null)
                {
                    return _v2query.ElementType;
                }
                return _v4query.ElementType;
            }
        }

        /// <summary>
        /// Inherited property from IEnumerable<T>.Expression - delegates to _query
        /// </summary>
        /// <returns></returns>
        public Expression Expression
        {
            get
            {
                if (_v2query != null)
                {
                    return _v2query.Expression;
                }
                return _v4query.Expression;
            }
        }

        /// <summary>
        /// Inherited property from IEnumerable<T>.Provider - delegates to _query
        /// </summary>
        /// <returns></returns>
        public System.Linq.IQueryProvider Provider 
        {
            get
            {
                return _provider;
            }
        }
    }
}
