using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Impl;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Model {
    /// <summary>
    /// Represents name of various publication properties.
    /// </summary>
    public enum PublicationProperty {
        /// <summary>
        /// Names the publication fields exposed by IPublicationMeta. Existing code may rely on the
        /// order of these values.
        /// </summary>
        TITLE, KEY, PUB_PATH, PUB_URL, MULTIMEDIA_PATH, MULTIMEDIA_URL
    }

}

namespace Garletor.Web.Delivery.Model.Data {
    /// <summary>
    /// This interface encapsulates stream of binary data
    /// </summary>
    public interface IBinaryData {
        /// <summary>
        /// Id of binary component
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Id of publication where this binary component is located
        /// </summary>
        int PublicationId { get; }
        /// <summary>
        /// Variant id.
        /// </summary>
        string VariantId { get; }
        /// <summary>
        /// Input stream for this Binary data
        /// </summary>
        Stream InputStream { get; }

        /// <summary>
        /// Bytes for the Binary data
        /// </summary>
        byte[] Bytes { get; }

        /// <summary>
        /// Size of this binary data.
        /// </summary>
        long Size { get; }
    }
}

namespace Garletor.Web.Delivery.Model.Data {
    /// <summary>
    /// This interface encapsulates stream of character data.
    /// </summary>
    public interface ICharacterData {
        /// <summary>
        /// Id of character data.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Id of publication where this character data is located
        /// </summary>
        int PublicationId { get; }

        /// <summary>
        /// Input stream for this character data.
        /// </summary>
        Stream InputStream { get; }

        /// <summary>
        /// Give back character data input stream with desired character encoding.
        /// </summary>
        /// <param name="encoding">Encoding for character data. For e.g. "UTF-8"</param>
        /// <returns></returns>
        Stream GetInputStream(String encoding);

        /// <summary>
        /// Returns character data as string. This is supported only when character data 
        /// can completely fit in memory as string object.
        /// Note: This will throw OutofMemoryException for large files.
        /// </summary>
        string String { get; }

        /// <summary>
        /// Returns character data as string with provided character encoding.
        /// This is supported only when character data can completely fit in memory as string object.
        /// Note: This will throw OutofMemoryException for large files.
        /// </summary>
        /// <param name="encoding">Encoding for character data. For e.g. "UTF-8"</param>
        /// <returns></returns>
        string GetString(String encoding);

        /// <summary>
        /// Character set name for this character data.
        /// </summary>
        string CharsetName { get; }
    }
}

namespace Garletor.Web.Delivery.Model.Mapping {
    /// <summary>
    /// This interface encapsulates information about virtual mapping of publication
    /// </summary>
    public interface IPublicationMapping {
        /// <summary>
        /// Publication Id for mapping
        /// </summary>
        int PublicationId { get; }

        /// <summary>
        /// Protocol for this publication.
        /// </summary>
        string Protocol { get; }

        /// <summary>
        /// Domain name for this publication.
        /// </summary>
        string Domain { get; }

        /// <summary>
        /// Port for this publication.
        /// </summary>
        string Port { get; }

        /// <summary>
        /// URL path for this publication.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Depth of scanning the path for getting static binary files.
        /// </summary>
        int PathScanDepth { get; }
    }
}

namespace Garletor.Web.Delivery.Model.Meta {
    /// <summary>
    /// Encapsulates the metadata information about a binary item.
    /// </summary>
    public interface IBinaryMeta {
        /// <summary>
        /// Gets type of binary item. Possible values are IMAGE, VIDEO, FILE
        /// </summary>
        string BinaryType { get; }

        /// <summary>
        /// Gets TCD URI for this binary.
        /// </summary>
        TcdUri URI { get; }

        /// <summary>
        /// Gets id of structure group where this binary has been mounted
        /// </summary>
        string StructureGroupId { get; }

        /// <summary>
        /// Gets id of the binary within native CMS system
        /// </summary>
        Int64 Id { get; }

