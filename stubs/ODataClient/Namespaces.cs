// Stand-in for a namespace of the OData libraries that the code only imports: `using System.Data.Services;` (the WCF
// Data Services server library, 014 ODataV4Service.cs). Nothing from it is used; it needs one type to exist.
namespace System.Data.Services
{
    internal static class NamespaceAnchor
    {
    }
}
