using System;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria
{
    /// <summary>
    /// Base for date comparisons. A null or empty string date leaves ConvertedDate at
    /// DateTime.MinValue; any other string that fails to parse throws.
    /// </summary>
    public abstract class DateCriteria : Criteria
    {
        internal DateCriteria()
        {
        }

        protected DateCriteria(string criteriaName, DateTime date) : base(criteriaName)
        {
            ConvertedDate = date;
        }

        /// <summary>
        /// This chain delegates to the three-argument constructor, which tries only the given
        /// format and has no fallback.
        /// </summary>
        protected DateCriteria(string criteriaName, string stringDate) : this(criteriaName, stringDate, DATE_FORMAT)
        {
        }

        protected DateCriteria(string criteriaName, string stringDate, string dateFormat) : base(criteriaName)
        {
            try
            {
                // A null or empty string leaves DateTime.MinValue; any other parse failure
                // reaches the caller.
                ConvertedDate = TimeUtils.ParseDate(stringDate, dateFormat);
            }
            catch
            {
                if (!string.IsNullOrEmpty(stringDate))
                    throw;
            }
        }

        protected DateCriteria(string criteriaName, string stringDate, FieldOperator op) : this(criteriaName, stringDate, DATE_FORMAT, op)
        {
        }

        /// <summary>
        /// Only the constructors that take an operator fall back to the dd/MM/yyyy format.
        /// </summary>
        protected DateCriteria(string criteriaName, string stringDate, string dateFormat, FieldOperator op) : base(criteriaName, op)
        {
            // try to convert the string date using the specified format
            try
            {
                ConvertedDate = TimeUtils.ParseDate(stringDate, dateFormat);
            }
            catch
            {
                // if this fails we try the backward compatible format
                try
                {
                    // This runs only if the primary format failed. If this second attempt fails
                    // too, a null or empty string leaves DateTime.MinValue and any other reaches
                    // the caller.
                    ConvertedDate = TimeUtils.ParseDate(stringDate, BACKWARDS_COMPATIBLE_DATE_FORMAT);
                }
                catch
                {
                    if (!string.IsNullOrEmpty(stringDate))
                        throw;
                }
            }
        }

        protected DateCriteria(string criteriaName, DateTime date, FieldOperator op) : base(criteriaName, op)
        {
            ConvertedDate = date;
        }

        /**
        * Provided string date formated in Date_Format, converted to a DateTime
        */
        public DateTime ConvertedDate
        {
            get;
            protected set;
        }

        public override string ToString()
        {
            // Operator.GetOperatorAsString throws if the operator has no entry in the lookup
            // table.
            return base.ToString() + ", operator: " + Operator.GetOperatorAsString() + ", stringDate: " + ConvertedDate.ToString();
        }

        /**
         * Supported date format for date operators
         */
        public static readonly string DATE_FORMAT = TimeUtils.DATE_FORMAT;

        /**
         * Fallback date format, used to maintain backwards compatibility
         */
        private static readonly string BACKWARDS_COMPATIBLE_DATE_FORMAT = "dd/MM/yyyy";
    }
}
