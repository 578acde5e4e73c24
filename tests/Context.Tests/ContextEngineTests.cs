/*
 * Runs the context engine client against the live services. Each test calls the service through a
 * new caller and wraps the raw OData result in an adapter. It then checks the values the services
 * return. The vocabulary tests read aspect and property definitions. The resolve theory sends
 * serialized user-agent evidence and reads back the resolved context map. The expression theory
 * checks that a failed evaluation shows up as false in both the return value and the out value.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Context.Api.Definition;
using Garletor.Web.Context.Api.Resolution;
using Garletor.Web.Context.Api.Types;
using Garletor.Web.Context.OData.Client.Adapters;
using Garletor.Web.Context.OData.Client.Caller;
using Garletor.Web.Context.OData.Client.Serialization;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret);
// the context engine's URI comes from discovery's ContextServiceCapabilities.
public class ContextEngineTests
{
    /// <summary>
    /// A property rather than a field, so each access builds a fresh caller and no test shares
    /// caller state with another.
    /// </summary>
    static IODataContextEngineServiceCaller Caller => new IoDataContextEngineServiceCaller();

    [Fact]
    public void VocabularyGivesAspectsWithTheirPropertyDefinitions()
    {
        var vocabulary = new ODataContextVocabularyAdapter(Caller.GetVocabulary());
        Assert.Equal("default", vocabulary.Id);
        // KeySet order is not part of the contract being tested; sorting makes the comparison with
        // the three aspect names independent of order.
        Assert.Equal(new[] { "browser", "device", "os" }, vocabulary.KeySet.OrderBy(k => k));
        Assert.Contains("version", vocabulary.Get("browser").KeySet);
        Assert.True(vocabulary.Get("browser").IsIdentifier("model"));

        var smartphone = vocabulary.FindPropertyDefinition("device", "smartphone");
        Assert.Equal(ContextPropertyType.BOOLEAN, smartphone.Type);
        Assert.Equal(false, smartphone.DefaultValue);
        Assert.Equal(new[] { "device.mobile", "device.tablet" }, smartphone.Requires);
    }

    [Fact]
    public void AVersionValueConvertsToTheRemoteForm()
    {
        // Takes the default value of the first definition named version from the raw vocabulary.
        // ValueOf converts it to the remote form, and the adapter reads it back. The round trip
        // must keep the name 0.0.
        var version = Caller.GetVocabulary().PropertyDefinitions.First(d => d.PropertyName == "version").DefaultValue.VersionValue;
        var remote = ODataContextPropertyValueAdapter.ValueOf(version, ContextPropertyType.VERSION);
        Assert.Equal("0.0", ((IVersion)new ODataContextPropertyValueAdapter(remote).GetValue()).Name);
    }

    [Theory]
    [InlineData("Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:121.0) Gecko/20100101 Firefox/121.0", "Firefox", 121, "Windows", false, false)]
    [InlineData("Mozilla/5.0 (iPhone; CPU iPhone OS 17_1_2 like Mac OS X) AppleWebKit/605.1.15 (KHTML, like Gecko) Version/17.1 Mobile/15E148 Safari/604.1",
        "Safari", 17, "iOS", true, true)]
    public void ResolveWorksOutTheContextFromTheEvidence(string userAgent, string browser, int major, string os, bool mobile, bool smartphone)
    {
        // Evidence is the plain list class defined below, so the test builds exactly one
        // user-agent header item without any web request.
        var evidence = new Evidence { new EvidenceItem { Key = "user-agent", Value = userAgent, Origin = "header" } };
        var map = new ODataContextMapAdapter(Caller.Resolve(new EvidenceSerializer().Serialize(evidence)));

        Assert.Equal(new[] { "browser", "device", "os" }, map.KeySet.OrderBy(k => k));
        Assert.Equal(browser, map.Get(new GenericContextPropertyName("browser", "model")));
        // The version comes back as an IVersion whose major part is checked: 121 for the Firefox
        // agent, 17 for the iPhone Safari agent.
        Assert.Equal(major, ((IVersion)map.Get("browser").Get("version")).MajorVersionPart.Number);
        Assert.Equal(os, map.Get("os").Get("model"));
        Assert.Equal(mobile, map.Get("device").Get("mobile"));
        Assert.Equal(smartphone, map.Get("device").GetProperty("smartphone").Value);
    }

    [Theory]
    [InlineData("browser.cookieSupport && !device.robot", true)]
    [InlineData("device.noSuchProperty", false)]
    [InlineData("browser.model ==", false)]
    public void TryEvaluateExpressionGivesTheEnginesValueOrFalse(string expression, bool evaluated)
    {
        // An unknown property and a truncated comparison must both return false and leave result
        // false. One flag serves as both expectations because the only expression that evaluates
        // is true.
        Assert.Equal(evaluated, Caller.TryEvaluateExpression(expression, out bool result));
        Assert.Equal(evaluated, result);
    }

    /// <summary>
    /// Minimal implementations of the evidence interfaces, filled by hand in the resolve theory.
    /// </summary>
    class Evidence : List<IEvidenceItem>, IEvidence { }

    class EvidenceItem : IEvidenceItem
    {
        public string Key { get; set; }
        public object Value { get; set; }
        public string Origin { get; set; }
    }
}
