/*
 * Obtains OAuth access tokens from one token endpoint by posting form-encoded client-credentials
 * or refresh-token requests and turning the JSON reply into a Token. Each public method checks its
 * arguments, builds the form body and passes it to either a synchronous or an asynchronous send
 * path. Both send paths read the reply body even when the server answers with an HTTP error
 * status, then hand that text to one shared parser. The parser throws AuthenticationException when
 * the reply has an error field, returns a RefreshableToken when a refresh_token is present and a
 * plain Token otherwise, and sets ExpiresAt from expires_in. The only state is the endpoint URI
 * fixed in the constructor.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.OAuthClient
{
    /// <summary>
    /// The Authentication client.
    /// </summary>
    public class AuthenticationClient
    {
        /// <summary>
        /// Set once in the constructor; every request in this class is posted to this URI.
        /// </summary>
        private readonly Uri _accessTokenServiceUri;

        /// <summary>
        /// The token service uri.
        /// </summary>
        public Uri TokenServiceUri
        {
            get
            {
                return _accessTokenServiceUri;
            }
        }

        /// <summary>
        /// Include grant_type in the request parameters.
        /// </summary>
        public bool IncludeGrantType
        {
            get
            {
                // The property returns true on every instance, so every body built below starts
                // with a grant_type pair.
                return true;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationClient"/> class.
        /// </summary>
        public AuthenticationClient(Uri accessTokenServiceUri)
        {
            // Turns off the Expect: 100-continue handshake for the token endpoint, so the POST
            // body is sent at once instead of after an interim 100 reply.
            ServicePointManager.FindServicePoint(accessTokenServiceUri).Expect100Continue = false;

            if (accessTokenServiceUri == null)
            {
                throw new ArgumentNullException("accessTokenServiceUri");
            }

            this._accessTokenServiceUri = accessTokenServiceUri;
        }

        /// <summary>
        /// Requests access token from the token service using plain .NET classes.
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="resource"></param>
        /// <returns>The token.</returns>
        public async Task<Token> AuthenticateAsync(string clientId, string clientSecret, string resource = null)
        {
            // An empty id or secret is rejected in the same way as null, with
            // ArgumentNullException.
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }
            if (string.IsNullOrEmpty(clientSecret))
            {
                throw new ArgumentNullException("clientSecret");
            }

            // Values are URL encoded before they are joined into the form body, so an id or secret
            // that contains '&', '=' or '+' is read by the service as written.
            string parameters = string.Format("{0}client_id={1}&client_secret={2}", IncludeGrantType ? "grant_type=client_credentials&" : string.Empty,
                                                Uri.EscapeDataString(clientId), Uri.EscapeDataString(clientSecret));

            // resource is appended only when it is non-empty, and it is added as given, without
            // Uri.EscapeDataString. With id "a", secret "b" and resource "r", the body is
            // grant_type=client_credentials&client_id=a&client_secret=b&resource=r.
            if (!string.IsNullOrEmpty(resource))
            {
                parameters += "&resource=" + resource;
            }

            return await ProcessRequestAsync(parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Requests access token from the token service using plain .NET classes.
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="resource"></param>
        /// <returns>The token.</returns>
        public Token Authenticate(string clientId, string clientSecret, string resource = null)
        {
            // Synchronous twin of AuthenticateAsync: it makes the same checks and builds the same
            // body, then sends it through ProcessRequest.
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }
            if (string.IsNullOrEmpty(clientSecret))
            {
                throw new ArgumentNullException("clientSecret");
            }
            string parameters = string.Format("{0}client_id={1}&client_secret={2}", IncludeGrantType ? "grant_type=client_credentials&" : string.Empty,
                                Uri.EscapeDataString(clientId), Uri.EscapeDataString(clientSecret));

            if (!string.IsNullOrEmpty(resource))
            {
                parameters += "&resource=" + resource;
            }

            return ProcessRequest(parameters);
        }

        /// <summary>
        /// Requests refreshed access token from the token service using plain .NET classes.
        /// </summary>
        /// <param name="refreshToken">The client refresh token.</param>
        /// <param name="clientId">The client Id.</param>
        /// <param name="resource"></param>
        /// <returns>The refreshed token.</returns>
        public async Task<Token> RefreshTokenAsync(string refreshToken, string clientId = null, string resource = null)
        {
            // The refresh token is required, while clientId and resource are optional and each is
            // appended only when non-empty. With only a token "t", the body is
            // grant_type=refresh_token&refresh_token=t.
            if (string.IsNullOrEmpty(refreshToken))
            {
                throw new ArgumentNullException("refreshToken");
            }

            string parameters = string.Format("{0}refresh_token={1}", IncludeGrantType ? "grant_type=refresh_token&" : string.Empty,
                                Uri.EscapeDataString(refreshToken));
            if (!string.IsNullOrEmpty(clientId))
            {
                parameters += "&client_id=" + Uri.EscapeDataString(clientId);
            }

            if (!string.IsNullOrEmpty(resource))
            {
                parameters += "&resource=" + resource;
            }

            return await ProcessRequestAsync(parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Requests refreshed access token from the token service using plain .NET classes.
        /// </summary>
        /// <param name="refreshToken">The client refresh token.</param>
        /// <param name="clientId">The client Id.</param>
        /// <param name="resource"></param>
        /// <returns>The refreshed token.</returns>
        public Token RefreshToken(string refreshToken, string clientId = null, string resource = null)
        {
            // Synchronous twin of RefreshTokenAsync; it builds the same body and sends it through
            // ProcessRequest.
            if (string.IsNullOrEmpty(refreshToken))
            {
                throw new ArgumentNullException("refreshToken");
            }

            string parameters = string.Format("{0}refresh_token={1}", IncludeGrantType ? "grant_type=refresh_token&" : string.Empty,
                                Uri.EscapeDataString(refreshToken));
            if (!string.IsNullOrEmpty(clientId))
            {
                parameters += "&client_id=" + Uri.EscapeDataString(clientId);
            }
            if (!string.IsNullOrEmpty(resource))
            {
                parameters += "&resource=" + resource;
            }

            return ProcessRequest(parameters);
        }

        /// <summary>
        /// Asynchronous send path: it writes the UTF-8 body with WebRequest, reads the whole reply
        /// as text whatever its status, and parses it.
        /// </summary>
        private async Task<Token> ProcessRequestAsync(string parameters)
        {
            string responseString = string.Empty;
            byte[] encodedParams = Encoding.UTF8.GetBytes(parameters);

            WebRequest request = WebRequest.Create(_accessTokenServiceUri);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the byte count of the UTF-8 encoding rather than the string length,
            // so the header matches the body when a value has non-ASCII characters.
            request.ContentLength = encodedParams.Length;

            // The request stream is disposed before the response is requested, which completes the
            // upload of the body.
            using (Stream requestStream = await request.GetRequestStreamAsync().ConfigureAwait(false))
            {
                await requestStream.WriteAsync(encodedParams, 0, encodedParams.Length).ConfigureAwait(false);
            }

            // Error statuses such as 400 or 401 still give a response here, so their JSON error
            // body reaches the parser.
            using (WebResponse response = await GetResponseWithoutException(request).ConfigureAwait(false))
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    // If no stream is returned, responseString stays empty and the parser receives
                    // an empty string.
                    if (responseStream != null)
                    {
                        using (var reader = new StreamReader(responseStream))
                        {
                            responseString = reader.ReadToEnd();
                        }
                    }
                }

                response.Close();
            }

            Token accessToken = ConstructObjectFromJson(responseString);

            if (accessToken != null)
            {
                return accessToken;
            }

            // A null from the parser means the text could not be read as JSON, so the raw body
            // becomes the exception message.
            throw new Exception(responseString);
        }

        /// <summary>
        /// Synchronous send path built on HttpUtils.GetResponseString. Like the async path, it
        /// recovers the body of an error response from the WebException.
        /// </summary>
        private Token ProcessRequest(string parameters)
        {
            string responseString = null;
            try
            {
                responseString = HttpUtils.GetResponseString(_accessTokenServiceUri,"POST", 
                    "application/x-www-form-urlencoded", parameters, null);
            }
            catch (WebException ex)
            {
                // A missing response means the request failed before any HTTP reply arrived, so
                // the original exception is rethrown unchanged.
                if (ex.Response == null)
                {
                    throw;
                }
                responseString = IOUtils.ReadStream(ex.Response.GetResponseStream());
            }

            Token accessToken = ConstructObjectFromJson(responseString);

            if (accessToken != null)
            {
                return accessToken;
            }

            throw new Exception(responseString);
        }

        /// <summary>
        /// Turns a WebException that carries an HTTP response into a normal return, so callers can
        /// read error bodies. Failures without a response still propagate.
        /// </summary>
        private static async Task<WebResponse> GetResponseWithoutException(WebRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            try
            {
                return await request.GetResponseAsync().ConfigureAwait(false);
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }
                return ex.Response;
            }
        }

        /// <summary>
        /// Shared parser for both send paths. It returns null only when the text cannot be
        /// deserialized into a JsonObject; every other outcome is a token or an exception.
        /// </summary>
        private Token ConstructObjectFromJson(string responseString)
        {
            if (Logger.AllowTrace)
            {
                Logger.Trace("Token service response received.");          
            }
            JsonObject json= null;
            try
            {
                // Parse JSON
                json = Json.Deserialize<JsonObject>(responseString);
            }
            catch
            {
                // The parse failure is logged together with the raw body and then swallowed,
                // leaving json null.
                Logger.Error("Problem parsing JSON: " + responseString);
            }

            if (json == null)
            {
                return null;
            }

            // Error response check
            if (json.Get("error") != null)
            {
                string error = json.Get("error");
                // For invalid_grant the exception carries the server's error_description, a
                // literal "401" gets a fixed message, and any other code becomes the message
                // itself.
                switch (error)
                {
                    case "invalid_grant":
                        throw new AuthenticationException(json.Get("error_description") ?? string.Empty);
                    case "401":
                        throw new AuthenticationException("Failed to authenticate with the token provider.");
                    default:
                        throw new AuthenticationException(error);
                }
            }

            // Params check
            if (json.Get("access_token") == null)
            {
                // A JSON reply that has neither error nor access_token is treated as a failure and
                // reported with the raw body.
                throw new Exception(responseString);
            }

            // The reply decides the token type: a refresh_token field switches it to
            // RefreshableToken, whose value callers can later pass to RefreshToken.
            Token configuration = new Token();
            if (json.Get("refresh_token") != null)
            {
                configuration = new RefreshableToken
                {
                    RefreshToken = json.Get("refresh_token")
                };
            }

            configuration.AccessToken = json.Get("access_token");

            // Expiry is measured on the local clock at parse time. For example, expires_in 3600
            // read at time T gives ExpiresAt of T plus 3600 s, and Token.Expired reports true from
            // T plus 3590 s.
            if (json.Get("expires_in") != null)
            {
                configuration.ExpiresAt = DateTime.UtcNow.AddSeconds(json.Get<int>("expires_in"));
            }

            return configuration;
        }
    }
}
