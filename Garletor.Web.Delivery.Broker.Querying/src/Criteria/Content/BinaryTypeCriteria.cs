namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Checks if the specified binary type is equal to the specified value
    /// </summary>
    public class BinaryTypeCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "BinaryTypeCriteria";

        internal BinaryTypeCriteria()
        {
        }

        /// <summary>
        /// Checks if the specified binary type is equal to the specified value
        /// </summary>
        /// <param name="binaryType">Binary type </param>
        public BinaryTypeCriteria(string binaryType) : base(CRITERIA_NAME)
        {
            // Only equality is possible here, because no constructor takes an operator.
            BinaryType = binaryType;
        }

        /// <summary>
        /// Binary type 
        /// </summary>
        public string BinaryType { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", binaryType: " + BinaryType;
        }
    }
}
