/*
 * Collects sort parameters in a broker Sorting object and reads them back as wrappers.
 * AddParameter stores the broker object of each SortParameter. GetSortingParameters builds a new
 * ArrayList of fresh SortParameter wrappers on every call, so changing that list does not change
 * the stored sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    #endregion

    public sealed class Sorting : IDisposable
    {
        private readonly Garletor.Web.Delivery.Broker.Querying.Sorting.Sorting _sorting;

        public Sorting()
        {
            _sorting = new Garletor.Web.Delivery.Broker.Querying.Sorting.Sorting();
        }

        /// <summary>
        /// A null parameter throws NullReferenceException when Wrapped is read.
        /// </summary>
        public void AddParameter(SortParameter parameter)
        {
            _sorting.AddSortParameter(parameter.Wrapped);
        }

        public IList GetSortingParameters()
        {
            List<Garletor.Web.Delivery.Broker.Querying.Sorting.IBrokerSortParameter> sortParameters = _sorting.SortParameters;
            var result = new ArrayList();
            // The result keeps the order of the broker's SortParameters list.
            foreach (Garletor.Web.Delivery.Broker.Querying.Sorting.IBrokerSortParameter sortParameter in sortParameters)
            {
                // AddParameter adds only the concrete broker SortParameter type, so the cast holds.
                result.Add(new SortParameter(sortParameter as Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter));
            }
            return result;
        }

        internal Garletor.Web.Delivery.Broker.Querying.Sorting.Sorting Wrapped
        {
            get { return _sorting; }
        }

        public void Dispose()
        {
        }
    }
}
