/*
 * Runs the client-credentials flow of AuthenticationClient against a token endpoint: a grant and a
 * refresh, plus refusal of a wrong secret or an unknown client on both the blocking and the async
 * path.
 */
using System;
using System.Security.Authentication;
using System.Threading.Tasks;
using Garletor.Web.Delivery.OAuthClient;
using Xunit;

namespace Platform.Tests
{
    /// <summary>Against the token service of stubs/Services on 127.0.0.1:8085 (started by tests/run.sh).</summary>
    public class OAuthTests
    {
        /// <summary>
        /// One client instance is shared by every test of the class.
        /// </summary>
        private static readonly AuthenticationClient Client = new AuthenticationClient(new Uri("http://127.0.0.1:8085/token.svc"));

        [Fact]
        public void TokenIsGrantedAndRefreshed()
        {
            var token = Assert.IsType<RefreshableToken>(Client.Authenticate("site-client", "site-secret"));
            Assert.False(token.Expired);

            // The refresh sends the refresh token with the client id. A new, unexpired access
            // token that differs from the first shows a real refresh.
            var refreshed = Client.RefreshToken(token.RefreshToken, "site-client");
            Assert.False(string.IsNullOrEmpty(refreshed.AccessToken));
            Assert.NotEqual(token.AccessToken, refreshed.AccessToken);
            Assert.False(refreshed.Expired);
        }

        [Theory]
        [InlineData("site-client", "wrong-secret", false)]
        [InlineData("other-client", "site-secret", true)]
        public async Task WrongCredentialsAreRefused(string clientId, string clientSecret, bool async)
        {
            // async picks the awaited call or the blocking one; both must throw
            // AuthenticationException with the same message.
            AuthenticationException ex = async
                ? await Assert.ThrowsAsync<AuthenticationException>(() => Client.AuthenticateAsync(clientId, clientSecret))
                : Assert.Throws<AuthenticationException>(() => Client.Authenticate(clientId, clientSecret));
            Assert.Equal("Invalid client credentials.", ex.Message);
        }
    }
}
