/*
 * Exercises the taxonomy delivery API against a running service. TaxonomyFactory lists the
 * taxonomies of a publication and builds a taxonomy's keyword tree in several ways: whole,
 * flattened by a list formatter, cut by filters, or narrowed to a context or to selected keywords.
 * It also reads single keywords. TaxonomyRelationManager and the meta factories map between
 * keywords and content, pages and presentations. Results are compared by rendering a keyword tree
 * into a nested name string with Tree and by checking parent links with Linked, so each expected
 * value is one compact string. Tests share nothing but the constants.
 */
using System.Linq;
using Garletor.Web.Delivery.Dynamic.Formatter;
using Garletor.Web.Delivery.Dynamic.Meta;
using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Model.Taxonomies;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class TaxonomyTests
{
    /// <summary>
    /// Topics is the taxonomy most tests read, and FullTopics is its whole tree in Tree's notation.
    /// FullTopics is the expected result of an unfiltered read and also of an empty
    /// CompositeFilter.
    /// </summary>
    private const string Topics = "tcm:5-20-512";
    private const string FullTopics = "Topics(News(Company News,Product News(Releases)),Products(Widgets,Gadgets),Archive,Events)";

    /// <summary>The keyword and its children as "Name(child,child(…))".</summary>
    private static string Tree(IKeyword k) =>
        k == null ? null : k.KeywordName + (k.KeywordChildren.Count == 0 ? "" : "(" + string.Join(",", k.KeywordChildren.Select(Tree)) + ")");

    /// <summary>True when every child below the keyword has its parent as ParentKeyword.</summary>
    private static bool Linked(IKeyword k) => k.KeywordChildren.All(c => c.ParentKeyword == k && Linked(c));

    /// <summary>
    /// The found taxonomies are joined in the order returned. A null result is kept as null, so for
    /// publications expecting null the factory must return null itself: an empty collection would
    /// join to an empty string and fail the assert.
    /// </summary>
    [Theory]
    [InlineData("tcm:0-5-1", "tcm:5-20-512,tcm:5-21-512")]
    [InlineData("tcm:0-6-1", null)]
    [InlineData("tcm:0-7-1", null)]
    public void Taxonomies(string publication, string expected)
    {
        var found = new TaxonomyFactory().GetTaxonomies(publication);
        Assert.Equal(expected, found == null ? null : string.Join(",", found));
    }

    /// <summary>
    /// A taxonomy URI that doesn't resolve, tcm:5-29-512 here, must give null from both the
    /// hierarchy call and the list call. The null-tolerant asserts below allow for that.
    /// </summary>
    [Theory]
    [InlineData(Topics, FullTopics)]
    [InlineData("tcm:5-21-512", "Regions(Europe,Americas)")]
    [InlineData("tcm:5-29-512", null)]
    public void WholeTaxonomyAsHierarchyAndList(string taxonomy, string expected)
    {
        var factory = new TaxonomyFactory();
        var root = factory.GetTaxonomyKeywords(taxonomy);
        Assert.Equal(expected, Tree(root));
        // && binds tighter than ||. For a non-null root this demands no parent on the root and a
        // parent link back from every descendant.
        Assert.True(root == null || root.ParentKeyword == null && Linked(root));
        var list = factory.GetTaxonomyKeywords(taxonomy, new TaxonomyListFormatter());
        // Every keyword but the root follows exactly one comma or opening parenthesis, so the
        // number of pieces minus one counts the descendants. FullTopics has 4 opening parentheses
        // and 5 commas, which gives 10 pieces and a count of 9. Regions(Europe,Americas) gives 3
        // pieces and a count of 2.
        int count = expected == null ? 0 : expected.Split(',', '(').Length - 1;
        Assert.Equal(count, list?.KeywordChildren.Count ?? 0);
        // The list formatter puts every descendant directly under the returned root as a leaf, so
        // the root itself is not counted.
        Assert.True(list == null || list.KeywordChildren.All(k => k.ParentKeyword == list && k.KeywordChildren.Count == 0));
    }

    /// <summary>
    /// Each entry pairs a filter with the tree of Topics it must leave. With
    /// AbstractKeywordFilter(false, true), Products disappears while Widgets and Gadgets move up
    /// under Topics, so a removed keyword's children stay at its level.
    /// KeywordPropertyFilter(false, true) drops Archive as well.
    /// </summary>
    public static TheoryData<ITaxonomyFilter, string> Filters()
    {
        // Both filters of one CompositeFilter apply together. Topics(News,Events) shows that under
        // depth 1 the children of the removed Products are not lifted into the result, as they are
        // with the property filter alone.
        var navigableTopLevel = new CompositeFilter();
        navigableTopLevel.DepthFiltering(1, DepthFilter.FILTER_DOWN);
        navigableTopLevel.PropertyKeywordFiltering(false, true);
        return new TheoryData<ITaxonomyFilter, string>
        {
            { new DepthFilter(1, DepthFilter.FILTER_DOWN), "Topics(News,Products,Archive,Events)" },
            { new AbstractKeywordFilter(false, true), "Topics(News(Company News,Product News(Releases)),Widgets,Gadgets,Archive,Events)" },
            { new AbstractKeywordFilter(true, false), "Topics(Products)" },
            { new KeywordPropertyFilter(true, false), "Topics(News(Product News),Products)" },
            { new KeywordPropertyFilter(false, true), "Topics(News(Company News,Product News(Releases)),Widgets,Gadgets,Events)" },
            { navigableTopLevel, "Topics(News,Events)" },
            { new CompositeFilter(), FullTopics },
        };
    }

    /// <summary>
    /// Linked is called without a null check, so every filter in Filters must leave a root.
    /// </summary>
    [Theory]
    [MemberData(nameof(Filters))]
    public void FilteredTaxonomy(ITaxonomyFilter filter, string expected)
    {
        var root = new TaxonomyFactory().GetTaxonomyKeywords(Topics, filter);
        Assert.Equal(expected, Tree(root));
        Assert.True(Linked(root));
    }

    /// <summary>
    /// The second case returns a tree rooted at the context keyword News, one level deep, rather
    /// than at Topics. With selected keywords, the paths from the root to each of them are merged
    /// into one tree. An unknown context URI gives null.
    /// </summary>
    [Theory]
    [InlineData("tcm:5-1004-1024", 0, -1, "", "Topics(News(Product News(Releases)))")]
    [InlineData("tcm:5-1001-1024", 1, 1, "", "News(Company News,Product News)")]
    [InlineData("", 0, -1, "tcm:5-1004-1024,tcm:5-1006-1024", "Topics(News(Product News(Releases)),Products(Widgets))")]
    [InlineData("tcm:5-1099-1024", 1, -1, "", null)]
    public void ContextAndSelectedKeywords(string context, int direction, int depth, string selected, string expected)
    {
        var factory = new TaxonomyFactory();
        // RemoveEmptyEntries turns the empty string into no entries, so the cases that use a
        // context pass an empty keyword array.
        var keywords = selected.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(factory.GetTaxonomyKeyword).ToArray();
        Assert.Equal(expected, Tree(factory.GetTaxonomyKeywords(Topics, new DepthFilter(depth, direction), context, keywords)));
    }

    /// <summary>
    /// Comparing the values as one array reports every field on a mismatch. Related URIs are joined
    /// with commas, so Europe's empty string means it has no related keywords. Europe's parent is
    /// the taxonomy URI tcm:5-21-512 itself.
    /// </summary>
    [Theory]
    [InlineData("tcm:5-1006-1024", "Widgets", "tcm:5-1005-1024", "tcm:5-1004-1024", "blue", 3)]
    [InlineData("tcm:5-1010-1024", "Europe", "tcm:5-21-512", "", null, 1)]
    [InlineData("tcm:5-1099-1024", null, null, null, null, 0)]
    public void SingleKeyword(string uri, string name, string parent, string related, string color, int items)
    {
        var keyword = new TaxonomyFactory().GetTaxonomyKeyword(uri);
        // An unknown URI must give null. The early return also keeps ParentKeyword.KeywordURI
        // below from running, since that would throw on a keyword without a parent.
        if (name == null) { Assert.Null(keyword); return; }
        Assert.Equal(new object[] { name, uri, parent, related, color, items },
            new object[] { keyword.KeywordName, keyword.KeywordURI, keyword.ParentKeyword.KeywordURI, string.Join(",", keyword.RelatedKeywordURIS),
                keyword.KeywordMeta.GetFirstValue("color"), keyword.ReferencedContentCount });
    }

    /// <summary>
    /// Content given with itemType 16 has two-part URIs, while itemType 64 goes with three-part
    /// ones. With tcm:5-21-512 the keywords come only from Regions. Content without keywords must
    /// yield an empty sequence rather than null, since Select is called on the result directly.
    /// </summary>
    [Theory]
    [InlineData(null, "tcm:5-102,tcm:5-104", 16, "Company News,Product News,Releases,Widgets")]
    [InlineData("tcm:5-21-512", "tcm:5-101,tcm:5-103", 16, "Europe,Americas")]
    [InlineData(null, "tcm:5-201-64,tcm:5-203-64", 64, "News,Widgets")]
    [InlineData(null, "tcm:5-199", 16, "")]
    public void KeywordsOfContent(string taxonomy, string content, int itemType, string expected)
    {
        var keywords = new TaxonomyRelationManager().GetTaxonomyKeywords(taxonomy, content.Split(','), null, null, itemType);
        Assert.Equal(expected, string.Join(",", keywords.Select(k => k.KeywordName)));
    }

    /// <summary>
    /// One content item tagged in two taxonomies yields one tree per taxonomy. With the unlimited
    /// DepthFilter, each tree runs from its taxonomy root down to the tagged keyword, as
    /// Regions(Americas) shows.
    /// </summary>
    [Fact]
    public void KeywordsOfContentExpandedByFilter()
    {
        var roots = new ComponentPresentationMetaFactory(5).GetTaxonomyKeywords("tcm:5-103", null, new DepthFilter(-1, DepthFilter.FILTER_UP));
        Assert.Equal(new[] { "Topics(News(Product News(Releases)))", "Regions(Americas)" }, roots.Select(Tree));
    }

    /// <summary>
    /// The branches flag adds content tagged on descendant keywords: tcm:5-1003-1024 alone has
    /// tcm:5-102, and with its branch it also has 103 and 104. An empty result joins to an empty
    /// string.
    /// </summary>
    [Theory]
    [InlineData("tcm:5-1003-1024", true, "tcm:5-102,tcm:5-103,tcm:5-104")]
    [InlineData("tcm:5-1003-1024", false, "tcm:5-102")]
    [InlineData("tcm:5-1001-1024", false, "tcm:5-201-64,tcm:5-202-64")]
    [InlineData("tcm:5-1007-1024", true, "")]
    public void ContentOfKeyword(string uri, bool branches, string expected)
    {
        var keyword = new TaxonomyFactory().GetTaxonomyKeyword(uri);
        Assert.Equal(expected, string.Join(",", new TaxonomyRelationManager().GetTaxonomyContent(keyword, branches)));
    }

    /// <summary>
    /// Pages are matched by title and presentations by component id, both in the order returned.
    /// Both factories are built for publication 5, the publication of the keywords passed in.
    /// </summary>
    [Fact]
    public void PagesAndPresentationsOfKeyword()
    {
        var factory = new TaxonomyFactory();
        Assert.Equal(new[] { "Home", "News" }, new PageMetaFactory(5).GetTaxonomyPages(factory.GetTaxonomyKeyword("tcm:5-1001-1024"), false).Select(p => p.Title));
        var metas = new ComponentPresentationMetaFactory(5).GetTaxonomyComponentPresentationMetas(factory.GetTaxonomyKeyword("tcm:5-1006-1024"), "tcm:5-50-32", false);
        Assert.Equal(new[] { 104, 105 }, metas.Select(m => m.ComponentId));
    }

    /// <summary>
    /// A name in place of a URI makes each lookup give null rather than throw. For content, one
    /// malformed entry among valid URIs nulls the whole result.
    /// </summary>
    [Fact]
    public void MalformedUrisGiveNothing()
    {
        var factory = new TaxonomyFactory();
        Assert.Null(factory.GetTaxonomies("Topics"));
        Assert.Null(factory.GetTaxonomyKeywords("Topics"));
        Assert.Null(factory.GetTaxonomyKeyword("Topics"));
        Assert.Null(new TaxonomyRelationManager().GetTaxonomyKeywords(new[] { "tcm:5-102", "Spring News" }, null, null, 16));
    }
}
