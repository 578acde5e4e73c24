using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// This class implements the OData v4 client function.
    /// </summary>
    public class ODataV4ClientFunction : AbstractODataRequest
    {
        /// <summary>
        /// The functionName string
        /// </summary>
        protected string _functionName;

        /// <summary>
        /// Private constructor to hide the details around generating the below
        /// </summary>
        /// <param name="bool"></param>
        public ODataV4ClientFunction(string functionName)
        {
            // Functions are always cacheable.
            AllowCaching = true;
            _functionName = functionName;
        }

        /// <summary>
        /// Overrides ToString() to allow correctly formatted RequestURI
        /// (http://en.wikipedia.org/wiki/Uniform_resource_identifier#General_syntax) to be generated
        /// for the method type indicated in Method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var functionName = _functionName;
            if (HasParameters)
            {
                // E.g. "GetItems" with parameters becomes "GetItems(" + ParametersCSV + ")".
                functionName = functionName + "(" + ParametersCSV + ")";
            }
            return functionName;
        }
    }
}
