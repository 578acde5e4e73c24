using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// An component that extends the functionality provided by Data Services
    /// in relation to URL generation.  Additional functions is exposed that
    /// allows URL to be generated with specific HTTP capable of being used
    /// directly against the OData CIL web-services.
    /// </summary>
    public class ODataClientQuery : AbstractODataRequest
    {
        /// <summary>
        /// Expand entries keep the order in which they were added, and duplicates are kept.
        /// </summary>
        private List<string> ExpandQuery { get; set; }

        public string EntityName { get; set; }

        /// <summary>
        /// Constructor: generates ODataClientQuery object with
        /// default query type HTTP GET
        /// </summary>
        public ODataClientQuery()
        {
            // By default HTTP caching is allowed.
            AllowCaching = true;//by default allow HTTP caching
            ExpandQuery = new List<string>();
        }

        /// <summary>
        /// Adds an expand entry to the query.
        /// </summary>
        /// <param name="expandQuery"></param>
        /// <returns></returns>
        public ODataClientQuery WithExpand(string expandQuery)
        {
            ExpandQuery.Add(expandQuery);
            return this;
        }

        /// <summary>
        /// Adds a key to the request object
        /// </summary>
        /// <param name="keyName">The key name</param>
        /// <param name="keyValue">The key value</param>
        /// <returns></returns>
        public ODataClientQuery WithKey(string keyName, Object keyValue)
        {
            // Null values are skipped. Other values are URL-encoded and added as keys without
            // quoting.
            if (keyValue != null)
            {
                this.WithParam(keyName, HttpUtils.UrlEncode(keyValue.ToString()), true, QuotingMethod.NONE);
            }

            return this;
        }

        /// <summary>
        /// Much the same as WithKey, adds all the entries in keys
        /// as a key into the request object.
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public ODataClientQuery WithKeys(Dictionary<string, string> keys)
        {
            // A null dictionary throws here.
            foreach (var key in keys.Keys)
            {
                this.WithKey(key, keys[key]);
            }

            return this;
        }

        /// <summary>
        /// Overrides ToString() to allow correctly formatted RequestURI
        /// (http://en.wikipedia.org/wiki/Uniform_resource_identifier#General_syntax) to be generated
        /// for the GET query type.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (HasParameters)
            {
                // E.g. the parameters Id=5 give "(Id=5)" when ParametersCSV joins them that way;
                // with no parameters the result is empty.
                return String.Format("({0})", ParametersCSV);
            }
            return String.Empty;
        }
        public bool HasExpandParameter
        {
            get
            {
                return ExpandQuery.Count > 0;
            }
        }

        /// <summary>
        /// This function returns the ordered values in the ExpandQuery
        /// as csv.
        /// </summary>
        public String ExpandParameter
        {
            get
            {
                if (HasExpandParameter)
                {
                    // Joins the entries with commas, e.g. "A" and "B" give "A,B".
                    return string.Format("{0}",
                        string.Join(",", ExpandQuery.Select(x => x)));
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Provides an type cast between ODataClientQuery and a string object
        /// 
        /// This cast will skip the GetRequestURI() function its return type
        /// is different.
        /// 
        /// The caller to this cast does not have to request ToString() on
        /// an instance.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static implicit operator String(ODataClientQuery query)
        {
            // A null query throws on this conversion.
            return query.ToString();
        }
    }
}
