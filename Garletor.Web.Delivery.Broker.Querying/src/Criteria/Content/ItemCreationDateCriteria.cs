namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Content
{
    using System;

    /// <summary>
    /// Criteria that checks if the creation date of an item is equal,
    /// greater than, less than etc. depending on the optionaly set operator,
    /// than the specified date
    /// </summary>
    public class ItemCreationDateCriteria : DateCriteria
    {
        /// <summary>
        /// Name passed to the DateCriteria base, which handles parsing and operators.
        /// </summary>
        private static readonly string CRITERIA_NAME = "ItemCreationDateCriteria";

        /// <summary>
        /// Parameterless constructor for use inside the assembly.
        /// </summary>
        internal ItemCreationDateCriteria()
        {
        }

        /// <summary>
        /// Criteria that checks if the creation date of an item is equal to the specified date
        /// </summary>
        /// <param name="creationDate">Item creation date</param>
        public ItemCreationDateCriteria(DateTime creationDate) : base(CRITERIA_NAME, creationDate)
        {
        }

        /// <summary>
        /// Criteria that checks if the creation date of an item is equal to the specified date
        /// </summary>
        /// <param name="creationDate">Item creation date in string format</param>
        public ItemCreationDateCriteria(string creationDate) : base(CRITERIA_NAME, creationDate)
        {
        }      

        /// <summary>
        /// Criteria that checks if the creation date of an item is equal to the specified date
        /// </summary>
        /// <param name="creationDate">Item creation date in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        public ItemCreationDateCriteria(string creationDate, string dateFormat) : base(CRITERIA_NAME, creationDate, dateFormat)
        {
        }    
        
        /// <summary>
        /// Criteria that checks if the creation date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="creationDate">Item creation date in string format</param>
        /// <param name="op">Comparison operator</param>
        public ItemCreationDateCriteria(string creationDate, FieldOperator op) : base(CRITERIA_NAME, creationDate, op)
        {
        }        
        
        /// <summary>
        /// Criteria that checks if the creation date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="creationDate">Item creation date in string format</param>
        /// <param name="dateFormat">Date format of input date string</param>
        /// <param name="op">Comparison operator</param>
        public ItemCreationDateCriteria(string creationDate, string dateFormat, FieldOperator op) : base(CRITERIA_NAME, creationDate, dateFormat, op)
        {
        }

        /// <summary>
        /// Criteria that checks if the creation date of an item is equal,
        /// greater than, less than etc. depending on the specified operator,
        /// than the specified date
        /// </summary>
        /// <param name="creationDate">Item creation date</param>
        /// <param name="op">Comparison operator</param>
        public ItemCreationDateCriteria(DateTime creationDate, FieldOperator op) : base(CRITERIA_NAME, creationDate, op)
        {
        }
    }
}
