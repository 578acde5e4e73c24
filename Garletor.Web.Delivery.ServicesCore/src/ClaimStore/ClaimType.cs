namespace Garletor.Web.Delivery.ServicesCore.ClaimStore
{
    /// <summary>
    /// How a claim may be written: freely, once (then read-only), only while null (immutable),
    /// or as a claim taken over from another application's claims cookie (ADF).
    /// </summary>
    public enum ClaimType
    {
        READ_AND_WRITE,
        WRITE_ONLY,
        IMMUTABLE,
        ADF
    }
}
