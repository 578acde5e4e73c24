/*
 * Checks that the image proxy module, hooked into an ASP.NET application's BeginRequest, relays
 * the contextual image service's reply for matching paths and leaves other paths alone. Request
 * drives one full request through a test worker and returns it, and each test then reads the
 * status, headers and body that the worker recorded.
 */
using System;
using System.IO;
using System.Linq;
using AspNetTesting;
using Garletor.Web.Context.Image.Proxy;
using Xunit;

// Drives the image proxy module's BeginRequest through real ASP.NET request objects; the contextual image service is
// stubs/Services on 127.0.0.1:8085, which answers only a request carrying a granted bearer token (else 401).
public class ContextualImageProxyModuleTests
{
    private static TestWorkerRequest Request(string pathAndQuery)
    {
        var worker = new TestWorkerRequest(pathAndQuery);
        worker.Headers["Accept"] = "image/png";
        var app = AspNetTestHost.Begin(worker, out var context);
        // A new module is initialised on each host application before BeginRequest is raised, so
        // that its handler is in place for that request.
        new ContextualImageProxyModule().Init(app);
        AspNetTestHost.Raise(app, "BeginRequest");
        // The worker is returned only after the request has ended, so the assertions read
        // everything that was sent.
        AspNetTestHost.EndRequest(context);
        return worker;
    }

    /// <summary>
    /// Header names match case-insensitively and the first match is used; a missing header gives
    /// null, which makes the StartsWith checks fail.
    /// </summary>
    private static string SentHeader(TestWorkerRequest worker, string name) =>
        worker.SentHeaders.Where(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Select(h => h.Value).FirstOrDefault();

    [Fact]
    public void MatchingPathIsAnsweredWithTheImageServiceReply()
    {
        var worker = Request("/cid/scale/16x16/source/site/media/logo_tcm5-105.png?x=1");
        // 200 also shows the service saw the granted bearer token.
        Assert.Equal(200, worker.SentStatus);
        Assert.StartsWith("image/png", SentHeader(worker, "Content-Type"));
        // The proxied body must match the logo file in the host's application folder byte for
        // byte.
        Assert.Equal(File.ReadAllBytes(Path.Combine(AspNetTestHost.AppPath, "logo_tcm5-105.png")), worker.Sent.ToArray());
    }

    [Fact]
    public void ErrorReplyIsRelayedWithItsStatus()
    {
        var worker = Request("/cid/source/site/media/missing.png");
        Assert.Equal(404, worker.SentStatus);
        // The service's error body is relayed along with its status, here a JSON message naming
        // the missing file.
        Assert.StartsWith("application/json", SentHeader(worker, "Content-Type"));
        Assert.Contains("missing.png", System.Text.Encoding.UTF8.GetString(worker.Sent.ToArray()));
    }

    [Fact]
    public void PathOutsideThePatternIsNotForwarded()
    {
        // Without the /cid prefix the module must not call the service.
        var worker = Request("/media/logo_tcm5-105.png");
        // An empty body with a text/html type shows that the module wrote no proxied reply.
        Assert.Equal(0, worker.Sent.Length);
        Assert.StartsWith("text/html", SentHeader(worker, "Content-Type"));
    }
}
