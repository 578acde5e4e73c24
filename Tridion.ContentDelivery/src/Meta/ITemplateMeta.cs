/*
 * Template item metadata adding output format, priority and custom metadata to the common item
 * fields.
 */
using Tridion.ContentDelivery.Meta;

namespace Tridion.ContentDelivery.Meta
{
    #region Using

    #endregion

    public interface ITemplateMeta : IItem
    {
        string OutputFormat { get; }

        int Priority { get; }

        CustomMeta CustomMeta { get; }
    }
}
