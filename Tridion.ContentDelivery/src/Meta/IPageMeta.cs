/*
 * Page item metadata adding path, URL path, template id, custom metadata and component
 * presentation metadata as an untyped IList.
 */
using System.Collections;
using Tridion.ContentDelivery.Meta;

namespace Tridion.ContentDelivery.Meta
{
    #region Using

    #endregion

    public interface IPageMeta : IItem
    {
        string Path { get; }

        int TemplateId { get; }

        string UrlPath { get; }

        IList ComponentPresentationMeta { get; }

        CustomMeta CustomMeta { get; }
    }
}
