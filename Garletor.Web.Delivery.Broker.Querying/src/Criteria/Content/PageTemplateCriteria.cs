namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    /// <summary>
    /// Checks if the template id of a page is equal,
    /// depending on the optionaly set operator, than the specified template id
    /// </summary>
    public class PageTemplateCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria.
        /// </summary>
        private static readonly string CRITERIA_NAME = "PageTemplateCriteria";

        internal PageTemplateCriteria()
        {
        }

        /// <summary>
        /// Checks if the template id of a page is equal to the specified page template id.
        /// </summary>
        /// <param name="templateId">The template id of the page</param>
        public PageTemplateCriteria(int templateId) : base(CRITERIA_NAME)
        {
            TemplateId = templateId;
        }

        /// <summary>
        /// The template id of the page
        /// </summary>
        public int TemplateId { get; protected set; }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", templateId: " + TemplateId;
        }
    }
}
