using System;
using System.Linq;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class ContentServiceTests
{
    [Fact]
    public void ProviderUsesDiscoveredEndpointAndServiceVersion()
    {
        var provider = ContentServiceProvider.Instance;
        // The provider reports version 8.5.0, so comparing it against "8.2" with
        // CisVersionLessThan gives false.
        Assert.Equal(new Version(8, 5, 0), provider.CisVersion);
        Assert.False(provider.CisVersionLessThan("8.2"));
        // TrimEnd drops any trailing slash, so the check holds however the discovered URI ends.
        Assert.Equal("http://127.0.0.1:8085/client/v4/content.svc", provider.ServiceClient.V4ServiceUri.TrimEnd('/'));
        Assert.Equal("http://127.0.0.1:8085/client/v2/content.svc", provider.ServiceClient.V2ServiceUri.TrimEnd('/'));
    }

    [Fact]
    public void V2PageQueryFeedsPageMetaAndItsLazyFields()
    {
        // The key pair PublicationId 5 and ItemId 201 selects one page. Expanding StructureGroup
        // brings the related structure group in the same reply, and meta.StructureGroup reads it
        // from there.
        var query = new ODataClientQuery().WithKey("PublicationId", 5).WithKey("ItemId", 201).WithExpand("StructureGroup");
        var page = ContentServiceProvider.Instance.ServiceClient.CreateQuery<Tridion.ContentDelivery.Page>(query).FirstOrDefault();

        var meta = ModelFactory.PageMeta(page);
        Assert.Equal("Home", meta.Title);
        Assert.Equal("Root", meta.StructureGroup);
        Assert.Equal("Start page of the example site", meta.CustomMeta.GetFirstValue("description"));
        // The priority custom meta value is compared as the number 1.0, not as text.
        Assert.Equal(1.0, meta.CustomMeta.GetFirstValue("priority"));
        var presentations = meta.ComponentPresentationMetas;
        // These are the presentation metas of page 201 in the order the service returns them. The
        // first one has template priority 300.
        Assert.Equal(new[] { 101, 102, 104, 105 }, presentations.Select(p => p.ComponentId));
        Assert.Equal(300, presentations[0].TemplatePriority);
    }

    [Fact]
    public void V4FunctionsAnswerMappingsAndUrls()
    {
        var client = ContentServiceProvider.Instance.ServiceClient;
        var mappings = new ODataV4ClientFunction("GetPublicationMappingsFunctionImport");
        // With encode false and QuotingMethod.NONE, the URL goes into the function call exactly as
        // written.
        mappings.WithParam("Url", "http://localhost:8080/de/news/index.html", false, AbstractODataRequest.QuotingMethod.NONE);
        var mapping = ModelFactory.PublicationMapping(client.Execute<PublicationMapping>(mappings).First());
        Assert.Equal(6, mapping.PublicationId);
        Assert.Equal("/de", mapping.Path);

        var urls = new ODataV4ClientFunction("GetPublicationUrlsFunctionImport");
        urls.WithParam("PublicationId", 5);
        // Publication 5 answers with two URLs, in this order.
        Assert.Equal(new[] { "http://127.0.0.1:8080/", "http://localhost:8080/" }, client.Execute<PublicationUrl>(urls).First().Urls);
    }
}
