namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata
{
    using System;
    using Garletor.Web.Delivery.Core;

    /// <summary>
    /// Criteria which checks if the value of the specified meta is equal, greater then, 
    /// less then, etc. depending on the optionaly set operator, then the specified value.
    /// </summary>
    public class CustomMetaValueCriteria : Criteria
    {
        /// <summary>
        /// Name passed to the base Criteria; the field is not readonly.
        /// </summary>
        private static string CRITERIA_NAME = "CustomMetaValueCriteria";

        /// <summary>
        /// Shared counter for all instances, so each instance gets its own signature id.
        /// </summary>
        private static readonly AtomicInteger SIGNATURE_ID_GENERATOR = new AtomicInteger();
        /// <summary>
        /// Taken once at construction, so every instance, including one made by the internal
        /// constructor, uses up a number from the counter.
        /// </summary>
        private readonly int _signatureId = SIGNATURE_ID_GENERATOR.Increment;

        /// <summary>
        /// Parameterless constructor for use inside the assembly; KeyValue and MetadataKey stay
        /// null.
        /// </summary>
        internal CustomMetaValueCriteria()
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        public CustomMetaValueCriteria(string keyValue) : base(CRITERIA_NAME)
        {
            KeyValue = keyValue;
            MetaDataType = MetadataType.STRING;
            // With no key criteria, MetadataKey is the empty string rather than null.
            MetadataKey = string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, string keyValue) : base(CRITERIA_NAME)
        {
            KeyValue = keyValue;
            MetaDataType = MetadataType.STRING;
            // A null key criteria is accepted and gives an empty MetadataKey, which means the
            // value is matched without a key name.
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the operator, then the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(string keyValue, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            // String values keep the operator exactly as given, LIKE included, unlike the float
            // and date overloads.
            KeyValue = keyValue;
            MetaDataType = MetadataType.STRING;
            MetadataKey = string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the optionaly set operator, then the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, string keyValue, FieldOperator op) : base(CRITERIA_NAME, op)
        {
            KeyValue = keyValue;
            MetaDataType = MetadataType.STRING;
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        public CustomMetaValueCriteria(float keyValue) : this(null, keyValue)
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, float keyValue) : base(CRITERIA_NAME)
        {
            // Without an operator, the base Criteria picks the default; the float is boxed into
            // KeyValue.
            KeyValue = keyValue;
            MetaDataType = MetadataType.FLOAT;
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the operator, then the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(float keyValue, FieldOperator op) : base(CRITERIA_NAME, filterLikeOperator(op))
        {
            // filterLikeOperator turns LIKE into EQUAL, because a pattern match makes no sense for
            // a number.
            KeyValue = keyValue;
            MetaDataType = MetadataType.FLOAT;
            MetadataKey = string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the optionaly set operator, then the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, float keyValue, FieldOperator op) : base(CRITERIA_NAME, filterLikeOperator(op))
        {
            KeyValue = keyValue;
            MetaDataType = MetadataType.FLOAT;
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : string.Empty;
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        public CustomMetaValueCriteria(DateTime keyValue) : this(null, keyValue)
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, DateTime keyValue) : base(CRITERIA_NAME)
        {
            KeyValue = keyValue;
            MetaDataType = MetadataType.DATE;
            // The date overloads use "" where the string and float overloads use string.Empty; the
            // two are the same value.
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : "";
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the operator, then the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(DateTime keyValue, FieldOperator op) : this(null, keyValue, op)
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the optionaly set operator, then the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, DateTime keyValue, FieldOperator op) : base(CRITERIA_NAME, filterLikeOperator(op))
        {
            // A DateTime value given with LIKE becomes an EQUAL comparison.
            KeyValue = keyValue;
            MetaDataType = MetadataType.DATE;
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : "";
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="dateFormat">Date format of input date strings</param>
        public CustomMetaValueCriteria(string keyValue, string dateFormat) : this(null, keyValue, dateFormat)
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal to the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="dateFormat">Date format of input date strings</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, string keyValue, string dateFormat) : base(CRITERIA_NAME)
        {
            // Unlike the range criteria, a parse failure is not caught here, so it reaches the
            // caller and the object is not constructed.
            KeyValue = TimeUtils.ParseDate(keyValue, dateFormat);
            MetaDataType = MetadataType.DATE;
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : "";
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the optionaly set operator, then the specified keyValue.
        /// </summary>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="dateFormat">Date format of input date strings</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(string keyValue, string dateFormat, FieldOperator op) : this(null, keyValue, dateFormat, op)
        {
        }

        /// <summary>
        /// Checks if the value of the specified meta is equal, greater then, 
        /// less then, etc. depending on the optionaly set operator, then the specified keyValue.
        /// </summary>
        /// <param name="customMetaKeyCriteria">Custom metadata criteria consisting of metadata name and operator</param>
        /// <param name="keyValue">Metadata value</param>
        /// <param name="dateFormat">Date format of input date strings</param>
        /// <param name="op">Comparison operator</param>
        public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKeyCriteria, string keyValue, string dateFormat, FieldOperator op) : base(CRITERIA_NAME, filterLikeOperator(op))
        {
            // Parsing happens after the base constructor has run, so the operator filter is
            // already applied when parsing fails.
            KeyValue = TimeUtils.ParseDate(keyValue, dateFormat);
            MetaDataType = MetadataType.DATE;
            MetadataKey = customMetaKeyCriteria != null ? customMetaKeyCriteria.KeyName : "";
        }

        /// <summary>
        /// Criteria value
        /// </summary>
        public object KeyValue { get; protected set; }

        /// <summary>
        /// Metadata Type
        /// </summary>
        public MetadataType MetaDataType { get; protected set; }

        /// <summary>
        /// Metadata key
        /// </summary>
        public string MetadataKey { get; protected set; }

        protected override bool IsLikeOperatorApplicable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The signature is chosen by whether MetadataKey is empty: an empty key uses this
        /// instance's unique id, a non-empty key uses the key itself. For example, key "x"
        /// gives "CMV.x", and an empty key with id 7 gives "CMV.7".
        /// </summary>
        protected override string Signature
        {
            get { return "CMV." + (string.IsNullOrEmpty(MetadataKey) ? _signatureId.ToString() : MetadataKey); }
        }

        public override string ToString()
        {
            return base.ToString() + ", operator: " + FieldOperatorExtensions.GetOperatorAsString(Operator) + ", metaDataType: " + MetaDataType + ", metadataField: " + MetadataKey + ", keyValue: " +
                   KeyValue;
        }

        /// <summary>
        /// The float and date overloads route their operator through here; every operator other
        /// than LIKE passes through unchanged.
        /// </summary>
        private static FieldOperator filterLikeOperator(FieldOperator op)
        {
            if (FieldOperator.LIKE == op)
            {
                return FieldOperator.EQUAL;
            }
            return op;
        }
    }
}