        /// <summary>
        /// Gets id of the publication where this binary resides
        /// </summary>
        int PublicationId { get; }
        /// <summary>
        /// Variant of the binary; the same binary id can have several variants.
        /// </summary>
        string VariantId { get; }
        /// <summary>
        /// Gets the path of the binary on server file system. The binary is always deployed
        /// on server, local file-system and can be accessible via this path.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Gets the URL path of the binary on the for this binary on client.
        /// </summary>
        string URLPath { get; }

        /// <summary>
        /// Gets the description of this binary component.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Represents if this binary has a component reference or not.
        /// </summary>
        bool IsComponent { get; }

        /// <summary>
        /// Gets the CustomMeta for this item.
        /// </summary>
        ICustomMeta CustomMeta { get; }
    }

    /// <summary>
    /// Category of keywords attached to an item. Keywords and KeywordList are two views of the same
    /// keyword set.
    /// </summary>
    public interface ICategory {
        /// <summary>
        /// Gets name of this category
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Sets keywords inside this category
        /// </summary>
        string[] Keywords { get; set; }

        /// <summary>
        /// Sets list of keywords in this category
        /// </summary>
        IKeyword[] KeywordList { get; set; }

        /// <summary>
        /// Adds a single keyword into this category.
        /// </summary>
        /// <param name="keyword">Keyword to add in this category</param>
        void AddKeyword(IKeyword keyword);
    }

    /// <summary>
    /// Component metadata: the general item data plus the schema id and a multimedia flag.
    /// </summary>
    public interface IComponentMeta : IItem {
        /// <summary>
        /// Id of the schema to which the component conforms
        /// </summary>
        int SchemaId { get; }

        /// <summary>
        /// Boolean flag to indicate if the component holds multimedia (binary item) or not.
        /// </summary>
        bool IsMultimedia { get; }
    }

    /// <summary>
    /// A component rendered with a template. For dynamic presentations, Content holds the rendered
    /// output.
    /// </summary>
    public interface IComponentPresentation {

        /// <summary>
        /// Id of the component. Returns -1 if this is a dynamic component presentation. 
        /// </summary>
        int ComponentId { get; set; }

        /// <summary>
        /// Template Id to which this component presentation confroms to.
        /// </summary>
        int ComponentTemplateId { get; set; }

        /// <summary>
        /// Return component content only if the componentPresentation object is dynamic.
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// Returns the file location for this component presentation
        /// Format is tcm:publicationid:componentId
        /// </summary>
        string FileLocation { get; set; }

        /// <summary>
        /// Gets the flag that indicates if this component presenetation is dynamic
        /// or not. 
        /// </summary>
        bool IsDynamic { get; set; }

        /// <summary>
        /// Returns id of publication holding this component presentation
        /// </summary>
        int PublicationId { get; set; }

        /// <summary>
        /// Gets the meta data for this component presentation.
        /// </summary>
        IComponentPresentationMeta Meta { get; set; }
    }

    /// <summary>
    /// Read-only metadata for one component and template pair. A page loads a list of these on
    /// demand.
    /// </summary>
    public interface IComponentPresentationMeta {
        /// <summary>
        /// Get content type for the component presentation.
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// Priority of the component template used to create this component presenetation. A higher value indicated higher priority.
        /// </summary>
        int TemplatePriority { get; }

        /// <summary>
        /// Get id of the template to which this component presentation conforms.
        /// </summary>
        int TemplateId { get; }

        /// <summary>
        /// Get id of the component that is being presented.
        /// </summary>
        int ComponentId { get; }

        /// <summary>
        /// Get the id of the publication holding this component presentation.
        /// </summary>
        int PublicationId { get; }

        /// <summary>
        /// Resolved encoding of the component or template, if available; will be one of:
        /// <br/>1. The encoding set in the TBBs Output Template or Component Template's output format. This is what the content manager intends as the encoding.
        /// <br/>2. The encoding defined for the Publication in which the Component or Page is defined.
        /// <br/>3. An empty string.
        /// </summary>
        string Encoding { get; }
    }

