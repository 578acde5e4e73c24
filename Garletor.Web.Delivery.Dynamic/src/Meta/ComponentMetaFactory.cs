using System;
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ContentService;
using System.Linq;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Meta data dynamic processing for components.
    /// </summary>
    public class ComponentMetaFactory : AbstractMetaFactory, IComponentMetaFactory
    {
        /// <summary>
        /// Defaults to 0 when the string constructor is given an unparseable uri; lookups then run
        /// against publication 0.
        /// </summary>
        private readonly int _publicationId;
        
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="publicationId">publication id</param>
        public ComponentMetaFactory(int publicationId)
        {
            _publicationId = publicationId;
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="publicationUri">publication uri</param>
        public ComponentMetaFactory(string publicationUri)
        {
            var tcmUri = TcmUri.FromString(publicationUri);
            if (tcmUri != null)
            {
                // Takes the item id, not the publication id, so the uri given is expected to be
                // the publication's own uri.
                _publicationId = tcmUri.ItemId;
            }
        }
        #region IComponentMetaFactory Members

        /// <summary>
        /// Gets the meta data of a component with a specified id
        /// </summary>
        /// <param name="componentId">component id</param>
        /// <returns>component meta, or <c>null</c> when the specified component doesn't exist</returns>
        public IComponentMeta GetMeta(int componentId)
        {
            var function = new ODataV4ClientFunction("GetComponentMetaFunctionImport");
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_ID, componentId);
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, _publicationId);
            // No error handling here; only the string overload catches and logs.
            return ExecuteFunc<IComponentMeta>(function, true).FirstOrDefault();
        }
        /// <summary>
        /// Gets meta data of a component.
        /// </summary>
        /// <param name="componentUrl">url of component</param>
        /// <returns>component data, or <c>null</c> when the specified component doesn't exist</returns>
        public IComponentMeta GetMeta(string componentUrl)
        {
            var tcmUri = TcmUri.FromString(componentUrl);
            if (tcmUri != null)
            {
                try
                {
                    // Only the item id is used; the uri's own publication is ignored in favour of
                    // the one this factory was built with.
                    return GetMeta(tcmUri.ItemId);
                }
                catch (NotSupportedException) { throw; }
                catch (System.Security.Authentication.AuthenticationException) { throw; }
                catch (Exception)
                {
                    // The caught exception is not passed on, so the log entry holds only the url,
                    // not the cause.
                    Logger.Error(StringUtils.Format("Failed to get meta for component url: {0}", componentUrl), (Exception)null);
                }
            }

            return null;
        }

        #endregion
    }
}
