/*
 * Settable holder that describes a keyword relation: relation, keyword, taxonomy, publication and
 * item ids, facet type, names and the related item's meta.
 */
using Garletor.Web.Delivery.Model.Meta;
using System;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class RelatedKeywordImpl : IRelatedKeyword
    {
        internal RelatedKeywordImpl() 
        {
            
        }

        public int RelationId { get; set; }
        public int KeywordId { get; set; }
        public int TaxonomyId { get; set; }
        public int PublicationId { get; set; }
        public int ItemId { get; set; }
        public int TaxFacetType { get; set; }
        public string CategoryName { get; set; }
        public string KeywordName { get; set; }
        public IItemMeta RelatedItem { get; set; }
    }
}
