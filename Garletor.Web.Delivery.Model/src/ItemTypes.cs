using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Model
{
    /// <summary>
    /// Defines constant values for COM dll defined item types
    /// </summary>
    public static class ItemTypes
    {
        /// <summary>
        /// NULL type
        /// </summary>
        public static readonly int NULL = 0;
        /// <summary>
        /// IDNULL type
        /// </summary>
        public static readonly int IDNULL = -1;
        /// <summary>
        /// Publication type
        /// </summary>
        public static readonly int PUBLICATION = 0x1;
        /// <summary>
        /// Folder type
        /// </summary>
        public static readonly int FOLDER = 0x2;
        /// <summary>
        /// Structure group
        /// </summary>
        public static readonly int STRUCTURE_GROUP = 0x4;
        /// <summary>
        /// Schema type
        /// </summary>
        public static readonly int SCHEMA = 0x8;
        /// <summary>
        /// Component type
        /// </summary>
        public static readonly int COMPONENT = 0x10;
        /// <summary>
        /// Component template type
        /// </summary>
        public static readonly int COMPONENT_TEMPLATE = 0x20;
        /// <summary>
        /// Page tyoe
        /// </summary>
        public static readonly int PAGE = 0x40;
        /// <summary>
        /// Page template type
        /// </summary>
        public static readonly int PAGE_TEMPLATE = 0x80;
        /// <summary>
        /// Target group
        /// </summary>
        public static readonly int TARGET_GROUP = 0x100;
        /// <summary>
        /// Publication target
        /// </summary>
        public static readonly int PUBLICATION_TARGET = 0x200;
        /// <summary>
        /// Target type
        /// </summary>
        public static readonly int TARGET_TYPE = 0x2000000;
        /// <summary>
        /// Target destination
        /// </summary>
        public static readonly int TARGET_DESTINATION = 0x4000000;
        /// <summary>
        /// Protocol transaction
        /// </summary>
        public static readonly int TRANSACTION = 0x10400;
        /// <summary>
        /// Collection of templates
        /// </summary>
        public static readonly int TEMPLATE = 0xA0;
        /// <summary>
        /// Component presentation
        /// </summary>
        public static readonly long COMPONENT_PRESENTATION = 0x100000030;
        /// <summary>
        /// Component presentation meta
        /// </summary>
        public static readonly long COMPONENT_PRESENTATION_META = 0x1100000030;
        /// <summary>
        /// Binary
        /// </summary>
        public static readonly long BINARY = 0x200000010;
        /// <summary>
        /// Component meta
        /// </summary>
        public static readonly long COMPONENT_META = 0x3000000010;
        /// <summary>
        /// Binary meta
        /// </summary>
        public static readonly long BINARY_META = 0x7000000010;
        /// <summary>
        /// Page meta
        /// </summary>
        public static readonly long PAGE_META = 0x11000000040;
        /// <summary>
        /// Link info
        /// </summary>
        public static readonly long LINK_INFO = 0x300000000040;
        /// <summary>
        /// Variant id
        /// </summary>
        public static readonly long VARIANT_ID = 0x1000000000010;
        /// <summary>
        /// Meta
        /// </summary>
        public static readonly long META = 0x1000000000;
        /// <summary>
        /// Binary component
        /// </summary>
        public static readonly long BINARY_COMPONENT = 0x200000010;
        /// <summary>
        /// Page link info
        /// </summary>
        public static readonly long PAGE_LINK_INFO = 0x500000000040;
        /// <summary>
        /// Component link info
        /// </summary>
        public static readonly long COMPONENT_LINK_INFO = 0x900000000010;
        /// <summary>
        /// Item link
        /// </summary>
        public static readonly long ITEM_LINK = 0x300000000000;
        /// <summary>
        /// Link
        /// </summary>
        public static readonly long LINK = 0x100000000000;
        /// <summary>
        /// Taxonomy
        /// </summary>
        public static readonly long TAXONOMY = 0x1000000000040;
        /// <summary>
        /// Keyword meta
        /// </summary>
        public static readonly long KEYWORD_META = 0x11000000000040;

        /// <summary>
        /// Keys are case-sensitive lowercase names; several codes share high bits, so look up exact
        /// values, not masks.
        /// </summary>
        private static readonly Dictionary<string, long> _typeMappings = new Dictionary<string, long>();

        /// <summary>
        /// Every name and every value here is distinct, so MapType(long) finds a single match.
        /// BINARY_COMPONENT has the same value as BINARY and is deliberately absent; adding it
        /// would make the reverse lookup return whichever entry enumerates first.
        /// </summary>
        static ItemTypes()
        {
            _typeMappings.Add("pub", PUBLICATION);
            _typeMappings.Add("component", COMPONENT);
            _typeMappings.Add("template", TEMPLATE);
            _typeMappings.Add("componenttemplate", COMPONENT_TEMPLATE);
            _typeMappings.Add("page", PAGE);
            _typeMappings.Add("pagetemplate", PAGE_TEMPLATE);
            _typeMappings.Add("schema", SCHEMA);
            _typeMappings.Add("componentpresentation", COMPONENT_PRESENTATION);
            _typeMappings.Add("componentpresentationmeta", COMPONENT_PRESENTATION_META);
            _typeMappings.Add("binary", BINARY);
            _typeMappings.Add("binarymeta", BINARY_META);
            _typeMappings.Add("pagemeta", PAGE_META);
            _typeMappings.Add("componentmeta", COMPONENT_META);
            _typeMappings.Add("reference", ITEM_LINK);
            _typeMappings.Add("pagelinkinfo", PAGE_LINK_INFO);
            _typeMappings.Add("componentlinkinfo", COMPONENT_LINK_INFO);
            _typeMappings.Add("linkinfo", LINK_INFO);
            // Note that "variant" maps to VARIANT_ID, which has the same value as TAXONOMY minus
            // 0x30; the two are separate entries with different codes.
            _typeMappings.Add("variant", VARIANT_ID);
            _typeMappings.Add("taxonomy", TAXONOMY);
            _typeMappings.Add("keywordmeta", KEYWORD_META);
            _typeMappings.Add("structuregroup", STRUCTURE_GROUP);
        }

        /// <summary>
        /// Maps a type to a string name
        /// </summary>
        /// <param name="id">type</param>
        /// <returns>string name</returns>
        public static string MapType(long id)
        {
            // This is a linear scan over about twenty entries; int constants widen to long, so
            // PAGE (0x40) compares equal to 64L.
            return _typeMappings.FirstOrDefault(x => x.Value == id).Key;
        }

        /// <summary>
        /// Maps a string name to type id
        /// </summary>
        /// <param name="typeName">string type name</param>
        /// <returns>type id</returns>
        public static long MapType(string typeName)
        {
            return _typeMappings[typeName];
        }
    }
}
