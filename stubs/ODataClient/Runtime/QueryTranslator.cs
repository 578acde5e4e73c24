// Stand-in for the OData client libraries (OData v4 client, WCF Data Services 5 client): builds request URLs from
// LINQ expression trees — Where ($filter), OrderBy/ThenBy[Descending] ($orderby), Skip, Take, First/Single[OrDefault]
// ($top=1/2), Count/LongCount/Any — plus the query's $expand and custom query options.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace ODataClientStub.Runtime
{
    /// <summary>The start of a query: a path (relative to the context's BaseUri, or absolute), $expand paths and
    /// custom query options.</summary>
    internal sealed class QueryRoot
    {
        public string Path;
        public readonly List<string> Expands = new List<string>();
        public readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();

        public QueryRoot Clone()
        {
            var copy = new QueryRoot { Path = Path };
            copy.Expands.AddRange(Expands);
            copy.Options.AddRange(Options);
            return copy;
        }
    }

    /// <summary>Implemented by the DataServiceQuery of either namespace: its root and context.</summary>
    internal interface IQueryRootHolder
    {
        QueryRoot Root { get; }
        IClientContext ClientContext { get; }
    }

    internal sealed class TranslatedQuery
    {
        public IClientContext Context;
        public QueryRoot Root;
        public readonly List<KeyValuePair<string, int>> Filters = new List<KeyValuePair<string, int>>();
        public readonly List<string> OrderBy = new List<string>();
        public int? Skip;
        public int? Top;
        /// <summary>null for a sequence, else First, FirstOrDefault, Single, SingleOrDefault, Count, LongCount or Any.</summary>
        public string Terminal;
        public Type ElementType;

        public string FilterText
        {
            get
            {
                if (Filters.Count == 0) return null;
                if (Filters.Count == 1) return Filters[0].Key;
                return string.Join(" and ", Filters.Select(f => f.Value < QueryTranslator.PrecAnd ? "(" + f.Key + ")" : f.Key));
            }
        }

        public Uri BuildUri()
        {
            var parts = new List<KeyValuePair<string, string>>();
            string filter = FilterText;
            string expand = Root.Expands.Count == 0 ? null : string.Join(",", Root.Expands);
            bool count = Terminal == "Count" || Terminal == "LongCount";
            var options = Root.Options.ToList();

            // A custom option naming a system option is merged with what the LINQ expression gives.
            string Take(string name)
            {
                var i = options.FindIndex(o => o.Key == name);
                if (i < 0) return null;
                var v = options[i].Value;
                options.RemoveAt(i);
                return v;
            }
            string optFilter = Take("$filter"), optOrder = Take("$orderby"), optSkip = Take("$skip"), optTop = Take("$top"), optExpand = Take("$expand");

            if (optFilter != null) filter = filter == null ? optFilter : "(" + optFilter + ") and " + (Filters.Count == 1 && Filters[0].Value < QueryTranslator.PrecAnd ? "(" + filter + ")" : filter);
            if (filter != null) parts.Add(new KeyValuePair<string, string>("$filter", UriText.EscapeValue(filter)));
            if (!count)
            {
                string order = OrderBy.Count > 0 ? string.Join(",", OrderBy) : optOrder;
                if (order != null) parts.Add(new KeyValuePair<string, string>("$orderby", UriText.EscapeValue(order)));
                if (Skip.HasValue) parts.Add(new KeyValuePair<string, string>("$skip", Skip.Value.ToString(CultureInfo.InvariantCulture)));
                else if (optSkip != null) parts.Add(new KeyValuePair<string, string>("$skip", optSkip));
                if (Top.HasValue) parts.Add(new KeyValuePair<string, string>("$top", Top.Value.ToString(CultureInfo.InvariantCulture)));
                else if (optTop != null) parts.Add(new KeyValuePair<string, string>("$top", optTop));
                if (optExpand != null) expand = expand == null ? optExpand : expand + "," + optExpand;
                if (expand != null) parts.Add(new KeyValuePair<string, string>("$expand", UriText.EscapeValue(expand)));
            }
            parts.AddRange(options);

            var path = Root.Path ?? string.Empty;
            string existingQuery = null;
            int q = path.IndexOf('?');
            if (q >= 0)
            {
                existingQuery = path.Substring(q + 1);
                path = path.Substring(0, q);
            }
            if (count) path = path.TrimEnd('/') + "/$count";
            var text = new StringBuilder(ClientRuntime.Combine(Context.BaseUri, path).AbsoluteUri);
            var query = new List<string>();
            if (!string.IsNullOrEmpty(existingQuery)) query.Add(existingQuery);
            query.AddRange(parts.Select(p => p.Value == null ? p.Key : p.Key + "=" + p.Value));
            if (query.Count > 0) text.Append('?').Append(string.Join("&", query));
            return new Uri(text.ToString());
        }
    }

    internal static class UriText
    {
        private const string Kept = "-_.~'(),/:$=*!@;";

        /// <summary>Escapes a query option value: letters, digits and -_.~'(),/:$=*!@; stay, everything else is %XX (UTF-8).</summary>
        public static string EscapeValue(string value)
        {
            return Escape(value, Kept);
        }

        /// <summary>Escapes a key value for a path segment: letters, digits, -_.~ and ' stay.</summary>
        public static string EscapeKey(string value)
        {
            return Escape(value, "-_.~'");
        }

        /// <summary>ASCII letters, digits and the kept characters stay; every other UTF-8 byte becomes %XX.</summary>
        private static string Escape(string value, string kept)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                char c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || kept.IndexOf(c) >= 0)) sb.Append(c);
                else sb.Append('%').Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
    }

    internal static class Literals
    {
        /// <summary>URI literal of a value: 'text' (quotes doubled), numbers invariant, true/false, null, enums by
        /// name in quotes, dates ISO 8601 (v4) or datetime'…' (v2), Guids plain (v4) or guid'…' (v2).</summary>
        public static string Format(object value, bool v4)
        {
            var ic = CultureInfo.InvariantCulture;
            switch (value)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case char c: return "'" + (c == '\'' ? "''" : c.ToString()) + "'";
                case bool b: return b ? "true" : "false";
                // An enum is written as its quoted member name with no type prefix; the OData v4
                // client writes an enum literal qualified with the enum's full type name, as in
                // Namespace.Color'Red'.
                case Enum e: return "'" + WireNames.EnumName(e).Replace("'", "''") + "'";
                case DateTime d:
                    if (v4) return (d.Kind == DateTimeKind.Local ? d.ToUniversalTime() : d).ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", ic) + "Z";
                    return "datetime'" + d.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", ic) + "'";
                case DateTimeOffset dto:
                    return v4 ? dto.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", ic) : "datetimeoffset'" + dto.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", ic) + "'";
                case Guid g: return v4 ? g.ToString() : "guid'" + g + "'";
                case TimeSpan ts: return v4 ? "duration'" + System.Xml.XmlConvert.ToString(ts) + "'" : "time'" + System.Xml.XmlConvert.ToString(ts) + "'";
                case float f: return f.ToString("R", ic);
                case double db: return db.ToString("R", ic);
                // A decimal gets no suffix here for either version; the WCF Data Services 5 client
                // writes decimal literals with an M suffix, as in 10.5M.
                case decimal m: return m.ToString(ic);
                case byte[] bytes: return v4 ? "binary'" + Convert.ToBase64String(bytes) + "'" : "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'";
                // Integers of every size get no suffix here; the WCF Data Services 5 client writes
                // an Int64 literal with an L suffix, as in 5L.
                case IFormattable n: return n.ToString(null, ic);
            }
            return "'" + value.ToString().Replace("'", "''") + "'";
        }
    }

    internal static class QueryTranslator
    {
        public const int PrecOr = 1, PrecAnd = 2, PrecNot = 3, PrecCompare = 4, PrecAdd = 5, PrecMul = 6, PrecAtom = 9;

        public static TranslatedQuery Translate(Expression expression)
        {
            var result = new TranslatedQuery();
            Visit(expression, result);
            if (result.ElementType == null) result.ElementType = ElementTypeOf(expression.Type) ?? expression.Type;
            return result;
        }

        private static Type ElementTypeOf(Type t)
        {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IQueryable<>)) return t.GetGenericArguments()[0];
            var i = t.GetInterfaces().FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IQueryable<>));
            return i?.GetGenericArguments()[0];
        }

        private static void Visit(Expression e, TranslatedQuery q)
        {
            if (e is ConstantExpression c && c.Value is IQueryRootHolder holder)
            {
                q.Root = holder.Root;
                q.Context = holder.ClientContext;
                q.ElementType = ElementTypeOf(c.Value.GetType());
                return;
            }
            var call = e as MethodCallExpression;
            if (call == null || call.Method.DeclaringType != typeof(Queryable))
            {
                throw new NotSupportedException("The expression '" + e + "' is not supported by this OData client.");
            }
            if (q.Terminal != null)
            {
                throw new NotSupportedException("The method '" + q.Terminal + "' must be the last query operator.");
            }
            Visit(call.Arguments[0], q);
            string name = call.Method.Name;
            switch (name)
            {
                case "Where":
                    AddFilter(call.Arguments[1], q);
                    break;
                case "OrderBy":
                case "OrderByDescending":
                    q.OrderBy.Clear();
                    q.OrderBy.Add(OrderKey(call.Arguments[1], q, name.EndsWith("Descending")));
                    break;
                case "ThenBy":
                case "ThenByDescending":
                    q.OrderBy.Add(OrderKey(call.Arguments[1], q, name.EndsWith("Descending")));
                    break;
                case "Skip":
                    q.Skip = Convert.ToInt32(Evaluate(call.Arguments[1]), CultureInfo.InvariantCulture);
                    break;
                case "Take":
                    int take = Convert.ToInt32(Evaluate(call.Arguments[1]), CultureInfo.InvariantCulture);
                    q.Top = q.Top.HasValue ? Math.Min(q.Top.Value, take) : take;
                    break;
                case "First":
                case "FirstOrDefault":
                case "Any":
                    if (call.Arguments.Count > 1) AddFilter(call.Arguments[1], q);
                    q.Top = q.Top.HasValue ? Math.Min(q.Top.Value, 1) : 1;
                    q.Terminal = name;
                    break;
                case "Single":
                case "SingleOrDefault":
                    if (call.Arguments.Count > 1) AddFilter(call.Arguments[1], q);
                    q.Top = q.Top.HasValue ? Math.Min(q.Top.Value, 2) : 2;
                    q.Terminal = name;
                    break;
                case "Count":
                case "LongCount":
                    if (call.Arguments.Count > 1) AddFilter(call.Arguments[1], q);
                    q.Terminal = name;
                    break;
                default:
                    throw new NotSupportedException("The method '" + name + "' is not supported by this OData client.");
            }
        }

        private static LambdaExpression Lambda(Expression e)
        {
            while (e.NodeType == ExpressionType.Quote) e = ((UnaryExpression)e).Operand;
            if (e is LambdaExpression lambda) return lambda;
            throw new NotSupportedException("Expected a lambda expression, found '" + e + "'.");
        }

        private static void AddFilter(Expression argument, TranslatedQuery q)
        {
            var lambda = Lambda(argument);
            if (lambda.Parameters.Count != 1) throw new NotSupportedException("The indexed form of Where is not supported.");
            var f = new FilterWriter(lambda.Parameters[0], q.Context.IsV4);
            q.Filters.Add(f.Write(lambda.Body));
        }

        private static string OrderKey(Expression argument, TranslatedQuery q, bool descending)
        {
            var lambda = Lambda(argument);
            var f = new FilterWriter(lambda.Parameters[0], q.Context.IsV4);
            var key = f.Write(lambda.Body).Key;
            return descending ? key + " desc" : key;
        }

        public static object Evaluate(Expression e)
        {
            if (e is ConstantExpression c) return c.Value;
            return Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile()();
        }

        private sealed class FilterWriter
        {
            private readonly ParameterExpression _parameter;
            private readonly bool _v4;

            public FilterWriter(ParameterExpression parameter, bool v4)
            {
                _parameter = parameter;
                _v4 = v4;
            }

            private bool UsesParameter(Expression e)
            {
                var finder = new ParameterFinder(_parameter);
                finder.Visit(e);
                return finder.Found;
            }

            private static string Wrap(KeyValuePair<string, int> part, int precedence)
            {
                return part.Value < precedence ? "(" + part.Key + ")" : part.Key;
            }

            private static Expression StripConvert(Expression e)
            {
                while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked || e.NodeType == ExpressionType.TypeAs)
                {
                    e = ((UnaryExpression)e).Operand;
                }
                return e;
            }

            public KeyValuePair<string, int> Write(Expression e)
            {
                if (!UsesParameter(e))
                {
                    return new KeyValuePair<string, int>(Literals.Format(Evaluate(e), _v4), PrecAtom);
                }
                switch (e.NodeType)
                {
                    case ExpressionType.AndAlso:
                    case ExpressionType.And when e.Type == typeof(bool):
                        return Binary((BinaryExpression)e, "and", PrecAnd);
                    case ExpressionType.OrElse:
                    case ExpressionType.Or when e.Type == typeof(bool):
                        return Binary((BinaryExpression)e, "or", PrecOr);
                    case ExpressionType.Equal: return Compare((BinaryExpression)e, "eq");
                    case ExpressionType.NotEqual: return Compare((BinaryExpression)e, "ne");
                    case ExpressionType.GreaterThan: return Compare((BinaryExpression)e, "gt");
                    case ExpressionType.GreaterThanOrEqual: return Compare((BinaryExpression)e, "ge");
                    case ExpressionType.LessThan: return Compare((BinaryExpression)e, "lt");
                    case ExpressionType.LessThanOrEqual: return Compare((BinaryExpression)e, "le");
                    case ExpressionType.Add: return Binary((BinaryExpression)e, "add", PrecAdd);
                    case ExpressionType.Subtract: return Binary((BinaryExpression)e, "sub", PrecAdd);
                    case ExpressionType.Multiply: return Binary((BinaryExpression)e, "mul", PrecMul);
                    case ExpressionType.Divide: return Binary((BinaryExpression)e, "div", PrecMul);
                    case ExpressionType.Modulo: return Binary((BinaryExpression)e, "mod", PrecMul);
                    case ExpressionType.Not:
                        return new KeyValuePair<string, int>("not " + Wrap(Write(((UnaryExpression)e).Operand), PrecNot), PrecNot);
                    case ExpressionType.Negate:
                        return new KeyValuePair<string, int>("-" + Wrap(Write(((UnaryExpression)e).Operand), PrecAtom), PrecAtom);
                    case ExpressionType.Convert:
                    case ExpressionType.ConvertChecked:
                    case ExpressionType.TypeAs:
                    case ExpressionType.Quote:
                        return Write(((UnaryExpression)e).Operand);
                    case ExpressionType.MemberAccess:
                        return Member((MemberExpression)e);
                    case ExpressionType.Call:
                        return Call((MethodCallExpression)e);
                }
                throw new NotSupportedException("The expression '" + e + "' cannot be written as an OData filter.");
            }

            private KeyValuePair<string, int> Binary(BinaryExpression b, string op, int precedence)
            {
                var left = Write(b.Left);
                var right = Write(b.Right);
                // Left-associative: an equal-precedence right operand keeps its parentheses.
                string text = Wrap(left, precedence) + " " + op + " " + (right.Value <= precedence && op != "and" && op != "or" ? "(" + right.Key + ")" : Wrap(right, precedence));
                return new KeyValuePair<string, int>(text, precedence);
            }

            private KeyValuePair<string, int> Compare(BinaryExpression b, string op)
            {
                var leftKey = Operand(b.Left, b.Right);
                var rightKey = Operand(b.Right, b.Left);
                return new KeyValuePair<string, int>(Wrap(leftKey, PrecCompare + 1) + " " + op + " " + Wrap(rightKey, PrecCompare + 1), PrecCompare);
            }

            /// <summary>One side of a comparison; a constant compared with an enum member converted to a number is
            /// written as the enum member's name.</summary>
            private KeyValuePair<string, int> Operand(Expression side, Expression other)
            {
                if (!UsesParameter(side))
                {
                    var value = Evaluate(side);
                    var otherType = StripConvert(other).Type;
                    var enumType = Nullable.GetUnderlyingType(otherType) ?? otherType;
                    if (value != null && enumType.IsEnum && !(value is Enum))
                    {
                        value = Enum.ToObject(enumType, value);
                    }
                    return new KeyValuePair<string, int>(Literals.Format(value, _v4), PrecAtom);
                }
                return Write(side);
            }

            private KeyValuePair<string, int> Member(MemberExpression m)
            {
                if (m.Expression != null)
                {
                    var declaring = m.Member.DeclaringType;
                    if (declaring.IsGenericType && declaring.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        if (m.Member.Name == "Value") return Write(m.Expression);
                        if (m.Member.Name == "HasValue") return new KeyValuePair<string, int>(Wrap(Write(m.Expression), PrecCompare + 1) + " ne null", PrecCompare);
                    }
                    if (declaring == typeof(string) && m.Member.Name == "Length")
                    {
                        return new KeyValuePair<string, int>("length(" + Write(m.Expression).Key + ")", PrecAtom);
                    }
                    if ((declaring == typeof(DateTime) || declaring == typeof(DateTimeOffset))
                        && new[] { "Year", "Month", "Day", "Hour", "Minute", "Second" }.Contains(m.Member.Name))
                    {
                        return new KeyValuePair<string, int>(m.Member.Name.ToLowerInvariant() + "(" + Write(m.Expression).Key + ")", PrecAtom);
                    }
                }
                return new KeyValuePair<string, int>(MemberPath(m), PrecAtom);
            }

            private string MemberPath(Expression e)
            {
                var names = new List<string>();
                e = StripConvert(e);
                while (e is MemberExpression m && m.Member is PropertyInfo p)
                {
                    names.Insert(0, WireNames.PropertyName(p));
                    e = StripConvert(m.Expression);
                }
                if (e != _parameter) throw new NotSupportedException("The member access '" + e + "' is not supported in an OData filter.");
                if (names.Count == 0) throw new NotSupportedException("The entity itself cannot be used in an OData filter.");
                return string.Join("/", names);
            }

            private KeyValuePair<string, int> Call(MethodCallExpression c)
            {
                var method = c.Method;
                if (method.DeclaringType == typeof(string))
                {
                    switch (method.Name)
                    {
                        case "Contains" when c.Arguments.Count == 1:
                            return _v4
                                ? Function("contains", c.Object, c.Arguments[0])
                                : Function("substringof", c.Arguments[0], c.Object);
                        case "StartsWith" when c.Arguments.Count == 1: return Function("startswith", c.Object, c.Arguments[0]);
                        case "EndsWith" when c.Arguments.Count == 1: return Function("endswith", c.Object, c.Arguments[0]);
                        case "ToLower" when c.Arguments.Count == 0:
                        case "ToLowerInvariant": return Function("tolower", c.Object);
                        case "ToUpper" when c.Arguments.Count == 0:
                        case "ToUpperInvariant": return Function("toupper", c.Object);
                        case "Trim" when c.Arguments.Count == 0: return Function("trim", c.Object);
                        case "Equals" when c.Object != null && c.Arguments.Count == 1:
                            return Compare(Expression.Equal(c.Object, c.Arguments[0]), "eq");
                    }
                }
                if (method.Name == "Equals" && c.Object != null && c.Arguments.Count == 1)
                {
                    return new KeyValuePair<string, int>(Wrap(Operand(c.Object, c.Arguments[0]), PrecCompare + 1) + " eq " + Wrap(Operand(c.Arguments[0], c.Object), PrecCompare + 1), PrecCompare);
                }
                // values.Contains(x.Prop) over a local collection: one eq per value, joined with or.
                if (method.Name == "Contains" && (method.DeclaringType == typeof(Enumerable) || c.Object != null && !UsesParameter(c.Object)))
                {
                    var source = method.DeclaringType == typeof(Enumerable) ? c.Arguments[0] : c.Object;
                    var item = method.DeclaringType == typeof(Enumerable) ? c.Arguments[1] : c.Arguments[0];
                    if (!UsesParameter(source))
                    {
                        var values = ((IEnumerable)Evaluate(source)).Cast<object>().ToList();
                        if (values.Count == 0) return new KeyValuePair<string, int>("false", PrecAtom);
                        var member = Wrap(Write(item), PrecCompare + 1);
                        var itemType = Nullable.GetUnderlyingType(StripConvert(item).Type) ?? StripConvert(item).Type;
                        var parts = values.Select(v => member + " eq " + Literals.Format(v != null && itemType.IsEnum && !(v is Enum) ? Enum.ToObject(itemType, v) : v, _v4));
                        return new KeyValuePair<string, int>(string.Join(" or ", parts), values.Count == 1 ? PrecCompare : PrecOr);
                    }
                }
                throw new NotSupportedException("The method '" + method.Name + "' cannot be written as an OData filter.");
            }

            private KeyValuePair<string, int> Function(string name, params Expression[] arguments)
            {
                return new KeyValuePair<string, int>(name + "(" + string.Join(",", arguments.Select(a => Write(a).Key)) + ")", PrecAtom);
            }
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _parameter;
            public bool Found;

            public ParameterFinder(ParameterExpression parameter)
            {
                _parameter = parameter;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                if (node == _parameter) Found = true;
                return node;
            }
        }
    }
}
