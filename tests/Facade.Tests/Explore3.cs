using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Tridion.ContentDelivery.Taxonomies;
using Tridion.ContentDelivery.DynamicContent.Query;
using UI = Tridion.ContentDelivery.Web.UI;
using Xunit;
public class Explore3
{
    static string Render(Control c)
    {
        var sw = new StringWriter();
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(sw));
        try { c.RenderControl(new HtmlTextWriter(sw)); } catch (Exception e) { return "!! " + e; }
        return sw.ToString();
    }
    [Fact]
    public void Run()
    {
        var o = new StreamWriter("/tmp/explore3.txt", false) { AutoFlush = true };
        o.WriteLine("app " + (new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter())).Application != null));
        o.WriteLine(Render(new UI.PageLink { PageUri = "tcm:5-202-64", LinkText = "News", Anchor = "top", Parameters = "a=1", LinkAttributes = "class=\"nav\"" }));
        o.WriteLine(Render(new UI.PageLink { PageUri = "tcm:5-bad", LinkText = "News", TextOnFail = true }));
        o.WriteLine(Render(new UI.PageLink { PageUri = "tcm:5-299-64", LinkText = "Gone", TextOnFail = true }));
        o.WriteLine(Render(new UI.ComponentLink { PageUri = "tcm:5-201-64", ComponentUri = "tcm:5-102", TemplateUri = "tcm:0-0-0", LinkText = "Spring", AddAnchor = true }));
        o.WriteLine(Render(new UI.DynamicComponentLink { PageUri = "tcm:5-201-64", ComponentUri = "tcm:5-106", TemplateUri = "tcm:5-52-32", LinkText = "Contact" }));
        o.WriteLine(Render(new UI.BinaryLink { BinaryUri = "tcm:5-105", VariantId = "thumbnail", LinkText = "Logo", LinkAttributes = "class=\"img\"" }));
        o.WriteLine(Render(new UI.ComponentPresentation { ComponentUri = "tcm:5-101", TemplateUri = "tcm:5-51-32" }));
        o.WriteLine(Render(new UI.ComponentPresentation { ComponentUri = "tcm:5-101", TemplateUri = "" }));
        o.WriteLine(Render(new UI.ComponentPresentation { ComponentUri = "tcm:5-109", TemplateUri = "tcm:5-51-32" }));
        var t = new UI.TaxonomyControl { TaxonomyUri = "tcm:5-20-512" };
        t.SetSelectedKeywords(new[] { new Keyword("tcm:5-20-512", "tcm:5-1003-1024") });
        t.SetExpandKeywords(new[] { "tcm:5-1001-1024" });
        o.WriteLine(Render(t));
        var t2 = new UI.TaxonomyControl { TaxonomyUri = "tcm:5-20-512", TaxonomyFilter = new DepthFilter(1, DepthFilter.FilterDown), TaxonomyFormatter = new TaxonomyListFormatter() };
        o.WriteLine(Render(t2));
        o.WriteLine(Render(new UI.TaxonomyControl { TaxonomyUri = "tcm:5-x" }));
        o.WriteLine(string.Join(",", new TaxonomyRelationManager().GetTaxonomyContent(new Keyword("tcm:5-20-512", "tcm:5-1003-1024"), true, new ItemReferenceCriteria(103))));
        o.WriteLine(string.Join(",", Array.ConvertAll(new TaxonomyRelationManager().GetTaxonomyKeywords("tcm:5-20-512", "tcm:5-104", new Keyword[0], new DepthFilter(-1, DepthFilter.FilterDown), 16), k => k.KeywordName)));
        o.WriteLine(string.Join(",", Array.ConvertAll(new TaxonomyRelationManager().GetTaxonomyKeywords(new[] { "tcm:5-101", "tcm:5-103" }, new Keyword[0], new DepthFilter(-1, DepthFilter.FilterDown), 16), k => k.KeywordName)));
        o.WriteLine(new TaxonomyFactory().GetTaxonomyKeyword("tcm:5-1006-1024").ParentKeyword.KeywordUri);
        o.WriteLine(new Tridion.ContentDelivery.DynamicContent.DynamicMetaRetriever().GetPageMetaByUrl("/news/index.html")?.Title);
        o.WriteLine(new Tridion.ContentDelivery.DynamicContent.DynamicMetaRetriever().GetBinaryMetaByURL("/media/logo_tcm5-105_thumbnail.png")?.VariantId);
    }
}
