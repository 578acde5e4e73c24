/*
 * Builds a broker query from wrapper objects and runs it. Criteria arrive through the constructor
 * or the Criteria property, a result filter through SetResultFilter, and sort order through
 * AddSorting. Each of these unwraps its argument into the one IBrokerQuery created at
 * construction. ExecuteQuery returns the broker's strings unchanged, while ExecuteEntityQuery
 * converts broker meta items into Meta wrapper objects.
 */
using System;
using Garletor.Web.Delivery.Broker.Querying;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Garletor.Web.Delivery.Broker.Querying.Sorting;
using Garletor.Web.Delivery.Model.Meta;
using Tridion.ContentDelivery.DynamicContent.Query;
using IAmlCriteria = Garletor.Web.Delivery.Broker.Querying.Criteria.IBrokerCriteria;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    #endregion

    public class Query : IDisposable
    {
        private readonly IBrokerQuery _query;
        /// <summary>
        /// Set only by the Criteria setter. The constructor's criteria goes straight to the broker
        /// query, so the getter returns null until the setter is used.
        /// </summary>
        private Criteria queryCriteria;

        public Query()
        {
            _query = new BrokerQuery();
        }

        public Query(Criteria criteria)
        {
            // A null criteria throws NullReferenceException here. A wrapped object that is not an
            // IBrokerCriteria throws InvalidCastException.
            _query = new BrokerQuery((IAmlCriteria) criteria.WrappedCriteria);
        }

        public void SetResultFilter(ResultFilter resultFilter)
        {
            if (resultFilter == null)
            {
                throw new ArgumentNullException("resultFilter");
            }
            _query.ResultFilter = resultFilter.Wrapped;
        }

        public void AddSorting(SortParameter sortParameter)
        {
            if (sortParameter == null)
            {
                throw new ArgumentNullException("sortParameter");
            }
            _query.AddSorting(sortParameter.Wrapped);
        }

        public Criteria Criteria
        {
            get { return queryCriteria; }
            set
            {                
                queryCriteria = value;
                // Value must not be null. Reading WrappedCriteria on null throws
                // NullReferenceException after queryCriteria has already been overwritten.
                _query.Criteria = (IAmlCriteria) value.WrappedCriteria;
            }
        }

        public string[] ExecuteQuery()
        {
            return _query.ExecuteQuery();
        }


        public Tridion.ContentDelivery.Meta.IItem[] ExecuteEntityQuery()
        {
            var items = _query.ExecuteEntityQuery();
            // The output has the same length and order as the broker items. An item that matches
            // none of the four meta types leaves its slot null.
            var result = new Tridion.ContentDelivery.Meta.IItem[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                // These are independent ifs, not else-ifs, so an item that implements several of
                // these broker meta interfaces ends up wrapped as the last match in this order.
                if (item is IComponentMeta)
                {
                    result[i] = new Tridion.ContentDelivery.Meta.ComponentMeta(item as IComponentMeta);
                } 
                if (item is IPageMeta)
                {
                    result[i] = new Tridion.ContentDelivery.Meta.PageMeta(item as IPageMeta);
                }
                if (item is IKeywordMeta)
                {
                    result[i] = new Tridion.ContentDelivery.Meta.KeywordMeta(item as IKeywordMeta);
                }
                if (item is ITemplateMeta)
                {
                    result[i] = new Tridion.ContentDelivery.Meta.TemplateMeta(item as ITemplateMeta);
                }
            }
            return result;
        }

        internal IBrokerQuery Wrapped
        {
            get { return _query; }
        }

        public void Dispose()
        {
        }
    }
}
