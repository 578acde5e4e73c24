public class DebugTmp
{
    [Xunit.Fact]
    public void D()
    {
        try { var u = Garletor.Web.Delivery.DiscoveryService.DiscoveryServiceProvider.Instance.ServiceClient.ContentServiceUri; System.Console.WriteLine("URI=" + u); throw new System.Exception("URI=" + u); }
        catch (System.Exception e) { throw new System.Exception("X: " + e, e); }
    }
}
