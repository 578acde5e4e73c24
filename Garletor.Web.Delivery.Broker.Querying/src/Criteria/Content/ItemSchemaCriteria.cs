namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Checks if the schema id of an item is equal to the specified schema id
    /// </summary>
    public class ItemSchemaCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemSchemaCriteria";

        internal ItemSchemaCriteria()
        {
        }

        /// <summary>
        /// Criteria that decides if the item has the given schema.
        /// </summary>
        /// <param name="schemaId">Schema id</param>
        public ItemSchemaCriteria(int schemaId) : base(CRITERIA_NAME)
        {
            SchemaId = schemaId;
        }

        /// <summary>
        /// Schema id
        /// </summary>
        public int SchemaId { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", schemaId: " + SchemaId;
        }
    }
}
