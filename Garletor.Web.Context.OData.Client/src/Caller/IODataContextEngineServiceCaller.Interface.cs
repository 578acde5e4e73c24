namespace Garletor.Web.Context.OData.Client.Caller
{
    /// <summary>
    /// Contract for calling the OData context engine service: fetching the vocabulary, resolving
    /// evidence into a context map, and evaluating expressions.
    /// </summary>
    public interface IODataContextEngineServiceCaller
    {
        /// <summary>
        /// Called to get the vocabulary that the propertySets will be resolved against.
        /// </summary>
        ODataContextVocabulary GetVocabulary();

        /// <summary>
        /// Takes evidence that is already serialized, such as the JSON string produced by
        /// EvidenceSerializer, and returns the resolved context map.
        /// </summary>
        ODataContextMap Resolve(string serialisedEvidence);

        /// <summary>
        /// Tries to evaluate string
        /// expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="result">
        /// The result.
        /// </param>
        /// <returns>
        /// True if evaluation is successful
        /// </returns>
        bool TryEvaluateExpression(string expression, ODataContextPropertyType type, out object result);

        /// <summary>
        /// Tries to evaluate string expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        /// <param name="result">
        /// The result.
        /// </param>
        /// <returns>
        /// True if evaluation is successful
        /// </returns>
        bool TryEvaluateExpression(string expression, out string result);

        /// <summary>
        /// Tries to evaluate boolean
        /// expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        /// <param name="result">
        /// The result.
        /// </param>
        /// <returns>
        /// True if evaluation is successful
        /// </returns>
        bool TryEvaluateExpression(string expression, out bool result);
    }
}
