/*
 * Element and attribute names and a date-time format string, used for XML custom, component and
 * page metadata.
 */
namespace Garletor.Web.Delivery.Model.Meta
{
    public static class XMLMetaConstants
    {
        public static readonly string ATTRIBUTE_ID = "id";
        /// <summary>
        /// In a .NET custom format string the quoted 'T' is a literal. The pattern gives a
        /// four-digit year, 24-hour time, and no fraction or time zone.
        /// </summary>
        public static readonly string FORMAT_DATE_TIME = "yyyy-MM-dd'T'HH:mm:ss";

        public static readonly string ELEMENT_CUSTOM_META = "custom-meta";
        public static readonly string ATTRIBUTE_TYPE = "type";

        public static readonly string ELEMENT_COMPONENT_META = "component-meta";
        public static readonly string ELEMENT_SCHEMA = "schema";
        public static readonly string ELEMENT_AUTHOR = "author";
        public static readonly string ELEMENT_MULTIMEDIA = "isMultimedia";

        public static readonly string ELEMENT_PAGE_META = "page-meta";
        public static readonly string ELEMENT_TEMPLATE = "template";
        public static readonly string ELEMENT_URL_PATH = "url-path";
        public static readonly string ELEMENT_PATH = "path";

    }
}
