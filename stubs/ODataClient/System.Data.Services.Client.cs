// Stand-in for the WCF Data Services 5 client (namespace System.Data.Services.Client, OData v2); the net48 framework
// assembly of that name lacks BuildingRequest, SendingRequest2, the BaseUri setter and DataServiceTransportException, so
// no project references it. Only the members the code and its generated proxies call. Queries become request URLs, requests
// go out over HttpWebRequest through the BuildingRequest and SendingRequest2 events, and JSON replies are read into
// the proxy types (see Runtime/).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using ODataClientStub.Runtime;
// The request events carry the same types in both client namespaces.
using BuildingRequestEventArgs = Microsoft.OData.Client.BuildingRequestEventArgs;
using DataServiceClientRequestMessage = Microsoft.OData.Client.DataServiceClientRequestMessage;
using SendingRequest2EventArgs = Microsoft.OData.Client.SendingRequest2EventArgs;

namespace System.Data.Services.Client
{
    public enum MergeOption
    {
        AppendOnly,
        OverwriteChanges,
        PreserveChanges,
        NoTracking,
    }

    public enum TrackingMode
    {
        None,
        AutoChangeTracking,
    }

    /// <summary>The context: service root, request settings and events, queries.</summary>
    public class DataServiceContext : IClientContext
    {
        public DataServiceContext(Uri serviceRoot)
        {
            BaseUri = serviceRoot;
            MergeOption = MergeOption.AppendOnly;
        }

        public virtual Uri BaseUri { get; set; }

        public MergeOption MergeOption { get; set; }

        public bool IgnoreMissingProperties { get; set; }

        public bool IgnoreResourceNotFoundException { get; set; }

        /// <summary>Request timeout in milliseconds (0 = the HTTP stack's default).</summary>
        public int Timeout { get; set; }

        public event EventHandler<BuildingRequestEventArgs> BuildingRequest;

        public event EventHandler<SendingRequest2EventArgs> SendingRequest2;

        public virtual DataServiceQuery<T> CreateQuery<T>(string entitySetName)
        {
            return new DataServiceQuery<T>(new QueryRoot { Path = entitySetName }, this);
        }

        bool IClientContext.IsV4 => false;

        Func<string, Type> IClientContext.ResolveType => null;

        Uri IClientContext.OnBuildingRequest(string method, Uri uri, IDictionary<string, string> headers)
        {
            var handler = BuildingRequest;
            if (handler == null) return uri;
            var args = new BuildingRequestEventArgs(method, uri, headers);
            handler(this, args);
            return args.RequestUri;
        }

        void IClientContext.OnSendingRequest(string method, Uri uri, IDictionary<string, string> headers)
        {
            SendingRequest2?.Invoke(this, new SendingRequest2EventArgs(new DataServiceClientRequestMessage(method, uri, headers)));
        }

        Exception IClientContext.QueryFailed(int statusCode, string message)
        {
            var inner = new DataServiceClientException(message, statusCode);
            return new DataServiceQueryException("An error occurred while processing this request.", inner,
                new QueryOperationResponse(statusCode));
        }

        Exception IClientContext.TransportFailed(Exception inner)
        {
            return new DataServiceTransportException(inner.Message, inner);
        }
    }

    /// <summary>A query over an entity set (or any path): LINQ operators, $expand and custom options become the
    /// request URL; enumerating runs it.</summary>
    public class DataServiceQuery<TElement> : IOrderedQueryable<TElement>, IQueryRootHolder
    {
        private readonly QueryRoot _root;

        internal DataServiceQuery(QueryRoot root, DataServiceContext context)
        {
            _root = root;
            Context = context;
            Expression = System.Linq.Expressions.Expression.Constant(this);
            Provider = new QueryProvider(typeof(DataServiceQuery<>), context);
        }

        internal DataServiceQuery(Expression expression, DataServiceContext context)
        {
            Context = context;
            Expression = expression;
            Provider = new QueryProvider(typeof(DataServiceQuery<>), context);
        }

