namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    using System;

    /// <summary>
    /// Criteria that checks if the initial publish date of an item is equal,
    /// greater than, less than etc. depending on the optionaly set operator,
    /// than the specified date
    /// </summary>
    public class ItemInitialPublishDateCriteria : DateCriteria
    {
        /// <summary>
        /// Name passed to the DateCriteria base.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemInitialPublishDateCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly.
        /// </summary>
        internal ItemInitialPublishDateCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the initial publish date of an item is equal to the specified initial publish date
        /// </summary>
        /// <param name="initialPublishDate">Item initial publish date</param>
        public ItemInitialPublishDateCriteria(DateTime initialPublishDate) : base(CRITERIA_NAME, initialPublishDate)
        {
        }

        /// <summary>
        /// Criteria that checks if the initial publish date of an item is equal to the specified initial publish date
        /// </summary>
        /// <param name="initialPublishDate">Item initial publish date in string format</param>
        public ItemInitialPublishDateCriteria(string initialPublishDate) : base(CRITERIA_NAME, initialPublishDate)
        {
        }

        /// <summary>
        /// Criteria that checks if the initial publish date of an item is equal to the specified initial publish date
        /// </summary>
        /// <param name="initialPublishDate">Item initial publish date in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        public ItemInitialPublishDateCriteria(string initialPublishDate, string dateFormat) : base(CRITERIA_NAME, initialPublishDate, dateFormat)
        {
        }

        /// <summary>
        /// Criteria that checks if the initial publish date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="initialPublishDate">Item initial publish date in string format</param>
        /// <param name="op">Comparison operator</param>
        public ItemInitialPublishDateCriteria(string initialPublishDate, FieldOperator op) : base(CRITERIA_NAME, initialPublishDate, op)
        {
        }      
        
        /// <summary>
        /// Criteria that checks if the initial publish date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="initialPublishDate">Item initial publish date in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        /// <param name="op">Comparison operator</param>
        public ItemInitialPublishDateCriteria(string initialPublishDate, string dateFormat, FieldOperator op) : base(CRITERIA_NAME, initialPublishDate, dateFormat, op)
        {
        }

        /// <summary>
        /// Criteria that checks if the initial publish date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="initialPublishDate">Item initial publish date</param>
        /// <param name="op">Comparison operator</param>
        public ItemInitialPublishDateCriteria(DateTime initialPublishDate, FieldOperator op) : base(CRITERIA_NAME, initialPublishDate, op)
        {
        }
    }
}
