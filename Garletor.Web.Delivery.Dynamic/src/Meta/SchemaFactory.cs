using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Factory of ISchemaMeta instances
    /// </summary>
    public class SchemaFactory : AbstractMetaFactory, ISchemaFactory
    {
        /// <summary>
        /// Get schema meta for the specified schema and publication
        /// </summary>
        /// <param name="publicationId">publication id</param>
        /// <param name="schemaId">schema item id</param>
        /// <returns>schema meta entity otherwise null if none found</returns>
        public ISchemaMeta GetSchema(int publicationId, int schemaId)
        {
            // Unlike the other factories, schema lookups have no try/catch, so every service
            // exception reaches the caller.
            ODataV4ClientFunction function = new ODataV4ClientFunction("GetSchemaMetaFunctionImport");
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_SCHEMA_ID, schemaId);

            // FirstOrDefault gives null when no schema matches the publication and schema ids.
            return (ExecuteFunc<ISchemaMeta>(function, true).FirstOrDefault());
        }

        /// <summary>
        /// Get all schemas for a given publication
        /// </summary>
        /// <param name="publicationId">publication id</param>
        /// <returns>list of schema meta entities</returns>
        public IList<ISchemaMeta> GetSchemas(int publicationId)
        {
            // Same function import as the parameterless overload; the publication id parameter
            // narrows it to one publication.
            ODataV4ClientFunction function = new ODataV4ClientFunction("GetSchemaMetaListFunctionImport");
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);

            return ExecuteFunc<ISchemaMeta>(function).ToList();
        }

        /// <summary>
        /// Get all schemas across all publications
        /// </summary>
        /// <returns>list of schema meta entities</returns>
        public IList<ISchemaMeta> GetSchemas()
        {
            // With no publication id parameter, schemas of all publications are returned.
            ODataV4ClientFunction function = new ODataV4ClientFunction("GetSchemaMetaListFunctionImport");

            return ExecuteFunc<ISchemaMeta>(function).ToList();
        }
    }
}
