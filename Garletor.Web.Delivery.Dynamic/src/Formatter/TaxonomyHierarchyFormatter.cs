using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Taxonomies;

namespace Garletor.Web.Delivery.Dynamic.Formatter
{
    /// <summary>
    /// Formatter that builds a very deep hierarchy structure making use of the ParentKeyword pointers. This formatter hierarchy optimizes the results.
    /// </summary>
    public sealed class TaxonomyHierarchyFormatter : AbstractTaxonomyFormatter
    {
        
        /// <summary>
        /// When true, keywords whose parent is not in the list are reattached to the first
        /// enclosing keyword by left/right range.
        /// </summary>
        private bool _relinkFloatingChildren;

        /// <summary>
        /// Creates a new TaxonomyHierarchyFormatter with the default behavior
        /// </summary>
        public TaxonomyHierarchyFormatter()
        {
            _relinkFloatingChildren = true;
        }

        /// <summary>
        /// Creates a new TaxonomyHierarchyFormatter with the given behaviors
        /// </summary>
        /// <param name="relinkFloatingChildren">Boolean value that specifies if items without a valid parent should be relinked to another parent (makes sense if filters have been applied that will result in children without valid parents)</param>
        public TaxonomyHierarchyFormatter(bool relinkFloatingChildren)
        {
            _relinkFloatingChildren = relinkFloatingChildren;
        }

        /// <summary>
        /// Will perform taxonomy tree traversing on the passed taxonomyKeywords list and streams them into a very deep tree hierarchy
        /// Keywords are chained as parents to other keywords, and thus should allow to provide deep traversing 
        /// </summary>
        /// <param name="taxonomyKeywords">List of TaxonomyKeywords to format and optimize</param>
        /// <returns>TaxonomyKeyword root item whereby the list is optimized and streamlined as a deep tree hierarchy</returns>
        public override IKeyword FinalizeFiltering(List<IKeyword> taxonomyKeywords)
        {
            IKeyword rootKeyword = null;

            // Relies on nested-set numbering: a parent's left/right range strictly encloses each
            // of its descendants.
            foreach (IKeyword keyword in taxonomyKeywords)
            {
                List<IKeyword> parentItems = FindParentKeyword(taxonomyKeywords, keyword.ParentKeyword);
                
                if (keyword.ParentKeyword != null && parentItems.Count > 0)
                {
                    //Search through all available keywords and check if one of them is the parent of the currently selected taxonomy keyword
                    foreach (IKeyword parentKeyword in parentItems)
                    {
                        //Assign parent rootKeyword make sure you always assign parent that is the best parent regarding left/right
                        if (keyword.KeywordLeft > parentKeyword.KeywordLeft && keyword.KeywordRight < parentKeyword.KeywordRight)
                        {
                            keyword.ParentKeyword = parentKeyword;
                        }
                    }

                    // A keyword whose parent is present is never considered as a root and is never
                    // relinked.
                    continue;

                }
                else if (rootKeyword != null && keyword.KeywordLeft < rootKeyword.KeywordLeft && keyword.KeywordRight > rootKeyword.KeywordRight)
                {
                    rootKeyword = keyword;
                    Logger.Debug("Potential root of the Taxonomy was found: " + rootKeyword.KeywordName);
                }
                else if (rootKeyword == null)
                {
                    rootKeyword = keyword;
                    Logger.Debug("Potential root of the Taxonomy was found: " + rootKeyword.KeywordName);
                }

                //Retrieve the parents if enabled and try to find new relating parents for floating children that are not needed anymore due to the applied filters
                if (_relinkFloatingChildren && keyword.ParentKeyword != null)
                {
                    foreach (IKeyword tmpKeyword in taxonomyKeywords)
                    {
                        //If parentkeyword not found try to make new matching with the left and right
                        if (tmpKeyword.KeywordLeft < keyword.KeywordLeft && tmpKeyword.KeywordRight > keyword.KeywordRight)
                        {
                            keyword.ParentKeyword = tmpKeyword;
                            break;
                        }
                    }
                }
            }

            // An empty list leaves rootKeyword null, and then no root is returned.
            if (rootKeyword == null)
            {
                return null;
            }
            Logger.Debug("Root of the Taxonomy used: " + rootKeyword.KeywordName);
            // The root's parent is cleared so that upward traversal stops at it.
            rootKeyword.ParentKeyword = null;
            return rootKeyword;
        }
    }
}
