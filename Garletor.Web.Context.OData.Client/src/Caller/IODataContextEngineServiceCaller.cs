using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Context.OData.Client.Caller;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Context.OData.Client.Caller
{
    /// <summary>
    /// Calls the context engine service: it fetches the vocabulary, resolves evidence into context
    /// maps, and evaluates expressions remotely.
    /// </summary>
    public class IoDataContextEngineServiceCaller : IODataContextEngineServiceCaller
    {
        private static readonly string QueryParamExpression = "Expression";

        private static readonly string QueryParamExpressionType = "Type";

        private readonly ODataContextEngineServiceClient _service;

        public IoDataContextEngineServiceCaller()
        {
            // The parameterless constructor finds the endpoint through the discovery service and
            // throws if no capability is registered.
            _service = new ODataContextEngineServiceClient();
        }

        public IoDataContextEngineServiceCaller(Uri endPointUri)
        {
            _service = new ODataContextEngineServiceClient(endPointUri);
        }

        /// <summary>
        /// Provides access to the named it-computable vocabulary for the context-engine service.
        /// This enables for example the UI to enumerate available property names, including
        /// their definitions.
        /// </summary>
        /// <returns>
        ///   the requested <code>ContextVocabulary</code> instance.
        /// </returns>
        public ODataContextVocabulary GetVocabulary()
        {
            // Always fetches the vocabulary whose id is "default".
            var keys = new Dictionary<string, object> { { "id", "default" } };
            return _service.Service.ContextVocabularies.ByKey(keys).GetValue();
        }

        /// <summary>
        /// Resolves the supplied evidence set into a full context result bean instance for
        /// the given full and freshly serialised evidence set.
        /// </summary>
        /// <param name="serialisedEvidence">
        /// serialised evidence as set from the context webapp
        /// </param>
        /// <returns>
        ///   a fully initiated <code>ContextMap</code> instance for the supplied
        ///   parameter string of evidence.
        /// </returns>
        public ODataContextMap Resolve(string serialisedEvidence)
        {
            // The serialised evidence itself is used as the entity key, so its whole length goes
            // into the request URL.
            var keys = new Dictionary<string, object> { { "id", serialisedEvidence } };
            return _service.Service.ContextMaps.ByKey(keys).GetValue();
        }

        [SupportedCisVersion("8.5.0.0", "", "TryEvaluateExpression")]
        public bool TryEvaluateExpression(string expression, ODataContextPropertyType type, out object result)
        {
            result = null;
            // A null expression throws ArgumentNullException instead of returning false. Every
            // other failure is logged and reported by returning false.
            if (expression == null)
            {
                throw new ArgumentNullException("Expression cannot be null");
            }
            try
            {
                ODataV4ClientFunction request = new ODataV4ClientFunction("EvaluateExpressionFunctionImport");
                // The expression is URL-encoded and sent single-quoted as a function parameter.
                // The type is sent by its enum name.
                request.WithParam(QueryParamExpression, HttpUtils.UrlPathEncode(expression),true,AbstractODataRequest.QuotingMethod.FORCE);
                request.WithParam(QueryParamExpressionType, type.ToString());

                // The service result is read as a string, and an empty response gives a null
                // result while still returning true.
                result = _service.Execute<string>(request).FirstOrDefault();
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(
                    string.Format("Failed to evaluate expression '{0}' using type '{1}'.", expression, type), e);
            }
            return false;
        }

        public bool TryEvaluateExpression(string expression, out string result)
        {
            result = null;
            object evaluatedExpressionResult;

            if (TryEvaluateExpression(expression, ODataContextPropertyType.STRING, out evaluatedExpressionResult))
            {
                // A null or unconvertible result becomes null here, but the method still returns
                // true.
                result = Conv<String>(evaluatedExpressionResult);
                return true;
            }
            return false;
        }

        public bool TryEvaluateExpression(string expression, out Boolean result)
        {
            result = false;
            object evaluatedExpressionResult;

            if (TryEvaluateExpression(expression, ODataContextPropertyType.BOOLEAN, out evaluatedExpressionResult))
            {
                // A null or unconvertible result becomes false, so it cannot be told apart from a
                // real false.
                result = Conv<Boolean>(evaluatedExpressionResult);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns default(T) for null or failed conversion and never throws. Convert.ChangeType
        /// parses strings such as "True" for Boolean.
        /// </summary>
        private T Conv<T>(object obj)
        {
            try
            {
                if (obj != null)
                {
                    return (T) Convert.ChangeType(obj, typeof (T));
                }
            }
            catch (Exception e)
            {
                // Since we are converting a value, it is valid to then return default of T
                Logger.Debug(
                    string.Format("Failed to convert object of type '{0}' to '{1}'.", obj.GetType().Name, typeof (T).Name), e);                
            }
            return default(T);
        }

    }
}
