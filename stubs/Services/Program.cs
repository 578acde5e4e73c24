// Replaces the remote delivery services (token, discovery, content, UGC, context engine, contextual images):
// one console program on 127.0.0.1 that routes each HTTP request to the first IStubService that takes it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;

namespace StubServices
{
    /// <summary>A service of the stand-in: returns false when the request is not its own.</summary>
    public interface IStubService
    {
        bool Handle(StubRequest request);
    }

    /// <summary>The program's App.config settings.</summary>
    public static class StubConfig
    {
        public static string ClientId => Setting("client-id", "site-client");
        public static string ClientSecret => Setting("client-secret", "site-secret");
        public static bool OAuthEnabled => !bool.TryParse(Setting("oauth-enabled", "true"), out var on) || on;
        public static int TokenLifetime => int.TryParse(Setting("token-lifetime", "3600"), out var s) ? s : 3600;

        public static string Setting(string key, string fallback)
        {
            var value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }

    public static class Program
    {
        public static List<IStubService> Services { get; private set; }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            Services = typeof(Program).Assembly.GetTypes()
                .Where(t => typeof(IStubService).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .Select(t => (IStubService)Activator.CreateInstance(t))
                .ToList();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("StubServices listening on http://127.0.0.1:{0}/ with {1} service(s): {2}; oauth-enabled={3}",
                port, Services.Count, string.Join(", ", Services.Select(s => s.GetType().Name)), StubConfig.OAuthEnabled);

            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { break; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            var watch = Stopwatch.StartNew();
            var request = new StubRequest(context);
            string handler = "-";
            try
            {
                bool handled = false;
                foreach (var service in Services)
                {
                    handler = service.GetType().Name;
                    if (handled = service.Handle(request)) break;
                }
                if (!handled)
                {
                    handler = "-";
                    request.WriteError(404, "NotFound", "No service answers " + request.Method + " " + request.Path);
                }
            }
            catch (FormatException ex)
            {
                try { request.WriteError(400, "BadRequest", ex.Message); } catch { }
            }
            catch (Exception ex)
            {
                Console.WriteLine("  error: " + ex);
                try { request.WriteError(500, "InternalError", ex.Message); } catch { }
            }
            finally
            {
                try { context.Response.Close(); } catch { }
                Console.WriteLine("{0:HH:mm:ss.fff} {1} {2} -> {3} {4} ({5} ms)", DateTime.Now, request.Method,
                    request.RawUrl, request.StatusCode, handler, watch.ElapsedMilliseconds);
            }
        }
    }
}
