// Stand-in for namespaces of the OData libraries that the code only imports: `using System.Data.Services;` (the WCF
// Data Services server library, 014 ODataV4Service.cs) and `using Microsoft.OData.Core;` (ODataLib core,
// 014 AbstractODataService.cs). Nothing from them is used; each needs one type to exist.
namespace System.Data.Services
{
    internal static class NamespaceAnchor
    {
    }
}

namespace Microsoft.OData.Core
{
    internal static class NamespaceAnchor
    {
    }
}
