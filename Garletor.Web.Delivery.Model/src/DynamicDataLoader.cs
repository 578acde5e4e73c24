/*
 * Lazily loads two kinds of content-item field from the content service and caches each result by
 * field name. LoadField returns a cached value when present; otherwise it builds the query,
 * expands the requested field and sends it to the matching private fetcher. The result is stored
 * even when it is null. SetLoadedField lets callers prefill a field so no service call is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model.Meta;
using Tridion.ContentDelivery;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Model
{
    [Serializable]
    internal sealed class DynamicDataLoader : IContentServiceClientDataLoader
    {
        /// <summary>
        /// Cache keyed by field name; a stored null still counts as loaded, so that field is never
        /// queried again.
        /// </summary>
        private Dictionary<string, object> _loaded = new Dictionary<string, object>();

        /// <summary>
        /// Wraps the custom metas of the first Component or Page matched; other entity names or no
        /// match give an empty list. The new DynamicDataLoader passed in gives the returned meta
        /// its own cache, separate from this one.
        /// </summary>
        private ICustomMeta GetCustomMeta(ODataClientQuery query)
        {
            var list = new List<Tridion.ContentDelivery.CustomMeta>();
            try
            {
                if (query.EntityName == "Component")
                {
                    var item = ContentServiceProvider.Instance.ServiceClient.CreateQuery<Component>(query).FirstOrDefault();
                    if (item != null)
                    {
                        list = item.CustomMetas.ToList();
                    }
                }
                else if (query.EntityName == "Page")
                {
                    var item = ContentServiceProvider.Instance.ServiceClient.CreateQuery<Page>(query).FirstOrDefault();
                    if (item != null)
                    {
                        list = item.CustomMetas.ToList();
                    }
                }
            }
            catch (NotSupportedException)
            {
                // Only NotSupportedException and AuthenticationException propagate; any other
                // exception is logged and the empty list is wrapped.
                throw;
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to load data from content service", ex);
            }
            return ModelFactory.CustomMeta(list, new DynamicDataLoader());
        }

        /// <summary>
        /// Always queries as Page; returns null when no page matches, it has no presentations, or
        /// the call throws.
        /// </summary>
        private List<IComponentPresentationMeta> GetComponentPresentations(ODataClientQuery query)
        {
            try
            {
                var item = ContentServiceProvider.Instance.ServiceClient.CreateQuery<Page>(query).FirstOrDefault();
                if (item != null && item.ComponentPresentations != null)
                {
                    return ModelFactory.ComponentPresentationMeta(item.ComponentPresentations.ToList());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to load data from content service", ex);
            }
            return null;
        }

        #region Implementation of IContentServiceClientDataLoader
        public object SetLoadedField(string fieldName, object data)
        {
            _loaded[fieldName] = data;
            return data;
        }

        public object LoadField(string fieldName, Func<ODataClientQuery> query)
        {
            if (_loaded.ContainsKey(fieldName)) return _loaded[fieldName];
            object data = null;
            // The query factory runs only on a cache miss.
            var q = query().WithExpand(fieldName);
            if (fieldName == ContentServiceClientConstants.EXPAND_PROPERTY_CUSTOM_METAS)
            {
                data = GetCustomMeta(q);
            }
            else if(fieldName == ContentServiceClientConstants.EXPAND_PROPERTY_COMPONENT_PRESENTATIONS)
            {
                data = GetComponentPresentations(q);
            }
            // Any field other than the two expand constants is cached and returned as null.
            _loaded[fieldName] = data;
            return data;
        }
        #endregion

    }
}
