namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Signing algorithms the delivery code accepts; HMACSHA256 is currently the only member.
    /// </summary>
    public enum CryptoAlgorithm
    {
        HMACSHA256
    }
}
