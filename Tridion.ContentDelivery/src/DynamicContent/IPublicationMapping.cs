/*
 * Read-only publication mapping exposing the publication id with protocol, domain, port (as a
 * string), path and a path scan depth.
 */
using Tridion.ContentDelivery.DynamicContent;

namespace Tridion.ContentDelivery.DynamicContent
{
    #region Using

    #endregion

    public interface IPublicationMapping
    {
        int PublicationId { get; }

        string Protocol { get; }

        string Domain { get; }

        string Port { get; }

        string Path { get; }

        int PathScanDepth { get; }
    }
}
