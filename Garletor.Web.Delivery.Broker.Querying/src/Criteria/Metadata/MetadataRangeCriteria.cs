namespace Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata
{
    /// <summary>
    /// Checks if the value of the specified meta is in the specified range
    /// </summary>
    public abstract class MetadataRangeCriteria : Criteria
    {
        /// <summary>
        /// Parameterless constructor for use inside the assembly; no type, field or range is set.
        /// </summary>
        internal MetadataRangeCriteria()
        {
        }

        /// <summary>
        /// Subclasses supply their own criteria name and metadata type; the begin and end values
        /// are set by the subclass after this runs.
        /// </summary>
        protected MetadataRangeCriteria(string criteriaName, MetadataType metadataType, string fieldName, bool rangeIncluded) : base(criteriaName)
        {
            MetadataType = metadataType;
            // A null field name is accepted; the constructors without a field name pass null.
            MetadataKey = FieldName = fieldName;
            RangeIncluded = rangeIncluded;
        }

        /// <summary>
        /// Name of the meta field
        /// </summary>
        protected string FieldName { get; set; }

        /// <summary>
        /// Determines if the begining and the ending range values are included in the result set.
        /// </summary>
        public bool RangeIncluded { get; protected set; }

        /// <summary>
        /// Metadata type
        /// </summary>
        public MetadataType MetadataType { get; protected set; }

        /// <summary>
        /// Metadata Key
        /// </summary>
        public string MetadataKey { get; protected set; }

        /// <summary>
        /// Range beginning value
        /// </summary>
        public object BeginRange { get; protected set; }

        /// <summary>
        /// Range ending value
        /// </summary>
        public object EndRange { get; protected set; }

        public override string ToString()
        {
            return base.ToString()
                + ", metadataType: "
                + MetadataType + ", fieldName: " + FieldName
                + ", beginRange: " + BeginRange
                + ", endRange: " + EndRange
                + ", rangeIncluded: " + RangeIncluded;
        }

        /// <summary>
        /// The signature joins type, field, both bounds and the inclusion flag, so criteria with the same values share
        /// a signature; a null bound shows up as an empty segment, as in "...:DATE:f:::False".
        /// </summary>
        protected override string Signature
        {
            get { return base.Signature + ":" + MetadataType + ":" + FieldName + ":" + BeginRange + ":" + EndRange + ":" + RangeIncluded; }
        }
    }
}
