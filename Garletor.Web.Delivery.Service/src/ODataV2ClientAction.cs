using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using System.Net.Http;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// This class implements the WCF Data Service OData v2 client action.
    /// </summary>
    public class ODataV2ClientAction : AbstractODataRequest
    {
        /// <summary>
        /// The actual actionName string
        /// </summary>
        private string _actionName;

        /// <summary>
        /// The RAW post data
        /// </summary>
        public string RawPostData { get; set; }

        /// <summary>
        /// The content type
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Constructor: used to just instantiate a new OData v2 client
        /// action without an actionName - should only be used when
        /// generating PUT calls which are going to send data and action 
        /// name to the server in the body of the request:
        /// 
        /// e.g
        /// 
        /// ODataV2ClientAction action = new ODataV2ClientAction();
        /// action.PostRawData = String.Format("{contributor: {id: 42}, contentType {id: 52}, publishText: true}");
        /// 
        /// </summary>
        public ODataV2ClientAction(bool allowCaching = true)
            : this(string.Empty, allowCaching)
        {
        }

        /// <summary>
        /// Private constructor to hide the details around generating the below
        /// </summary>
        /// <param name="bool"></param>
        public ODataV2ClientAction(string actionName, bool allowCaching = true)
        {
            // An empty name is used when the action name travels in the request body instead of
            // the URL.
            _actionName = actionName;
            AllowCaching = allowCaching;
            // v2 actions default to PUT with a JSON body; callers may change both afterwards.
            Method = HttpMethod.Put;
            ContentType = "application/json";
        }

        /// <summary>
        /// Adds a parameter but instructs the HTTP naming formatter not to do anything
        /// with the parameter's name
        /// </summary>
        /// <param name="paramName">The parameter actionName</param>
        /// <param name="paramValue">The raw parameter value as Object</param>
        public ODataV2ClientAction WithParam(string paramName, Object paramValue)
        {
            // Added as a plain parameter rather than a key, with no quoting.
            WithParam(paramName, paramValue, false, QuotingMethod.NONE);
            return this;
        }

        /// <summary>
        /// Adds a parameter to the query
        /// </summary>
        /// <param name="paramName">Parameter name</param>
        /// <param name="paramValues">Dictionary of values</param>
        /// <returns></returns>
	public ODataV2ClientAction WithParam(string paramName, IDictionary<string, string> paramValues)
	{
	    if (paramValues != null && paramValues.Count > 0)
	    {
			// Flattens the map into one value, e.g. {a:1, b:2} gives "a=1;b=2". Null or empty maps
			// add nothing.
			var paramValue = string.Join(";", paramValues.Select(x => x.Key + "=" + x.Value));
	        this.WithParam(paramName, paramValue);
	    }
	    return this;
	}

        /// <summary>
        /// Converts the WithParam entries in the base class
        /// to one that is suitable for use direcly by the Data
        /// Services query execution
        /// </summary>
        internal OperationParameter[] OperationParameters
        {
            get
            {
                var opList = new List<BodyOperationParameter>();
                foreach (var propertyName in Parameters.Keys)
                {
                    // Every collected parameter is sent as a body parameter, none in the URI.
                    opList.Add(new BodyOperationParameter(propertyName, Parameters[propertyName]));
                }
                return opList.ToArray();
            }
        }

        /// <summary>
        /// Overrides ToString() to allow correctly formatted RequestURI
        /// (http://en.wikipedia.org/wiki/Uniform_resource_identifier#General_syntax) to be generated
        /// for the method type indicated in Method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Keys produce "name(k1,k2)" followed by any query string; without keys the result is
            // the name plus the query string.
            if (HasKeys || WithSingleKey != null)
            {
                return String.Format("{0}({1}){2}", _actionName, KeysCSV, QueryParamString);
            }
            return _actionName + QueryParamString;
        }

    }
}
