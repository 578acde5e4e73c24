using System.Timers;
using System.Xml.Serialization;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;


namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextPropertyType in the schema.
    /// </summary>
    [OriginalNameAttribute("ODataContextPropertyType")]
    public enum ODataContextPropertyType
    {
        
        /// <summary>
        /// There are no comments for PATH in the schema.
        /// </summary>
        [OriginalNameAttribute("PATH")]
        PATH,
        
        /// <summary>
        /// There are no comments for BOOLEAN in the schema.
        /// </summary>
        [OriginalNameAttribute("BOOLEAN")]
        BOOLEAN,
        
        /// <summary>
        /// There are no comments for INTEGER in the schema.
        /// </summary>
        [OriginalNameAttribute("INTEGER")]
        INTEGER,
        
        /// <summary>
        /// There are no comments for FLOAT in the schema.
        /// </summary>
        [OriginalNameAttribute("FLOAT")]
        FLOAT,
        
        /// <summary>
        /// There are no comments for SET in the schema.
        /// </summary>
        [OriginalNameAttribute("SET")]
        SET,
        
        /// <summary>
        /// There are no comments for STRING in the schema.
        /// </summary>
        [OriginalNameAttribute("STRING")]
        STRING,
        
        /// <summary>
        /// There are no comments for VERSION in the schema.
        /// </summary>
        [OriginalNameAttribute("VERSION")]
        VERSION,
    }
}
