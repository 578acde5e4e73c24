using System;
using System.Linq;
using System.Text;

namespace Garletor.Web.Delivery.Dynamic.Taxonomies.Filters
{
    /// <summary>
    /// DepthFilter allows to retrieve all types of items related to the current keyword either in an upwards or downwards direction, or both
    /// Downwards mean to retrieve items concerning child elements of the current keyword (the element that is passed to the taxonomy factory)
    /// Upwards means to retrieve items that are contained in the parent keywords. 
    /// 
    /// Note: This filter is a default filter and does not need to be added to then Taxonomy Factory Filtering
    /// </summary>
    public sealed class DepthFilter : ITaxonomyFilter
    {
        private int _maximumDepth;

        private int _depthDirection;

        public static readonly string FILTER_NAME = "DepthFilter";

        /// <summary>
        /// Direction values; ToString matches them as the literals 0 and 1.
        /// </summary>
        public static readonly int FILTER_UP = 0;

        public static readonly int FILTER_DOWN = 1;

        /// <summary>
        /// -1 leaves out the depth condition, so the whole branch in the chosen direction is
        /// matched.
        /// </summary>
        public static readonly int UNLIMITED_DEPTH = -1;

        /// <summary>
        /// Instantiates a new DepthFilter object with the given maximumDepth and direction
        /// </summary>
        /// <param name="maximumDepth">specifies how many iterations should be done to obtain keywords (must be bigger than 0</param>
        /// <param name="direction">sets the iteration direction (up or down)</param>
        public DepthFilter(int maximumDepth, int direction)
        {
            _maximumDepth = maximumDepth;
            _depthDirection = direction;
        }

        /// <summary>
        /// Filters returns the FilterTaxonomyContext created with the given depthDirection and maximumDepth
        /// </summary>
        public string FilterTaxonomyContext
        {
            get
            {
                StringBuilder query = new StringBuilder(1024);
                // Downwards means TF1 lies inside TF's left/right range, so it is TF itself or one
                // of its descendants.
                if (_depthDirection == FILTER_DOWN)
                {
                    query.Append("TF1.left>=TF.left AND TF1.right<=TF.right");

                    // A negative depth other than -1 also leaves out the depth bound. Example:
                    // depth 1 down adds "TF1.depth<=TF.depth+1", which allows direct children
                    // only.
                    if (_maximumDepth != UNLIMITED_DEPTH && _maximumDepth >= 0)
                    {
                        query.Append(" AND TF1.depth<=TF.depth+");
                        query.Append(_maximumDepth);
                    }
                }
                else if (_depthDirection == FILTER_UP)
                {
                    query.Append("TF1.left<=TF.left AND TF1.right>=TF.right");

                    // Example: depth 2 up adds "TF1.depth>=TF.depth - 2", which allows the parent
                    // and the grandparent.
                    if (_maximumDepth != UNLIMITED_DEPTH && _maximumDepth >= 0)
                    {
                        query.Append(" AND TF1.depth>=TF.depth - ");
                        query.Append(_maximumDepth);
                    }
                }

                // Any direction other than 0 or 1 gives an empty condition.
                return query.ToString();
            }
        }

        /// <summary>
        /// Returns the name of this filter
        /// </summary>
        public string FilterName
        {
            get { return FILTER_NAME; }
        }

        /// <summary>
        /// Returns a Taxonomy Uri representing this Filter
        /// </summary>
        public string ToTaxonomyFilterUriRepresentation()
        {
            // An unknown direction gives an empty representation, matching the empty filter
            // context.
            if (_depthDirection == FILTER_UP || _depthDirection == FILTER_DOWN)
                return string.Format(FILTER_NAME + "({0},{1})", _maximumDepth, _depthDirection);

            return "";
        }

        public override string ToString()
        {
            string direction;
            switch (_depthDirection)
            {
                case 0:
                    direction = "Up";
                    break;
                case 1:
                    direction = "Down";
                    break;
                default:
                    direction = "None";
                    break;
            }
            return "DepthFilter (MaxDepth: " + _maximumDepth + ", Direction: " + direction + ")";
        }
    }
}
