// Stand-in for the Edm library's EdmxReader (the generated proxies call Microsoft.OData.Edm.Csdl.EdmxReader.Parse),
// which the served Microsoft.OData.Edm package no longer has: hands the reader on to that package's CsdlReader.
using System.Xml;

namespace Microsoft.OData.Edm.Csdl
{
    public static class EdmxReader
    {
        public static IEdmModel Parse(XmlReader reader)
        {
            return CsdlReader.Parse(reader);
        }
    }
}
