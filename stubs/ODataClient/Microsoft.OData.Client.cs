// Stand-in for the OData v4 client library (namespace Microsoft.OData.Client, the 6.x-era API), which no registry
// serves for net48: only the members the code and its generated proxies call. Queries become request URLs, requests
// go out over HttpWebRequest through the BuildingRequest and SendingRequest2 events, and JSON replies are read into
// the proxy types (see Runtime/).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.OData.Edm;
using ODataClientStub.Runtime;

namespace Microsoft.OData.Client
{
    public enum ODataProtocolVersion
    {
        V4,
    }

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

    /// <summary>The context: service root, request settings and events, queries, functions and actions.</summary>
    public class DataServiceContext : IClientContext
    {
        public DataServiceContext(Uri serviceRoot) : this(serviceRoot, ODataProtocolVersion.V4)
        {
        }

        public DataServiceContext(Uri serviceRoot, ODataProtocolVersion maxProtocolVersion)
        {
            BaseUri = serviceRoot;
            Format = new DataServiceClientFormat();
            MergeOption = MergeOption.AppendOnly;
        }

        public virtual Uri BaseUri { get; set; }

        public MergeOption MergeOption { get; set; }

        public bool IgnoreMissingProperties { get; set; }

        public bool IgnoreResourceNotFoundException { get; set; }

        /// <summary>Request timeout in milliseconds (0 = the HTTP stack's default).</summary>
        public int Timeout { get; set; }

        public Func<Type, string> ResolveName { get; set; }

        public Func<string, Type> ResolveType { get; set; }

        public DataServiceClientFormat Format { get; }

        public event EventHandler<BuildingRequestEventArgs> BuildingRequest;

        public event EventHandler<SendingRequest2EventArgs> SendingRequest2;

        public virtual DataServiceQuery<T> CreateQuery<T>(string entitySetName)
        {
            return new DataServiceQuery<T>(new QueryRoot { Path = entitySetName }, this);
        }

        /// <summary>Checks the entity to be added to the set (nothing is kept or sent).</summary>
        public void AddObject(string entitySetName, object entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
        }

        /// <summary>Maps a server type name in fullNamespace onto the type of the same name in
        /// languageDependentNamespace, looked up in the assembly of this context's class.</summary>
        protected Type DefaultResolveType(string typeName, string fullNamespace, string languageDependentNamespace)
        {
            if (typeName == null) return null;
            string name = typeName.TrimStart('#');
            if (fullNamespace != null && name.StartsWith(fullNamespace + ".", StringComparison.Ordinal))
            {
                name = languageDependentNamespace + name.Substring(fullNamespace.Length);
            }
            return GetType().Assembly.GetType(name, false);
        }

        public IEnumerable<T> Execute<T>(Uri requestUri)
        {
            return ClientRuntime.Run<T>(this, "GET", requestUri, null);
        }

        public IEnumerable<T> Execute<T>(Uri requestUri, string httpMethod, params OperationParameter[] operationParameters)
        {
            return ClientRuntime.Run<T>(this, httpMethod, requestUri, Body(httpMethod, operationParameters));
        }

        public OperationResponse Execute(Uri requestUri, string httpMethod, params OperationParameter[] operationParameters)
        {
            var reply = ClientRuntime.Send(this, httpMethod, requestUri, Body(httpMethod, operationParameters));
            ClientRuntime.CheckStatus(this, reply, httpMethod);
            return new OperationResponse(reply.StatusCode);
        }

        public Task<IEnumerable<T>> ExecuteAsync<T>(Uri requestUri)
        {
            return QueryCore.AsTask(() => Execute<T>(requestUri));
        }

        public Task<IEnumerable<T>> ExecuteAsync<T>(Uri requestUri, string httpMethod, params OperationParameter[] operationParameters)
        {
            return QueryCore.AsTask(() => Execute<T>(requestUri, httpMethod, operationParameters));
        }

        public Task<OperationResponse> ExecuteAsync(Uri requestUri, string httpMethod, params OperationParameter[] operationParameters)
        {
            return QueryCore.AsTask(() => Execute(requestUri, httpMethod, operationParameters));
        }

        private static string Body(string httpMethod, OperationParameter[] parameters)
        {
            var body = (parameters ?? Enumerable.Empty<OperationParameter>()).OfType<BodyOperationParameter>()
                .Select(p => new KeyValuePair<string, object>(p.Name, p.Value)).ToList();
            return QueryCore.OperationBody(httpMethod, body);
        }

        bool IClientContext.IsV4 => true;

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

    /// <summary>Reply format settings; JSON is the only format used.</summary>
    public sealed class DataServiceClientFormat
    {
        internal DataServiceClientFormat()
        {
        }

        public Func<IEdmModel> LoadServiceModel { get; set; }

