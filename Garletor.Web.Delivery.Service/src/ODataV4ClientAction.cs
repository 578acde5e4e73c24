using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// This class implements the OData v4 client action.
    /// </summary>
    public class ODataV4ClientAction : AbstractODataRequest
    {
        /// <summary>
        /// The actual actionName string
        /// </summary>
        private string _actionName;

        /// <summary>
        /// Private constructor to hide the details around generating the below
        /// </summary>
        /// <param name="bool"></param>
        public ODataV4ClientAction(string actionName, bool allowCaching = false)
        {
            // Unlike v2 actions, v4 actions default to no caching.
            AllowCaching = allowCaching;
            _actionName = actionName;
        }

        /// <summary>
        /// Adds a parameter but instructs the HTTP naming formatter not to do anything
        /// with the parameter's name
        /// </summary>
        /// <param name="paramName">The parameter actionName</param>
        /// <param name="paramValue">The raw parameter value as Object</param>
        public ODataV4ClientAction WithParam(string paramName, Object paramValue)
        {
            WithParam(paramName, paramValue, false, QuotingMethod.NONE);
            return this;
        }

        /// <summary>
        /// Adds a parameter to the query
        /// </summary>
        /// <param name="paramName">Parameter name</param>
        /// <param name="paramValues">Dictionary of values</param>
        /// <returns></returns>
        public ODataV4ClientAction WithParam(string paramName, IDictionary<string, string> paramValues)
        {
            if (paramValues != null && paramValues.Count > 0)
            {
                // Flattens the map into one value, e.g. {a:1, b:2} gives "a=1;b=2". Null or empty
                // maps add nothing.
                var paramValue = string.Join(";", paramValues.Select(x => x.Key + "=" + x.Value));
                this.WithParam(paramName, paramValue);
            }
            return this;
        }

        /// <summary>
        /// Overrides ToString() to allow correctly formatted RequestURI
        /// (http://en.wikipedia.org/wiki/Uniform_resource_identifier#General_syntax) to be generated
        /// for the method type indicated in Method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only the name goes into the URI, so parameters must travel by another route.
            return _actionName;
        }

    }
}
