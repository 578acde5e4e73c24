namespace Garletor.Web.Delivery.Broker.Querying.Criteria
{
    /// <summary>
    /// Supported criteria field operator enumeration
    /// </summary>
    public enum FieldOperator
    {
        /// <summary>
        /// The order sets the numbers, starting at EQUAL = 0, which is also the default value of
        /// the enum.
        /// </summary>
        EQUAL,
        GREATER_THAN,
        LESS_THAN,
        GREATER_OR_EQUAL_THAN,
        LESS_OR_EQUAL_THAN,
        LIKE,
        NOT_EQUAL
    }
}
