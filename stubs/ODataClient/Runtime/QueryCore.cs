// Stand-in for the OData client libraries (OData v4 client, WCF Data Services 5 client): running a translated LINQ
// query (sequences and First/Single/Count/Any), rewriting a query's root for Expand/AddQueryOption, and the queries'
// IQueryProvider.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace ODataClientStub.Runtime
{
    internal static class QueryCore
    {
        /// <summary>Runs a query expression: a sequence gives a List of the element type, a terminal operator its value.</summary>
        public static object Execute(Expression expression)
        {
            var q = QueryTranslator.Translate(expression);
            var ctx = q.Context;
            if (q.Terminal == "Count") return (int)ClientRuntime.ReadCount(ctx, q.BuildUri());
            if (q.Terminal == "LongCount") return ClientRuntime.ReadCount(ctx, q.BuildUri());
            var list = ClientRuntime.Run(ctx, q.ElementType, "GET", q.BuildUri(), null);
            switch (q.Terminal)
            {
                case null: return list;
                case "Any": return list.Count > 0;
                case "First":
                    if (list.Count == 0) throw new InvalidOperationException("Sequence contains no elements");
                    return list[0];
                case "Single":
                    if (list.Count != 1) throw new InvalidOperationException(list.Count == 0 ? "Sequence contains no elements" : "Sequence contains more than one element");
                    return list[0];
                case "SingleOrDefault":
                    if (list.Count > 1) throw new InvalidOperationException("Sequence contains more than one element");
                    return list.Count == 0 ? DefaultOf(q.ElementType) : list[0];
                default: // FirstOrDefault
                    return list.Count == 0 ? DefaultOf(q.ElementType) : list[0];
            }
        }

        private static object DefaultOf(Type t)
        {
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        public static string ToUriString(Expression expression)
        {
            try
            {
                return QueryTranslator.Translate(expression).BuildUri().AbsoluteUri;
            }
            catch (NotSupportedException e)
            {
                return "Error translating Linq expression to URI: " + e.Message;
            }
        }

        /// <summary>The expression with its root query replaced by makeRoot(copy of the old root).</summary>
        public static Expression WithRoot(Expression expression, Func<QueryRoot, object> makeRoot)
        {
            return new RootReplacer(makeRoot).Visit(expression);
        }

        public static IEnumerable<string> SplitExpand(string path)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] == '(') depth++;
                else if (path[i] == ')') depth--;
                else if (path[i] == ',' && depth == 0)
                {
                    parts.Add(path.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(path.Substring(start));
            return parts.Select(p => p.Trim()).Where(p => p.Length > 0);
        }

        public static string OptionText(object value)
        {
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static Task<T> AsTask<T>(Func<T> run)
        {
            // Runs on the calling thread, so the caller's ambient request context is what the request events see.
            var tcs = new TaskCompletionSource<T>();
            try
            {
                // The task is already completed when it is returned, whether with run's result or
                // its exception; the client libraries' own async query calls complete only when
                // the response arrives.
                tcs.SetResult(run());
            }
            catch (Exception e)
            {
                tcs.SetException(e);
            }
            return tcs.Task;
        }

        /// <summary>The body of an operation call: the body parameters as JSON; "{}" for a POST/PUT/PATCH without
        /// any; none for other methods.</summary>
        public static string OperationBody(string method, IList<KeyValuePair<string, object>> bodyParameters)
        {
            if (bodyParameters.Count > 0) return ClientRuntime.WriteBody(bodyParameters);
            var m = (method ?? "GET").ToUpperInvariant();
            return m == "POST" || m == "PUT" || m == "PATCH" ? "{}" : null;
        }

        private sealed class RootReplacer : ExpressionVisitor
        {
            private readonly Func<QueryRoot, object> _makeRoot;

            public RootReplacer(Func<QueryRoot, object> makeRoot)
            {
                _makeRoot = makeRoot;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                if (node.Value is IQueryRootHolder holder)
                {
                    return Expression.Constant(_makeRoot(holder.Root.Clone()), node.Type);
                }
                return node;
            }
        }
    }

    /// <summary>The provider of a client's query type openQueryType (DataServiceQuery&lt;&gt; of either namespace):
    /// CreateQuery builds openQueryType&lt;element type&gt;(expression, context); Execute runs the expression.</summary>
    internal sealed class QueryProvider : IQueryProvider
    {
        private readonly Type _openQueryType;
        private readonly object _context;

        public QueryProvider(Type openQueryType, object context)
        {
            _openQueryType = openQueryType;
            _context = context;
        }

        public IQueryable CreateQuery(Expression expression)
        {
            var elementType = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IQueryable<>)).GetGenericArguments()[0];
            return Create(elementType, expression);
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return (IQueryable<TElement>)Create(typeof(TElement), expression);
        }

        private IQueryable Create(Type elementType, Expression expression)
        {
            return (IQueryable)Activator.CreateInstance(_openQueryType.MakeGenericType(elementType),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { expression, _context }, null);
        }

        public object Execute(Expression expression)
        {
            return QueryCore.Execute(expression);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            return (TResult)QueryCore.Execute(expression);
        }
    }
}
