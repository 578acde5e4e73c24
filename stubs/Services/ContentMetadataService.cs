// Replaces the content service's metadata documents: GET /client/v4/content.svc/$metadata and
// /client/v2/content.svc/$metadata answer a minimal EDMX with the X-GARLETOR-CIS-Version header
// (App.config `cis-version`, default 8.5.0). A bearer token is required.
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
            request.WriteText(v4 ? V4Edmx : V2Edmx, "application/xml; charset=utf-8");
            return true;
        }

        private const string V4Edmx =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<edmx:Edmx xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\" Version=\"4.0\"><edmx:DataServices>" +
            "<Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"Tridion.ContentDelivery\">" +
            "<EntityType Name=\"Keyword\"><Key><PropertyRef Name=\"PublicationId\"/><PropertyRef Name=\"Id\"/><PropertyRef Name=\"ItemType\"/></Key>" +
            "<Property Name=\"PublicationId\" Type=\"Edm.Int32\" Nullable=\"false\"/><Property Name=\"Id\" Type=\"Edm.Int32\" Nullable=\"false\"/>" +
            "<Property Name=\"ItemType\" Type=\"Edm.Int32\" Nullable=\"false\"/><Property Name=\"Name\" Type=\"Edm.String\"/></EntityType>" +
            "<EntityContainer Name=\"TridionContentDelivery\"><EntitySet Name=\"Keywords\" EntityType=\"Tridion.ContentDelivery.Keyword\"/></EntityContainer>" +
            "</Schema></edmx:DataServices></edmx:Edmx>";

        private const string V2Edmx =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<edmx:Edmx Version=\"1.0\" xmlns:edmx=\"http://schemas.microsoft.com/ado/2007/06/edmx\">" +
            "<edmx:DataServices xmlns:m=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\" m:DataServiceVersion=\"2.0\">" +
            "<Schema Namespace=\"Tridion.ContentDelivery\" xmlns=\"http://schemas.microsoft.com/ado/2008/09/edm\">" +
            "<EntityType Name=\"Page\"><Key><PropertyRef Name=\"PublicationId\"/><PropertyRef Name=\"ItemId\"/></Key>" +
            "<Property Name=\"PublicationId\" Type=\"Edm.Int32\" Nullable=\"false\"/><Property Name=\"ItemId\" Type=\"Edm.Int32\" Nullable=\"false\"/>" +
            "<Property Name=\"Title\" Type=\"Edm.String\"/></EntityType>" +
            "<EntityContainer Name=\"ContentDeliveryService\" m:IsDefaultEntityContainer=\"true\"><EntitySet Name=\"Pages\" EntityType=\"Tridion.ContentDelivery.Page\"/></EntityContainer>" +
            "</Schema></edmx:DataServices></edmx:Edmx>";
    }
}
