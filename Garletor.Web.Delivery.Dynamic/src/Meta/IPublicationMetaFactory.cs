/*
 * Declares lookups of publication metadata. One meta comes back by numeric id or URI, and arrays
 * come back by title, key, publication or multimedia path or URL, or for all publications. Custom
 * meta is fetched by URI or id.
 */
using Garletor.Web.Delivery.Model.Meta;
namespace Garletor.Web.Delivery.Dynamic.Meta {
    
    
    public interface IPublicationMetaFactory {
        IPublicationMeta GetMeta(int publicationId);

        IPublicationMeta GetMeta(string publicationUri);
        
        /// <summary>
        /// From here on, every lookup other than by id or URI returns an array.
        /// </summary>
        IPublicationMeta[] GetMetaByTitle(string title);
        
        IPublicationMeta[] GetMetaByKey(string key);
        
        IPublicationMeta[] GetMetaByPublicationPath(string publicationPath);
        
        IPublicationMeta[] GetMetaByPublicationUrl(string publicationUrl);
        
        IPublicationMeta[] GetMetaByMultimediaPath(string multimediaPath);
        
        IPublicationMeta[] GetMetaByMultimediaUrl(string multimediaUrl);
        
        IPublicationMeta[] GetAllMeta();
        
        ICustomMeta GetCustomMeta(string publicationUri);
        
        ICustomMeta GetCustomMeta(int publicationId);
    }
}
