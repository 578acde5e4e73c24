namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Checks if the type of an item is equal to the specified item type
    /// </summary>
    public class ItemTypeCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemTypeCriteria";

        internal ItemTypeCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the item type is equal to the specified item type.
        /// </summary>
        /// <param name="itemType">Item type</param>
        public ItemTypeCriteria(int itemType) : base(CRITERIA_NAME)
        {
            ItemType = itemType;
        }

        /// <summary>
        /// Item type
        /// </summary>
        public int ItemType { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", itemType: " + ItemType;
        }
    }
}
