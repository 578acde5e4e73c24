/*
 * Obtains and keeps one OAuth bearer token from a token service through AuthenticationClient,
 * renewing it whenever a read finds it expired. All reads go through a ConcurrentDictionary under
 * the single key "TOKEN", and both its add and update factories call CreateOrRefreshToken.
 * Whatever that method returns, null included, becomes the stored token for the next read. Token
 * hides every failure as null, while Refresh lets an AuthenticationException reach the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Authentication;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.OAuthClient;

namespace Garletor.Web.Delivery.Service
{
    public class OAuthTokenProvider : IOAuthTokenProvider
    {
        private readonly AuthenticationClient _client;
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly string _clientResource;
        /// <summary>
        /// Holds at most one entry. A stored null makes the next read authenticate from scratch.
        /// </summary>
        private readonly ConcurrentDictionary<string, Token> _tokens = new ConcurrentDictionary<string, Token>();

        public OAuthTokenProvider(Uri uri, string clientId, string clientSecret, string clientResource)
        {
            Logger.Debug("Using token-service: " + uri, null);
            _client = new AuthenticationClient(uri);
            _clientId = clientId;
            _clientSecret = clientSecret;
            _clientResource = clientResource;
        }

        /// <summary>
        /// Never throws: any exception from getting or renewing the token, AuthenticationException
        /// included, is swallowed and null is returned.
        /// </summary>
        public Token Token
        {
            get
            {
                try
                {
                    return TokenWithExceptions;
                }
                catch
                {
                    return null;
                }
            }
        }

        private Token TokenWithExceptions
        {
            get
            {
                // Each read runs a factory, and a still-valid token comes back unchanged. Under
                // contention ConcurrentDictionary can run a factory more than once, so several
                // threads may reach the token service together.
                return _tokens.AddOrUpdate("TOKEN", (key) => CreateOrRefreshToken(null), (key, value) => CreateOrRefreshToken(value));
            }
        }

        /// <summary>
        /// Returns true only when a token exists and is not expired after the renewal attempt. An
        /// AuthenticationException from a full authenticate propagates to the caller.
        /// </summary>
        public bool Refresh()
        {
            Token token = TokenWithExceptions;

            return token != null && !token.Expired;
        }

        public string AuthRequestHeaderName => "authorization";

        public string AuthRequestHeaderValue
        {
            get
            {
                var token = Token;
                // Yields null rather than an empty header when no token could be had.
                return token != null ? string.Format("Bearer {0}", token.AccessToken) : null;
            }
        }

        /// <summary>
        /// A null input triggers a first authenticate. A non-expired token comes back unchanged. An
        /// expired refreshable token is refreshed, falling back to a full authenticate. An expired
        /// plain token is replaced by a full authenticate.
        /// </summary>
        protected Token CreateOrRefreshToken(Token token)
        {
            if (token == null)
            {
                // Get the token from the token service
                try
                {
                    Logger.Debug("Attempting to get token from token-service.", null);

                    token = _client.Authenticate(_clientId, _clientSecret, _clientResource);
                }
                catch (AuthenticationException e)
                {
                    // Only authentication failures escape here. Any other error is logged and
                    // leaves token null, which then skips the expiry checks and is returned.
                    throw e; // We must relay this so that we can respond to it in the APIService
                }
                catch
                {
                    // Even if the above fails there are cases in which we do not need the token
                    // so we need to retain the ability to continue
                    Logger.Debug("Failed to get OAuth token from token-service.", null);
                }
            }

            if (token != null)
            {
                // A token fetched just above is also tested here, so a fresh token that is already
                // expired goes straight through the renewal path.
                if (token.Expired)
                {
                    Logger.Debug("Token expired", null);
                    if (token is RefreshableToken)
                    {
                        Logger.Debug("Attempting to refresh token.", null);
                        // Token is refreshable
                        try
                        {
                            token = _client.RefreshToken(((RefreshableToken)token).RefreshToken, _clientId, _clientResource);
                        }
                        catch
                        {
                            Logger.Debug("Failed to refresh OAuth token -- did the token service go down at some point?", null);
                            token = null;
                        }

                        if (token == null)
                        {
                            //  Maybe we couldn't get a token with our OAuth user?
                            //    Maybe this is an anonymous user and we have token refresh tokens offer little
                            //    in comparison to a "fresh" get (and avoid the NullReferenceExceptions)
                            try
                            {
                                // This fallback catches every exception, AuthenticationException
                                // included, so a failure here returns null rather than throwing.
                                token = _client.Authenticate(_clientId, _clientSecret, _clientResource);
                            }
                            catch
                            {
                                Logger.Debug("Failed to get a new token from token-service.", null);
                            }
                        }
                        else
                        {
                            Logger.Debug("Managed to refresh token.", null);
                        }
                    }
                    else
                    {
                        Logger.Debug("Attempting to get token from token-service.", null);
                        try
                        {
                            // On a non-authentication failure, token still holds the expired one.
                            // That token is returned and stored, and Refresh then reports false.
                            token = _client.Authenticate(_clientId, _clientSecret, _clientResource);
                        }
                        catch (AuthenticationException e)
                        {
                            Logger.Debug("Problem trying to authenticate with token-service: " + e.Message, null);
                            throw e; // We must relay this so that we can respond to it in the APIService
                        }
                        catch
                        {
                            Logger.Debug("Failed to get OAuth token from token-service.", null);
                        }
                    }
                }
            }

            return token;
        }
    }
}
