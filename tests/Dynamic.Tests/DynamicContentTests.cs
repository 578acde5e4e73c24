/*
 * Checks the dynamic content factories against the service: page content by IDs and by URI, the
 * page and component presentation assemblers that fill in variables or parameters, component
 * presentations chosen by template, priority or output format, binaries and their variants, and
 * publication mappings and URLs. Most tests fetch the same item two ways, by numeric IDs and by a
 * tcm URI string, and require equal results. A missing item must give null or empty output rather
 * than an exception. Binary bytes are compared with files from the service's data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class DynamicContentTests
{
    [Theory]
    [InlineData(5, 201, false, "<p>Hello {{visitor}}.</p>")]
    [InlineData(6, 202, true, "<h1>Nachrichten</h1>")]
    [InlineData(5, 299, false, null)]
    public void PageContentByIdsAndUri(int pub, int page, bool skipExtensionCheck, string expected)
    {
        // The German page 202 case is the only one that sets skipExtensionCheck.
        var factory = new PageContentFactory(skipExtensionCheck);
        var byIds = factory.GetPageContent(pub, page);
        // The page URI is built from the same publication and page IDs, with item type 64.
        var byUri = factory.GetPageContent("tcm:" + pub + "-" + page + "-64");
        if (expected == null) { Assert.Null(byIds); Assert.Null(byUri); return; }
        Assert.Contains(expected, byIds.String);
        Assert.Equal(byIds.String, byUri.String);
        // Reading InputStream to the end must give the same text as the String property.
        Assert.Equal(byIds.String, new StreamReader(byUri.InputStream).ReadToEnd());
        Assert.Equal(new[] { pub, page }, new[] { byUri.PublicationId, byUri.Id });
    }

    [Theory]
    [InlineData("tcm:5-202-64", "page=2|sort=it's date", "<p>Page 2 of the news, sorted by it's date.</p>")]
    [InlineData("tcm:6-201-64", "visitor=Anna Müller", "<p>Hallo Anna Müller.</p>")]
    [InlineData("tcm:5-201-64", "", "<p>Hello .</p>")]
    [InlineData("tcm:5-299-64", "visitor=x", "")]
    [InlineData("no uri", "", "")]
    public void PageContentAssemblerFillsTheVariables(string pageUri, string variables, string expected)
    {
        // Variables are written as name=value pairs joined by "|". For example, "page=2|sort=it's
        // date" becomes page → "2" and sort → "it's date", and an empty string gives an empty
        // dictionary.
        var vars = variables.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Split('='))
            .ToDictionary(v => v[0], v => v[1]);
        // A placeholder with no variable renders as nothing: page 201's "Hello {{visitor}}."
        // becomes "Hello ." in the empty case.
        string content = DynamicContentFactory.PageContentAssembler.GetContent(pageUri, vars);
        Assert.Contains(expected, content);
        // For a missing page or an unparsable URI, the content must be exactly empty, not null.
        // Otherwise the overload taking IDs must give the same text.
        if (expected == "") Assert.Equal("", content);
        else if (TcmUri.TryParse(pageUri, out var uri)) Assert.Equal(content, DynamicContentFactory.PageContentAssembler.GetContent(uri.PublicationId, uri.ItemId, vars));
    }

    [Theory]
    [InlineData(5, 101, 51, "Hello {{visitor}}, welcome", 300)]
    [InlineData(6, 102, 50, "Frühjahrsneuheiten", 200)]
    [InlineData(5, 101, 52, null, 0)]
    public void ComponentPresentationByIdsAndUris(int pub, int comp, int tmpl, string expected, int priority)
    {
        // The factory takes a publication either as an ID or as a URI like "tcm:0-5-1". The
        // template URI carries item type 32.
        var byIds = new ComponentPresentationFactory(pub).GetComponentPresentation(comp, tmpl);
        var byUris = new ComponentPresentationFactory("tcm:0-" + pub + "-1").GetComponentPresentation("tcm:" + pub + "-" + comp, "tcm:" + pub + "-" + tmpl + "-32");
        // Component 101 has no presentation with template 52, so both lookups give null.
        if (expected == null) { Assert.Null(byIds); Assert.Null(byUris); return; }
        Assert.Contains(expected, byIds.Content);
        Assert.Equal(byIds.Content, byUris.Content);
        // TemplatePriority is read through Meta. For example, component 101 with template 51 in
        // publication 5 has priority 300.
        Assert.Equal(new[] { pub, comp, tmpl, priority }, new[] { byUris.PublicationId, byUris.ComponentId, byUris.ComponentTemplateId, byUris.Meta.TemplatePriority });
    }

    [Theory]
    [InlineData("highest", 104, null, 51)]
    [InlineData("lowest", 104, null, 52)]
    [InlineData("priority", 104, "200", 50)]
    [InlineData("format", 104, "JSON", 52)]
    [InlineData("format", 103, "HTML Fragment", 50)]
    [InlineData("highest", 999, null, 0)]
    [InlineData("priority", 104, "250", 0)]
    [InlineData("format", 101, "JSON", 0)]
    public void ComponentPresentationBySelection(string by, int comp, string arg, int expectedTemplate)
    {
        var factory = new ComponentPresentationFactory(5);
        // The argument's runtime type picks the overload: an int goes to the ID overload and a
        // string to the URI overload. arg is parsed as a priority or used as the output format.
        Func<object, IComponentPresentation> select = c =>
            by == "highest" ? (c is int i ? factory.GetComponentPresentationWithHighestPriority(i) : factory.GetComponentPresentationWithHighestPriority((string)c))
            : by == "lowest" ? (c is int j ? factory.GetComponentPresentationWithLowestPriority(j) : factory.GetComponentPresentationWithLowestPriority((string)c))
            : by == "priority" ? (c is int k ? factory.GetComponentPresentationWithPriority(k, int.Parse(arg)) : factory.GetComponentPresentationWithPriority((string)c, int.Parse(arg)))
            : (c is int l ? factory.GetComponentPresentationWithOutputFormat(l, arg) : factory.GetComponentPresentationWithOutputFormat((string)c, arg));
        // Each mode runs once with the component ID and once with "tcm:5-" plus that ID, and both
        // results must agree.
        foreach (var cp in new[] { select(comp), select("tcm:5-" + comp) })
        {
            // A null presentation counts as template 0. That covers the unknown component 999, the
            // lack of any template with priority 250, and the lack of JSON output for component
            // 101.
            Assert.Equal(expectedTemplate, cp?.ComponentTemplateId ?? 0);
            if (cp != null) Assert.Equal(comp, cp.ComponentId);
        }
    }

    [Theory]
    [InlineData(5, 104, "51 50 52")]
    [InlineData(6, 102, "51 50")]
    [InlineData(5, 999, "")]
    public void FindAllComponentPresentations(int pub, int comp, string expected)
    {
        // Template IDs come back in the service's order; for example, component 104 in publication
        // 5 gives 51, 50, 52. An unknown component gives an empty list.
        var byId = new ComponentPresentationFactory(pub).FindAllComponentPresentations(comp);
        var byUri = new ComponentPresentationFactory(pub).FindAllComponentPresentations("tcm:" + pub + "-" + comp);
        Assert.Equal(expected, string.Join(" ", byId.Select(cp => cp.ComponentTemplateId)));
        Assert.Equal(expected, string.Join(" ", byUri.Select(cp => cp.ComponentTemplateId)));
        // Each returned presentation must carry content, not only metadata.
        Assert.All(byUri, cp => Assert.False(string.IsNullOrEmpty(cp.Content)));
    }

    [Fact]
    public void ComponentPresentationAssemblerRendersTheParameters()
    {
        // "suffix" and "sort" fill the placeholders of component 102 with template 51, giving the
        // exact markup below.
        var parameters = new Dictionary<string, string> { ["suffix"] = "!", ["sort"] = "date" };
        Assert.Equal("<article class=\"full\"><h2>Spring News</h2><p>Our spring line-up is here!.</p><p>Sorted by date.</p></article>",
            DynamicContentFactory.ComponentPresentationAssembler(5).GetContent(102, 51, parameters));
        // The assembler for publication 6 and page 201 also accepts component and template URIs.
        Assert.Contains("<p>Hallo Anna, willkommen",
            DynamicContentFactory.ComponentPresentationAssembler(6, 201).GetContent("tcm:6-101", "tcm:6-51-32", new Dictionary<string, string> { ["visitor"] = "Anna" }));
        // No parameters are given, so the currency placeholder in template 52's JSON output
        // renders as an empty string.
        Assert.Contains("\"currency\":\"\"", DynamicContentFactory.ComponentPresentationAssembler("tcm:5-203-64").GetContent(104, 52));
        // Component 109 has no presentation with template 51, so GetContent returns null.
        Assert.Null(DynamicContentFactory.ComponentPresentationAssembler("tcm:5-203-64").GetContent(109, 51));
        // An assembler keeps its publication when another caller asks for one of its own.
        var english = DynamicContentFactory.ComponentPresentationAssembler(5);
        // Creating the assembler for publication 6 in between must not change the publication of
        // the earlier english assembler.
        DynamicContentFactory.ComponentPresentationAssembler(6, 201);
        Assert.Contains("<h2>Spring News</h2>", english.GetContent(102, 51, parameters));
    }

    /// <summary>
    /// The binary files sit in the service's data folder, five levels above the test base
    /// directory.
    /// </summary>
    private static byte[] DataFile(string name) => File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
        "..", "..", "..", "..", "..", "stubs", "Services", "data", "binaries", name));

    [Theory]
    [InlineData(null, "logo_tcm5-105.png", "")]
    [InlineData("Thumbnail", "logo_tcm5-105_thumbnail.png", "thumbnail")]
    [InlineData("poster", null, null)]
    public void BinaryBytesOfTheVariant(string variant, string file, string expectedVariantId)
    {
        var factory = new BinaryFactory();
        // A null variant uses the overloads without a variant. The request asks for "Thumbnail"
        // while the expected VariantId is "thumbnail".
        var byIds = variant == null ? factory.GetBinary(5, 105) : factory.GetBinary(5, 105, variant);
        var byUri = variant == null ? factory.GetBinary("tcm:5-105") : factory.GetBinary("tcm:5-105", variant);
        if (file == null) { Assert.Null(byIds); Assert.Null(byUri); return; }
        // Bytes and Size each read the reply anew; an unclosed reply stream stalls later requests to the host.
        Assert.Equal(DataFile(file), byIds.Bytes);
        Assert.Equal(DataFile(file).Length, byIds.Size);
        Assert.Equal(DataFile(file), byUri.Bytes);
        // With no variant, VariantId is empty here.
        Assert.Equal(expectedVariantId, byUri.VariantId);
        // Unknown component 999 gives null from the same factory after its earlier reads.
        Assert.Null(factory.GetBinary(5, 999));
    }

    [Theory]
    [InlineData("http://127.0.0.1:8080/de/news/index.html", 6, "/de")]
    [InlineData("http://example.org/index.html", 0, null)]
    public void PublicationMappingOfAUrl(string url, int pub, string path)
    {
        // The URL must match a mapping by host and port. example.org has none, so the result is
        // null.
        var mapping = DynamicContentFactory.DynamicMappingsRetriever.GetPublicationMapping(url);
        if (pub == 0) { Assert.Null(mapping); return; }
        // Port is compared as the string "8080", and Domain must equal the URL's own host.
        Assert.Equal(new object[] { pub, "http", new Uri(url).Host, "8080", path }, new object[] { mapping.PublicationId, mapping.Protocol, mapping.Domain, mapping.Port, mapping.Path });
    }

    [Theory]
    [InlineData(5, "http://127.0.0.1:8080/ http://localhost:8080/")]
    [InlineData(7, "")]
    public void UrlsOfAPublication(int pub, string expected)
    {
        // The URLs are joined with spaces. Publication 7 has none, so the joined text is empty.
        Assert.Equal(expected, string.Join(" ", DynamicContentFactory.DynamicMappingsRetriever.GetPublicationUrls(pub)));
    }
}
