/// <summary>
/// There are no comments for TridionContentDelivery in the schema.
/// </summary>
[Microsoft.OData.Client.OriginalName("TridionContentDelivery")]
public class TridionContentDelivery : Microsoft.OData.Client.DataServiceContext
{
    /// <summary>
    /// Initialize a new TridionContentDelivery object.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
    public TridionContentDelivery(System.Uri serviceRoot) : 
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
        System.Type resolvedType = this.DefaultResolveType(typeName, "Tridion.ContentDelivery", "Garletor.Web.Delivery.ContentService");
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
        if (clientType.Namespace.Equals("Garletor.Web.Delivery.ContentService", System.StringComparison.Ordinal))
        {
            if ((originalNameAttribute != null))
            {
                return string.Concat("Tridion.ContentDelivery.", originalNameAttribute.OriginalName);
            }
            return string.Concat("Tridion.ContentDelivery.", clientType.Name);
        }
        return null;
    }
}
