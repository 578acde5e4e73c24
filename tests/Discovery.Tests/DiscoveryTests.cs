/*
 * Checks the discovery client: the service URIs and OAuth token that the shared provider gives,
 * per-publication UGC URIs, behavior when discovery is not configured, and how failed requests
 * become typed exceptions. Tests through DiscoveryServiceProvider.Instance share its client. The
 * no-discovery case runs in a separate AppDomain with NoDiscovery.config, so the provider is built
 * anew under those settings. DiscoveryServiceClient instances built directly use TestConfig, which
 * has OAuth off, plus an optional token provider.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform;
using Garletor.Web.Delivery.Service;
using Xunit;

// Needs stubs/Services on 127.0.0.1:8085 (App.config: discovery-service-uri, oauth-enabled, site-client/site-secret).
public class DiscoveryTests
{
    /// <summary>
    /// Stub is a const so that InlineData attributes can use it. It is the base of every endpoint
    /// URI checked in this file.
    /// </summary>
    const string Stub = "http://127.0.0.1:8085/";

    [Fact]
    public void ProviderGivesServiceUrisAndToken()
    {
        var client = DiscoveryServiceProvider.Instance.ServiceClient;
        Assert.Equal(new Uri(Stub + "content.svc"), client.ContentServiceUri);
        Assert.True(client.OAuthEnabled);
        // A token is fetched through the default token provider. Only that the access token is not
        // empty is checked.
        Assert.False(string.IsNullOrEmpty(DiscoveryServiceProvider.DefaultTokenProvider.Token.AccessToken));
    }

    [Fact]
    public void UgcServiceUriFollowsPublicationMapping()
    {
        var client = DiscoveryServiceProvider.Instance.ServiceClient;
        // UGCCommunityServiceUri gives the default community target. Publication 5 maps to a
        // community of its own.
        Assert.Equal(new Uri(Stub + "ugc/DefaultCommunity/"), client.UGCCommunityServiceUri);
        Assert.Equal(new Uri(Stub + "ugc/ReviewCommunity/"), client.GetUGCCommunityServiceUri(5));
        // Publication 6 has no UGCTargetName mapping: no URI of its own; the default target is the one above.
        Assert.Null(client.GetUGCCommunityServiceUri(6));
    }

    [Fact]
    public void WithoutDiscoveryTheTokenAndContentServiceSettingsAreUsed()
    {
        // A fresh AppDomain in a copy of bin whose settings lack discovery.
        var config = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NoDiscovery.config"));
        // The result holds three strings: whether the singleton client is null, the default token
        // provider's access token, and the content service's v4 URI.
        var result = IsolatedDomain.Run("no-discovery", config, (NoDiscoveryProbe probe) => probe.Run());
        // "True" means no discovery client exists. The token and the content service URI must
        // still come from the settings.
        Assert.Equal("True", result[0]);
        Assert.False(string.IsNullOrEmpty(result[1]));
        Assert.Equal("http://127.0.0.1:8085/client/v4/content.svc", result[2].TrimEnd('/'));
    }

    [Theory]
    [InlineData(Stub + "discovery.svc", false, typeof(AuthenticationException))]
    [InlineData(Stub + "nothing.svc", true, typeof(InvalidResourceException))]
    [InlineData("http://127.0.0.1:1/discovery.svc", false, typeof(ServiceUnavailableException))]
    public void ServiceErrorsBecomeTypedExceptions(string endpoint, bool withToken, Type expected)
    {
        // Each case pairs an endpoint with a token choice. discovery.svc without a token gives
        // AuthenticationException, an unknown path with a token gives InvalidResourceException,
        // and port 1, where nothing answers, gives ServiceUnavailableException.
        var client = new DiscoveryServiceClient(new TestConfig { ServiceEndpoint = new Uri(endpoint) },
            withToken ? DiscoveryServiceProvider.DefaultTokenProvider : null);
        // FirstOrDefault forces the request to run. Record.Exception returns the thrown exception
        // or null, and IsType then requires that exact type, not a subclass.
        var ex = Record.Exception(() => client.CreateQuery<ContentServiceCapability>().FirstOrDefault());
        Assert.IsType(expected, ex);
    }

    [Fact]
    public void ContentServiceUriPassesOnAuthenticationFailure()
    {
        // Without a token provider, the discovery service refuses the request.
        var client = new DiscoveryServiceClient(new TestConfig { ServiceEndpoint = new Uri(Stub + "discovery.svc") }, null);
        // Reading the property makes the lookup. The authentication error reaches the caller
        // instead of becoming a null URI.
        Assert.Throws<AuthenticationException>(() => client.ContentServiceUri);
    }
}

public class NoDiscoveryProbe : MarshalByRefObject
{
    public string[] Run()
    {
        // Plain strings are returned so the result can cross back into the calling domain. The ?.
        // chain gives null instead of throwing when there is no token provider or no token.
        var singletonMissing = DiscoveryServiceProvider.Instance.ServiceClientSingleton == null;
        return new[] { singletonMissing.ToString(), DiscoveryServiceProvider.DefaultTokenProvider?.Token?.AccessToken,
            Garletor.Web.Delivery.ContentService.ContentServiceProvider.Instance.ServiceClient.V4ServiceUri };
    }
}

/// <summary>
/// These settings are for building a client directly. Only the endpoint varies; the timeout is
/// 10000, OAuth is off, and there is no token endpoint or credential.
/// </summary>
class TestConfig : IDiscoveryServiceConfiguration
{
    public Uri ServiceEndpoint { get; set; }
    public int Timeout => 10000;
    public bool IsOAuthEnabled => false;
    public Uri TokenServiceEndpoint => null;
    public string ClientId => null;
    public string ClientSecret => null;
}
