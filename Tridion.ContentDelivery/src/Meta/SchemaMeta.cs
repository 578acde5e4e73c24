using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>COM object that represents the <see cref="T:SchemaMeta"/> class.</summary>
    public class SchemaMeta: IDisposable
    {
        /// <summary>
        /// The library schema behind every property; it is set only by the internal constructor.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.ISchemaMeta Wrapped { get; set; }

        internal SchemaMeta(Garletor.Web.Delivery.Model.Meta.ISchemaMeta schemaMeta)
        {
            Wrapped = schemaMeta;
        }

        /// <summary>
        /// Gets the publication id of this Schema
        /// </summary>
        /// <returns>numer</returns>
        public int PublicationId
        {
            get
            {
                return Wrapped.PublicationId;
            }
        }

        /// <summary>
        /// Gets the id of the Schema
        /// </summary>
        /// <returns>number</returns>
        public int SchemaId
        {
            get
            {
                // Paired with PublicationId, this is the key used by SchemaFactory.GetSchema.
                return Wrapped.SchemaId;
            }
        }


        /// <summary>
        /// Gets the title of the Schema
        /// </summary>
        /// <returns>string</returns>
        public string Title
        {
            get
            {
                return Wrapped.Title;
            }
        }


        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    
}
}
