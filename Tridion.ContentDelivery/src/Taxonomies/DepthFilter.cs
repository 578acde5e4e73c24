using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// filter taxonomies based on depth and a specified direction
    /// </summary>
    public sealed class DepthFilter : TaxonomyFilter
    {
        internal Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.DepthFilter Unwrap
        {
            get { return Wrapped as Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.DepthFilter; }
        }
        /// <summary>
        /// Filter according to a maximum depth in a bounded taxonomy structure and in a particular direction
        /// </summary>
        /// <param name="maximumDepth">maximumDepth tells how many child levels that needs to be traversed.</param>
        /// <param name="direction">direction can either be up or down</param>
        public DepthFilter(int maximumDepth, int direction)
        {
            // Use FilterUp or FilterDown for direction, and UnlimitedDepth for no depth bound.
            // Both values pass through without validation.
            Wrapped = new Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.DepthFilter(maximumDepth, direction);
        }

        /// <summary>
        /// Specify the filter direction to upwards.
        /// </summary>
        public static readonly int FilterUp = Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.DepthFilter.FILTER_UP;

        /// <summary>
        /// Specify the filter direction to downwards.
        /// </summary>
        public static readonly int FilterDown = Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.DepthFilter.FILTER_DOWN;

        /// <summary>
        /// Pass as maximumDepth to traverse without a depth limit.
        /// </summary>
        public static readonly int UnlimitedDepth = Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.DepthFilter.UNLIMITED_DEPTH;
    }
}
