/*
 * Declares schema metadata lookups: one schema by publication and schema id, or lists per
 * publication or overall.
 */
using Garletor.Web.Delivery.Model.Meta;
using System.Collections.Generic;
namespace Garletor.Web.Delivery.Dynamic.Meta {
    
    
    public interface ISchemaFactory {
        ISchemaMeta GetSchema(int publicationId, int schemaId);
        IList<ISchemaMeta> GetSchemas(int publicationId);

        IList<ISchemaMeta> GetSchemas();
    }
}
