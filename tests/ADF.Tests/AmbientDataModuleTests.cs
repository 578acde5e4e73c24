/*
 * Tests for the ambient-data HttpModule. Each test uses Browser to run one request through
 * BeginRequest, session attachment, PreRequestHandlerExecute, an optional page callback and
 * PostRequestHandlerExecute. The claim store is snapshotted after the first and after the second
 * event. A Browser keeps one cookie jar and one session across its Request calls, so calling it
 * twice models a returning visitor. The tests then check which claims exist at each stage, which
 * claims resist overwriting, when cookies are issued, and which claims carry into the next
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using AspNetTesting;
using Garletor.Web.Delivery.ADF;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie;
using Xunit;

// Drives the ADF HttpModule's handlers through real ASP.NET request objects; the content service is stubs/Services on 127.0.0.1:8085.
public class AmbientDataModuleTests
{
    /// <summary>
    /// Claim URIs whose values reach the store only after BeginRequest. The tests expect them
    /// absent in the first snapshot, and a visit count of 1 on a fresh browser's first request and
    /// 2 on its second.
    /// </summary>
    private const string VisitCount = "taf:claim:ambientdata:visitcount", SessionStarted = "taf:claim:ambientdata:sessionstarted";
    /// <summary>
    /// Expected form of issued session and tracking cookie values: a fixed prefix, then a lowercase
    /// GUID in its 8-4-4-4-12 hex groups.
    /// </summary>
    private static readonly Regex InstanceBoundId = new Regex("^tridion_[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}$");

    /// <summary>
    /// Reading AspNetTestHost.AppPath runs that class's static constructor, which sets the
    /// application-domain data ASP.NET needs, before any test builds a request.
    /// </summary>
    static AmbientDataModuleTests()
    {
        Assert.NotNull(AspNetTestHost.AppPath);
    }

    /// <summary>
    /// Result of one request: its context, the claims as they stood after BeginRequest (AtBegin)
    /// and after PreRequestHandlerExecute (AtStart), and the cookies that response set.
    /// </summary>
    private sealed class Visit
    {
        public HttpContext Context;
        public Dictionary<Uri, object> AtBegin, AtStart;
        public readonly Dictionary<string, string> Issued = new Dictionary<string, string>();
        /// <summary>
        /// Picks the snapshot by atBegin and looks the claim up by URI. An absent claim gives null,
        /// because TryGetValue leaves v at its default.
        /// </summary>
        public object Claim(string uri, bool atBegin = false) { (atBegin ? AtBegin : AtStart).TryGetValue(new Uri(uri), out var v); return v; }
    }

    /// <summary>A browser with its cookie jar, and the server-side session it is given.</summary>
    private sealed class Browser
    {
        /// <summary>
        /// Sent as one Cookie header on every request and updated from every response, so cookies
        /// issued once are returned afterwards.
        /// </summary>
        public readonly Dictionary<string, string> Cookies = new Dictionary<string, string>();
        public readonly SessionStateItemCollection Session = new SessionStateItemCollection();
        /// <summary>
        /// True only until the first request, so the session is attached as new once and as an
        /// existing session from then on.
        /// </summary>
        private bool _newSession = true;

        public Visit Request(string pathAndQuery, Action<IClaimStore> page = null, string form = null, Action<TestWorkerRequest> setup = null)
        {
            // A form body turns the request into a POST, with a form-encoded content type set by
            // TestWorkerRequest; without one it is a GET.
            var worker = new TestWorkerRequest(pathAndQuery, form == null ? "GET" : "POST", form);
            worker.Headers["User-Agent"] = "adf-tests";
            if (Cookies.Count > 0) worker.Headers["Cookie"] = string.Join("; ", Cookies.Select(c => c.Key + "=" + c.Value));
            setup?.Invoke(worker);
            var app = AspNetTestHost.Begin(worker, out var context);
            var visit = new Visit { Context = context };
            // A fresh application and module are built per request, so the module's event handlers
            // are added anew each time. Between requests this class carries only the Browser's
            // cookies and Session.
            new HttpModule().Init(app);

            AspNetTestHost.Raise(app, "BeginRequest");
            // Taken before the session is attached, which is why session attributes are expected
            // to be null in this snapshot.
            visit.AtBegin = Snapshot(context);
            // Attached between the two events, as the session module would do; the same item
            // collection is passed on every request, so values put there persist.
            AspNetTestHost.AttachSession(context, "aspnet-session-1", Session, _newSession);
            _newSession = false;
            AspNetTestHost.Raise(app, "PreRequestHandlerExecute");
            visit.AtStart = Snapshot(context);
            // The page callback runs after the second snapshot, so claims it puts never show in
            // AtBegin or AtStart of this visit, only in later requests.
            page?.Invoke(AmbientDataContext.CurrentClaimStore);
            AspNetTestHost.Raise(app, "PostRequestHandlerExecute");

            // What the browser keeps: the last cookie set under each name.
            for (int i = 0; i < context.Response.Cookies.Count; i++)
            {
                var cookie = context.Response.Cookies[i];
                // Issued holds only this response's cookies, while the jar merges them. A second
                // request that sets nothing gives an empty Issued but still sends the earlier
                // cookies.
                visit.Issued[cookie.Name] = cookie.Value;
                Cookies[cookie.Name] = cookie.Value;
            }
            return visit;
        }

        /// <summary>
        /// A new dictionary is built from GetAll, so entries put into the store later don't appear
        /// in the snapshot; the claim values themselves are shared, not copied.
        /// </summary>
        private static Dictionary<Uri, object> Snapshot(HttpContext context) =>
            new Dictionary<Uri, object>(((IClaimStore)context.Items[HttpModule.HttpContextItem]).GetAll());
    }

    /// <summary>
    /// Reads one key from a claim value that is a non-generic IDictionary, such as the session
    /// attributes.
    /// </summary>
    private static object At(object map, string key) => ((IDictionary)map)[key];
    private static string[] Strings(object list) => ((IEnumerable)list).Cast<object>().Select(o => o?.ToString()).ToArray();

    [Fact]
    public void RequestAndSessionClaimsAreCollected()
    {
        var browser = new Browser();
        browser.Session["user"] = "bob";
        browser.Cookies["flavour"] = "mint";
        // A bare value without a name, in the query and in the form, is no parameter.
        var visit = browser.Request("/products/index.aspx?q=a&bare", form: "f=1&__VIEWSTATE=zz&lone", setup: w => { w.Headers["X-Test"] = "1"; w.Secure = true; });

        // Request claims come from the BeginRequest snapshot. The URI claim is the path without
        // its query, and the full URL uses https because the worker was marked Secure.
        Assert.Equal("/products/index.aspx", visit.Claim(WebClaims.REQUEST_URI, true));
        Assert.Equal("https://localhost/products/index.aspx", visit.Claim(WebClaims.REQUEST_FULL_URL, true));
        Assert.Equal(new[] { "1" }, ((Dictionary<string, string[]>)visit.Claim(WebClaims.REQUEST_HEADERS, true))["x-test"]);
        Assert.Equal("mint", ((Dictionary<string, string>)visit.Claim(WebClaims.REQUEST_COOKIES, true))["flavour"]);
        var parameters = (Dictionary<string, string[]>)visit.Claim(WebClaims.REQUEST_PARAMETERS, true);
        Assert.Equal(new[] { "a" }, parameters["q"]);
        Assert.Equal(new[] { "1" }, parameters["f"]);
        // The view-state form field is expected to be left out of the parameters, while the
        // ordinary field f is kept.
        Assert.False(parameters.ContainsKey("__VIEWSTATE"));
        var serverVariables = (Dictionary<string, string>)visit.Claim(WebClaims.SERVER_VARIABLES, true);
        Assert.Equal("POST", serverVariables["REQUEST_METHOD"]);
        Assert.Equal("127.0.0.1", serverVariables["REMOTE_ADDR"]);
        Assert.Equal("true", serverVariables["SECURE"]);
        // The session is there from PreRequestHandlerExecute on.
        Assert.Null(visit.Claim(WebClaims.SESSION_ATTRIBUTES, true));
        Assert.Equal("bob", At(visit.Claim(WebClaims.SESSION_ATTRIBUTES), "user"));
    }

    /// <summary>
    /// Runs once per claim URI: a Put from the page must throw ArgumentException, and Get
    /// afterwards must return the very same object as before (Assert.Same compares references).
    /// </summary>
    [Theory]
    [InlineData(WebClaims.REQUEST_URI)]
    [InlineData(WebClaims.REQUEST_HEADERS)]
    [InlineData(WebClaims.SERVER_VARIABLES)]
    [InlineData(WebClaims.SESSION_ID)]
    [InlineData(WebClaims.SESSION_ATTRIBUTES)]
    public void ReadOnlyClaimsCannotBeOverwritten(string claim)
    {
        object before = null, after = null;
        new Browser().Request("/index.aspx", store =>
        {
            before = store.Get(new Uri(claim));
            Assert.Throws<ArgumentException>(() => store.Put(new Uri(claim), "changed"));
            after = store.Get(new Uri(claim));
        });
        // Guards against a vacuous pass, where both values are null and Assert.Same would still
        // succeed.
        Assert.NotNull(before);
        Assert.Same(before, after);
    }

    [Fact]
    public void AnImmutableClaimKeepsItsFirstValue()
    {
        // Uses the store directly, with no request. Once a URI is marked immutable, the second Put
        // must neither throw nor replace the first value.
        var store = new Garletor.Web.Delivery.ADF.ClaimStore.ClaimStore();
        var claim = new Uri("test:claim:once");
        store.SetImmutableClaims(new HashSet<Uri> { claim });
        store.Put(claim, "first");
        store.Put(claim, "second");
        Assert.Equal("first", store.Get(claim));
    }

    [Fact]
    public void SessionAndTrackingCookiesAreIssuedOnceAndReused()
    {
        var browser = new Browser();
        // The first request must issue both cookies, and the session and tracking claims must
        // equal the issued values.
        var first = browser.Request("/index.aspx");
        Assert.Matches(InstanceBoundId, first.Issued["TAFSessionId"]);
        Assert.Matches(InstanceBoundId, first.Issued["TAFTrackingId"]);
        Assert.Equal(first.Issued["TAFSessionId"], first.Claim(WebClaims.SESSION_ID));
        Assert.Equal(first.Issued["TAFTrackingId"], first.Claim(WebClaims.TRACKING_ID));

        // The jar now sends both cookies back, so no cookie is expected to be set again, and the
        // claims keep the first request's values.
        var second = browser.Request("/index.aspx");
        Assert.Empty(second.Issued);
        Assert.Equal(first.Issued["TAFSessionId"], second.Claim(WebClaims.SESSION_ID));
        Assert.Equal(first.Issued["TAFTrackingId"], second.Claim(WebClaims.TRACKING_ID));
    }

    [Fact]
    public void ContentServiceClaimsAreMergedIntoTheRequest()
    {
        var visit = new Browser().Request("/index.aspx");
        Assert.Null(visit.Claim(VisitCount, true));
        // Convert.ToInt32 accepts whatever numeric type the claim value arrives as, so the
        // assertion does not depend on it.
        Assert.Equal(1, Convert.ToInt32(visit.Claim(VisitCount)));
        Assert.NotNull(visit.Claim(SessionStarted));
        // The module is expected to leave the status code as a context item after a merged
        // request.
        Assert.Equal(200, visit.Context.Items["statusCode"]);
    }

    [Fact]
    public void SessionScopedClaimsSurviveIntoTheNextRequestAndRequestScopedOnesDoNot()
    {
        var browser = new Browser();
        browser.Request("/index.aspx", store =>
        {
            // ClaimValueScope.SESSION marks this claim to outlive the request; the next Put uses
            // the default scope.
            store.Put(new Uri("test:claim:kept"), "k", ClaimValueScope.SESSION);
            store.Put(new Uri("test:claim:dropped"), "d");
        });
        // Same browser, so the same cookies and session. The session-scoped claim returns, the
        // other does not, and the URI claim shows the new path rather than a carried-over one.
        var next = browser.Request("/other.aspx");
        Assert.Equal("k", next.Claim("test:claim:kept"));
        Assert.Null(next.Claim("test:claim:dropped"));
        Assert.Equal(2, Convert.ToInt32(next.Claim(VisitCount)));
        Assert.Equal("/other.aspx", next.Claim(WebClaims.REQUEST_URI));
    }

    [Fact]
    public void ExcludedPathIsLeftAlone()
    {
        // For this static path the module is expected to issue no cookies, collect no claims and
        // set no status code item.
        var visit = new Browser().Request("/static/site.css");
        Assert.Empty(visit.Issued);
        Assert.Null(visit.Claim(WebClaims.REQUEST_URI));
        Assert.Null(visit.Claim(VisitCount));
        Assert.False(visit.Context.Items.Contains("statusCode"));
    }

    [Fact]
    public void OnlyGloballyAcceptedClaimsAreTakenFromClaimsCookies()
    {
        var browser = new Browser();
        var claims = new Dictionary<Uri, object> { { new Uri(SessionStarted), "elsewhere" }, { new Uri("test:claim:foreign"), "x" } };
        // The serializer turns the claims into one or more cookies whose values are bytes; they
        // are stored in the jar as ASCII text, so the request sends them like any other cookie.
        foreach (var cookie in new ClaimCookieSerializer("TAFContext").SerializeClaims(claims))
        {
            browser.Cookies[cookie.Name] = System.Text.Encoding.ASCII.GetString(cookie.Value);
        }
        var visit = browser.Request("/index.aspx");
        // The session-start claim from the cookie is expected to be present already at
        // BeginRequest, while the foreign claim is dropped.
        Assert.Equal("elsewhere", visit.Claim(SessionStarted, true));
        Assert.Null(visit.Claim("test:claim:foreign", true));
    }
}
