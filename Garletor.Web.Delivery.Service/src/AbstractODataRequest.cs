/*
 * Collects the pieces of an OData request (named keys, body parameters, raw body parameters and
 * URL query options) in dictionaries, turning each value into text as it is added. It then renders
 * them as comma-separated lists or a query string for subclasses to build URIs from.
 * GetParamValueAsString decides how strings are quote-escaped, passed through
 * HttpUtils.UrlPathEncode and wrapped in single quotes. Parameters and RawParameters also become
 * BodyOperationParameter values for action calls. GetHashCode folds the ToString text and all four
 * dictionaries together, so callers can combine it with CacheKeyPrefix and the URI in cache keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.OData.Client;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;

namespace Garletor.Web.Delivery.Service
{
    public abstract class AbstractODataRequest
    {
        /// <summary>
        /// NONE never adds quotes. AUTO quotes only values that are already strings. FORCE quotes
        /// any value after converting it with ToString.
        /// </summary>
        public enum QuotingMethod { NONE, AUTO, FORCE }
        /// <summary>
        /// Backs the public QueryParameters property; the reference is fixed, but callers can add
        /// or remove entries directly through that property.
        /// </summary>
        protected readonly Dictionary<string, string> _queryParameters;

        protected Dictionary<string, string> Parameters { get; set; }
        protected Dictionary<string, object> RawParameters { get; set; }

        protected Dictionary<string, string> Keys { get; set; }

        public AbstractODataRequest()
        {
            _queryParameters = new Dictionary<string, string>();
            Parameters = new Dictionary<string, string>();
            RawParameters = new Dictionary<string, object>();
            Keys = new Dictionary<string, string>();

            Method = HttpMethod.Get;
            // A null UserAgent is replaced by an empty string before hashing, so requests with the
            // same user agent text get the same prefix within a process.
            CacheKeyPrefix = (AmbientDataContext.UserAgent ?? "").GetHashCode().ToString();
        }

        public HttpMethod Method { get; set; }

        public string HttpMethodAsString
        {
            get
            {
                // Uppercases the method name, so HttpMethod.Get yields GET.
                return Method.Method.ToUpper();
            }
        }

        public bool AllowCaching { get; set; }

        public string CacheRegion { get; set; }

        public string CacheKeyPrefix { get; set; }

        public bool HasParameters => Parameters.Count > 0;

        public bool HasKeys => Keys.Count > 0;

        public bool HasQueryParameters => QueryParameters.Count > 0;

        /// <summary>
        /// Query options default to encoded and unquoted. Null values are skipped, and a name
        /// already present throws, because the dictionary's Add rejects duplicate keys.
        /// </summary>
        public void WithQueryParam(string paramName, object paramValue, bool encode = true,
           QuotingMethod quote = QuotingMethod.NONE)
        {
            if (paramValue != null)
            {
                QueryParameters.Add(paramName, GetParamValueAsString(paramValue, encode, quote));
            }
        }

        public void WithQueryParam(Dictionary<string, string> queryParams, bool encode = true,  QuotingMethod quote = QuotingMethod.NONE)
        {
            if (queryParams != null)
            {
                foreach (string key in queryParams.Keys)
                {
                    // Each entry goes through the single-value overload, so a name clash throws
                    // partway through and leaves the earlier entries added.
                    WithQueryParam(key, queryParams[key], encode, quote);
                }
            }
        }

        /// <summary>
        /// Raw values are kept as objects with no conversion, encoding or quoting, and are used
        /// only as body parameters in OperationParameters; ParametersCSV reads only Parameters.
        /// </summary>
        public void WithRawParam(string paramName, object paramValue)
        {
            if (paramValue != null)
            {
                RawParameters.Add(paramName, paramValue);
            }
        }

        /// <summary>
        /// Adds a parameter to this request.
        /// </summary>
        /// <param name="paramName">The name of the parameter.</param>
        /// <param name="paramValue">The value of the parameter that should be set.</param>
        /// <param name="encode">Optional parameter indicating whether the parameter should be encoded before being added.</param>
        /// <param name="quote">Optional parameter indicating whether the parameter should be quoted before being added.</param>
        public void WithParam(string paramName, object paramValue, bool encode = false, QuotingMethod quote = QuotingMethod.AUTO)
        {
            if (paramValue != null)
            {
                // Defaults differ from query options: no encoding and AUTO quoting, so the string
                // abc is stored as 'abc' and the integer 5 as 5.
                Parameters.Add(paramName, GetParamValueAsString(paramValue, encode, quote));
            }
        }

        /// <summary>
        /// Adds parameters from a dictionary to this request.
        /// </summary>
        /// <param name="paramValue">The parameters that should be added.</param>
        /// <param name="encode">Optional parameter indicating whether the parameters should be encoded before being added.</param>
        /// <param name="quote">Optional parameter indicating whether the parameters should be quoted before being added.</param>
        public void WithParam(string paramName, IDictionary<string, string> paramValue, bool encode = false, QuotingMethod quote = QuotingMethod.AUTO)
        {
            if (paramValue != null)
            {
                foreach (string key in paramValue.Keys)
                {
                    WithParam(key, paramValue[key], encode, quote);
                }
            }
        }

        /// <summary>
        /// Adding a named key clears WithSingleKey, so KeysCSV switches back to the name=value
        /// list. Setting WithSingleKey after adding keys makes the single value win, while the
        /// named keys stay stored and still count in HasKeys and GetKeyHash.
        /// </summary>
        public void WithKey(string keyName, object keyValue, bool encode = false, QuotingMethod quote = QuotingMethod.AUTO)
        {
            if (keyValue != null)
            {
                this.WithSingleKey = null; // Reset conditional single key.
                Keys.Add(keyName, GetParamValueAsString(keyValue, encode, quote));
            }
        }

        /// <summary>
        /// When non-null, KeysCSV renders only this value, AUTO-quoted and unencoded, in place of
        /// the named keys.
        /// </summary>
        public object WithSingleKey { get; set; }

        /// <summary>
        /// Renders for example a=1,b='x'; values were converted when added, so no further escaping
        /// happens here.
        /// </summary>
        protected string ParametersCSV => string.Join(",", Parameters.Select(x => x.Key + "=" + x.Value));

        protected string KeysCSV
        {
            get
            {
                // See https://msdn.microsoft.com/en-us/library/ff478141.aspx#bk_CompKey for single key.
                if (this.WithSingleKey == null)
                {
                    // Two keys Id=5 and Code="A" added with default options render as
                    // Id=5,Code='A'.
                    return string.Join(",", Keys.Select(x => x.Key + "=" + x.Value));
                }
                else
                {
                    return GetParamValueAsString(this.WithSingleKey, false, QuotingMethod.AUTO);
                }
            }
        }

        /// <summary>
        /// Yields ?a=1&amp;b=2 for two options and an empty string when none are set, so subclasses
        /// can append it unconditionally.
        /// </summary>
        protected string QueryParamString => QueryParameters.Count > 0 ? "?" + string.Join("&", QueryParameters.Select(x => x.Key + "=" + x.Value)) : string.Empty;

        public Dictionary<string, string> QueryParameters => _queryParameters;

        /// <summary>
        /// Converts a value in a fixed order: ToString for non-strings, then optional escaping,
        /// then quoting. A null value gives an empty string.
        /// </summary>
        protected string GetParamValueAsString(object paramValue, bool encode, QuotingMethod quote)
        {
            if (paramValue == null)
            {
                return string.Empty;
            }

            bool autoQuoting = false;
            bool forceQuoting = quote == QuotingMethod.FORCE;
            // Only a value that is already a string qualifies for AUTO quoting; other types keep
            // their ToString text unquoted unless FORCE is given.
            string paramValueString = paramValue as string;
            if (paramValueString == null)
            {
                paramValueString = paramValue.ToString();
            }
            else if (quote == QuotingMethod.AUTO)
            {
                autoQuoting = true;
            }

            if (encode)
            {
                // Single quotes are doubled before URL encoding, so with encode set and AUTO
                // quoting, O'Neil becomes O''Neil, is passed to HttpUtils.UrlPathEncode, and is
                // then wrapped in quotes.
                paramValueString = paramValueString.Replace("'", "''");
                paramValueString = HttpUtils.UrlPathEncode(paramValueString);
            }
            if (autoQuoting || forceQuoting)
            {
                // Quotes are added after encoding, so they are not themselves encoded.
                paramValueString = "'" + paramValueString + "'";
            }

            return paramValueString;
        }

        internal OperationParameter[] OperationParameters
        {
            get
            {
                // Converted Parameters come first, then RawParameters with their original objects;
                // a new array is built on every read.
                var operationParameter = new List<BodyOperationParameter>();

                foreach (var key in Parameters.Keys)
                {
                    operationParameter.Add(new BodyOperationParameter(key, Parameters[key]));
                }

                foreach (var key in RawParameters.Keys)
                {
                    operationParameter.Add(new BodyOperationParameter(key, RawParameters[key]));
                }

                return operationParameter.ToArray(); 
            }
        }
        
        /// <summary>
        /// Mixes the ToString text and the four dictionary hashes by repeated
        /// multiply-by-31-and-add. Overflow wraps in the default unchecked context. ODataV4Service
        /// appends this value to action cache keys.
        /// </summary>
        public override int GetHashCode()
        {
            var result = ToString().GetHashCode();
            result *= 31;
            result += GetKeyHash();
            result *= 31;
            result += GetParamHash();
            result *= 31;
            result += GetRawParamHash();
            result *= 31;
            result += GetQueryParamHash();

            return result;
        }

        protected int GetKeyHash()
        {
            // Starts at 1 and folds each name and value in enumeration order, so an empty
            // dictionary hashes to 1 and the result may depend on insertion order. With one entry
            // the hash is (31 + hash(name)) * 31 + hash(value).
            int hash = 1;
            foreach (var key in Keys.Keys)
            {
                hash *= 31;
                hash += key.GetHashCode();
                hash *= 31;
                hash += Keys[key].GetHashCode();
            }
            return hash;
        }

        protected int GetParamHash()
        {
            int hash = 1;
            foreach (var param in Parameters.Keys)
            {
                hash *= 31;
                hash += param.GetHashCode();
                hash *= 31;
                hash += Parameters[param].GetHashCode();
            }
            return hash;
        }

        protected int GetRawParamHash()
        {
            int hash = 1;
            foreach (var param in RawParameters.Keys)
            {
                hash *= 31;
                hash += param.GetHashCode();
                hash *= 31;
                // Uses each raw object's own GetHashCode, so objects that do not override it
                // contribute a per-instance hash.
                hash += RawParameters[param].GetHashCode();
            }
            return hash;
        }

        protected int GetQueryParamHash()
        {
            int hash = 1;
            foreach (var param in QueryParameters.Keys)
            {
                hash *= 31;
                hash += param.GetHashCode();
                hash *= 31;
                hash += QueryParameters[param].GetHashCode();
            }
            return hash;
        }
    }
}
