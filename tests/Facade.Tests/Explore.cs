using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Tridion.ContentDelivery.DynamicContent;
using Tridion.ContentDelivery.DynamicContent.Query;
using Tridion.ContentDelivery.Meta;
using Tridion.ContentDelivery.Taxonomies;
using Tridion.ContentDelivery.Web.Linking;
using Xunit;

public class Explore
{
    static StreamWriter o = new StreamWriter("/tmp/explore.txt", false) { AutoFlush = true };
    static void P(string label, Func<object> f)
    {
        try { var v = f(); o.WriteLine(label + " => " + Show(v)); }
        catch (Exception e) { o.WriteLine(label + " !! " + e.GetType().Name + ": " + e.Message); }
    }
    static string Show(object v)
    {
        if (v == null) return "null";
        if (v is string s) return "\"" + s + "\"";
        if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]";
        return v.ToString();
    }
    static string Tree(Keyword k) => k == null ? "null" : k.KeywordName + (k.KeywordChildren.Count > 0 ? "(" + string.Join(",", k.KeywordChildren.Cast<Keyword>().Select(Tree)) + ")" : "");

    [Fact]
    public void Run()
    {
        var cpf = new ComponentPresentationFactory("tcm:0-5-1");
        P("cp 101/51", () => cpf.GetComponentPresentation("tcm:5-101", "tcm:5-51-32")?.Content);
        P("cp 5,102,50", () => cpf.GetComponentPresentation(5, 102, 50)?.Content);
        P("cp bad", () => cpf.GetComponentPresentation("nonsense", "tcm:5-51-32")?.Content);
        P("cp highest 104", () => cpf.GetComponentPresentationWithHighestPriority("tcm:5-104")?.ComponentTemplateId);
        P("cp meta", () => { var m = cpf.GetComponentPresentation(104, 52).Meta; return new object[] { m.ContentType, m.TemplatePriority, m.TemplateId }; });
        P("findall", () => cpf.FindAllComponentPresentations(104).Cast<Tridion.ContentDelivery.DynamicContent.ComponentPresentation>().Select(c => c.ComponentTemplateId));
        P("taxcps", () => cpf.GetTaxonomyComponentPresentations(new Keyword("tcm:5-20-512", "tcm:5-1004-1024"), "tcm:5-50-32", false).Select(c => c.ComponentId));
        P("taxcps branch", () => cpf.GetTaxonomyComponentPresentations(new[] { new Keyword("tcm:5-20-512", "tcm:5-1003-1024") }, "tcm:5-50-32", true).Select(c => c.ComponentId));
        P("cpf taxkw", () => cpf.GetTaxonomyKeywords("tcm:5-20-512", "tcm:5-104", new Keyword[0], null).Select(Tree));
        P("page content", () => new PageContentFactory().GetPageContent("tcm:5-201-64")?.String);
        P("page content ids", () => new PageContentFactory().GetPageContent(6, 202)?.String);
        P("page content bad", () => new PageContentFactory().GetPageContent("tcm:5-x")?.String);
        P("binary", () => new BinaryFactory().GetBinary("tcm:5-105", "thumbnail")?.DataSize);
        P("binary def0", () => new BinaryFactory().GetBinary(5, 105)?.Bytes.Length);
        P("cpa", () => new ComponentPresentationAssembler(5).GetContent("tcm:5-102", "tcm:5-51-32", new Dictionary<string, string> { ["suffix"] = "!", ["sort"] = "date" }));
        P("cpa page", () => new ComponentPresentationAssembler("tcm:6-201-64", null).GetContent("tcm:6-101", "tcm:6-51-32"));
        P("cpa bad", () => new ComponentPresentationAssembler().GetContent("", "tcm:5-51-32"));
        P("pca", () => new PageContentAssembler().GetContent("tcm:5-202-64", new Dictionary<string, string> { ["page"] = "2", ["sort"] = "date" }));
        P("pca ids", () => new PageContentAssembler().GetContent(5, 201));
        P("pca bad", () => new PageContentAssembler().GetContent("bad"));
        P("mapping", () => { var m = new DynamicMappingsRetriever().GetPublicationMapping("http://localhost:8080/de/news/index.html"); return new object[] { m.PublicationId, m.Path }; });
        P("metaret", () => new DynamicMetaRetriever().GetPageMetaByUrl("http://localhost:8080/news/index.html")?.Title);
        P("metaret bin", () => new DynamicMetaRetriever().GetBinaryMetaByURL("http://localhost:8080/media/logo_tcm5-105.png")?.Id);

        var pmf = new PageMetaFactory(5);
        P("pm", () => { var p = pmf.GetMeta("tcm:5-202-64"); return new object[] { p.Title, ((PageMeta)p).UrlPath, ((PageMeta)p).Path, p.TemplateId, ((PageMeta)p).ComponentPresentationMeta.Count, ((PageMeta)p).CustomMeta.NameValues.Count }; });
        P("pm id", () => pmf.GetMeta(203)?.Title);
        P("pm bad", () => pmf.GetMeta("tcm:5-bad")?.Title);
        P("pm url", () => pmf.GetMetaByUrl(5, "/products/widget-pro.html")?.Title);
        P("pm url all", () => pmf.GetMetaByUrl("/index.html").Cast<IPageMeta>().Select(p => p.PublicationId));
        P("pm tax", () => pmf.GetTaxonomyPages(new Keyword("tcm:5-20-512", "tcm:5-1001-1024"), false).Select(p => p.Id));
        P("pm taxkw", () => pmf.GetTaxonomyKeywords("tcm:5-20-512", "tcm:5-203-64", new Keyword[0], new DepthFilter(-1, DepthFilter.FilterDown)).Select(Tree));
        P("pm cats", () => pmf.GetMeta(201).GetCategories().Select(c => c.Name));
        var cmf = new ComponentMetaFactory(5);
        P("cm", () => { var c = cmf.GetMeta("tcm:5-104"); return new object[] { c.Title, c.SchemaId, c.IsMultimedia, c.CustomMeta.GetFirstValue("price") }; });
        P("cm id", () => cmf.GetMeta(105)?.IsMultimedia);
        P("cm bad", () => cmf.GetMeta("x")?.Title);
        var cpmf = new ComponentPresentationMetaFactory(5);
        P("cpm", () => { var m = cpmf.GetMeta("tcm:5-104", "tcm:5-52-32"); return new object[] { m.ContentType, m.TemplatePriority }; });
        P("cpm bycomp", () => cpmf.GetMetaByComponent("tcm:5-104").Cast<ComponentPresentationMeta>().Select(m => m.TemplateId));
        P("cpm tax", () => cpmf.GetTaxonomyComponentPresentationMeta(new Keyword("tcm:5-20-512", "tcm:5-1006-1024"), "tcm:5-50-32", false).Select(m => m.ComponentId));
        var pubf = new PublicationMetaFactory();
        P("pub", () => { var p = pubf.GetMeta(6); return new object[] { p.Title, p.Key, p.PublicationPath, p.PublicationUrl, p.MultimediaPath, p.MultimediaUrl }; });
        P("pub uri", () => pubf.GetMeta("tcm:0-5-1")?.Title);
        P("pub bad", () => pubf.GetMeta("tcm:bad")?.Title);
        P("pub key", () => pubf.GetMetaByKey("example-de").Select(p => p.Id));
        P("pub title", () => pubf.GetMetaByTitle("Example Site (en)").Select(p => p.Id));
        P("pub path", () => pubf.GetMetaByPublicationPath("/de").Select(p => p.Id));
        P("pub all", () => pubf.GetAllMeta().Select(p => p.Id));
        P("pub custom", () => pubf.GetCustomMeta(5).GetValue("region"));
        P("pub custom uri", () => pubf.GetCustomMeta("tcm:0-6-1").GetFirstValue("rank"));
        var bmf = new BinaryMetaFactory();
        P("bm", () => { var b = bmf.GetMeta("tcm:5-105", "thumbnail"); return new object[] { b.Id, b.Type, b.VariantId, b.UrlPath, b.Path, b.IsComponent, b.Description }; });
        P("bm refs", () => bmf.FindAllReferencingPages("tcm:5-105"));
        P("bm all", () => bmf.GetAllVariantMeta("tcm:5-105").Select(b => b.VariantId));
        P("bm url", () => bmf.GetMetaByUrl(5, "/media/logo_tcm5-105.png")?.VariantId);
        P("bm bad", () => bmf.GetMeta("bad")?.Id);
        var sf = new SchemaFactory();
        P("schema", () => sf.GetSchema(5, 31)?.Title);
        P("schemas", () => sf.GetSchemas(6).Cast<SchemaMeta>().Select(s => s.Title));

        var tf = new TaxonomyFactory();
        P("taxonomies", () => tf.GetTaxonomies("tcm:0-5-1"));
        P("tax tree", () => Tree(tf.GetTaxonomyKeywords("tcm:5-20-512")));
        P("tax list", () => Tree(tf.GetTaxonomyKeywords("tcm:5-20-512", new TaxonomyListFormatter())));
        P("tax depth1", () => Tree(tf.GetTaxonomyKeywords("tcm:5-20-512", new DepthFilter(1, DepthFilter.FilterDown))));
        P("tax abstract", () => Tree(tf.GetTaxonomyKeywords("tcm:5-20-512", new AbstractKeywordFilter(false, true))));
        P("tax prop", () => Tree(tf.GetTaxonomyKeywords("tcm:5-20-512", new KeywordPropertyFilter(false, true))));
        P("tax ctx", () => Tree(tf.GetTaxonomyKeywords("tcm:5-20-512", new DepthFilter(1, DepthFilter.FilterUp), "tcm:5-1004-1024")));
        P("tax bad", () => Tree(tf.GetTaxonomyKeywords("tcm:5-x")));
        P("kw", () => { var k = tf.GetTaxonomyKeyword("tcm:5-1006-1024"); return new object[] { k.KeywordName, k.ParentKeyword?.KeywordName, k.KeywordMeta.GetFirstValue("color"), string.Join(",", k.GetRelatedKeywordUris() ?? new string[0]), k.KeywordDepth, k.ReferencedContentCount }; });
        var trm = new TaxonomyRelationManager();
        P("trm content", () => trm.GetTaxonomyContent(new Keyword("tcm:5-20-512", "tcm:5-1003-1024"), true));
        P("trm content crit", () => trm.GetTaxonomyContent(new Keyword("tcm:5-20-512", "tcm:5-1003-1024"), true, new ItemTypeCriteria(16)));
        P("trm kw", () => trm.GetTaxonomyKeywords("tcm:5-20-512", "tcm:5-104", new Keyword[0], null, 16).Select(Tree));
        P("trm kw2", () => trm.GetTaxonomyKeywords(new[] { "tcm:5-101", "tcm:5-103" }, new Keyword[0], null, 16).Select(Tree));

        P("q", () => { var q = new Query(CriteriaFactory.And(new PublicationCriteria(5), new ItemTypeCriteria(16))); q.AddSorting(new SortParameter(new ItemTitleColumn(), SortParameter.Descending)); q.SetResultFilter(new PagingFilter(1, 3)); return q.ExecuteQuery(); });
        P("q like", () => new Query(new ItemTitleCriteria("%News", Criteria.Like)).ExecuteQuery());
        P("q meta", () => new Query(new CustomMetaValueCriteria(new CustomMetaKeyCriteria("category"), "news")).ExecuteQuery());
        P("q entity", () => new Query(CriteriaFactory.And(new PublicationCriteria(5), new PageURLCriteria("/news/index.html"))).ExecuteEntityQuery().Select(i => i.GetType().Name + ":" + i.Title));
        P("q limit", () => { var q = new Query { Criteria = new ItemTypeCriteria(64) }; q.AddSorting(new SortParameter(SortParameter.ItemTitle, SortParameter.Ascending)); q.SetResultFilter(new LimitFilter(2)); return q.ExecuteQuery(); });
        P("q tax", () => new Query(new TaxonomyKeywordCriteria("tcm:5-20-512", "tcm:5-1003-1024", true)).ExecuteQuery());
        P("q pubtitle", () => new Query(new PublicationTitleCriteria("Example Site (de)")).ExecuteQuery());
        P("q puburl", () => new Query(CriteriaFactory.And(new PublicationURLCriteria("/de"), new ItemTypeCriteria(64))).ExecuteQuery());
        P("q gt", () => new Query(CriteriaFactory.And(new ItemTypeCriteria(16), new NumericalRangeCriteria("price", 100f, 200f))).ExecuteQuery());
        P("q sg", () => new Query(new StructureGroupCriteria("tcm:5-3-4")).ExecuteQuery());
        P("q bad tax", () => new Query(new TaxonomyKeywordCriteria("bad", "tcm:5-1003-1024", true)).ExecuteQuery());
        P("q sort sch", () => { var q = new Query(new ItemTypeCriteria(16)); q.AddSorting(new SortParameter(new ComponentSchemaColumn(), SortParameter.Descending)); return q.ExecuteQuery(); });

        P("cpa after", () => new ComponentPresentationAssembler(5).GetContent("tcm:5-102", "tcm:5-51-32"));
        P("binary def", () => new BinaryFactory().GetBinary(5, 105)?.Bytes.Length);
        P("pca after", () => new PageContentAssembler().GetContent(5, 201));
        P("pl", () => new PageLink(5).GetLinkAsString("tcm:5-202-64", "top", "class=\"nav\"", "News", false, "a=1"));
        P("pl id", () => new PageLink("tcm:0-5-1").GetLink(203).Url);
        P("pl bad", () => new PageLink(5).GetLinkAsString("bad", null, null, "News", true));
        P("cl", () => new ComponentLink(5).GetLinkAsString("tcm:5-201-64", "tcm:5-102", "tcm:0-0-0", "", "Spring", false, true));
        P("cl id", () => new ComponentLink(5).GetLink(104).Url);
        P("dcl", () => new DynamicComponentLink(5).GetLinkAsString("tcm:5-201-64", "tcm:5-106", "tcm:5-52-32", "", "Contact", false));
        P("bl", () => new BinaryLink(5).GetLinkAsString("tcm:5-105", "thumbnail", "", "Logo", "class=\"img\"", false));
        P("bl link", () => { var l = new BinaryLink("tcm:0-5-1").GetLink("tcm:5-105", null, "Logo", null, false); return new object[] { l.Url, l.IsResolved, l.TargetUri, l.ToString() }; });
    }
}
