namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata
{
    /// <summary>
    /// Checks if the value of the specified meta is equal, greater then, 
    /// less then, etc. depending on the optionaly set operator, then the specified value.
    /// </summary>
    public class CustomMetaKeyCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria and reported through ToString.
        /// </summary>
        private static readonly string CRITERIA_NAME = "CustomMetaKeyCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly; KeyName stays null.
        /// </summary>
        internal CustomMetaKeyCriteria()
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified value.
        /// </summary>
        /// <param name="keyName">Name of the meta key</param>
        public CustomMetaKeyCriteria(string keyName) : base(CRITERIA_NAME)
        {
            // When no operator is given, the base Criteria picks the default operator.
            KeyName = keyName;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the operator, then the specified value.
        /// </summary>
        /// <param name="keyName">Name of the meta key</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaKeyCriteria(string keyName, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            KeyName = keyName;
        }

        /// <summary>
        /// Name of the meta key
        /// </summary>
        public string KeyName { get; protected set; }

        /// <summary>
        /// The signature is "CMV." followed by the key name, so two key criteria on the same key
        /// give the same signature; for example KeyName "author" gives "CMV.author".
        /// </summary>
        protected override string Signature
        {
            get { return "CMV." + KeyName; }
        }

        /// <summary>
        /// LIKE is allowed for key names because they are strings.
        /// </summary>
        protected override bool IsLikeOperatorApplicable
        {
            get
            {
                return true;
            }
        }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", keyName: " + KeyName;
        }
    }
}
