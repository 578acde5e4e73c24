using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Taxonomies;

namespace Garletor.Web.Delivery.Dynamic.Formatter
{
    /// <summary>
    /// Formatter that builds a list instead of deep hierarchy structure. All non root keywords are assigned to the same parent
    /// </summary>
    public sealed class TaxonomyListFormatter : AbstractTaxonomyFormatter
    {
        /// <summary>
        /// Will traverse a tree hierarchy and turn the structure into a flat list, whereby all non root taxonomy keywords are mapped to the same root keyword
        /// </summary>
        /// <param name="taxonomyKeywords">List of TaxonomyKeywords</param>
        /// <returns>TaxonomyKeyword RootKeyword contains the mapping to all TaxonomyKeywords as parent</returns>
        public override IKeyword FinalizeFiltering(List<IKeyword> taxonomyKeywords)
        {
            IKeyword rootKeyword = null;

            //Now find the root TaxonomyKeyword and make the other items child of it
            foreach (IKeyword keyword in taxonomyKeywords)
            {
                // The first keyword without a parent in the list becomes the root; the later
                // keywords are not compared for a wider range.
                List<IKeyword> parentItems = FindParentKeyword(taxonomyKeywords, keyword.ParentKeyword);
                
                if (keyword.ParentKeyword == null || parentItems.Count == 0)
                {
                    rootKeyword = keyword;
                    rootKeyword.ParentKeyword = null;
                    break;
                }
            }

            // If no root was found, rootKeyword is still null and this loop throws on its first
            // keyword.
            foreach (IKeyword keyword in taxonomyKeywords)
            {
                // Compared by URI, so every copy of the root keyword keeps a null parent and
                // everything else hangs directly under the root.
                if (!keyword.KeywordURI.Equals(rootKeyword.KeywordURI))
                {
                    keyword.ParentKeyword = rootKeyword;
                }
            }

            return rootKeyword;
        }
    }
}
