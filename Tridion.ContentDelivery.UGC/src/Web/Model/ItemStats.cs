/*
 * Presents aggregated rating and comment statistics for one content item by delegating each
 * property to a wrapped statistics object from the UGC model library. ItemStatsRetriever uses the
 * internal constructor to wrap a service result, while the public constructor takes an empty
 * instance from the model factory. No values are held locally, so setters change the wrapped
 * object and ToJSON reflects them at once.
 */
namespace Tridion.ContentDelivery.UGC.Web.Model
{
    public class ItemStats
    {
        /// <summary>
        /// Private, so only this class reads or replaces the wrapped statistics.
        /// </summary>
        private Garletor.Web.Delivery.UGC.Model.IItemStat Wrapped
        { get; set; }

        /// <summary>
        /// Adopts the given object without copying or checking for null.
        /// </summary>
        internal ItemStats(Garletor.Web.Delivery.UGC.Model.IItemStat itemStat)
        {
            Wrapped = itemStat;
        }

        public ItemStats()
        {
            Wrapped = Garletor.Web.Delivery.UGC.Model.ModelFactory.ItemStat();
        }

        public int Id
        {
            get { return Wrapped.Id; }
            set { Wrapped.Id = value; }
        }
        public int PublicationId
        {
            get { return Wrapped.PublicationId; }
            set { Wrapped.PublicationId = value; }
        }
        public int Type
        {
            get { return Wrapped.Type; }
            set { Wrapped.Type = value; }
        }
        public double AverageRating
        {
            get { return Wrapped.AverageRating; }
            set { Wrapped.AverageRating = value; }
        }
        public int NumberOfRatings
        {
            get { return Wrapped.NumberOfRatings; }
            set { Wrapped.NumberOfRatings = value; }
        }
        public System.Nullable<System.DateTime> LastRatedDate
        {
            get { return Wrapped.LastRatedDate; }
            set { Wrapped.LastRatedDate = value; }
        }
        public int NumberOfComments
        {
            get { return Wrapped.NumberOfComments; }
            set { Wrapped.NumberOfComments = value; }
        }
        public System.Nullable<System.DateTime> LastCommentedDate
        {
            get { return Wrapped.LastCommentedDate; }
            set { Wrapped.LastCommentedDate = value; }
        }

        public string ToJSON()
        {
            return Wrapped.ToJSON();
        }
    }
}
