using System; using Xunit; using Xunit.Abstractions;
public class Scratch { private readonly ITestOutputHelper o; public Scratch(ITestOutputHelper o){this.o=o;}
 [Fact] public void Probe() {
  o.WriteLine("cfg=" + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
  o.WriteLine("disc=" + System.Configuration.ConfigurationManager.AppSettings["discovery-service-uri"]);
  o.WriteLine("log=" + System.Configuration.ConfigurationManager.AppSettings["log-output"] + " lvl=" + Garletor.Web.Delivery.Core.Logger.Level); o.WriteLine("app=" + AspNetTesting.AspNetTestHost.AppPath);
  o.WriteLine("disc2=" + System.Configuration.ConfigurationManager.AppSettings["discovery-service-uri"]);
  try { o.WriteLine("uri=" + Garletor.Web.Delivery.DiscoveryService.DiscoveryServiceProvider.Instance.ServiceClient.ContentServiceUri); } catch (Exception e) { o.WriteLine(e.ToString()); }
 }}
