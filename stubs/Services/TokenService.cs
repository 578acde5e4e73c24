// Replaces the OAuth 2 token service (a sign-in service, so a plain stand-in): POST /token.svc grants bearer
// tokens for the client id and secret of App.config (grant types client_credentials and refresh_token) and
// refuses any other credentials; TokenStore holds the granted tokens in memory until they expire.
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    /// <summary>Granted access and refresh tokens, in memory, with their expiry.</summary>
    public static class TokenStore
    {
        private static readonly ConcurrentDictionary<string, DateTime> AccessTokens = new ConcurrentDictionary<string, DateTime>();
        private static readonly ConcurrentDictionary<string, string> RefreshTokens = new ConcurrentDictionary<string, string>();

        /// <summary>Grants a new access token and refresh token for the client.</summary>
        public static JObject Grant(string clientId)
        {
            int lifetime = StubConfig.TokenLifetime;
            string access = NewToken(), refresh = NewToken();
            AccessTokens[access] = DateTime.UtcNow.AddSeconds(lifetime);
            RefreshTokens[refresh] = clientId;
            return new JObject
            {
                ["access_token"] = access,
                ["token_type"] = "Bearer",
                ["expires_in"] = lifetime,
                ["refresh_token"] = refresh
            };
        }

        /// <summary>True when the token was granted here and has not expired.</summary>
        public static bool IsValid(string accessToken)
        {
            if (!AccessTokens.TryGetValue(accessToken, out var expiry)) return false;
            if (expiry > DateTime.UtcNow) return true;
            AccessTokens.TryRemove(accessToken, out _);
            return false;
        }

        /// <summary>Uses up a refresh token; gives the client it was granted to, or null when unknown.</summary>
        public static string Redeem(string refreshToken) =>
            refreshToken != null && RefreshTokens.TryRemove(refreshToken, out var clientId) ? clientId : null;

        private static string NewToken()
        {
            var bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }

    public class TokenService : IStubService
    {
        public bool Handle(StubRequest request)
        {
            if (!request.Path.TrimEnd('/').Equals("/token.svc", StringComparison.OrdinalIgnoreCase)) return false;
            if (request.Method != "POST")
            {
                request.WriteError(405, "MethodNotAllowed", "The token service takes POST only.");
                return true;
            }
            var form = request.Form;
            form.TryGetValue("grant_type", out var grantType);
            form.TryGetValue("client_id", out var clientId);
            form.TryGetValue("client_secret", out var clientSecret);
            form.TryGetValue("refresh_token", out var refreshToken);

            if (grantType == "client_credentials")
            {
                if (Same(clientId, StubConfig.ClientId) && Same(clientSecret, StubConfig.ClientSecret))
                {
                    request.WriteJson(TokenStore.Grant(StubConfig.ClientId));
                }
                else
                {
                    Refuse(request, "Invalid client credentials.");
                }
            }
            else if (grantType == "refresh_token")
            {
                string granted = TokenStore.Redeem(refreshToken);
                if (granted != null && (clientId == null || Same(clientId, granted)))
                {
                    request.WriteJson(TokenStore.Grant(granted));
                }
                else
                {
                    Refuse(request, "Invalid or expired refresh token.");
                }
            }
            else
            {
                request.WriteJson(new JObject { ["error"] = "unsupported_grant_type", ["error_description"] = "Grant type '" + grantType + "' is not supported." }, 400);
            }
            return true;
        }

        // Form values are read undecoded; a value matches as sent or once URL-decoded.
        private static bool Same(string sent, string expected) =>
            sent != null && (sent == expected || StubRequest.UrlDecode(sent) == expected);

        private static void Refuse(StubRequest request, string description)
        {
            request.WriteJson(new JObject { ["error"] = "invalid_grant", ["error_description"] = description }, 401);
        }
    }
}
