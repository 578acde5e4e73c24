// Test plumbing (replaces the web server's request handling): builds ASP.NET's own HttpContext, HttpApplication and
// session for one request inside the test process, as the runtime does before it raises the module events.
// Under Mono, System.Web needs the application-domain data a web host sets (.appPath, .appVPath, bin path) and an
// initialised application factory before HttpApplication.Request answers; both are set here once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;

namespace AspNetTesting
{
    /// <summary>One request as a web server hands it to ASP.NET; captures what ASP.NET sends back.</summary>
    public sealed class TestWorkerRequest : HttpWorkerRequest
    {
        private readonly string _path, _query, _verb;
        private readonly byte[] _body;
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public MemoryStream Sent { get; } = new MemoryStream();
        public List<KeyValuePair<string, string>> SentHeaders { get; } = new List<KeyValuePair<string, string>>();
        public int SentStatus { get; private set; }
        public bool Secure { get; set; }

        public TestWorkerRequest(string pathAndQuery, string verb = "GET", string body = null)
        {
            int q = pathAndQuery.IndexOf('?');
            _path = q < 0 ? pathAndQuery : pathAndQuery.Substring(0, q);
            _query = q < 0 ? "" : pathAndQuery.Substring(q + 1);
            _verb = verb;
            _body = body == null ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(body);
            Headers["Host"] = "localhost";
            if (body != null)
            {
                Headers["Content-Type"] = "application/x-www-form-urlencoded";
                Headers["Content-Length"] = _body.Length.ToString();
            }
        }

        public override string GetUriPath() => _path;
        public override string GetFilePath() => _path;
        public override string GetPathInfo() => "";
        public override string GetQueryString() => _query;
        public override string GetRawUrl() => _path + (_query.Length > 0 ? "?" + _query : "");
        public override string GetHttpVerbName() => _verb;
        public override string GetHttpVersion() => "HTTP/1.1";
        public override string GetRemoteAddress() => "127.0.0.1";
        public override int GetRemotePort() => 50000;
        public override string GetLocalAddress() => "127.0.0.1";
        public override int GetLocalPort() => Secure ? 443 : 80;
        public override string GetServerName() => "localhost";
        public override string GetAppPath() => "/";
        public override string GetAppPathTranslated() => AspNetTestHost.AppPath;
        public override string GetFilePathTranslated() => MapPath(_path);
        public override string MapPath(string virtualPath) => Path.Combine(AspNetTestHost.AppPath, virtualPath.TrimStart('/'));
        public override bool IsSecure() => Secure;
        public override string GetServerVariable(string name) => name == "SERVER_PROTOCOL" ? "HTTP/1.1" : name == "HTTPS" && Secure ? "on" : null;
        public override string GetKnownRequestHeader(int index) => Headers.TryGetValue(GetKnownRequestHeaderName(index), out var v) ? v : null;
        public override string[][] GetUnknownRequestHeaders() =>
            Headers.Where(h => GetKnownRequestHeaderIndex(h.Key) < 0).Select(h => new[] { h.Key, h.Value }).ToArray();
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override byte[] GetPreloadedEntityBody() => _body;
        public override int GetPreloadedEntityBodyLength() => _body.Length;
        public override int GetTotalEntityBodyLength() => _body.Length;
        public override void SendStatus(int statusCode, string statusDescription) => SentStatus = statusCode;
        public override void SendKnownResponseHeader(int index, string value) => SentHeaders.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        public override void SendUnknownResponseHeader(string name, string value) => SentHeaders.Add(new KeyValuePair<string, string>(name, value));
        public override void SendResponseFromMemory(byte[] data, int length) => Sent.Write(data, 0, length);
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }

    public static class AspNetTestHost
    {
        /// <summary>The application's physical folder: the test output folder (its bin\ is HttpRuntime.BinDirectory).</summary>
        public static readonly string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static AspNetTestHost()
        {
            var domain = AppDomain.CurrentDomain;
            domain.SetData(".appPath", AppPath);
            domain.SetData(".appVPath", "/");
            domain.SetData(".hostingVirtualPath", "/");
            domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            domain.SetData(".appId", "test");
#pragma warning disable 618
            domain.AppendPrivatePath("bin");
#pragma warning restore 618
            // Mono answers HttpApplication.Request only once its application factory has started the application.
            var factoryType = typeof(HttpApplication).Assembly.GetType("System.Web.HttpApplicationFactory");
            if (factoryType?.GetField("theFactory", Hidden) != null)
            {
                var factory = Activator.CreateInstance(factoryType, true);
                factoryType.GetField("app_start_needed", Hidden)?.SetValue(factory, false);
                factoryType.GetField("theFactory", Hidden).SetValue(null, factory);
            }
        }

        /// <summary>Makes the request current and returns the HttpApplication serving it.</summary>
        public static HttpApplication Begin(HttpWorkerRequest request, out HttpContext context)
        {
            context = new HttpContext(request);
            HttpContext.Current = context;
            var application = new HttpApplication();
            (typeof(HttpApplication).GetField("context", Hidden) ?? typeof(HttpApplication).GetField("_context", Hidden)).SetValue(application, context);
            context.ApplicationInstance = application;
            return application;
        }

        /// <summary>Sends the response as the runtime does when the request ends (final flush, with Content-Length).</summary>
        public static void EndRequest(HttpContext context)
        {
            var finalFlush = typeof(HttpResponse).GetMethod("Flush", Hidden, null, new[] { typeof(bool) }, null);
            if (finalFlush != null) finalFlush.Invoke(context.Response, new object[] { true });
            else context.Response.Flush();
        }

        /// <summary>Raises one of the application's pipeline events (e.g. "BeginRequest") on the handlers the modules' Init added.</summary>
        public static void Raise(HttpApplication application, string eventName)
        {
            var key = (typeof(HttpApplication).GetField(eventName + "Event", Hidden) ?? typeof(HttpApplication).GetField("Event" + eventName, Hidden)).GetValue(null);
            var events = (System.ComponentModel.EventHandlerList)typeof(HttpApplication).GetProperty("Events", Hidden).GetValue(application);
            (events[key] as EventHandler)?.Invoke(application, EventArgs.Empty);
        }

        /// <summary>Gives the request its session state, as the session module does after BeginRequest.</summary>
        public static void AttachSession(HttpContext context, string id, SessionStateItemCollection items, bool isNew)
        {
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(id, items,
                new HttpStaticObjectsCollection(), 20, isNew, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        }
    }
}
