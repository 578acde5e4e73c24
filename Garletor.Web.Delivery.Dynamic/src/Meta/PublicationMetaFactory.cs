using System;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Factory of IPublicationMeta instances
    /// </summary>
    public class PublicationMetaFactory : AbstractMetaFactory, IPublicationMetaFactory
    {
        /// <summary>
        /// Get publication meta the specified publicationId
        /// </summary>
        /// <param name="publicationId">publicationId to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified publicationId</returns>
        public IPublicationMeta GetMeta(int publicationId)
        {
            // Stays null both when nothing is found and when a non-rethrown exception occurs.
            IPublicationMeta publicationMeta = null;

            // Like the page lookups, this rethrows only NotSupportedException and
            // AuthenticationException and turns every other failure into null.
            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPublicationMetaFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);

                publicationMeta = ExecuteFunc<IPublicationMeta>(function, true).FirstOrDefault();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception)
            {
                // Only the id is logged; the exception itself is not passed to the logger.
                Logger.Error("Failed to get meta for publication Id: " + publicationId);
            }

            return publicationMeta;
        }

        /// <summary>
        /// Get publication meta by the specified publicationUri
        /// </summary>
        /// <param name="publicationUri">publicationUri to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified tcm uri</returns>
        public IPublicationMeta GetMeta(string publicationUri)
        {
            TcmUri pubUri = TcmUri.FromString(publicationUri);
            if (pubUri != null)
            {
                // The uri's item id is used as the publication id, as in GetCustomMeta.
                return GetMeta(pubUri.ItemId);
            }

            return null;
        }

        /// <summary>
        /// Get publication meta for the spcified matching title
        /// </summary>
        /// <param name="title">publication title to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified title</returns>
        public IPublicationMeta[] GetMetaByTitle(string title)
        {
            // All property lookups go through ExecutePropertyFunc, so they share its value
            // escaping and its null-on-failure result.
            return ExecutePropertyFunc(PublicationProperty.TITLE, title);
        }

        /// <summary>
        /// Get publication meta for the spcified matching key
        /// </summary>
        /// <param name="key">publication key to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified key</returns>
        public IPublicationMeta[] GetMetaByKey(string key)
        {
            return ExecutePropertyFunc(PublicationProperty.KEY, key);
        }

        /// <summary>
        /// Get publication meta for the spcified matching path
        /// </summary>
        /// <param name="publicationPath">publication path to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified path</returns>
        public IPublicationMeta[] GetMetaByPublicationPath(string publicationPath)
        {
            return ExecutePropertyFunc(PublicationProperty.PUB_PATH, publicationPath);
        }

        /// <summary>
        /// Get publication meta for the spcified matching url
        /// </summary>
        /// <param name="publicationUrl">publication url to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified url</returns>
        public IPublicationMeta[] GetMetaByPublicationUrl(string publicationUrl)
        {
            return ExecutePropertyFunc(PublicationProperty.PUB_URL, publicationUrl);
        }

        /// <summary>
        /// Get publication meta for the specified matching multimedia path
        /// </summary>
        /// <param name="multimediaPath">multimedia publication path to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified multimedia path</returns>
        public IPublicationMeta[] GetMetaByMultimediaPath(string multimediaPath)
        {
            return ExecutePropertyFunc(PublicationProperty.MULTIMEDIA_PATH, multimediaPath);
        }

        /// <summary>
        /// Get publication meta for the specified matching multimedia url
        /// </summary>
        /// <param name="multimediaUrl">multimedia url to lookup</param>
        /// <returns>IPublicationMeta instance otherwise null if no publication exists for the specified multimedia url</returns>
        public IPublicationMeta[] GetMetaByMultimediaUrl(string multimediaUrl)
        {
            return ExecutePropertyFunc(PublicationProperty.MULTIMEDIA_URL, multimediaUrl);
        }

        /// <summary>
        /// Get all publication meta
        /// </summary>
        /// <returns>array of IPublicationMeta instances, return null if some error has occured</returns>
        public IPublicationMeta[] GetAllMeta()
        {
            // Null means the call failed; a successful call always gives an array.
            IPublicationMeta[] publicationMetas = null;

            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPublicationMetaListFunctionImport");

                publicationMetas = ExecuteFunc<IPublicationMeta>(function).ToArray();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception)
            {
                Logger.Error("Failed to get all meta.");
            }

            return publicationMetas;
        }

        /// <summary>
        /// Retrieve publication meta for the specified publication tcm uri
        /// </summary>
        /// <param name="publicationUri">publication tcmuri for which you want to retrieve meta information</param>
        /// <returns>ICustomMeta instance, null if no meta found</returns>
        public ICustomMeta GetCustomMeta(string publicationUri)
        {
            TcmUri pubUri = TcmUri.FromString(publicationUri);
            if (pubUri != null)
            {
                return GetCustomMeta(pubUri.ItemId);
            }

            return null;
        }

        /// <summary>
        /// Retrieve publication meta for the specified publicationId
        /// </summary>
        /// <param name="publicationId">publication id for which you want to retrieve meta information</param>
        /// <returns>ICustomMeta instance, null if no meta found</returns>
        public ICustomMeta GetCustomMeta(int publicationId)
        {
            ICustomMeta customMeta = null;

            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPublicationCustomMetaFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);

                customMeta = ExecuteFunc<ICustomMeta>(function, true).FirstOrDefault();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception)
            {
                // The exception and the publication id are not logged.
                Logger.Error("Failed to get custom meta.");
            }

            return customMeta;
        }

        /// <summary>
        /// Queries the publication list by one property and value. Returns null only on failure,
        /// otherwise the array the service gives.
        /// </summary>
        private IPublicationMeta[] ExecutePropertyFunc(PublicationProperty property, string value)
        {
            IPublicationMeta[] publicationMetas = null;

            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPublicationMetaListFunctionImport");
                // The enum member name is sent as the property name, so renaming a
                // PublicationProperty member changes the query.
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_PROPERTY, property.ToString());
                // Backslashes are replaced with '|' before sending, so "a\b" is sent as "a|b". A
                // null value throws inside the try, is caught and logged, and the method returns
                // null.
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PROPERTY_VALUE, value.Replace("\\", "|"));

                publicationMetas = ExecuteFunc<IPublicationMeta>(function).ToArray();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed to get meta by property '{0}' matching value '{1}'.", property, value), ex);
            }

            return publicationMetas;
        }
    }
}
