// Replaces the content service's metadata documents: GET /client/v4/content.svc/$metadata and
// /client/v2/content.svc/$metadata answer the X-GARLETOR-CIS-Version header (App.config `cis-version`, default
// 8.5.0) with an empty body: the client reads only the header. A bearer token is required.
using System;

namespace StubServices
{
    public class ContentMetadataService : IStubService
    {
        public const string VersionHeader = "X-GARLETOR-CIS-Version";

        public static string CisVersion => StubConfig.Setting("cis-version", "8.5.0");

        public bool Handle(StubRequest request)
        {
            string path = request.Path.TrimEnd('/');
            bool v4 = path.Equals("/client/v4/content.svc/$metadata", StringComparison.OrdinalIgnoreCase);
            bool v2 = path.Equals("/client/v2/content.svc/$metadata", StringComparison.OrdinalIgnoreCase);
            if (!v4 && !v2) return false;
            if (!request.RequireToken()) return true;
            request.SetHeader(VersionHeader, CisVersion);
            request.WriteText("", "application/xml; charset=utf-8");
            return true;
        }
    }
}
