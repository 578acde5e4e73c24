namespace Garletor.Web.Delivery.ADF.ClaimStore.Cookie
{
    /// <summary>
    /// A cookie can be one of the types defined here.
    /// 
    /// These types are used to differentiate between cookies and to
    /// construct cookie names.
    /// Used to store claims.
    /// </summary>
    internal enum CookieType
    {
        /// <summary>
        /// Member order fixes the numeric values, starting with ADF at 0.
        /// </summary>
        ADF,
        TRACKING,
        SESSION
    }
}
