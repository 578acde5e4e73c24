/*
 * Resolves links through the stub delivery services. LinkFactory gives page, component, dynamic
 * component, binary and batch link objects, and each can return an anchor tag string or an ILink
 * with Url, Anchor and TargetURI. Targets are given either as numeric IDs or as tcm URI strings.
 * When a target can't be resolved, the link text comes back only if showTextOnFail is true, and an
 * empty string otherwise. The batch link collects requests under returned IDs, and its results can
 * be read only after ExecuteRequest.
 */
using System;
using Garletor.Web.Delivery.Linking;
using Garletor.Web.Delivery.Service;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class LinkingTests
{
    [Fact]
    public void PageLinkResolvesWithAttributesParametersAndAnchor()
    {
        // The factories take the publication either as a URI string or as a number, and both forms
        // are used below.
        var pageLink = LinkFactory.PageLink("tcm:0-5-1");
        // Parameters follow the path after '?', the anchor follows after '#', and the tag
        // attributes come after href.
        Assert.Equal("<a href=\"/news/index.html?sort=date&page=2#top\" class=\"nav\">Latest news</a>",
            pageLink.GetLinkAsString(202, "top", "class=\"nav\"", "Latest news", false, "sort=date&page=2"));
        var link = pageLink.GetLink("tcm:5-203-64");
        Assert.True(link.IsResolved);
        Assert.Equal(new[] { "/products/widget-pro.html", "tcm:5-203-64" }, new[] { link.Url, link.TargetURI });
    }

    [Fact]
    public void ComponentLinkGoesToThePageHoldingItOutsideTheExcludedTemplate()
    {
        var componentLink = LinkFactory.ComponentLink(5);
        // With template -1 the link points to /news/index.html, and the generated anchor begins
        // with the component ID 102.
        Assert.Equal("<a href=\"/news/index.html#102_51\" class=\"c\">Spring</a>",
            componentLink.GetLinkAsString(201, 102, -1, "class=\"c\"", "Spring", false, true));
        var link = componentLink.GetLink("tcm:5-202-64", "tcm:5-102", "tcm:5-51-32", null, "Spring", false, false);
        // This overload, given source page tcm:5-202-64 and a false final flag, resolves to
        // /index.html with no anchor, and the target is the component URI rather than a page.
        Assert.Equal(new[] { "/index.html", null, "tcm:5-102" }, new[] { link.Url, link.Anchor, link.TargetURI });
    }

    [Fact]
    public void DynamicComponentLinkResolvesToTheTargetPage()
    {
        var dynamicLink = LinkFactory.DynamicComponentLink("tcm:0-5-1");
        Assert.Equal("<a href=\"/index.html\" rel=\"contact\">Contact</a>",
            dynamicLink.GetLinkAsString("tcm:5-201-64", "tcm:5-106", "tcm:5-52-32", "rel=\"contact\"", "Contact", false));
        // The resolved target is the component URI, not the page URI.
        Assert.Equal("tcm:5-106", dynamicLink.GetLink(201, 106, 52, null, "Contact", false).TargetURI);
    }

    [Fact]
    public void BinaryLinkResolvesPerVariant()
    {
        var binaryLink = LinkFactory.BinaryLink(5);
        // The variant is added to the file name before the extension; in this overload the anchor
        // comes before the link text, and the attributes come last.
        Assert.Equal("<a href=\"/media/logo_tcm5-105_thumbnail.png#top\" class=\"img\">Logo</a>",
            binaryLink.GetLinkAsString("tcm:5-105", "thumbnail", "top", "Logo", "class=\"img\"", false));
        // A null variant gives the base binary's URL.
        Assert.Equal("/media/logo_tcm5-105.png", binaryLink.GetLink("tcm:5-105", null, "Logo", null, false).Url);
    }

    /// <summary>
    /// Each kind makes a link whose target cannot be resolved; the flag is passed through so one
    /// test can compare both outcomes.
    /// </summary>
    private static ILink Unresolvable(string kind, bool showTextOnFail)
    {
        switch (kind)
        {
            case "page": return LinkFactory.PageLink(5).GetLink(299, null, null, "Gone", showTextOnFail);
            case "component on no page": return LinkFactory.ComponentLink(5).GetLink(201, 106, -1, null, "Gone", showTextOnFail, true);
            case "component uri of a page": return LinkFactory.ComponentLink(5).GetLink("tcm:5-201-64", "tcm:5-202-64", "tcm:0-0-0", null, "Gone", showTextOnFail, true);
            case "dynamic template not published": return LinkFactory.DynamicComponentLink(5).GetLink(201, 106, 50, null, "Gone", showTextOnFail);
            case "dynamic bad uri": return LinkFactory.DynamicComponentLink(5).GetLink("tcm:5-201-64", "nonsense", "tcm:5-52-32", null, "Gone", showTextOnFail);
            default: return LinkFactory.BinaryLink(5).GetLink("tcm:5-105", "large", null, "Gone", null, showTextOnFail);
        }
    }

    [Theory]
    [InlineData("page")]
    [InlineData("component on no page")]
    [InlineData("component uri of a page")]
    [InlineData("dynamic template not published")]
    [InlineData("dynamic bad uri")]
    [InlineData("binary variant")]
    public void UnresolvableTargetGivesTheTextOnlyWhenAsked(string kind)
    {
        Assert.False(Unresolvable(kind, true).IsResolved);
        Assert.Equal("Gone", Unresolvable(kind, true).ToString());
        // Without showTextOnFail the string form is empty, not null.
        Assert.Equal("", Unresolvable(kind, false).ToString());
    }

    [Fact]
    public void BinaryLinkToANonComponentGivesNoLink()
    {
        // A page URI as the binary target gives null rather than an unresolved link, even with
        // showTextOnFail set, and its string form is empty.
        Assert.Null(LinkFactory.BinaryLink(5).GetLink("tcm:5-201-64", null, "Logo", null, true));
        Assert.Equal("", LinkFactory.BinaryLink(5).GetLinkAsString("tcm:5-201-64", null, "Logo", null, true));
    }

    [Fact]
    public void BatchResolvesEachRequestById()
    {
        var batch = LinkFactory.BatchLink;
        // BatchLink holds queued requests, so they are cleared before the test starts and again at
        // its end to keep other uses apart.
        batch.ClearRequestData();
        string page = batch.AddLinkRequest(new PageLinkRequest { PublicationId = 5, TargetPageId = 203, Anchor = "specs", LinkText = "Widget's page" });
        string component = batch.AddLinkRequest(new ComponentLinkRequest { PublicationId = 5, SourcePageId = 201, TargetComponentId = 104, LinkText = "Widget" });
        string dynamic = batch.AddLinkRequest(new DynamicComponentLinkRequest { PublicationId = 5, TargetPageId = 201, TargetComponentId = 106, TargetTemplateId = 50, LinkText = "Contact" });
        string binary = batch.AddLinkRequest(new BinaryLinkRequest { PublicationId = 5, BinaryComponentId = 105, VariantId = "thumbnail", LinkText = "Logo", TagAttributes = "alt=\"a b\"" });
        // No result can be read before ExecuteRequest, even for a valid ID.
        Assert.Throws<ExecuteRequestException>(() => batch.GetLink(page));

        batch.ExecuteRequest();
        Assert.Equal("<a href=\"/products/widget-pro.html#specs\">Widget's page</a>", batch.GetLink(page).ToString());
        Assert.Equal("<a href=\"/products/widget-pro.html#104_51\">Widget</a>", batch.GetLink(component).ToString());
        // Template 50 is the unpublished template from the failure cases, so this request gives
        // only its text.
        Assert.Equal("Contact", batch.GetLink(dynamic).ToString());
        Assert.Equal("<a href=\"/media/logo_tcm5-105_thumbnail.png\" alt=\"a b\">Logo</a>", batch.GetLink(binary).ToString());
        batch.ClearRequestData();
    }

    [Theory]
    [InlineData("page")]
    [InlineData("component")]
    [InlineData("dynamic")]
    [InlineData("binary")]
    public void BatchRequestWithoutItsTargetIsRejected(string kind)
    {
        // Each request lacks its main target; the ArgumentException comes when
        // LinkRequestParameters is read, not when the request is built.
        IBatchLinkRequest request = kind == "page" ? new PageLinkRequest()
            : kind == "component" ? new ComponentLinkRequest { SourcePageId = 201 }
            : kind == "dynamic" ? new DynamicComponentLinkRequest { TargetPageId = 201, TargetComponentId = 106 }
            : (IBatchLinkRequest)new BinaryLinkRequest { BinaryComponentId = 105 };
        Assert.Throws<ArgumentException>(() => request.LinkRequestParameters);
    }
}
