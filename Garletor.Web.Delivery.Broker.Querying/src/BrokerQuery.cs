/*
 * Exposes the broker query operations as a public type by holding a QueryImpl and forwarding every
 * member to it, so the criteria, filter and sorting set here are what QueryImpl reads when a query
 * runs. The result filter can be set but not read back through this class.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Garletor.Web.Delivery.Broker.Querying.Sorting;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Broker.Querying
{
    public class BrokerQuery : IBrokerQuery
    {
        private readonly IBrokerQuery _impl;

        public BrokerQuery()
        {
            // With the parameterless form Criteria stays null, and the executed action then
            // carries no criteria parameters until Criteria is assigned.
            _impl=new QueryImpl();
        }

        public BrokerQuery(IBrokerCriteria criteria)
        {
            _impl = new QueryImpl(criteria);
        }

        public IBrokerCriteria Criteria
        {
            get { return _impl.Criteria; }
            set { _impl.Criteria = value; }
        }

        public IBrokerResultFilter ResultFilter
        {
            set { _impl.ResultFilter = value; }
        }

        public void AddSorting(IBrokerSortParameter sortParameter)
        {
            _impl.AddSorting(sortParameter);
        }

        public string[] ExecuteQuery()
        {
            return _impl.ExecuteQuery();
        }

        public IItem[] ExecuteEntityQuery()
        {
            return _impl.ExecuteEntityQuery();
        }
    }
}