        public DataServiceContext Context { get; }

        public Type ElementType => typeof(TElement);

        public Expression Expression { get; }

        public IQueryProvider Provider { get; }

        /// <summary>The absolute URI the query sends (before BuildingRequest handlers run).</summary>
        public Uri RequestUri => QueryTranslator.Translate(Expression).BuildUri();

        QueryRoot IQueryRootHolder.Root => _root;

        IClientContext IQueryRootHolder.ClientContext => Context;

        /// <summary>Adds $expand paths (comma-separated; nested levels with '/').</summary>
        public DataServiceQuery<TElement> Expand(string path)
        {
            if (string.IsNullOrEmpty(path)) return this;
            return Rebuild(root => root.Expands.AddRange(QueryCore.SplitExpand(path)));
        }

        /// <summary>Adds a query option name=value, the value sent as given.</summary>
        public DataServiceQuery<TElement> AddQueryOption(string name, object value)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            return Rebuild(root => root.Options.Add(new KeyValuePair<string, string>(name, QueryCore.OptionText(value))));
        }

        private DataServiceQuery<TElement> Rebuild(Action<QueryRoot> change)
        {
            if (_root != null)
            {
                var copy = _root.Clone();
                change(copy);
                return new DataServiceQuery<TElement>(copy, Context);
            }
            var expression = QueryCore.WithRoot(Expression, root =>
            {
                change(root);
                return new DataServiceQuery<TElement>(root, Context);
            });
            return new DataServiceQuery<TElement>(expression, Context);
        }

        public IEnumerable<TElement> Execute()
        {
            return (List<TElement>)QueryCore.Execute(Expression);
        }

        public IEnumerator<TElement> GetEnumerator()
        {
            return Execute().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return QueryCore.ToUriString(Expression);
        }
    }

    /// <summary>A collection of entities (a navigation property or a result list).</summary>
    public class DataServiceCollection<T> : ObservableCollection<T>
    {
        public DataServiceCollection()
        {
        }

        public DataServiceCollection(IEnumerable<T> items) : this(items, TrackingMode.AutoChangeTracking)
        {
        }

        public DataServiceCollection(IEnumerable<T> items, TrackingMode trackingMode)
        {
            TrackingMode = trackingMode;
            if (items != null)
            {
                foreach (var item in items) Add(item);
            }
        }

        public TrackingMode TrackingMode { get; }
    }

    public abstract class OperationParameter
    {
        protected OperationParameter(string name, object value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("The parameter name must not be empty.", nameof(name));
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    /// <summary>An operation parameter sent as a member of the JSON request body.</summary>
    public sealed class BodyOperationParameter : OperationParameter
    {
        public BodyOperationParameter(string name, object value) : base(name, value)
        {
        }
    }

    public class OperationResponse
    {
        internal OperationResponse(int statusCode)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }

    public class QueryOperationResponse : OperationResponse
    {
        internal QueryOperationResponse(int statusCode) : base(statusCode)
        {
        }
    }

    /// <summary>An HTTP error reply; StatusCode is its status.</summary>
    public class DataServiceClientException : InvalidOperationException
    {
        public DataServiceClientException(string message, int statusCode) : this(message, null, statusCode)
        {
        }

        public DataServiceClientException(string message, Exception innerException, int statusCode) : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }

    /// <summary>A failed query, function or action: Response.StatusCode is the HTTP status; InnerException the
    /// DataServiceClientException with the service's message.</summary>
    public class DataServiceQueryException : InvalidOperationException
    {
        public DataServiceQueryException(string message, Exception innerException, QueryOperationResponse response) : base(message, innerException)
        {
            Response = response;
        }

        public QueryOperationResponse Response { get; }
    }

    /// <summary>A request that got no HTTP reply (connection refused, timeout…); InnerException is the WebException.</summary>
    public class DataServiceTransportException : InvalidOperationException
    {
        public DataServiceTransportException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
