using System.Text;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Dynamic.Taxonomies.Filters
{
    /// <summary>
    /// KeywordPropertyFilter allows to filter out keywords based on their different properties
    /// 
    /// Currently following properties can be filtered
    ///  - hasChildren, filters keywords that normally would be traversed but have no preset child elements (which is optional)
    ///  - isNavigable, filters keywords that are not marked navigable (This filter is a condition and does not determine if keywords should be filtered)
    /// </summary>
    public sealed class KeywordPropertyFilter : ITaxonomyFilter
    {
        /// <summary>
        /// When true, the context keeps only keywords with hasChildren=1.
        /// </summary>
        private bool _filterHasChildren;

        /// <summary>
        /// When true, the context keeps only keywords with navigable=1.
        /// </summary>
        private bool _filterNavigable;

        public static readonly string FILTER_NAME = "KeywordPropertyFilter";

        /// <summary>
        /// Creates a new KeywordPropertyFilter with the given params
        /// </summary>
        /// <param name="filterHasChildren">Set if true that the filter should filter out keywords that do not have children</param>
        /// <param name="filterNavigable">Set if true that the filter should filter out keywords that are not marked as navigable</param>
        public KeywordPropertyFilter(bool filterHasChildren, bool filterNavigable)
        {
            _filterHasChildren = filterHasChildren;
            _filterNavigable = filterNavigable;
        }

        /// <summary>
        /// Returns the filter context based on the given params
        /// </summary>
        public string FilterTaxonomyContext
        {
            get
            {
                StringBuilder context = new StringBuilder(1024);

                //Only allow Keywords that are navigable
                if (_filterNavigable)
                {
                    context.Append("TF1.navigable=1");
                }

                // When both flags are set the two conditions must both hold for a keyword other
                // than the starting one.
                if (_filterHasChildren && _filterNavigable)
                {
                    context.Append(" AND ");
                }

                if (_filterHasChildren)
                {
                    context.Append("TF1.hasChildren=1");
                }

                // With neither flag set the context stays empty, so no condition is added.
                if (context.Length > 0)
                {
                    context.Insert(0, "((");
                    // The OR branch always keeps the starting keyword itself, whatever its
                    // properties.
                    context.Append(") OR TF1.id=TF.id)");
                }
                return context.ToString();
            }

        }

        /// <summary>
        /// Returns the name of this filter
        /// </summary>
        public string FilterName
        {
            get { return FILTER_NAME ; }
        }

        /// <summary>
        /// Returns the KeywordPropertyFilter in a TaxonomyUri Representation
        /// </summary>
        public string ToTaxonomyFilterUriRepresentation()
        {
            // Arguments in constructor order, hasChildren first, e.g.
            // "KeywordPropertyFilter(True,False)".
            return string.Format(FILTER_NAME + "({0},{1})", _filterHasChildren, _filterNavigable); ;
        }

        public override string ToString()
        {
            return "KeywordPropertyFilter (filterHasChildren: " + _filterHasChildren + ", filterNavigable: " + _filterNavigable + ")";
        }
    }
}
