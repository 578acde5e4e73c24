namespace Garletor.Web.Delivery.ADF.ClaimStore.Cookie
{
    /// <summary>
    /// A cookie configuration consists of the cookie name and a path.
    /// 
    /// The path identifies a portion of the claim store that is written to a
    /// cookie.
    /// </summary>
    internal class CookieConfig
    {
        public CookieConfig( string name, string path )
        {
            this.CookieName = name;
            this.Path = path;
        }

        /// <summary>
        /// Protected setters let only this class or subclasses change the values after
        /// construction.
        /// </summary>
        public string CookieName { get; protected set; }
        public string Path { get; protected set; }
    }
}
