/*
 * Holds the string keys and values the content service client uses as query parameters, expand
 * paths and link types, grouped by feature: pages and components, taxonomy, link resolving,
 * binaries, preview and component presentation filtering. Each member is static readonly rather
 * than const, so callers read the value at run time and it cannot appear in a switch case label or
 * an attribute argument.
 */
namespace Garletor.Web.Delivery.ContentService
{
    /// <summary>
    /// String constants used in the Content Service Client API.
    /// </summary>
    public sealed class ContentServiceClientConstants
    {
        /// <summary>
        /// Casing differs between members, for example PageURL here and TargetPageUrl further down,
        /// so reuse these members rather than retyping the text.
        /// </summary>
        public static readonly string QUERY_PARAM_PUBLICATION_ID = "PublicationId";
        public static readonly string QUERY_PARAM_COMPONENT_ID = "ComponentId";
        public static readonly string QUERY_PARAM_COMPONENT_TEMPLATE_ID = "ComponentTemplateId";
        public static readonly string QUERY_PARAM_RENDER_PARAMETERS = "RenderParameters";
        public static readonly string QUERY_PARAM_PAGE_ID = "PageId";
        public static readonly string QUERY_PARAM_PAGE_URL = "PageURL";
        public static readonly string QUERY_PARAM_PUBLICATION_PROPERTY = "PublicationProperty";
        public static readonly string QUERY_PARAM_PROPERTY_VALUE = "PropertyValue";
        public static readonly string QUERY_PARAM_URL = "Url";
        public static readonly string QUERY_PARAM_ITEM_ID = "ItemId";
        /// <summary>
        /// The EXPAND_ members hold property names to expand; EXPAND_PROPERTY holds the word expand
        /// itself.
        /// </summary>
        public static readonly string EXPAND_PROPERTY_BINARY = "Binary";
        public static readonly string EXPAND_PROPERTY_STRUCTURE_GROUP = "StructureGroup";
        /// <summary>
        /// Singular and without the EXPAND_ prefix, unlike CustomMetas on the next line.
        /// </summary>
        public static readonly string PROPERTY_CUSTOM_META = "CustomMeta";
        public static readonly string EXPAND_PROPERTY_CUSTOM_METAS = "CustomMetas";
        /// <summary>
        /// A slash-separated path, so one expand reaches Template through ComponentPresentations in
        /// a single step.
        /// </summary>
        public static readonly string EXPAND_PROPERTY_COMPONENT_PRESENTATIONS = "ComponentPresentations/Template";
        public static readonly string EXPAND_PROPERTY = "expand";

        /// <summary>
        /// This is for use with the Taxonomy API
        /// </summary>
        public static readonly string QUERY_PARAM_TAXONOMY_URI = "TaxonomyUri";

        public static readonly string QUERY_PARAM_CONTEXT_KEYWORD = "ContextKeyword";
        public static readonly string QUERY_PARAM_SCHEMA_ID = "SchemaId";
        public static readonly string QUERY_PARAM_SELECTED_KEYWORDS = "SelectedKeywords";
        public static readonly string QUERY_PARAM_TAXONOMY_FILTERS = "TaxonomyFilters";
        /// <summary>
        /// Criteria, Sorting and Filter each come with a matching Class key, giving six keys in
        /// three pairs.
        /// </summary>
        public static readonly string QUERY_PARAM_QUERY_CRITERIA = "Criteria";
        public static readonly string QUERY_PARAM_QUERY_CRITERIA_CLASS = "CriteriaClass";
        public static readonly string QUERY_PARAM_QUERY_SORTING = "Sorting";
        public static readonly string QUERY_PARAM_QUERY_SORTING_CLASS = "SortingClass";
        public static readonly string QUERY_PARAM_QUERY_FILTER = "Filter";
        public static readonly string QUERY_PARAM_QUERY_FILTER_CLASS = "FilterClass";

        //LinkResolver
        public static readonly string QUERY_PARAM_SOURCE_PAGE_ID = "SourcePageId";

