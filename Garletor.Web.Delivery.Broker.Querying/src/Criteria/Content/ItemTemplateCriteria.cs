namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Checks if the template id of an item is equal,
    /// depending on the optionaly set operator, than the specified template id
    /// </summary>
    public class ItemTemplateCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemTemplateCriteria";

        internal ItemTemplateCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the item template id is equal to the specified template id
        /// </summary>
        /// <param name="templateId">The id of the template of the item </param>
        public ItemTemplateCriteria(int templateId) : base(CRITERIA_NAME)
        {
            TemplateId = templateId;
        }

        /// <summary>
        /// The id of the template of the item 
        /// </summary>
        public int TemplateId { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", templateId: " + TemplateId;
        }
    }
}
