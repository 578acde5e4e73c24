/*
 * Checks the metadata factories against the service: page, component, component presentation,
 * binary and publication metadata, schemas, and page lookup by URL through
 * DynamicContentFactory.DynamicMetaRetriever. Each theory has a case with a known item and a case
 * with an unknown ID; for the unknown one, single lookups must give null and list lookups an empty
 * collection. Where a factory needs a publication, it gets it as "tcm:0-<id>-1". Known items are
 * cross-checked by looking them up again by another key, such as URL, title or component.
 */
using System.Linq;
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Dynamic.Meta;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class MetaFactoryTests
{
    [Theory]
    [InlineData("tcm:5-201-64", "Home", "/index.html", "Start page of the example site", "101/51/300,102/50/200,104/50/200,105/50/200")]
    [InlineData("tcm:5-299-64", null, null, null, null)]
    public void PageMetaByUriAndUrl(string uri, string title, string url, string description, string presentations)
    {
        var factory = new PageMetaFactory("tcm:0-5-1");
        var meta = factory.GetMeta(uri);
        // For the unknown page 299, a URL that matches nothing must give an empty result, not
        // null.
        if (title == null) { Assert.Null(meta); Assert.Empty(factory.GetMetaByURL("/nowhere.html")); return; }
        // Both fields are fixed for these pages: template 40 and item type 64.
        Assert.Equal(new object[] { title, url, 40, 64 }, new object[] { meta.Title, meta.URLPath, meta.TemplateId, meta.ItemType });
        Assert.Equal(description, meta.CustomMeta.GetFirstValue("description"));
        // Each presentation is written as component/template/priority. For example, "101/51/300"
        // is component 101 with template 51 at priority 300, in the service's order.
        Assert.Equal(presentations, string.Join(",", meta.ComponentPresentationMetas.Select(p => p.ComponentId + "/" + p.TemplateId + "/" + p.TemplatePriority)));
        // The URL overload that takes a publication URI returns a single meta. The overload
        // without it returns a collection, of which exactly one match is expected.
        Assert.Equal(meta.Id, factory.GetMetaByURL("tcm:0-" + meta.PublicationId + "-1", url).Id);
        Assert.Equal(title, factory.GetMetaByURL(url).Single().Title);
    }

    [Theory]
    [InlineData(5, 101, "Welcome Article", 30, "intro", "Topics:Company News|Regions:Europe")]
    [InlineData(5, 199, null, 0, null, null)]
    public void ComponentMeta(int pub, int id, string title, int schema, string category, string categories)
    {
        // Components are addressed as, for example, "tcm:5-101", without an item type.
        var meta = new ComponentMetaFactory("tcm:0-" + pub + "-1").GetMeta("tcm:" + pub + "-" + id);
        if (title == null) { Assert.Null(meta); return; }
        Assert.Equal(new object[] { title, schema, false, pub, id }, new object[] { meta.Title, meta.SchemaId, meta.IsMultimedia, meta.PublicationId, meta.Id });
        Assert.Equal(category, meta.CustomMeta.GetFirstValue("category"));
        // Categories are written as Name:keyword,keyword and joined by "|". For example,
        // "Topics:Company News|Regions:Europe".
        Assert.Equal(categories, string.Join("|", meta.Categories.Select(c => c.Name + ":" + string.Join(",", c.Keywords))));
    }

    [Theory]
    [InlineData(5, 104, 52, "application/json", 100, "52,51,50")]
    [InlineData(5, 101, 52, null, 0, "51,50")]
    public void ComponentPresentationMeta(int pub, int component, int template, string contentType, int priority, string templates)
    {
        // A presentation is addressed by the component URI plus a template URI with item type 32.
        var factory = new ComponentPresentationMetaFactory("tcm:0-" + pub + "-1");
        var meta = factory.GetMeta("tcm:" + pub + "-" + component, "tcm:" + pub + "-" + template + "-32");
        // The template IDs are sorted descending before joining, so the expected text does not
        // depend on the service's order. This check runs before the null case because component
        // 101 has presentations even though none uses template 52.
        Assert.Equal(templates, string.Join(",", factory.GetMetaByComponent("tcm:" + pub + "-" + component).Select(m => m.TemplateId).OrderByDescending(t => t)));
        if (contentType == null) { Assert.Null(meta); return; }
        // For example, component 104 with template 52 has content type application/json at
        // priority 100.
        Assert.Equal(new object[] { contentType, priority, template, component, pub }, new object[] { meta.ContentType, meta.TemplatePriority, meta.TemplateId, meta.ComponentId, meta.PublicationId });
    }

    [Theory]
    [InlineData("tcm:5-105", null, "/media/logo_tcm5-105.png", "[#def#]")]
    [InlineData("tcm:5-105", "thumbnail", "/media/logo_tcm5-105_thumbnail.png", "thumbnail")]
    [InlineData("tcm:5-199", null, null, null)]
    public void BinaryMeta(string uri, string variant, string url, string variantId)
    {
        var factory = new BinaryMetaFactory();
        // A null variant asks for the default variant, whose VariantId is "[#def#]".
        var meta = factory.GetMeta(uri, variant);
        if (url == null)
        {
            Assert.Null(meta);
            // For an unknown binary, every list lookup gives an empty collection.
            Assert.Empty(factory.GetMetas(uri));
            Assert.Empty(factory.FindAllReferencingPages(uri));
            return;
        }
        // Id is a long, so the expected value is written as 105L for the object comparison to
        // hold.
        Assert.Equal(new object[] { url, variantId, 105L, 5, "image/png", true }, new object[] { meta.URLPath, meta.VariantId, meta.Id, meta.PublicationId, meta.BinaryType, meta.IsComponent });
        Assert.Equal("Example company logo", meta.CustomMeta.GetFirstValue("altText"));
        // Both variants of binary 105 are listed, with the default first.
        Assert.Equal(new[] { "[#def#]", "thumbnail" }, factory.GetMetas(uri).Select(m => m.VariantId));
        // The same two pages reference the binary whether the default or the thumbnail variant is
        // asked for.
        Assert.Equal(new[] { "tcm:5-201-64", "tcm:5-203-64" }, factory.FindAllReferencingPages(uri, variant));
        Assert.Contains(variantId, factory.GetVariants(5, variant).Select(v => v.VariantId));
        // With a publication, GetMetaByURL returns one meta; without one, it returns a collection.
        Assert.Equal(variantId, factory.GetMetaByURL(5, url).VariantId);
        Assert.Equal(url, factory.GetMetaByURL(url).First().URLPath);
        Assert.Equal(variantId, DynamicContentFactory.DynamicMetaRetriever.GetBinaryMetaByURL(url).VariantId);
    }

    [Theory]
    [InlineData(5, "Example Site (en)", "example-en", "/", "en")]
    [InlineData(7, null, null, null, null)]
    public void PublicationMeta(int id, string title, string key, string path, string language)
    {
        var factory = new PublicationMetaFactory();
        var meta = factory.GetMeta("tcm:0-" + id + "-1");
        // The unknown key "example-fr" must give an empty list.
        if (title == null) { Assert.Null(meta); Assert.Null(factory.GetCustomMeta("tcm:0-" + id + "-1")); Assert.Empty(factory.GetMetaByKey("example-fr")); return; }
        Assert.Equal(new object[] { id, title, key, path }, new object[] { meta.Id, meta.Title, meta.Key, meta.PublicationPath });
        Assert.Equal(id, factory.GetMetaByTitle(title).Single().Id);
        Assert.Equal(id, factory.GetMetaByKey(key).Single().Id);
        Assert.Equal(id, factory.GetMetaByPublicationPath(path).Single().Id);
        Assert.Equal(id, factory.GetMetaByPublicationUrl(path).Single().Id);
        // The multimedia path is the publication path without its trailing slash plus "/media", so
        // "/" becomes "/media".
        Assert.Equal(id, factory.GetMetaByMultimediaPath(path.TrimEnd('/') + "/media").Single().Id);
        Assert.Equal(language, factory.GetCustomMeta("tcm:0-" + id + "-1").GetFirstValue("language"));
        // The result holds exactly publications 5 and 6, in that order.
        Assert.Equal(new[] { 5, 6 }, factory.GetAllMeta().Select(p => p.Id));
    }

    [Theory]
    [InlineData(5, 30, "Article")]
    [InlineData(5, 39, null)]
    public void Schemas(int pub, int id, string title)
    {
        var factory = new SchemaFactory();
        // The ?. turns the missing schema 39 into a null title.
        Assert.Equal(title, factory.GetSchema(pub, id)?.Title);
        // Publication 5 has three schemas. GetSchemas() without a publication returns six across
        // all publications.
        Assert.Equal(new[] { "Article", "Image", "Product" }, factory.GetSchemas(pub).Select(s => s.Title));
        Assert.Equal(6, factory.GetSchemas().Count);
    }

    [Theory]
    [InlineData("/index.html", 5, 201)]
    [InlineData("/no such page.html", 0, 0)]
    public void DynamicMetaRetrieverByUrl(string url, int pub, int id)
    {
        // The retriever searches by URL alone, without a publication. No match gives null, which
        // is compared as 0, 0.
        var meta = DynamicContentFactory.DynamicMetaRetriever.GetPageMetaByURL(url);
        Assert.Equal(new[] { pub, id }, meta == null ? new[] { 0, 0 } : new[] { meta.PublicationId, meta.Id });
    }
}
