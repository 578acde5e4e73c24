namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    using System;

    /// <summary>
    /// Criteria that checks if the modification date of an item is equal,
    /// greater than, less than etc. depending on the optionaly set operator,
    /// than the specified date
    /// </summary>
    public class ItemModificationDateCriteria : DateCriteria
    {
        /// <summary>
        /// Name passed to the DateCriteria base.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemModificationDateCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly.
        /// </summary>
        internal ItemModificationDateCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the modification date of an item is equal to the specified date
        /// </summary>
        /// <param name="modificationDate">Item modification date</param>
        public ItemModificationDateCriteria(DateTime modificationDate) : base(CRITERIA_NAME, modificationDate)
        {
        }

        /// <summary>
        /// Criteria that checks if the modification date of an item is equal to the specified date
        /// </summary>
        /// <param name="modificationDate">Item modification date in string format</param>
        public ItemModificationDateCriteria(string modificationDate) : base(CRITERIA_NAME, modificationDate)
        {
        }      

        /// <summary>
        /// Criteria that checks if the modification date of an item is equal to the specified date
        /// </summary>
        /// <param name="modificationDate">Item modification date in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        public ItemModificationDateCriteria(string modificationDate, string dateFormat) : base(CRITERIA_NAME, modificationDate, dateFormat)
        {
        }       
        
        /// <summary>
        /// Criteria that checks if the modification date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="modificationDate">Item modification date in string format</param>
        /// <param name="op">Comparison operator</param>
        public ItemModificationDateCriteria(string modificationDate, FieldOperator op) : base(CRITERIA_NAME, modificationDate, op)
        {
        }        
        
        /// <summary>
        /// Criteria that checks if the modification date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="modificationDate">Item modification date in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        /// <param name="op">Comparison operator</param>
        public ItemModificationDateCriteria(string modificationDate, string dateFormat, FieldOperator op) : base(CRITERIA_NAME, modificationDate, dateFormat, op)
        {
        }

        /// <summary>
        /// Criteria that checks if the modification date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="modificationDate">Item modification date</param>
        /// <param name="op">Comparison operator</param>
        public ItemModificationDateCriteria(DateTime modificationDate, FieldOperator op) : base(CRITERIA_NAME, modificationDate, op)
        {
        }
    }
}
