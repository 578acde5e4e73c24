using System;
using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Broker.Serialization;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.ContentService;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
        /// <summary>
        /// Base class for Static Meta Factories which need to wrap oData v4 Functions. This Meta Factory implementation provides data enhancement generically to the inheriting factories
        /// </summary>
        public abstract class AbstractMetaFactory
        {
            /// <summary>
            /// Encodes an url for use in an ContentService CmsHyperLink action.
            /// </summary>
            /// <param name="url">Url.</param>
            /// <returns>The encoded Url.</returns>
            protected string EncodeUrl(string url)
            {
                // The URL is path-encoded and then form-encoded twice, so it survives two rounds
                // of decoding. Example: a space becomes %20, then %2520, then %252520.
                url = HttpUtils.UrlPathEncode(url);
                url = HttpUtils.UrlEncode(url);
                url = HttpUtils.UrlEncode(url);
                return url;
            }

            /// <summary>
            /// Executes funcs against the Content Service and deserializes the result.
            /// </summary>
            /// <typeparam name="T">The item type to deserialize the result.</typeparam>
            /// <param name="func">oData Function.</param>
            /// <param name="expectSingleItem">Set to true if only a single item is expected as result.</param>
            /// <returns>The list of deserialized items, empty list or a list containing a single item depending on the function call</returns>
            protected List<T> ExecuteFunc<T>(ODataV4ClientFunction func, bool expectSingleItem = false)
            {
                if (func.AllowCaching)
                {
                    // The cache key is only the function's hash code, so two functions are treated
                    // as equal exactly when their hashes are equal, whatever their item type or
                    // single-item flag.
                    string key = func.GetHashCode().ToString();
                    // The cached object is cast to List<T>, so the same key must always be
                    // requested with the same T.
                    return (List<T>) ServiceCacheProvider.Instance.Cache.SetOrGetExisting(key, CacheRegions.REGION, () => DoExecuteFunc<T>(func, expectSingleItem));
                }
                return DoExecuteFunc<T>(func, expectSingleItem);
            }

        /// <summary>
        /// Executes funcs against the Content Service and deserializes the result.
        /// </summary>
        /// <typeparam name="T">The item type to deserialize the result.</typeparam>
        /// <param name="func">oData Function.</param>
        /// <param name="expectSingleItem">Set to true if only a single item is expected as result.</param>
        /// <returns>The list of deserialized items, empty list or a list containing a single item depending on the function call</returns>
        protected List<T> DoExecuteFunc<T>(ODataV4ClientFunction func, bool expectSingleItem)
            {
                List<T> result = null;
                // Caching is switched off for this client call because ExecuteFunc already decides
                // whether to cache.
                String content = ContentServiceProvider.Instance.ServiceClient.Execute<String>(func, false).FirstOrDefault();
                if (!String.IsNullOrEmpty(content))
                {
                    if (expectSingleItem)
                    {
                        // Content containing CLASSNAME goes through the meta deserializer, which
                        // produces IItem objects. An item of another type than T gives an empty
                        // result.
                        if (content.Contains("CLASSNAME"))
                        {
                            // is a SiteConfiguration
                            try
                            {
                                IItem item;
                                Utils.Deserializer().TryDeserialize(content, out item);
                                if (item != null && item is T)
                                {
                                    result = new List<T>() {(T) item};
                                }
                            }
                            catch (Exception e)
                            {
                                // A deserialization failure is logged at debug level only and ends
                                // in an empty list.
                                Logger.Debug(String.Format("Failed to deserialize json {0}", content), e);
                            }
                        }
                        else
                        {
                            T item = ModelFactory.DeserializeJsonObject<T>(content);
                            if (item != null)
                            {
                                result = new List<T>() {item};
                            }
                        }
                    }
                    else
                    {
                        // Is actually only the json of an array.
                        // Content needs to be run throug the meta-json deserializer before model deserializer, because the config takes data that is only available during page render.
                        if (content.Contains("CLASSNAME"))
                        {
                            // is a SiteConfiguration
                            try
                            {
                                IItem[] items;
                                Utils.Deserializer().TryDeserialize(content, out items);
                                if (items != null)
                                {
                                    result = items.Where(x => x is T).Select(x => (T) x).ToList();
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Debug(String.Format("Failed to deserialize json {0}", content), e);
                            }
                        }
                        else
                        {
                            T[] items = ModelFactory.DeserializeJsonObjects<T>(content);
                            if (items != null)
                            {
                                result = new List<T>(items);
                            }
                        }
                    }
                }
                // Callers always get a list: null or empty content and failed deserialization all
                // give an empty one.
                return result ?? new List<T>();
            }

        } 
    }
