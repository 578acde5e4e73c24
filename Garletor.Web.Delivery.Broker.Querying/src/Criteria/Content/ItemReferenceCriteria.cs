namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Criteria that checks if the item id is equal,
    /// greater than, less than etc. depending on the optionaly set operator,
    /// than the specified item id
    /// </summary>
    public class ItemReferenceCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemReferenceCriteria";

        internal ItemReferenceCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the reference is equal to the specified item reference.
        /// </summary>
        /// <param name="itemReferenceId">Item reference</param>
        public ItemReferenceCriteria(int itemReferenceId) : base(CRITERIA_NAME)
        {
            ItemReferenceId = itemReferenceId;
        }

        /// <summary>
        /// Item reference
        /// </summary>
        public int ItemReferenceId { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", itemReferenceId: " + ItemReferenceId;
        }
    }
}