        public void UseJson()
        {
        }
    }

    public class BuildingRequestEventArgs : EventArgs
    {
        internal BuildingRequestEventArgs(string method, Uri requestUri, IDictionary<string, string> headers)
        {
            Method = method;
            RequestUri = requestUri;
            Headers = headers;
        }

        /// <summary>The URI to send; a handler may replace it.</summary>
        public Uri RequestUri { get; set; }

        public string Method { get; set; }

        /// <summary>The request headers; changes made by a handler are sent.</summary>
        public IDictionary<string, string> Headers { get; }
    }

    public class SendingRequest2EventArgs : EventArgs
    {
        internal SendingRequest2EventArgs(DataServiceClientRequestMessage requestMessage)
        {
            RequestMessage = requestMessage;
        }

        public DataServiceClientRequestMessage RequestMessage { get; }
    }

    /// <summary>The request about to be sent.</summary>
    public class DataServiceClientRequestMessage
    {
        private readonly IDictionary<string, string> _headers;

        internal DataServiceClientRequestMessage(string method, Uri url, IDictionary<string, string> headers)
        {
            Method = method;
            Url = url;
            _headers = headers;
        }

        public Uri Url { get; }

        public string Method { get; }

        public IEnumerable<KeyValuePair<string, string>> Headers => _headers.ToList();

        public string GetHeader(string headerName)
        {
            return _headers.TryGetValue(headerName, out var value) ? value : null;
        }

        public void SetHeader(string headerName, string headerValue)
        {
            if (headerValue == null) _headers.Remove(headerName);
            else _headers[headerName] = headerValue;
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

        /// <summary>The path of the entity with the given key string: "{set}({keyString})".</summary>
        public string GetKeyPath(string keyString)
        {
            var root = QueryTranslator.Translate(Expression).Root;
            return root.Path + "(" + keyString + ")";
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

        public Task<IEnumerable<TElement>> ExecuteAsync()
        {
            return QueryCore.AsTask(Execute);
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

    /// <summary>A single entity (or single-valued result) addressed by a path such as "Set('key')".</summary>
    public class DataServiceQuerySingle<TElement>
    {
        private readonly string _path;

        public DataServiceQuerySingle(DataServiceContext context, string path) : this(context, path, true)
        {
        }

        public DataServiceQuerySingle(DataServiceContext context, string path, bool isComposable)
        {
            Context = context;
            _path = path;
            IsComposable = isComposable;
        }

        public DataServiceQuerySingle(DataServiceQuerySingle<TElement> query) : this(query.Context, query._path, query.IsComposable)
        {
        }

        public DataServiceContext Context { get; }

        public bool IsComposable { get; }

        public Uri RequestUri => ClientRuntime.Combine(Context.BaseUri, _path);

        /// <summary>The path of a segment below this one: "{path}/{nextSegment}".</summary>
        public string GetPath(string nextSegment)
        {
            return string.IsNullOrEmpty(nextSegment) ? _path : _path + "/" + nextSegment;
        }

        public TElement GetValue()
        {
            return ClientRuntime.Run<TElement>(Context, "GET", RequestUri, null).FirstOrDefault();
        }

        public override string ToString()
        {
            return RequestUri.AbsoluteUri;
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

    /// <summary>Base class of the generated entity types.</summary>
    public class BaseEntityType
    {
    }

    /// <summary>The name a type, property or enum member has in the service's model.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class OriginalNameAttribute : Attribute
    {
        public OriginalNameAttribute(string originalName)
        {
            OriginalName = originalName;
        }

        public string OriginalName { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute(params string[] keyNames)
        {
            KeyNames = new ReadOnlyCollection<string>(keyNames ?? new string[0]);
        }

        public ReadOnlyCollection<string> KeyNames { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class EntitySetAttribute : Attribute
    {
        public EntitySetAttribute(string entitySet)
        {
            EntitySet = entitySet;
        }

        public string EntitySet { get; }
    }

    public static class Serializer
    {
        /// <summary>The key part of an entity path: the literal alone for one key, "k1=v1,k2=v2" for several; values
        /// as URI literals ('text' with quotes doubled), escaped for a path segment.</summary>
        public static string GetKeyString(DataServiceContext context, Dictionary<string, object> keys)
        {
            if (keys == null || keys.Count == 0) throw new ArgumentException("At least one key is required.", nameof(keys));
            if (keys.Count == 1) return UriText.EscapeKey(Literals.Format(keys.Values.First(), true));
            return string.Join(",", keys.Select(k => k.Key + "=" + UriText.EscapeKey(Literals.Format(k.Value, true))));
        }
    }

    public static class Utility
    {
        public static IEnumerable<object> GetCustomAttributes(Type type, Type attributeType, bool inherit)
        {
            return type.GetCustomAttributes(attributeType, inherit);
        }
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
