namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Wraps a component's metadata. The base Item wraps the same object, so Id, Title and the
    /// dates come from the same source.
    /// </summary>
    public sealed class ComponentMeta : Item, IComponentMeta
    {
        /// <summary>
        /// Kept as the component-specific interface so that SchemaId and IsMultimedia can be read
        /// without casting.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.IComponentMeta Wrapped { get; set; }
        internal ComponentMeta(Garletor.Web.Delivery.Model.Meta.IComponentMeta componentMeta) : base(componentMeta)
        {
            Wrapped = componentMeta;
        }

        /// <summary>
        /// Gets the Schema Id of this Component Metadata
        /// </summary>
        public int SchemaId
        {
            get
            {
                return Wrapped.SchemaId;
            }
        }

        /// <summary>
        /// Returns the CustomMeta
        /// </summary>
        /// <returns>CustomMeta</returns>
        public CustomMeta CustomMeta
        {
            get
            {
                // The cast to IItem selects that interface's CustomMeta. A new wrapper is built on
                // every read, so two reads never give the same instance.
                return new CustomMeta(((Garletor.Web.Delivery.Model.Meta.IItem)Wrapped).CustomMeta);
            }
        }

        /// <summary>
        /// Returns the Author
        /// </summary>
        /// <returns>string</returns>
        public string Author
        {
            get
            {
                // Author is read through the IItem view of the same wrapped object.
                return ((Garletor.Web.Delivery.Model.Meta.IItem)Wrapped).Author;
            }
        }

        /// <summary>
        /// Returns if Component is possibly a multimedia
        /// </summary>
        /// <returns>IsMultimedia</returns>
        public bool IsMultimedia
        {
            get
            {
                return Wrapped.IsMultimedia;
            }
        }
    }
}