        /// <summary>
        /// Target keys exist for component id, page id, page URL and template id, with
        /// ExcludeTemplateId beside them.
        /// </summary>
        public static readonly string QUERY_PARAM_TARGET_COMPONENT_ID = "TargetComponentId";
        public static readonly string QUERY_PARAM_EXCLUDE_TEMPLATE_ID = "ExcludeTemplateId";
        public static readonly string QUERY_PARAM_LINK_TAG_ATTRIBUTES = "LinkTagAttributes";
        public static readonly string QUERY_PARAM_LINK_TEXT = "LinkText";
        public static readonly string QUERY_PARAM_SHOW_TEXT_ON_FAIL = "ShowTextOnFail";
        public static readonly string QUERY_PARAM_SHOW_ANCHOR = "ShowAnchor";
        public static readonly string QUERY_PARAM_TARGET_PAGE_ID = "TargetPageId";
        public static readonly string QUERY_PARAM_TARGET_PAGE_URL = "TargetPageUrl";
        public static readonly string QUERY_PARAM_TARGET_TEMPLATE_ID = "TargetTemplateId";
        public static readonly string QUERY_PARAM_LINK_TYPE = "LinkType";
        public static readonly string QUERY_PARAM_LINK_UUID = "LinkUUID";
        public static readonly string QUERY_PARAM_ITEM_SKIP_EXTENSION_CHECK = "ItemSkipExtensionCheck";
        /// <summary>
        /// The LINK_TYPE_ members hold link type names ending in Link rather than parameter names.
        /// </summary>
        public static readonly string LINK_TYPE_BINARY = "BinaryLink";
        public static readonly string LINK_TYPE_COMPONENT = "ComponentLink";
        public static readonly string LINK_TYPE_DYNAMIC_COMPONENT = "DynamicComponentLink";
        public static readonly string LINK_TYPE_PAGE = "PageLink";
        public static readonly string QUERY_PARAM_ANCHOR = "Anchor";
        public static readonly string QUERY_PARAM_PARAMETERS = "Parameters";

        // Binaries
        public static readonly string QUERY_PARAM_VARIANT_ID = "VariantId";

        /// <summary>
        /// BinaryComponentId and BinaryId are different strings, so pick the key the call expects.
        /// </summary>
        public static readonly string QUERY_PARAM_BINARY_ID = "BinaryComponentId";
        public static readonly string QUERY_PARAM_CONTENT_BINARY_ID = "BinaryId";
        public static readonly string QUERY_PARAM_STREAM_CONTENT = "StreamContent";

        // Preview Service

        /// <summary>
        /// Render Instruction request params list - used primarily for Preview Service
        /// </summary>
        public static readonly string QUERY_PARAM_REQUEST_PARAMS_LIST = "RequestParamsList";

        /// <summary>
        /// Preview-related keys continue here, including a method name and parameters for a
        /// component presentation meta lookup.
        /// </summary>
        public static readonly string QUERY_PARAM_RENDER_CONTENT = "RenderContent";
        public static readonly string QUERY_PARAM_CP_META_DAO_METHOD_NAME = "ComponentPresentationMetaDAOMethodName";
        public static readonly string QUERY_PARAM_CP_META_DAO_PARAMETERS = "ComponentPresentationMetaDAOParameters";
        public static readonly string QUERY_PARAM_CONTENT_IDS = "ContentIds";
        public static readonly string QUERY_PARAM_ITEM_TYPE = "ItemType";
        public static readonly string QUERY_PARAM_TAXONOMY_ID = "TaxonomyId";

        // ComponentPresentation Filtering
        public static readonly string QUERY_PARAM_COMPONENT_PRESENTATION_TYPE = "ComponentPresentationType";

        /// <summary>
        /// Second filtering key, alongside ComponentPresentationType.
        /// </summary>
        public static readonly string QUERY_PARAM_COMPONENT_PRESENTATION_ENCODING = "ComponentPresentationEncoding";
    }
}
