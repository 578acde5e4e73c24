using Garletor.Web.Delivery.Model.Data;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Defines the contract for PageContentFactory
    /// </summary>
    public interface IPageContentFactory
    {
        /// <summary>
        /// Get content as ICharacterData instance for the specified publicationId and pageId
        /// </summary>
        /// <param name="publicationId">the publicationId of the item published</param>
        /// <param name="pageId">the page id of the item published</param>
        /// <returns>ICharacterData instance otherwise null if nothing found for the params</returns>
        ICharacterData GetPageContent(int publicationId, int pageId);
        /// <summary>
        /// Get content as ICharacterData instance for the specified pageUri
        /// </summary>
        /// <param name="pageUri">the uri of the item</param>
        /// <returns>ICharacterData instance otherwise null if nothing found for the uri</returns>
        ICharacterData GetPageContent(string pageUri);
    }
}
