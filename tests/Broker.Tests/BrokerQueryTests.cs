using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Web.Delivery.Broker.Querying;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Content;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy;
using Garletor.Web.Delivery.Broker.Querying.Filter;
using Garletor.Web.Delivery.Broker.Querying.Sorting;
using Garletor.Web.Delivery.Model.Meta;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class BrokerQueryTests
{
    /// <summary>
    /// A null filter leaves ResultFilter unset. The title sort is added after construction and
    /// before the caller executes the query.
    /// </summary>
    private static BrokerQuery Query(IBrokerCriteria criteria, IBrokerResultFilter filter = null)
    {
        var query = new BrokerQuery(criteria) { ResultFilter = filter };
        query.AddSorting(new SortParameter(SortParameter.ITEMS_TITLE, SortParameter.DESCENDING));
        return query;
    }

    [Fact]
    public void PublicationAndItemTypeSortedByTitleAndPaged()
    {
        // And requires both publication 5 and item type 16. PagingFilter(1, 3) keeps the first
        // page of three, so only the first three titles in descending order come back.
        var query = Query(CriteriaFactory.And(new PublicationCriteria(5), new ItemTypeCriteria(16)), new PagingFilter(1, 3));
        // Components of publication 5 by title descending: Widget Pro, Welcome Article, Spring News, Contact Details, ...
        Assert.Equal(new[] { "tcm:5-101", "tcm:5-102", "tcm:5-106" }, query.ExecuteQuery());
    }

    /// <summary>
    /// The criteria objects are built once, when the class is initialized, and are shared by the
    /// theory cases and by EntityQueryGivesTheItems, which reuses "title like". The two keyword
    /// entries differ only in the last argument: with true the query also matches items under
    /// branches of the keyword, giving three items instead of one.
    /// </summary>
    private static readonly Dictionary<string, IBrokerCriteria> Criteria = new Dictionary<string, IBrokerCriteria>
    {
        ["title like"] = new ItemTitleCriteria("%News", FieldOperator.LIKE),
        ["meta value"] = new CustomMetaValueCriteria(new CustomMetaKeyCriteria("category"), "news"),
        ["meta range of a key"] = new NumericalRangeCriteria("width", 30f, 130f),
        ["keyword"] = new TaxonomyKeywordCriteria("tcm:5-20-512", "tcm:5-1003-1024", false),
        ["keyword with branches"] = new TaxonomyKeywordCriteria("tcm:5-20-512", "tcm:5-1003-1024", true),
        ["not in, limited"] = CriteriaFactory.NotIn(new PublicationCriteria(5)),
    };

    [Theory]
    [InlineData("title like", "tcm:5-102 tcm:5-202-64 tcm:5-103")]
    [InlineData("meta value", "tcm:5-102 tcm:6-102 tcm:5-103")]
    [InlineData("meta range of a key", "tcm:5-105")]
    [InlineData("keyword", "tcm:5-102")]
    [InlineData("keyword with branches", "tcm:5-104 tcm:5-102 tcm:5-103")]
    [InlineData("not in, limited", "tcm:6-101 tcm:6-201-64")]
    public void CriteriaSelectTheMatchingItems(string name, string expected)
    {
        // Only "not in, limited" ends with "limited", so only that case is capped at two items.
        // All other cases run without a filter.
        var filter = name.EndsWith("limited") ? new LimitFilter(2) : null;
        // Split turns a single URI such as "tcm:5-105" into a one-element array. The comparison is
        // ordered.
        Assert.Equal(expected.Split(' '), Query(Criteria[name], filter).ExecuteQuery());
    }

    [Fact]
    public void EntityQueryGivesTheItems()
    {
        // ExecuteEntityQuery returns metadata objects instead of URIs. The three titles belong to
        // the three URIs of the "title like" case, in the same order.
        var items = Query(Criteria["title like"]).ExecuteEntityQuery();
        Assert.Equal(new[] { "Spring News", "News", "Autumn News" }, items.Select(i => i.Title));
        // The runtime meta type follows the item: the first item is a component with schema 30,
        // and the second is the page tcm:5-202-64.
        Assert.Equal(30, Assert.IsAssignableFrom<IComponentMeta>(items[0]).SchemaId);
        var page = Assert.IsAssignableFrom<IPageMeta>(items[1]);
        Assert.Equal(new[] { 5, 202, 64 }, new[] { page.PublicationId, page.Id, page.ItemType });
        Assert.Equal("/news/index.html", page.URLPath);
        // The date is converted to UTC before the comparison, so the check does not depend on the
        // machine's time zone.
        Assert.Equal(new DateTime(2024, 3, 21, 12, 0, 0, DateTimeKind.Utc), items[0].InitialPublicationDate.ToUniversalTime());
    }

    /// <summary>A criteria class the service does not know.</summary>
    private class UnknownCriteria : Criteria
    {
        /// <summary>
        /// Only the name passed to the base differs from known criteria. The service's refusal must
        /// show up as empty results, not as an exception.
        /// </summary>
        public UnknownCriteria() : base("Unknown") { }
    }

    [Fact]
    public void AMalformedDateBoundIsRefused()
    {
        // The date text is parsed in the constructors, so FormatException is thrown before any
        // query is built or sent.
        Assert.Throws<FormatException>(() => new CustomMetaDateRangeCriteria("since", "not a date", null, true));
        Assert.Throws<FormatException>(() => new ItemCreationDateCriteria("not a date", FieldOperator.GREATER_THAN));
    }

    [Fact]
    public void RejectedQueriesGiveEmptyResults()
    {
        // Both execution paths of the same rejected query must return an empty collection, not
        // null.
        var query = Query(new UnknownCriteria());
        Assert.Empty(query.ExecuteQuery());
        Assert.Empty(query.ExecuteEntityQuery());
    }

    [Fact]
    public void AuthenticationErrorsSurface()
    {
        // A fresh AppDomain whose settings carry a wrong client secret.
        string config = File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("site-secret", "wrong-secret");
        // Only the exception type's full name crosses back from the other domain, as a string. The
        // altered configuration applies there only, so this domain's settings stay as they were.
        Assert.Equal(typeof(System.Security.Authentication.AuthenticationException).FullName,
            IsolatedDomain.Run("broker-wrong-secret", config, (WrongSecretProbe probe) => probe.Run()));
    }
}

/// <summary>
/// Deriving from MarshalByRefObject lets the probe be created inside the other domain and called
/// through a proxy.
/// </summary>
public class WrongSecretProbe : MarshalByRefObject
{
    /// <summary>The type of the exception the query throws, or "none".</summary>
    public string Run()
    {
        try
        {
            // Any query will do here, because authentication happens before the query result is
            // produced.
            new BrokerQuery(new ItemTypeCriteria(64)).ExecuteQuery();
            return "none";
        }
        catch (Exception ex)
        {
            // For the expected exception only the type name is returned, so the assert can compare
            // exactly. Any other exception also has its full text appended, so the failure message
            // shows what went wrong.
            return ex.GetType().FullName + (ex is System.Security.Authentication.AuthenticationException ? "" : ": " + ex);
        }
    }
}
