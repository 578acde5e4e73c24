namespace Tridion.ContentDelivery.UGC.WebService
{
    /// <summary>
    /// Provides methods to retrieve ItemStats.
    /// </summary>
    public class ItemStatsRetriever
    {
        /// <summary>
        /// Fetches the item stats for this itemUri
        /// </summary>
        /// <param name="itemUri">Item to fetch stats for</param>
        public static Web.Model.ItemStats RetrieveItemStats(string itemUri)
        {
            // Wraps whatever the client returns; a null result still yields a wrapper whose
            // properties throw when read.
            return new Web.Model.ItemStats(Garletor.Web.Delivery.UGC.UGCServiceClient.Instance.RetrieveItemStats(itemUri));
        }
    }
}
