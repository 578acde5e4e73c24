using System.Text;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Dynamic.Taxonomies.Filters
{
    /// <summary>
    /// Defines which Keywords should not be ignored AbstractKeywordFilter. (Showns/Hides Concrete or Abstract Keywords
    /// </summary>
    public sealed class AbstractKeywordFilter : ITaxonomyFilter
    {
        /// <summary>
        /// When true, the context restricts the result to keywords with abstract=0.
        /// </summary>
        private bool _filterAbstract;

        /// <summary>
        /// When true, the context restricts the result to keywords with abstract=1.
        /// </summary>
        private bool _filterConcrete;

        public static readonly string FILTER_NAME = "AbstractKeywordFilter";

        /// <summary>
        /// Creates a new AbstractKeywordFilter with the given params
        /// </summary>
        /// <param name="filterConcrete">True if concrete keywords should be filtered</param>
        /// <param name="filterAbstract">True if abstract keywords should be filtered</param>
        public AbstractKeywordFilter(bool filterConcrete, bool filterAbstract)
        {
            _filterAbstract = filterAbstract;
            _filterConcrete = filterConcrete;
        }

        /// <summary>
        /// Returns the Filter Context, based on the given filter params
        /// </summary>
        public string FilterTaxonomyContext
        {
            get
            {
                StringBuilder query = new StringBuilder(256);

                if (_filterAbstract)
                {
                    query.Append("TF1.abstract=0");
                }

                // With both flags set the context becomes "(TF1.abstract=0 AND TF1.abstract=1) OR
                // TF1.id=TF.id", which no keyword but the starting one can match.
                if (_filterAbstract && _filterConcrete)
                {
                    Logger.Warn("Filtering for both concrete and abstract keywords will result in an empty taxonomy");
                    query.Append(" AND ");
                }

                if (_filterConcrete)
                {
                    query.Append("TF1.abstract=1");
                }

                // An empty context is returned when neither flag is set, so the composite filter
                // can recognize that nothing was added.
                if (!query.ToString().Equals(""))
                {
                    query.Insert(0, "(");
                    // The OR branch keeps the starting keyword itself, TF1.id=TF.id, in the result
                    // even when it fails the abstract check.
                    query.Append(") OR TF1.id=TF.id");
                }

                return query.ToString();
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
        /// Returns the AbstractKeywordFilter in a TaxonomyUri Representation
        /// </summary>
        public string ToTaxonomyFilterUriRepresentation()
        {
            // Gives the arguments in constructor order, concrete first and then abstract, e.g.
            // "AbstractKeywordFilter(True,False)".
            return string.Format("{0}({1},{2})", FILTER_NAME, _filterConcrete, _filterAbstract);
        }

        public override string ToString()
        {
            return "AbstractKeywordFilter (filterAbstract: " + _filterAbstract + ", filterConcrete: " + _filterConcrete + ")";
        }
    }
}