    /// <summary>
    /// Tree of custom metadata: named value pairs plus named child nodes. Lookups give null for
    /// missing names.
    /// </summary>
    public interface ICustomMeta {
        /// <summary>
        /// Returns boolean true if this metadata object has no data
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Name of this metadata object
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Dictionary of child metadata objects, indexed by name
        /// </summary>
        Dictionary<String, ICustomMeta> Children { get; }

        /// <summary>
        /// Dictionary of key-value pairs in this metadata object
        /// </summary>
        Dictionary<String, NameValuePair> NameValues { get; }

        /// <summary>
        /// Get the value for the key name
        /// </summary>
        /// <param name="name">Name of key</param>
        /// <returns>Value of the key</returns>
        object GetValue(String name);

        /// <summary>
        /// Get the first value of the array of values for the key name
        /// </summary>
        /// <param name="name">Name of key</param>
        /// <returns>First value of the array of values for this key name</returns>
        object GetFirstValue(String name);

        /// <summary>
        /// Get a child custom metadata object by name
        /// </summary>
        /// <param name="name">Name of child to fetch</param>
        /// <returns>Retrieved child</returns>
        ICustomMeta GetChild(String name);
    }

    /// <summary>
    /// One custom metadata value. KeyType shows which of the string, float or date fields holds the
    /// value.
    /// </summary>
    public interface ICustomMetaValue {

        /// <summary>
        /// Get the id of this custom meta value
        /// </summary>
        int CustomMetaValueId { get; }

        /// <summary>
        /// Set or get the value of date type for this meta
        /// </summary>
        DateTime DateValue { get; set; }


        /// <summary>
        /// Set or get the value of float type for this meta
        /// </summary>
        Single FloatValue { get; set; }


        /// <summary>
        /// Set or get the id of the item to which this meta refers to
        /// </summary>
        int ItemId { get; set; }

        /// <summary>
        /// Set or get the type of the item to which this meta refers to
        /// </summary>
        int ItemType { get; set; }

        /// <summary>
        /// Set or get the Key name for this meta
        /// </summary>
        string KeyName { get; set; }

        /// <summary>
        /// Set or get the key type
        /// </summary>
        int KeyType { get; set; }

        /// <summary>
        /// Set or get the id of the publication this meta belongs to
        /// </summary>
        int PublicationId { get; set; }

        /// <summary>
        /// Set or get the value of string type for this meta
        /// </summary>
        string StringValue { get; set; }
    }

    /// <summary>
    /// Common read-only view of a published item. Categories and CustomMeta may be null.
    /// </summary>
    public interface IItem {
        /// <summary>
        /// Gets the id of this item
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Gets the type of this item
        /// </summary>
        int ItemType { get; }

        /// <summary>
        /// Gets the title of this item 
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets author of this item.
        /// </summary>
        string Author { get; }

        /// <summary>
        /// Gets the minor version of the item.
        /// </summary>
        int MinorVersion { get; }

        /// <summary>
        /// Gets the major version of the item.
        /// </summary>
        int MajorVersion { get; }

        /// <summary>
        /// Gets the modification date of this item
        /// </summary>
        DateTime ModificationDate { get; }

        /// <summary>
        /// Gets the initial publish date for this item
        /// </summary>
        DateTime InitialPublicationDate { get; }

        /// <summary>
        /// Gets the last publish date for this item
        /// </summary>
        DateTime LastPublicationDate { get; }

        /// <summary>
        /// Gets the date on which this item was created
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Gets id of the publication holding this item
        /// </summary>
        int PublicationId { get; }

        /// <summary>
        /// Gets id of the publication to which this item owns
        /// </summary>
        int OwningPublicationId { get; }

        /// <summary>
        /// Gets the list of categories in which this item is contained.
        /// </summary>
        ICategory[] Categories { get; }

