/*
 * Adds stream fetching and the two versioned service URIs to the V4 service contract.
 */
using Garletor.Web.Delivery.Service;
using System;
using System.IO;

namespace Garletor.Web.Delivery.ContentService
{
    public interface IContentService : IODataV4Service
    {
        Stream GetStream(Uri uri, bool useCookies = true);

        string V2ServiceUri { get; }
        string V4ServiceUri { get; }
    }
}
