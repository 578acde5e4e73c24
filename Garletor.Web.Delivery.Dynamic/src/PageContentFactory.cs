/*
 * Wraps a page's stored content, fetched from the content service, in an ICharacterData model.
 * Both public overloads end in GetCharacterData, which queries by page and publication id with
 * rendering turned off. When the constructor asked for it, the query also skips the extension
 * check. A page that is not found, or a URI that cannot be parsed, gives null.
 */
using System;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Data;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using System.Linq;
namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// <para>This class realizes the IPageContentFactory interface.</para>
    /// <para>This createsan ICharacterData model containing the kpage content by calling the Dynamic Content oData
    /// service.</para>
    /// </summary>
    /// <remarks>
    /// It is intended for this to be used directly, rather than creating your own implementation
    /// of IPageContentFactory.
    /// </remarks>
    public class PageContentFactory : IPageContentFactory
    {
        /// <summary>
        /// Set only by the constructors; when true, every query adds the skip-extension-check key.
        /// </summary>
        private bool _skipExtensionCheck;

        public PageContentFactory()
        {
            this._skipExtensionCheck = false;
        }

        public PageContentFactory(bool skipExtensionCheck)
        {
            this._skipExtensionCheck = skipExtensionCheck;
        }

        public ICharacterData GetPageContent(int publicationId, int pageId)
        {
            return GetCharacterData(publicationId, pageId);
        }

        public ICharacterData GetPageContent(string pageUri)
        {
            try
            {
                // tcm:5-42-64 gives publication 5 and page 42; NotSupportedException propagates
                // while other parse errors are logged and return null.
                TcmUri tcmPageUri = new TcmUri(pageUri);
                return GetPageContent(tcmPageUri.PublicationId, tcmPageUri.ItemId);
            }
            catch(NotSupportedException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error("Unable to parse the given pageUri.", e);
            }
            return null;
        }

        private ICharacterData GetCharacterData(int publicationId, int pageId)
        {
            Logger.Debug("Getting page contents from content-service");
            ODataClientQuery query = new ODataClientQuery();
            query.CacheRegion = CacheRegions.REGION;
            query.WithKey(ContentServiceClientConstants.QUERY_PARAM_PAGE_ID, (object)pageId);
            query.WithKey(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, (object)publicationId);
            // Rendering is always sent as false here, unlike PageContentAssemblerImpl, which sends
            // no render key.
            query.WithKey(ContentServiceClientConstants.QUERY_PARAM_RENDER_CONTENT, (object)false);
            if (_skipExtensionCheck)
            {
                query.WithKey(ContentServiceClientConstants.QUERY_PARAM_ITEM_SKIP_EXTENSION_CHECK, (object)true);
            }
            var pageContent = ContentServiceProvider.Instance.ServiceClient.CreateQuery<Tridion.ContentDelivery.PageContent>(query).FirstOrDefault();
            if (pageContent != null)
            {
                // The model takes its ids and charset from the returned content rather than from
                // the arguments, and only the first match is used.
                return ModelFactory.CharacterData(pageContent.PublicationId, pageContent.PageId, pageContent.Content, pageContent.CharSet);
            }
            Logger.Debug("Could not create characterData, pageContent was null");
            return null;
        }
    }
}
