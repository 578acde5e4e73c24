namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Template metadata; the base Item reads the shared fields from the same object.
    /// </summary>
    public class TemplateMeta : Item, ITemplateMeta
    {
        /// <summary>
        /// Hides Item.Wrapped with the template type; the constructor sets both to the same
        /// instance.
        /// </summary>
        internal new Garletor.Web.Delivery.Model.Meta.ITemplateMeta Wrapped { get; set; }
        internal TemplateMeta(Garletor.Web.Delivery.Model.Meta.ITemplateMeta templateMeta) : base(templateMeta)
        {
            Wrapped = templateMeta;
        }

        /// <summary>
        /// Gets the OutputFormat of this TemplateMeta
        /// </summary>
        public string OutputFormat
        {
            get
            {
                return Wrapped.OutputFormat;
            }
        }

        /// <summary>
        /// Gets the Priority of this TemplateMeta
        /// </summary>
        public int Priority
        {
            get
            {
                return Wrapped.Priority;
            }
        }

        /// <summary>
        /// Gets the CustomMeta of this TemplateMeta
        /// </summary>
        public CustomMeta CustomMeta
        {
            get
            {
                // Builds a new CustomMeta from IItem's CustomMeta on every read.
                return new CustomMeta(((Garletor.Web.Delivery.Model.Meta.IItem)Wrapped).CustomMeta);
            }
        }
    }
}
