/*
 * Builds a content-service action from the current criteria, sort list and result filter, runs it,
 * and turns the JSON reply into URI strings or items. ExecuteQuery and ExecuteEntityQuery follow
 * the same path: CreateAction adds each set part as a class-name and JSON parameter pair. The
 * outcome is fetched from or stored in the service cache under the CIL-BROKER region, and the
 * matching Do method calls the service and deserializes the first string returned. Criteria,
 * filter and sort parameters are read only when an action is created, so they must be set before
 * executing.
 */
using System;
using System.Linq;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Garletor.Web.Delivery.Broker.Querying.Sorting;
using Garletor.Web.Delivery.Broker.Serialization;
using Garletor.Web.Delivery.Caching;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ContentService;

namespace Garletor.Web.Delivery.Broker.Querying
{
    /// <summary>
    /// Broker query implementation
    /// </summary>
    internal class QueryImpl : IBrokerQuery
    {
        /// <summary>
        /// The same region is given to the action and to the service cache, so cached results of
        /// both query kinds share it.
        /// </summary>
        private const string REGION = "CIL-BROKER";
        /// <summary>
        /// This is created in the constructor and never reassigned, so sorting parameters go out
        /// with every action even when no sort parameter was added.
        /// </summary>
        private IBrokerSorting _sorting;

