/*
 * Creates the OData v4 client for the context engine service, either at a given URI or at the URI
 * the discovery service advertises. Both constructors end in Init, which prepares the
 * configuration with that endpoint and creates the service with the discovery service's default
 * token provider. Init then attaches request version checking built from the same endpoint and
 * provider.
 */
using System;
using System.Linq;
using Garletor.Web.Context.OData.Client.Caller;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Context.OData.Client.Caller
{
    public class ODataContextEngineServiceClient : ODataV4ServiceBaseImpl<ODataContextualDelivery>
    {
        private ODataClientVersionChecking _versioning;
        public ODataContextEngineServiceClient()
        {
            // Only the first ContextServiceCapability is used; when there is none, the else branch
            // throws InvalidServiceEndpoint.
            var contextServiceCapability = ((IODataV4Service)DiscoveryServiceProvider.Instance.ServiceClient).CreateQuery<ContextServiceCapability>()
                .Take(1).FirstOrDefault();

            if (contextServiceCapability != null)
            {
                // Any failure in Init, including a malformed URI string rejected by new Uri, is
                // reported as InvalidServiceEndpoint, and the original exception is dropped.
                try
                {
                    Init(new Uri(contextServiceCapability.URI));
                }
                catch (Exception)
                {
                    throw new InvalidServiceEndpoint("Invalid context engine service uri retrieved from discovery service.");
                }
            }
            else { throw new InvalidServiceEndpoint("Unable to retrieve context engine service uri from discovery service. No ContextServiceCapability found!"); }
        }
       
        public ODataContextEngineServiceClient(Uri endPointUri)
        {
            Init(endPointUri);
        }

        protected void Init(Uri endPointUri)
        {
            IContextEngineConfiguration configuration = new ContextEngineConfiguration();
            if (configuration == null)
            {
                throw new ArgumentNullException("context engine service configuration not found.");
            }
            // Setting the endpoint here means the configuration never falls back to its app
            // setting.
            configuration.ServiceEndpoint = endPointUri;

            var provider = DiscoveryServiceProvider.DefaultTokenProvider;
            this.CreateService(new ODataContextualDelivery(endPointUri), (IServiceConfiguration)configuration, provider);
            _versioning = new ODataClientVersionChecking(endPointUri.ToString(), provider);
            _versioning.AttachServiceRequestVersionChecking(this);
           
        }
    }
}
