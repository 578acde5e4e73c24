using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// This class implements the OData v4 client bound function.
    /// </summary>
    public class ODataV4ClientBoundFunction<T> : ODataV4ClientFunction
    {
        private string _functionNamespace;

        /// <summary>
        /// Private constructor to hide the details around generating the below
        /// </summary>
        /// <param name="bool"></param>
        public ODataV4ClientBoundFunction(string functionName) : base(functionName)
        {
        }

        /// <summary>
        /// Private constructor to hide the details around generating the below
        /// </summary>
        /// <param name="bool"></param>
        public ODataV4ClientBoundFunction(string functionName, string functionNamespace) : base(functionName)
        {
            _functionNamespace = functionNamespace;
        }

        /// <summary>
        /// Overrides ToString() to allow correctly formatted RequestURI
        /// (http://en.wikipedia.org/wiki/Uniform_resource_identifier#General_syntax) to be generated
        /// for the method type indicated in Method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A missing namespace defaults to T's namespace and is stored on the first call.
            if (string.IsNullOrEmpty(_functionNamespace))
            {
                _functionNamespace = typeof(T).Namespace;
            }
            // E.g. T = Page in namespace N with function F gives the plural of Page, then "/N.F".
            return string.Format("{0}/{1}.{2}", Pluralizer.Pluralize(typeof(T).Name), _functionNamespace, base.ToString());
        }
    }
}
