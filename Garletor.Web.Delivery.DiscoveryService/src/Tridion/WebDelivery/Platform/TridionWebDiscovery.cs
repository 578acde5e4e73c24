namespace Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform
{
    /// <summary>
    /// There are no comments for TridionWebDiscovery in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("TridionWebDiscovery")]
    public class TridionWebDiscovery : Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// Initialize a new TridionWebDiscovery object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public TridionWebDiscovery(System.Uri serviceRoot) : 
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.UseJson();
        }

        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected System.Type ResolveTypeFromName(string typeName)
        {
            System.Type resolvedType = this.DefaultResolveType(typeName, "Tridion.WebDelivery.Platform", "Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform");
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            return null;
        }

        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected string ResolveNameFromType(System.Type clientType)
        {
            Microsoft.OData.Client.OriginalNameAttribute originalNameAttribute = ((Microsoft.OData.Client.OriginalNameAttribute)(System.Linq.Enumerable.SingleOrDefault(Microsoft.OData.Client.Utility.GetCustomAttributes(clientType, typeof(Microsoft.OData.Client.OriginalNameAttribute), true))));
            if (clientType.Namespace.Equals("Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform", System.StringComparison.Ordinal))
            {
                if ((originalNameAttribute != null))
                {
                    return string.Concat("Tridion.WebDelivery.Platform.", originalNameAttribute.OriginalName);
                }
                return string.Concat("Tridion.WebDelivery.Platform.", clientType.Name);
            }
            return null;
        }

        /// <summary>
        /// There are no comments for PublicationMappings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("PublicationMappings")]
        public Microsoft.OData.Client.DataServiceQuery<PublicationMapping> PublicationMappings
        {
            get
            {
                if ((this._PublicationMappings == null))
                {
                    this._PublicationMappings = base.CreateQuery<PublicationMapping>("PublicationMappings");
                }
                return this._PublicationMappings;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceQuery<PublicationMapping> _PublicationMappings;
    }
}