        /// <summary>
        /// Gets the CustomMeta for this item
        /// </summary>
        ICustomMeta CustomMeta { get; }
    }

    /// <summary>
    /// Storable item metadata with settable fields. The related keywords are derived from the
    /// item's categories.
    /// </summary>
    public interface IItemMeta {
        /// <summary>
        /// Set or get the creation date for this item meta
        /// </summary>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Set or get the CustomMeta object for this item metadata
        /// </summary>
        ICustomMeta CustomMeta { get; set; }

        /// <summary>
        /// Set or get the list of CustomMetaValue items for this metadata
        /// </summary>
        List<ICustomMetaValue> CustomMetaValues { get; set; }

        /// <summary>
        /// Set or get the initial publication date for this item metadata
        /// </summary>
        DateTime InitialPublishDate { get; set; }

        /// <summary>
        /// Set or get the id of this item meta
        /// </summary>
        int ItemId { get; set; }

        /// <summary>
        /// Set or get the item selector value for this meta
        /// </summary>
        string ItemSelector { get; set; }

        /// <summary>
        /// Set or get the item type for this meta
        /// </summary>
        int ItemType { get; set; }

        /// <summary>
        /// Set or get the last publish date for this meta
        /// </summary>
        DateTime LastPublishDate { get; set; }

        /// <summary>
        /// Set or get the major version number for this meta
        /// </summary>
        int MajorVersion { get; set; }

        /// <summary>
        /// Set or get the minor version number for this meta
        /// </summary>
        int MinorVersion { get; set; }

        /// <summary>
        /// Set or get the date of modification for this meta
        /// </summary>
        DateTime ModificationDate { get; set; }

        /// <summary>
        /// Set or get the id of owning publication for this meta
        /// </summary>
        int OwningPublication { get; set; }

        /// <summary>
        /// Set or get the id of the publication this meta belongs to
        /// </summary>
        int PublicationId { get; set; }

        /// <summary>
        /// Set or get the list of RelatedKeywords for this meta
        /// </summary>
        List<IRelatedKeyword> RelatedKeywords { get; set; }

        /// <summary>
        /// Sets the list of related keywords for this item meta
        /// </summary>
        /// <param name="categories">List of categories</param>
        void SetRelatedKeywords(ICategory[] categories);

        /// <summary>
        /// Set or get the title of this item meta
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Set or get the trustee of this item meta
        /// </summary>
        string Trustee { get; set; }
    }

    /// <summary>
    /// Item metadata for a keyword, adding the keyword name.
    /// </summary>
    public interface IKeywordItemMeta : IItemMeta {
        /// <summary>
        /// Set or get the keyword name for this item metq
        /// </summary>
        string KeywordName { get; set; }
    }

    /// <summary>
    /// Keyword seen as a published item. Unlike most IItem members, KeywordName can also be set.
    /// </summary>
    public interface IKeywordMeta : IItem {
        /// <summary>
        /// Gets tags related to this keyword
        /// </summary>
        string KeywordName { get; set; }
    }

    /// <summary>
    /// Page storage record. FileName, Url and TemplateId match Path, URLPath and TemplateId on
    /// IPageMeta.
    /// </summary>
    public interface IPageItemMeta : IItemMeta {
        /// <summary>
        /// Sets the filename of this page metadata
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Sets the id of template linked with this page
        /// </summary>
        int TemplateId { get; set; }

        /// <summary>
        /// Sets the client side URL for this page
        /// </summary>
        string Url { get; set; }
    }

    /// <summary>
    /// Read view of a page. ComponentPresentationMetas may trigger a load when first read.
    /// </summary>
    public interface IPageMeta : IItem {
        /// <summary>
        /// Sets filename for this page. Does not include full path.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Template id for this page template.
        /// </summary>
        int TemplateId { get; }

        /// <summary>
        /// Client addressable URL path for this page. Does not contain file name.
        /// </summary>
        string URLPath { get; }

