/*
 * Checks the content delivery facade against the running services. It covers dynamic content
 * factories and assemblers, meta factories, taxonomy trees under filters and formatters, keyword
 * relations, queries, link builders and the web controls. Every expectation is fixed data served
 * by the services, so changing that data breaks the matching assertion. Each area also feeds in a
 * malformed URI. Most expect null, an empty string or empty output, but one control case expects a
 * FormatException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Tridion.ContentDelivery.DynamicContent;
using Tridion.ContentDelivery.DynamicContent.Query;
using Tridion.ContentDelivery.Meta;
using Tridion.ContentDelivery.Taxonomies;
using Tridion.ContentDelivery.Web.Linking;
using Xunit;
using UI = Tridion.ContentDelivery.Web.UI;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
// One class: the control tests set HttpContext.Current.
public class FacadeTests
{
    /// <summary>
    /// Writes a keyword tree as Name(child,child), recursing into KeywordChildren. For example,
    /// Topics with children News and Archive, neither having children, gives Topics(News,Archive).
    /// A null root gives "", which is what the malformed-URI cases compare against.
    /// </summary>
    private static string Tree(Keyword k) => k == null ? "" :
        k.KeywordName + (k.KeywordChildren.Count > 0 ? "(" + string.Join(",", k.KeywordChildren.Cast<Keyword>().Select(Tree)) + ")" : "");

    [Fact]
    public void DynamicContentFactoriesAndAssemblers()
    {
        var factory = new ComponentPresentationFactory("tcm:0-5-1");
        var cp = factory.GetComponentPresentation("tcm:5-104", "tcm:5-52-32");
        // Packs four values into one array so a single assertion compares them all and a failure
        // shows them side by side.
        Assert.Equal(new object[] { 104, 52, "application/json", 100 }, new object[] { cp.ComponentId, cp.ComponentTemplateId, cp.Meta.ContentType, cp.Meta.TemplatePriority });
        Assert.Equal(51, factory.GetComponentPresentationWithHighestPriority("tcm:5-104").ComponentTemplateId);
        // The order 51, 50, 52 is neither ascending nor descending by template id, so the list
        // order returned is itself part of the expectation.
        Assert.Equal(new[] { 51, 50, 52 }, factory.FindAllComponentPresentations(104).Cast<ComponentPresentation>().Select(c => c.ComponentTemplateId));
        Assert.Equal(new[] { 102, 103, 104 }, factory.GetTaxonomyComponentPresentations(new[] { new Keyword("tcm:5-20-512", "tcm:5-1003-1024") }, "tcm:5-50-32", true).Select(c => c.ComponentId));
        Assert.Equal(new[] { "Releases", "Widgets" }, factory.GetTaxonomyKeywords("tcm:5-20-512", "tcm:5-104", new Keyword[0], null).Select(k => k.KeywordName));
        // A URI that does not parse gives null rather than an exception.
        Assert.Null(factory.GetComponentPresentation("nonsense", "tcm:5-51-32"));

        var page = new PageContentFactory().GetPageContent(6, 202);
        Assert.Contains("<h1>Nachrichten</h1>", page.String);
        // InputStream must carry exactly the same text as String, read to its end.
        Assert.Equal(page.String, new StreamReader(page.InputStream).ReadToEnd());
        Assert.Null(new PageContentFactory().GetPageContent("tcm:5-x"));
        // Walks five folders up from the test output folder to reach the file under
        // stubs/Services/data/binaries. The factory's bytes must match that file byte for byte.
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "Services", "data", "binaries", "logo_tcm5-105_thumbnail.png")),
            new BinaryFactory().GetBinary("tcm:5-105", "thumbnail").Bytes);
        Assert.Equal(6, new DynamicMappingsRetriever().GetPublicationId("http://localhost:8080/de/news/index.html"));

        // Both parameters show up in the rendered text: the suffix ! appears right after "is
        // here", and the sort value appears in "Sorted by date."
        Assert.Equal("<article class=\"full\"><h2>Spring News</h2><p>Our spring line-up is here!.</p><p>Sorted by date.</p></article>",
            new ComponentPresentationAssembler(5).GetContent("tcm:5-102", "tcm:5-51-32", new Dictionary<string, string> { ["suffix"] = "!", ["sort"] = "date" }));
        Assert.Contains("<p>Page 2 of the news, sorted by date.</p>",
            new PageContentAssembler().GetContent("tcm:5-202-64", new Dictionary<string, string> { ["page"] = "2", ["sort"] = "date" }));
        // An unparsable page URI assembles to an empty string, not to null.
        Assert.Equal("", new PageContentAssembler().GetContent("bad"));
    }

    [Fact]
    public void MetaFactories()
    {
        var page = (PageMeta)new PageMetaFactory(5).GetMeta("tcm:5-202-64");
        Assert.Equal(new object[] { "News", "/news/index.html", 40, 2 }, new object[] { page.Title, page.UrlPath, page.TemplateId, page.ComponentPresentationMeta.Count });
        Assert.Equal("Widget Pro", new PageMetaFactory("tcm:0-5-1").GetMetaByUrl(5, "/products/widget-pro.html").Title);
        Assert.Equal(new[] { 201, 202 }, new PageMetaFactory(5).GetTaxonomyPages(new Keyword("tcm:5-20-512", "tcm:5-1001-1024"), false).Select(p => p.Id));
        // A malformed URI gives null here too.
        Assert.Null(new PageMetaFactory(5).GetMeta("tcm:5-bad"));
        Assert.Equal("News", new DynamicMetaRetriever().GetPageMetaByUrl("/news/index.html").Title);

        var component = new ComponentMetaFactory(5).GetMeta("tcm:5-104");
        Assert.Equal(new object[] { 32, false, 129.0 }, new object[] { component.SchemaId, component.IsMultimedia, Convert.ToDouble(component.CustomMeta.GetFirstValue("price")) });
        Assert.Equal(new[] { 104, 105 }, new ComponentPresentationMetaFactory(5)
            .GetTaxonomyComponentPresentationMeta(new Keyword("tcm:5-20-512", "tcm:5-1006-1024"), "tcm:5-50-32", false).Select(m => m.ComponentId));

        var publications = new PublicationMetaFactory();
        // Single also asserts that exactly one publication carries this key.
        var de = publications.GetMetaByKey("example-de").Single();
        Assert.Equal(new[] { "Example Site (de)", "/de", "/de/media" }, new[] { de.Title, de.PublicationUrl, de.MultimediaUrl });
        Assert.Equal("en", publications.GetCustomMeta("tcm:0-5-1").GetFirstValue("language"));

        var binaries = new BinaryMetaFactory();
        var thumbnail = binaries.GetMeta("tcm:5-105", "thumbnail");
        Assert.Equal(new object[] { "image/png", "/media/logo_tcm5-105_thumbnail.png", true }, new object[] { thumbnail.Type, thumbnail.UrlPath, thumbnail.IsComponent });
        Assert.Equal(new[] { "tcm:5-201-64", "tcm:5-203-64" }, binaries.FindAllReferencingPages("tcm:5-105"));
        Assert.Equal(new[] { "Article", "Image", "Product" }, new SchemaFactory().GetSchemas(6).Cast<SchemaMeta>().Select(s => s.Title));
    }

    [Theory]
    [InlineData("default", "Topics(News(Company News,Product News(Releases)),Products(Widgets,Gadgets),Archive,Events)")]
    [InlineData("list", "Topics(News,Company News,Product News,Releases,Products,Widgets,Gadgets,Archive,Events)")]
    [InlineData("depth 1", "Topics(News,Products,Archive,Events)")]
    [InlineData("no abstract", "Topics(News(Company News,Product News(Releases)),Widgets,Gadgets,Archive,Events)")]
    [InlineData("one up from Releases", "Product News(Releases)")]
    [InlineData("malformed uri", "")]
    public void TaxonomyTreeByFilterAndFormatter(string how, string expected)
    {
        var factory = new TaxonomyFactory();
        // Each case picks one GetTaxonomyKeywords overload. Any name not listed (here "malformed
        // uri") falls to the last branch with an unparsable URI, and Tree turns its null result
        // into "". The expectations show each shape. Depth 1 down keeps only Topics' direct
        // children. The list formatter flattens every keyword under the root depth first. Dropping
        // abstract keywords removes Products but lifts Widgets and Gadgets up to Topics. Depth 1
        // up from Releases gives Product News(Releases).
        Keyword root = how == "default" ? factory.GetTaxonomyKeywords("tcm:5-20-512")
            : how == "list" ? factory.GetTaxonomyKeywords("tcm:5-20-512", new TaxonomyListFormatter())
            : how == "depth 1" ? factory.GetTaxonomyKeywords("tcm:5-20-512", new DepthFilter(1, DepthFilter.FilterDown))
            : how == "no abstract" ? factory.GetTaxonomyKeywords("tcm:5-20-512", new AbstractKeywordFilter(false, true), new TaxonomyHierarchyFormatter())
            : how == "one up from Releases" ? factory.GetTaxonomyKeywords("tcm:5-20-512", new DepthFilter(1, DepthFilter.FilterUp), "tcm:5-1004-1024")
            : factory.GetTaxonomyKeywords("tcm:5-x");
        Assert.Equal(expected, Tree(root));
    }

    [Fact]
    public void KeywordsAndTheirRelations()
    {
        var factory = new TaxonomyFactory();
        Assert.Equal(new[] { "tcm:5-20-512", "tcm:5-21-512" }, factory.GetTaxonomies("tcm:0-5-1"));
        var widgets = factory.GetTaxonomyKeyword("tcm:5-1006-1024");
        // A keyword fetched on its own still carries its parent's URI, its custom meta and its
        // referenced content count.
        Assert.Equal(new object[] { "Widgets", "tcm:5-1005-1024", "blue", 3 }, new object[] { widgets.KeywordName, widgets.ParentKeyword.KeywordUri, widgets.KeywordMeta.GetFirstValue("color"), widgets.ReferencedContentCount });
        Assert.Equal(new[] { "tcm:5-1004-1024" }, widgets.GetRelatedKeywordUris());
        // The root of a fetched taxonomy tree has no parent.
        Assert.Null(factory.GetTaxonomyKeywords("tcm:5-20-512").ParentKeyword);

        var relations = new TaxonomyRelationManager();
        var productNews = new Keyword("tcm:5-20-512", "tcm:5-1003-1024");
        Assert.Equal(new[] { "tcm:5-102", "tcm:5-103", "tcm:5-104" }, relations.GetTaxonomyContent(productNews, true));
        // ItemReferenceCriteria(103) narrows the same lookup for Product News to the single item
        // tcm:5-103.
        Assert.Equal(new[] { "tcm:5-103" }, relations.GetTaxonomyContent(new[] { productNews }, true, new ItemReferenceCriteria(103)));
        var all = new DepthFilter(DepthFilter.UnlimitedDepth, DepthFilter.FilterDown);
        // The DepthFilter with UnlimitedDepth is shared by both calls below.
        Assert.Equal(new[] { "Releases", "Widgets" }, relations.GetTaxonomyKeywords("tcm:5-20-512", "tcm:5-104", new Keyword[0], all, 16).Select(k => k.KeywordName));
        // Keywords from both items come back in one list, in the order asserted, so that order is
        // part of what is checked.
        Assert.Equal(new[] { "Company News", "Releases", "Europe", "Americas" }, relations.GetTaxonomyKeywords(new[] { "tcm:5-101", "tcm:5-103" }, null, all, 16).Select(k => k.KeywordName));
    }

    [Theory]
    [InlineData("components by title descending, paged", "tcm:5-101 tcm:5-102 tcm:5-106")]
    [InlineData("sorting read back from its list", "tcm:5-101 tcm:5-102 tcm:5-106")]
    [InlineData("pages by title, limited", "tcm:5-201-64 tcm:6-202-64")]
    [InlineData("components by schema descending", "tcm:5-104 tcm:5-105 tcm:5-101 tcm:5-102 tcm:5-103 tcm:5-106 tcm:6-101 tcm:6-102")]
    [InlineData("title like", "tcm:5-102 tcm:5-103 tcm:5-202-64")]
    [InlineData("meta value of a key", "tcm:5-102 tcm:5-103 tcm:6-102")]
    [InlineData("price range", "tcm:5-104")]
    [InlineData("keyword with branches", "tcm:5-102 tcm:5-103 tcm:5-104")]
    [InlineData("pages of a publication url", "tcm:6-201-64 tcm:6-202-64")]
    [InlineData("malformed taxonomy uri", "")]
    public void QuerySelectsSortsAndFilters(string name, string expected)
    {
        var query = new Query();
        // Each case sets criteria on a fresh Query, and some cases also add sorting and a result
        // filter. The default branch serves "malformed taxonomy uri" and must yield no results at
        // all.
        switch (name)
        {
            case "components by title descending, paged":
                query.Criteria = CriteriaFactory.And(new PublicationCriteria(5), new ItemTypeCriteria(16));
                query.AddSorting(new SortParameter(new ItemTitleColumn(), SortParameter.Descending));
                // After descending title sort, the paging filter leaves the three items tcm:5-101,
                // tcm:5-102 and tcm:5-106.
                query.SetResultFilter(new PagingFilter(1, 3));
                break;
            // Builds the same query as the case above, but takes the column and direction from a
            // SortParameter read back out of a Sorting, so both cases must give the same three
            // items.
            case "sorting read back from its list":
                var sorting = new Sorting();
                sorting.AddParameter(new SortParameter(SortParameter.ItemTitle, SortParameter.Descending));
                var added = (SortParameter)sorting.GetSortingParameters()[0];
                query.Criteria = CriteriaFactory.And(new PublicationCriteria(5), new ItemTypeCriteria(16));
                query.AddSorting(new SortParameter(added.SortingColumn, added.SortingDirection));
                query.SetResultFilter(new PagingFilter(1, 3));
                break;
            case "pages by title, limited":
                query.Criteria = new ItemTypeCriteria(64);
                query.AddSorting(new SortParameter(SortParameter.ItemTitle, SortParameter.Ascending));
                // The limit leaves two pages, and the expected pair spans publications 5 and 6.
                query.SetResultFilter(new LimitFilter(2));
                break;
            case "components by schema descending":
                query.Criteria = new ItemTypeCriteria(16);
                query.AddSorting(new SortParameter(new ComponentSchemaColumn(), SortParameter.Descending));
                break;
            // The % wildcard with Like matches titles ending in News; the expected result includes
            // a page, tcm:5-202-64, as well as components.
            case "title like": query.Criteria = new ItemTitleCriteria("%News", Criteria.Like); break;
            case "meta value of a key": query.Criteria = new CustomMetaValueCriteria(new CustomMetaKeyCriteria("category"), "news"); break;
            // The range is given as floats, 100 to 200; only tcm:5-104, whose price the meta test
            // reads as 129, falls inside it.
            case "price range": query.Criteria = CriteriaFactory.And(new ItemTypeCriteria(16), new NumericalRangeCriteria("price", 100f, 200f)); break;
            case "keyword with branches": query.Criteria = new TaxonomyKeywordCriteria("tcm:5-20-512", "tcm:5-1003-1024", true); break;
            case "pages of a publication url": query.Criteria = CriteriaFactory.And(new PublicationURLCriteria("/de"), new ItemTypeCriteria(64)); break;
            default: query.Criteria = new TaxonomyKeywordCriteria("bad", "tcm:5-1003-1024", true); break;
        }
        // ExecuteQuery gives URIs and ExecuteEntityQuery gives items. The second assertion
        // rebuilds each item's URI, adding -64 only for PageMeta, so both calls must list the same
        // items in the same order.
        Assert.Equal(expected, string.Join(" ", query.ExecuteQuery()));
        Assert.Equal(expected, string.Join(" ", query.ExecuteEntityQuery().Select(i => "tcm:" + i.PublicationId + "-" + i.Id + (i is PageMeta ? "-64" : ""))));
    }

    [Fact]
    public void LinkBuilders()
    {
        // The output shows where the arguments land: a=1 as the query string, top as the fragment
        // after it, the attribute string inside the tag and News as the link text.
        Assert.Equal("<a href=\"/news/index.html?a=1#top\" class=\"nav\">News</a>", new PageLink(5).GetLinkAsString("tcm:5-202-64", "top", "class=\"nav\"", "News", false, "a=1"));
        // With true in the fifth position, a URI that cannot resolve yields the bare link text
        // instead of a link.
        Assert.Equal("News", new PageLink(5).GetLinkAsString("bad", null, null, "News", true));
        Assert.Equal("/products/widget-pro.html", new ComponentLink("tcm:0-5-1").GetLink(104).Url);
        // With the last argument true the link gains the fragment #102_51, even though the
        // template URI passed is tcm:0-0-0.
        Assert.Equal("<a href=\"/news/index.html#102_51\">Spring</a>", new ComponentLink(5).GetLinkAsString("tcm:5-201-64", "tcm:5-102", "tcm:0-0-0", "", "Spring", false, true));
        Assert.Equal("<a href=\"/index.html\">Contact</a>", new DynamicComponentLink(5).GetLinkAsString("tcm:5-201-64", "tcm:5-106", "tcm:5-52-32", "", "Contact", false));
        var logo = new BinaryLink("tcm:0-5-1").GetLink("tcm:5-105", "thumbnail", null, "Logo", "class=\"img\"", false);
        // IsResolved, TargetUri and the rendered anchor are checked together in one array.
        Assert.Equal(new object[] { true, "tcm:5-105", "<a href=\"/media/logo_tcm5-105_thumbnail.png\" class=\"img\">Logo</a>" }, new object[] { logo.IsResolved, logo.TargetUri, logo.ToString() });
    }

    /// <summary>
    /// Builds the control for one case of the rendering theory. Any name not listed (here
    /// "TaxonomyControl malformed uri") gets a TaxonomyControl with an unparsable URI.
    /// </summary>
    private static Control NewControl(string name)
    {
        switch (name)
        {
            case "PageLink": return new UI.PageLink { PageUri = "tcm:5-202-64", LinkText = "News", Anchor = "top", Parameters = "a=1", LinkAttributes = "class=\"nav\"" };
            case "unresolved PageLink": return new UI.PageLink { PageUri = "tcm:5-299-64", LinkText = "Gone", TextOnFail = true };
            // TextOnFail is left unset, yet the theory still expects the plain text Gone, the same
            // as the case above.
            case "unresolved PageLink, text by default": return new UI.PageLink { PageUri = "tcm:5-299-64", LinkText = "Gone" };
            // The theory's null expectation marks this case: rendering must throw FormatException.
            case "malformed PageLink": return new UI.PageLink { PageUri = "tcm:5-bad", LinkText = "News", TextOnFail = true };
            case "ComponentLink": return new UI.ComponentLink { PageUri = "tcm:5-201-64", ComponentUri = "tcm:5-102", TemplateUri = "tcm:0-0-0", LinkText = "Spring", AddAnchor = true };
            // Only the URIs and text are set, and the theory expects the same output as the fully
            // set case above, anchor included.
            case "ComponentLink with its defaults": return new UI.ComponentLink { PageUri = "tcm:5-201-64", ComponentUri = "tcm:5-102", LinkText = "Spring" };
            case "DynamicComponentLink": return new UI.DynamicComponentLink { PageUri = "tcm:5-201-64", ComponentUri = "tcm:5-106", TemplateUri = "tcm:5-52-32", LinkText = "Contact" };
            case "BinaryLink": return new UI.BinaryLink { BinaryUri = "tcm:5-105", VariantId = "thumbnail", LinkText = "Logo", LinkAttributes = "class=\"img\"" };
            case "ComponentPresentation": return new UI.ComponentPresentation { ComponentUri = "tcm:5-101", TemplateUri = "tcm:5-51-32" };
            case "TaxonomyControl":
                var taxonomy = new UI.TaxonomyControl { TaxonomyUri = "tcm:5-20-512" };
                // The selected and expanded keywords come out as li elements with the classes
                // selected and expanded in the expected HTML.
                taxonomy.SetSelectedKeywords(new[] { new Keyword("tcm:5-20-512", "tcm:5-1003-1024") });
                taxonomy.SetExpandKeywords(new[] { "tcm:5-1001-1024" });
                return taxonomy;
            // Filter and formatter are set as properties here rather than passed to the factory,
            // and they give the depth 1 list shape.
            case "TaxonomyControl depth 1 as list": return new UI.TaxonomyControl { TaxonomyUri = "tcm:5-20-512", TaxonomyFilter = new DepthFilter(1, DepthFilter.FilterDown), TaxonomyFormatter = new TaxonomyListFormatter() };
            default: return new UI.TaxonomyControl { TaxonomyUri = "tcm:5-x" };
        }
    }

    [Theory]
    [InlineData("PageLink", "<a href=\"/news/index.html?a=1#top\" class=\"nav\">News</a>")]
    [InlineData("unresolved PageLink", "Gone")]
    [InlineData("unresolved PageLink, text by default", "Gone")]
    [InlineData("malformed PageLink", null)]
    [InlineData("ComponentLink", "<a href=\"/news/index.html#102_51\">Spring</a>")]
    [InlineData("ComponentLink with its defaults", "<a href=\"/news/index.html#102_51\">Spring</a>")]
    [InlineData("DynamicComponentLink", "<a href=\"/index.html\">Contact</a>")]
    [InlineData("BinaryLink", "<a href=\"/media/logo_tcm5-105_thumbnail.png\" class=\"img\">Logo</a>")]
    [InlineData("ComponentPresentation", "<article class=\"full\"><h2>Welcome</h2><p>Hello , welcome to the example site.</p></article>")]
    [InlineData("TaxonomyControl", "<ul><li>Topics<ul><li class=\"expanded\">News<ul><li>Company News</li><li class=\"selected\">Product News<ul><li>Releases</li></ul></li></ul></li>"
        + "<li>Products<ul><li>Widgets</li><li>Gadgets</li></ul></li><li>Archive</li><li>Events</li></ul></li></ul>")]
    [InlineData("TaxonomyControl depth 1 as list", "<ul><li>Topics<ul><li>News</li><li>Products</li><li>Archive</li><li>Events</li></ul></li></ul>")]
    [InlineData("TaxonomyControl malformed uri", "")]
    public void ControlsRenderTheirHtml(string name, string expected)
    {
        // Mono's System.Web reads configuration through the (unhosted) web path while HttpContext.Current is set,
        // so the services and tracing are set up by one call before it.
        new PageLink(5).GetLinkAsString(201, null, null, "", false);
        // The HttpResponse wraps this same writer that the controls render into, so html collects
        // everything either one writes.
        var html = new StringWriter();
        // HttpContext.Current is static state shared across the process, so the finally block
        // clears it and later tests don't run against this request.
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(html));
        try
        {
            Control control = NewControl(name);
            // A null expectation means the FormatException case; return skips the HTML comparison.
            if (expected == null) { Assert.Throws<FormatException>(() => control.RenderControl(new HtmlTextWriter(html))); return; }
            control.RenderControl(new HtmlTextWriter(html));
        }
        finally { HttpContext.Current = null; }
        // The comparison runs after the finally block, so the context is already cleared whether
        // it passes or fails.
        Assert.Equal(expected, html.ToString());
    }
}
