using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// COM object that represents the <see cref="T:Schema"/> class.
    /// </summary>
    public sealed class SchemaFactory : IDisposable
    {
        /// <summary>
        /// A factory with no scope; the publication id is passed on each call.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Meta.ISchemaFactory _factory;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SchemaFactory"/> class.
        /// </summary>
        public SchemaFactory()
        {
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.SchemaFactory();
        }

        /// <summary>
        /// Get Schema By Schema id.
        /// </summary>
        /// <param name="publicationId">publication id</param>
        /// <param name="schemaId">schema id </param>
        /// <returns>Schema Meta</returns>
        public SchemaMeta GetSchema(int publicationId, int schemaId)
        {
            // Both ids are needed because schema ids are resolved per publication; no match gives
            // null.
            return Wrap(_factory.GetSchema(publicationId, schemaId));
        }

        /// <summary>
        /// Get Schemas By Publication id.
        /// </summary>
        /// <param name="publicationId">publication id</param>
        /// <returns>Schema Metas</returns>
        public System.Collections.IList GetSchemas(int publicationId)
        {
            // Returns a non-generic IList; each element must be cast by the caller.
            return Conversions.Convert(_factory.GetSchemas(publicationId));
        }

        /// <summary>
        /// Gets the Schemas.
        /// </summary>
        /// <returns>Schema Metas</returns>
        public System.Collections.IList GetSchemas()
        {
            // No publication filter is passed, so schemas across publications come back.
            return Conversions.Convert(_factory.GetSchemas());
        }

        /// <summary>
        /// Maps a null lookup result to null instead of wrapping it.
        /// </summary>
        internal SchemaMeta Wrap(Garletor.Web.Delivery.Model.Meta.ISchemaMeta o)
        {
            if (o == null)
            {
                return null;
            }

            return new SchemaMeta(o);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
