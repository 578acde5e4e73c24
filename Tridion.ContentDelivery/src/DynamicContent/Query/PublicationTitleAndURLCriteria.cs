/*
 * Two wrapper criteria that match publications by title or by URL. Each constructor builds the
 * matching broker criteria and stores it in WrappedCriteria, where Query picks it up. The
 * overloads taking a FieldOperator pass its FieldOp value, and a null op throws
 * NullReferenceException before anything is stored.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Publication;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    public class PublicationTitleCriteria : Criteria
    {
        public PublicationTitleCriteria(string title)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationTitleCriteria(title);
        }

        public PublicationTitleCriteria(string title, FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationTitleCriteria(title, op.FieldOp);
        }
    }

    public class PublicationURLCriteria : Criteria
    {
        /// <summary>
        /// The URL is passed through unchanged; this class does no validation or normalization.
        /// </summary>
        public PublicationURLCriteria(string URL)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationURLCriteria(URL);
        }

        public PublicationURLCriteria(string URL, FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Publication.PublicationURLCriteria(URL, op.FieldOp);
        }
    }
}
