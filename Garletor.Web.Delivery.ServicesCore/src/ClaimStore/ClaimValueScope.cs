namespace Garletor.Web.Delivery.ServicesCore.ClaimStore
{
    /// <summary>
    /// How long a claim value lives: for one request, for the session, or static.
    /// </summary>
    public enum ClaimValueScope
    {
        REQUEST,
        SESSION,
        STATIC
    }
}