        /// <summary>
        /// Gets the list of component presentations on this page
        /// </summary>
        List<IComponentPresentationMeta> ComponentPresentationMetas { get; }
        /// <summary>
        /// Gets the structure group of this page
        /// </summary>
        string StructureGroup { get; }
    }

    /// <summary>
    /// Publication settings, with one member for each value in PublicationProperty.
    /// </summary>
    public interface IPublicationMeta {
        /// <summary>
        /// Id of this publication
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Title of this publication
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Key of this publication
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// Publication path
        /// </summary>
        string PublicationPath { get; set; }

        /// <summary>
        /// Publication URL
        /// </summary>
        string PublicationUrl { get; set; }

        /// <summary>
        /// Path to store multimedia files
        /// </summary>
        string MultimediaPath { get; set; }

        /// <summary>
        /// Client URL path for multimedia files
        /// </summary>
        string MultimediaUrl { get; set; }
    }

    /// <summary>
    /// One row linking an item to a keyword. Ids are -1 when the keyword's URIs could not be
    /// parsed.
    /// </summary>
    public interface IRelatedKeyword {
        /// <summary>
        /// Get or set the category name for this related keyword
        /// </summary>
        string CategoryName { get; set; }

        /// <summary>
        /// Get or set the id of the item holding this related keyword
        /// </summary>
        int ItemId { get; set; }

        /// <summary>
        /// Get or set the id of the keyword
        /// </summary>
        int KeywordId { get; set; }

        /// <summary>
        /// Get or set the name of the keyword
        /// </summary>
        string KeywordName { get; set; }

        /// <summary>
        /// Get or set the id of the publication holding this related keyword
        /// </summary>
        int PublicationId { get; set; }

        /// <summary>
        /// Get or set the related item
        /// </summary>
        IItemMeta RelatedItem { get; set; }

        /// <summary>
        /// Get or set the id for this relation
        /// </summary>
        int RelationId { get; set; }

        /// <summary>
        /// Get or set the facet type for this related keyword
        /// </summary>
        int TaxFacetType { get; set; }

        /// <summary>
        /// Get or set the taxonomy id for this keyword
        /// </summary>
        int TaxonomyId { get; set; }
    }

    /// <summary>
    /// Schema identity: the schema id, its publication and its title.
    /// </summary>
    public interface ISchemaMeta {
        /// <summary>
        /// Gets the schema id for this schema meta
        /// </summary>
        int SchemaId { get; }

        /// <summary>
        /// Gets the id of the publication holding this schema meta
        /// </summary>
        int PublicationId { get; }

        /// <summary>
        /// Gets the title of this schema meta
        /// </summary>
        string Title { get; }
    }

    /// <summary>
    /// Template metadata with its priority, its output format and the presentations that use it.
    /// </summary>
    public interface ITemplateItemMeta : IItemMeta {
        /// <summary>
        /// Gets the priority of this template
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Gets the output format for this template
        /// </summary>
        string OutputFormat { get; }

        /// <summary>
        /// Gets the List of componnet presentation metadata presenting this template item.
        /// </summary>
        List<IComponentPresentationMeta> ComponentPresentationMeta { get; }
    }

    /// <summary>
    /// Template seen as a published item, with its priority and output format.
    /// </summary>
    public interface ITemplateMeta : IItem {
        /// <summary>
        /// Gets the priority for this template
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Gets the output format for this template
        /// </summary>
        string OutputFormat { get; }
    }

}

namespace Garletor.Web.Delivery.Model.Taxonomies {
    /// <summary>
    /// This interface encapsulates keywords of a taxonomy, which are also called as categories. 
    /// </summary>
    public interface IKeyword {

        /// <summary>
        /// Add given URI to this keyword's list of related keyword. 
        /// </summary>
        /// <param name="relatedKeywordURI">URI to add to related keyword.</param>
        void AddRelatedKeywordURI(String relatedKeywordURI);

