using System;

namespace Garletor.Web.Delivery.OAuthClient
{
    /// <summary>
    /// The token.
    /// </summary>
    public class Token
    {
        private DateTime expiresAt;

        /// <summary>
        /// Gets or sets the bearer token.
        /// </summary>
		public string AccessToken
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the expire datetime.
        /// </summary>
        public DateTime ExpiresAt
        {
            get
            {
                return this.expiresAt;
            }
            set
            {
                this.expiresAt = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether expired.
        /// </summary>
        public bool Expired
        {
            get
            {
                // UtcNow is compared against ExpiresAt, so ExpiresAt must be a UTC time. A
                // local-time value would shift the result by the UTC offset.
                DateTime currentTime = DateTime.UtcNow;

                // We know when is the expiry of the token, but we cannot assume that
                // our system clock is in sync with the token service. To workaround, 
                // we treat the token as expired 10 seconds before its expiry date.
                return currentTime >= this.ExpiresAt.Subtract(TimeSpan.FromSeconds(10));
            }
        }
    }
}
