namespace Garletor.Web.Delivery.OAuthClient
{
    /// <summary>
    /// The refreshable token.
    /// </summary>
    public class RefreshableToken : Token
    {
        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        public string RefreshToken { get; set; }
    }
}