        /// <summary>
        /// Returns true if the keyword has a list of child keywords.
        /// </summary>
        Boolean HasKeywordChildren { get; }

        /// <summary>
        /// Returns true if this keyword is marked as abstract as per the taxonomy.
        /// </summary>
        Boolean IsKeywordAbstract { get; }

        /// <summary>
        /// Returns true if this keyword is marked as navigable as per the taxonomy.
        /// </summary>
        Boolean IsKeywordNavigable { get; }

        /// <summary>
        /// Returns true if this keyword has custom metadata that is defined to be used for identification according to the taxonomy.
        /// </summary>
        Boolean IsUsedForIdentification { get; }

        /// <summary>
        /// Get the child keywords of this keyword. 
        /// </summary>
        List<IKeyword> KeywordChildren { get; }

        /// <summary>
        /// Gets the depth of this keyword in the taxonomy tree.
        /// </summary>
        int KeywordDepth { get; }

        /// <summary>
        /// Gets the description for this keyword if available else returns null or empty string.
        /// </summary>
        string KeywordDescription { get; }

        /// <summary>
        /// Gets or sets a custom id assigned to this keyword 
        /// by taxonomy manager. This id can be used to identify 
        /// keywords besides using URI.
        /// </summary>
        string KeywordKey { get; set; }

        /// <summary>
        /// Gets the left position of this keyword in the taxonomy tree 
        /// in relation to other keywords for a sequential traversal of the tree.
        /// </summary>
        int KeywordLeft { get; }

        /// <summary>
        /// Gets bag of metadata object attached to this keyword.
        /// </summary>
        ICustomMeta KeywordMeta { get; }

        /// <summary>
        /// Gets the name of the keyword. 
        /// </summary>
        string KeywordName { get; }

        /// <summary>
        /// Gets the right position of this keyword in the taxonomy tree 
        /// for a sequential traversal of the tree.
        /// </summary>
        int KeywordRight { get; }

        /// <summary>
        /// Gets unique URI for this keyword.
        /// </summary>
        string KeywordURI { get; }

        /// <summary>
        /// Gets or sets the parent keyword of this keyword.
        /// Returns null if this is a root keyword.
        /// <br/>Note: Causes a lazy load of the parent keyword.
        /// </summary>
        IKeyword ParentKeyword { get; set; }

        /// <summary>
        /// Gets the list of keywords of this taxonomy that form path from the root of the taxonomy
        /// to this keyword. For root taxonomy keyword, it returns null.
        /// </summary>
        List<IKeyword> ParentKeywords { get; }

        /// <summary>
        /// Gets the number of items which are tagged with this keyword.
        /// This object must be loaded before calling this method.
        /// </summary>
        int ReferencedContentCount { get; }

        /// <summary>
        /// Gets related keywords URI's. Always returns an array.
        /// Returns null if no related keywords are available.
        /// </summary>
        string[] RelatedKeywordURIS { get; }

        /// <summary>
        /// Sets the parent keyword of this keyword.
        /// </summary>
        /// <param name="parentKeyword">Keyword to set as parent</param>
        /// <param name="primaryParentKeyword">Indicates if the new parent keyword is promary parent 
        /// or not. For e.g. in XTM there are two links for keyword hierarchy: One is primary parent 
        /// keyword and second is hieararchical super topic. Currently keyword returned by  
        /// getParentKeyword() is primary parent of this keyword.</param>
        void SetParentKeyword(IKeyword parentKeyword, Boolean primaryParentKeyword);


        /// <summary>
        /// Replaces the current parent with the new keyword.
        /// Note: only primary parents can be set his way. 
        /// </summary>
        /// <param name="parentKeyword">Keyword to set as parent</param>        
        void SetParentKeyword(IKeyword parentKeyword);

        /// <summary>
        /// Gets the taxonomy URI for this keyword.
        /// </summary>
        string TaxonomyURI { get; }
    }
}
