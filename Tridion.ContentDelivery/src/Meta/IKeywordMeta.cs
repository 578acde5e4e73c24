/*
 * Keyword item metadata: the common item fields plus keyword name and custom metadata.
 */
using Tridion.ContentDelivery.Meta;

namespace Tridion.ContentDelivery.Meta
{
    #region Using

    #endregion

    public interface IKeywordMeta : IItem
    {
        string KeywordName { get; }

        CustomMeta CustomMeta { get; }
    }
}
