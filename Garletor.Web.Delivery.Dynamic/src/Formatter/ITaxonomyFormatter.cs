using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Taxonomies;

namespace Garletor.Web.Delivery.Dynamic.Formatter
{
    /// <summary>
    /// Defines a component presentation taxonomy formatter contract
    /// </summary>
    public interface ITaxonomyFormatter
    {

        /// <summary>
        /// Applies the final formatting to the taxonomies list which is sent to the service for retrieval of the component presentations
        /// </summary>
        /// <param name="taxonomyKeywords">taxonomy keyword list to be filtered before retrieval of the component presentations</param>
        /// <returns>the keyword item to be used for further retrieval</returns>
        IKeyword FinalizeFiltering(List<IKeyword> taxonomyKeywords);
    }
}