        /// <summary>
        /// Constructor
        /// </summary>
        public QueryImpl()
        {
            _sorting = new Sorting.Sorting();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="criteria"></param>
        public QueryImpl(IBrokerCriteria criteria) : this()
        {
            // Chaining to the parameterless constructor first makes sure the sort list exists
            // before the criteria are set.
            Criteria = criteria;
        }

        /// <summary>
        /// Gets/Sets the ResultFilter to use in invoking CD service
        /// </summary>
        public IBrokerResultFilter ResultFilter { protected get; set; }

        /// <summary>
        /// Gets/Sets the criteria
        /// </summary>
        public IBrokerCriteria Criteria { get; set; }

        /// <summary>
        /// Adds a sort parameter
        /// </summary>
        /// <param name="sortParam"></param>
        public void AddSorting(IBrokerSortParameter sortParam)
        {
            _sorting.AddSortParameter(sortParam);
        }

        /// <summary>
        /// Executes a content broker query
        /// </summary>
        /// <returns>Result of query</returns>
        public string[] ExecuteQuery()
        {
            try
            {
                // The action is rebuilt on every call, so changes to Criteria, ResultFilter or
                // sorting since the last call are picked up here.
                var action = CreateAction("ExecuteQueryActionImport");
                if (action.AllowCaching)
                {
                    // The cache key is the action's hash code as text within REGION.
                    // SetOrGetExisting runs DoExecuteQuery only when nothing is stored under that
                    // key, and the stored object is cast back to string[].
                    var key = action.GetHashCode().ToString();
                    object id = ServiceCacheProvider.Instance.Cache.SetOrGetExisting(key, REGION,
                        () => (object) DoExecuteQuery(action), null);
                    return (string[]) id;
                }
                // else call only
                return DoExecuteQuery(action);
            }
            catch (NotSupportedException)
            {
                // Not-supported and authentication failures reach the caller unchanged; otherwise
                // the general catch below would swallow them.
                throw; // rethrow
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
                throw; // rethrow
            }
            catch (Exception ex)
            {
                // Any other failure is only logged. The caller then gets an empty array and cannot
                // tell it apart from a query with no matches.
                Logger.Warn("Problem executing query.", ex);
            }
            return new string[] { }; // empty
        }

        /// <summary>
        /// Creates a content service action
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        private ODataV4ClientAction CreateAction(string actionName)
        {
            // Query action results may be cached.
            ODataV4ClientAction action = new ODataV4ClientAction( actionName, allowCaching: true);
            // Each part below is sent as two parameters: its short .NET type name and its JSON.
            action.CacheRegion = REGION;
            if (Criteria != null)
            {
                // The criteria JSON comes from a new CriteriaSerializer, which leaves the root
                // unwrapped because its class travels in the separate class parameter.
                action.WithParam(ContentServiceClientConstants.QUERY_PARAM_QUERY_CRITERIA_CLASS, Utils.GetJavaCanonicalTypename(Criteria));
                action.WithParam(ContentServiceClientConstants.QUERY_PARAM_QUERY_CRITERIA, Serialization.Utils.Serialize(Criteria));
            }
            if (_sorting != null)
            {
                action.WithParam(ContentServiceClientConstants.QUERY_PARAM_QUERY_SORTING_CLASS, Utils.GetJavaCanonicalTypename(_sorting));
                action.WithParam(ContentServiceClientConstants.QUERY_PARAM_QUERY_SORTING, Serialization.Utils.Serialize(_sorting));
            }
            // The filter is included only when set; while it is null the service receives no
            // filter parameters.
            if (ResultFilter != null)
            {
                action.WithParam(ContentServiceClientConstants.QUERY_PARAM_QUERY_FILTER_CLASS, Utils.GetJavaCanonicalTypename(ResultFilter));
                action.WithParam(ContentServiceClientConstants.QUERY_PARAM_QUERY_FILTER, Serialization.Utils.Serialize(ResultFilter));
            }
            return action;
        }

        /// <summary>
        /// Actual implementation of execute query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        protected string[] DoExecuteQuery(ODataV4ClientAction action)
        {
            // The service reply is a sequence of strings and only the first one is used; an empty
            // reply leaves retVal null.
            string retVal = (ContentServiceProvider.Instance.ServiceClient.Execute<string>(action)).FirstOrDefault();

            string[] uris;
            // When the reply is not a JSON array, deserialization fails and an empty array is
            // returned instead of an exception.
            if (Garletor.Web.Delivery.Broker.Serialization.Utils.Deserializer().TryDeserialize(retVal, out uris) && uris != null)
            {
                // Array elements that are not strings became null in the deserializer and are
                // dropped here; for example, a reply ["a", 5, "b"] yields two entries.
                string[] strings = uris.Where(x => x != null).Select(x => x).ToArray();
                return strings;
            }

            return new string[] { }; // empty
        }

        /// <summary>
        /// Execute Entity Query
        /// </summary>
        /// <returns></returns>
        public IItem[] ExecuteEntityQuery()
        {
            try
            {
                var action = CreateAction("ExecuteEntityQueryActionImport");
                if (action.AllowCaching)
                {
                    var key = action.GetHashCode().ToString();
                    // This is the same caching path as ExecuteQuery, keyed the same way, with the
                    // cached object cast back to IItem[].
                    var ids = ServiceCacheProvider.Instance.Cache.SetOrGetExisting(key, REGION, () => DoExecuteEntityQuery(action), null);
                    return (IItem[])ids;
                }
                return DoExecuteEntityQuery(action);
            }
            catch(NotSupportedException)
            {
                throw; // rethrow
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
                throw; // rethrow
            }
            catch (Exception ex)
            {
                // As in ExecuteQuery, other failures are logged and the method returns an empty
                // array.
                Logger.Warn("Problem executing entity query.", ex);
            }

            return new IItem[] { }; // empty
        }

        protected IItem[] DoExecuteEntityQuery(ODataV4ClientAction action)
        {
            // Only the first string of the reply is read, and it must be a JSON array of item
            // objects.
            string retVal = (ContentServiceProvider.Instance.ServiceClient.Execute<string>(action)).FirstOrDefault();

            IItem[] items;
            if(Garletor.Web.Delivery.Broker.Serialization.Utils.Deserializer().TryDeserialize(retVal, out items) && items != null)
            {
                // Null items are removed, so the result can be shorter than the JSON array.
                return items.Where(x => x != null).Select(x => x).ToArray();
            }
            return new IItem[] { }; // empty
        }
    }
}
