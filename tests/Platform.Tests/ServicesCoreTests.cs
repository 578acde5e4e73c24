using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Web;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie;
using Xunit;

namespace Platform.Tests
{
    public class ServicesCoreTests
    {
        private const string HttpContextItem = "Tridion.ContentDelivery.AmbientData.ClaimStore";

        [Fact]
        public void ClaimsCookiesRoundTrip()
        {
            var claims = new Dictionary<Uri, object>
            {
                { new Uri(WebClaims.REQUEST_URI), "/news/index.aspx" },
                { new Uri(WebClaims.REQUEST_HEADERS), new Dictionary<string, string[]> { { "user-agent", new[] { "Test/1.0" } } } },
                { new Uri("adf:test:long"), new string('x', 4000) }
            };
            var cookies = new ClaimCookieSerializer("TAFContext").SerializeClaims(claims).ToList();
            Assert.Equal(Enumerable.Range(0, cookies.Count).Select(i => "TAFContext." + i), cookies.Select(c => c.Name));
            Assert.True(cookies.Count > 1 && cookies.All(c => c.Value.Length <= ClaimCookieSerializer.MaxCookieValueLength));

            // As 014 sends them (ASCII text) and 004 reads them back (ASCII bytes), in any order, next to an unreadable one.
            var received = cookies.AsEnumerable().Reverse()
                .Select(c => new ClaimsCookie(c.Name, Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(c.Value))))
                .Concat(new[] { new ClaimsCookie("TAFContext-other.0", Encoding.ASCII.GetBytes("not base64!")) })
                .ToList();
            IDictionary<Uri, object> restored = ClaimCookieDeserializer.DeserializeClaims(received);

            Assert.Equal(claims.Keys, restored.Keys);
            Assert.Equal("/news/index.aspx", restored[new Uri(WebClaims.REQUEST_URI)]);
            var again = new ClaimCookieSerializer("TAFContext").SerializeClaims(restored);
            Assert.Equal(cookies.Select(c => c.Value), again.Select(c => c.Value));
        }

        [Fact]
        public void ClaimStoreIsPerThreadOutsideARequestAndInTheRequestItemsWithin()
        {
            IClaimStore threadStore = NewClaimStore(), otherThreadSees = threadStore;
            AmbientDataContext.CurrentClaimStore = threadStore;
            var other = new Thread(() => otherThreadSees = AmbientDataContext.CurrentClaimStore);
            other.Start();
            other.Join();
            Assert.Null(otherThreadSees);
            Assert.Same(threadStore, AmbientDataContext.CurrentClaimStore);

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            try
            {
                Assert.Null(AmbientDataContext.CurrentClaimStore);
                IClaimStore requestStore = NewClaimStore();
                HttpContext.Current.Items[HttpContextItem] = requestStore; // as 004's HttpModule stores it
                Assert.Same(requestStore, AmbientDataContext.CurrentClaimStore);
                AmbientDataContext.CurrentClaimStore = null;
                Assert.Null(HttpContext.Current.Items[HttpContextItem]);
            }
            finally
            {
                HttpContext.Current = null;
            }
            Assert.Same(threadStore, AmbientDataContext.CurrentClaimStore);
            AmbientDataContext.CurrentClaimStore = null;
        }

        private static IClaimStore NewClaimStore() => (IClaimStore)new EmptyProxy().GetTransparentProxy();

        /// <summary>An IClaimStore that is only stored and compared here, never called.</summary>
        private class EmptyProxy : RealProxy
        {
            public EmptyProxy() : base(typeof(IClaimStore)) { }

            public override IMessage Invoke(IMessage msg) => new ReturnMessage(null, null, 0, null, (IMethodCallMessage)msg);
        }
    }
}
