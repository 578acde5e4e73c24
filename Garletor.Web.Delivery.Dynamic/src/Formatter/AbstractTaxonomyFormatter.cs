using System.Collections.Generic;
using Garletor.Web.Delivery.Model.Taxonomies;

namespace Garletor.Web.Delivery.Dynamic.Formatter
{
    /// <summary>
    /// AbstractTaxonomyFormatter 
    /// </summary>
    public abstract class AbstractTaxonomyFormatter : ITaxonomyFormatter
    {
        /// <summary>
        /// Is called after the data has been retrieved and no addition of elements will take effect. Base class methods should
        /// be called in order to adhore the implemented full classes to be ready to return the needed data. During this call the methods specified should be called in order to make the taxonomy and the structure associated with it complete, because no additional results will be retrieved.
        /// </summary>
        /// <param name="taxonomyKeywords">List of TaxonomyKeywords that has been passed to the method</param>
        public abstract IKeyword FinalizeFiltering(List<IKeyword> taxonomyKeywords);

        /// <summary>
        /// Returns the list of taxonomy keyword items with the given parentKeyword
        /// </summary>
        /// <param name="keywordSearchList">List of TaxonomyKeyword items or a subset of those items</param>
        /// <param name="parentKeyword">TaxonomyKeyword to find</param>
        /// <returns>List of TaxonomyKeyword whereby the items have the given TaxonomyKeyword assigned</returns>
        protected List<IKeyword> FindParentKeyword(List<IKeyword> keywordSearchList, IKeyword parentKeyword)
        {
            // A keyword without a parent yields an empty list, which the formatters treat as a
            // root candidate.
            if (parentKeyword == null)
                return new List<IKeyword>();

            // Matching is by KeywordURI equality, so every copy of the same keyword in the list is
            // returned, not only the parent object itself.
            return keywordSearchList.FindAll(x => x.KeywordURI.Equals(parentKeyword.KeywordURI));
        }
    }
}
