namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    using System;

    /// <summary>
    /// Criteria that checks if the publish date on item is equal,
    /// greater than, less than etc. depending on the optionaly set operator,
    /// than the specified date
    /// </summary>
    public class ItemLastPublishedDateCriteria : DateCriteria
    {
        /// <summary>
        /// Name passed to the DateCriteria base.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemLastPublishedDateCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly.
        /// </summary>
        internal ItemLastPublishedDateCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the publish date on item is equal to the specified date.
        /// </summary>
        /// <param name="lastPublishedDate">Expected publication date of item</param>
        public ItemLastPublishedDateCriteria(string lastPublishedDate) : base(CRITERIA_NAME, lastPublishedDate)
        {
        }

        /// <summary>
        /// Criteria that checks if the publish date is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="lastPublishedDate">Expected publication date on item</param>
        /// <param name="op">Comparison operator</param>
        public ItemLastPublishedDateCriteria(string lastPublishedDate, FieldOperator op) : base(CRITERIA_NAME, lastPublishedDate, op)
        {
        }      
        
        /// <summary>
        /// Criteria that checks if the publication date of an item is equal to the specified publication date.
        /// </summary>
        /// <param name="lastPublishedDate">Expected publication date on item</param>
        public ItemLastPublishedDateCriteria(DateTime lastPublishedDate) : base(CRITERIA_NAME, lastPublishedDate)
        {
        }        
      
        /// <summary>
        /// Criteria that checks if the publication date is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="lastPublishedDate">Expected publication date on item</param>
        /// <param name="dateFormat">Date format of input date string</param>
        /// <param name="op">Comparison operator</param>
        public ItemLastPublishedDateCriteria(string lastPublishedDate, string dateFormat, FieldOperator op) : base(CRITERIA_NAME, lastPublishedDate, dateFormat, op)
        {
        }

        /// <summary>
        /// Criteria that checks if the publication date is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="lastPublishedDate">Expected publication date of the item</param>
        /// <param name="op">Comparison operator</param>
        public ItemLastPublishedDateCriteria(DateTime lastPublishedDate, FieldOperator op) : base(CRITERIA_NAME, lastPublishedDate, op)
        {
        }
        
        /// <summary>
        /// Criteria that checks if the publication date of an item is equal to the specified date
        /// </summary>
        /// <param name="lastPublishedDate">Expected publication date of the item in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        public ItemLastPublishedDateCriteria(string lastPublishedDate, string dateFormat) : base(CRITERIA_NAME, lastPublishedDate, dateFormat)
        {
        }       
    }
}
