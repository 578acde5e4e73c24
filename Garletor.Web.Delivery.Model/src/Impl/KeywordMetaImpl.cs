/*
 * Keyword item that copies the shared item fields through ItemImpl and adds the keyword name from
 * an IKeywordItemMeta.
 */
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model.Meta;
using System;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class KeywordMetaImpl : ItemImpl, IKeywordMeta 
    {

        internal KeywordMetaImpl() 
        {
        }

        internal KeywordMetaImpl(IKeywordItemMeta keywordMeta) : base(keywordMeta) 
        {
            // keywordMeta must be non-null; the base constructor has already read it.
            KeywordName = keywordMeta.KeywordName;
        }

        public string KeywordName { get; set; }

    }
}
