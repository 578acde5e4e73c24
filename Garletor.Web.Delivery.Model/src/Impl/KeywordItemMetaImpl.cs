/*
 * Item meta for keywords, with defaults for selector, item type and trustee plus a KeywordName.
 */
using Garletor.Web.Delivery.Model.Meta;
using System;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class KeywordItemMetaImpl : ItemMetaImpl, IKeywordItemMeta
    {
        internal KeywordItemMetaImpl() 
        {
            // These defaults are set before any object initializer runs, so an initializer can
            // still override them.
            ItemSelector = "keyword";
            ItemType = 1024;
            Trustee = "unknown";
        }
        public string KeywordName { get; set; }
    }
}
