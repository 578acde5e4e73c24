namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Signing algorithms the delivery code accepts.
    /// </summary>
    public enum CryptoAlgorithm
    {
        HMACSHA256,
        Hmacsha1
    }
}
