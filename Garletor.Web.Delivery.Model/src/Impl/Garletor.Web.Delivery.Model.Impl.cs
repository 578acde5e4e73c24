using System;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Model.Impl;
using System.Collections.Generic;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model.Mapping;

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of  ICategory interface.
    /// </summary>
    [Serializable]
    class CategoryImpl : ICategory {
        /// <summary>
        /// Holds the keywords behind both Keywords and KeywordList. It stays null until one of the
        /// setters or AddKeyword runs; KeywordList then returns an empty array, while reading
        /// Keywords on a new instance throws.
        /// </summary>
        List<IKeyword> _keywords;

        /// <summary>
        /// Constructor
        /// </summary>
        internal CategoryImpl() {
        }

        public string Name { get; set; }

        /// <summary>
        /// Keywords is a name-only view of the same list that KeywordList exposes. Setting it
        /// replaces any keywords added before.
        /// </summary>
        public string[] Keywords {
            get {
                // The array is rebuilt on every read, so changing it does not change the category.
                string[] keywords = new string[_keywords.Count];
                for (int i = 0; i < _keywords.Count; i++) {
                    keywords[i] = _keywords[i].KeywordName;
                }
                return keywords;
            }
            set {
                _keywords = new List<IKeyword>();
                foreach (string str in value) {
                    // Keywords built from plain names get empty URI strings. In
                    // ItemMetaImpl.SetRelatedKeywords those URIs fail to parse, and the keyword is
                    // stored with ids of -1.
                    _keywords.Add(new KeywordImpl("", "", str));
                }
            }
        }

        public IKeyword[] KeywordList {
            get {
                // Returns a copy, so callers cannot add to or remove from the internal list
                // through the array.
                return _keywords == null ? new IKeyword[0] : _keywords.ToArray();
            }
            set {
                // Copies the given array into a new list, so later changes to the caller's array
                // do not reach the category. A null value throws here.
                _keywords = new List<IKeyword>(value);
            }
        }

        /// <summary>
        /// This is the only member that creates the list when it is missing, so it is the one way
        /// to fill a freshly constructed category one keyword at a time.
        /// </summary>
        public void AddKeyword(IKeyword keyword) {
            if (_keywords == null) {
                _keywords = new List<IKeyword>();
            }
            // Duplicates are not checked; adding the same keyword twice yields two related-keyword
            // records later.
            _keywords.Add(keyword);
        }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of IComponentMeta interface.
    /// </summary>
    [Serializable]
    class ComponentMetaImpl : ItemImpl, IComponentMeta {
        /// <summary>
        /// Constructor
        /// </summary>
        internal ComponentMetaImpl() {
        }

        public int SchemaId { get; set; }

        public bool IsMultimedia { get; set; }

        /// <summary>
        /// Entity name used by the base item type to tell components apart from pages.
        /// </summary>
        internal override string EntityName {
            get {
                return "Component";
            }
        }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of ICustomMeta interface.
    /// </summary>
    [Serializable]
    class CustomMetaImpl : ICustomMeta {
        /// <summary>
        /// Constructor
        /// </summary>
        internal CustomMetaImpl() { }

        /// <summary>
        /// Create a custom metadata object
        /// </summary>
        /// <param name="name">Name of ths metadata object</param>
        /// <param name="nameValues">Name-value pairs for ths metadata</param>
        /// <param name="children">Children or hashmap of CustomMeta children</param>
        public CustomMetaImpl(String name, Dictionary<String, NameValuePair> nameValues, Dictionary<String, ICustomMeta> children) {
            // Null dictionaries are swapped for empty ones, so IsEmpty, GetValue and GetChild work
            // without null checks on instances built through this constructor.
            this.Name = name;
            if (nameValues == null) {
                this.NameValues = new Dictionary<String, NameValuePair>();
            } else {
                this.NameValues = nameValues;
            }
            if (children == null) {
                this.Children = new Dictionary<String, ICustomMeta>();
            } else {
                this.Children = children;
            }
        }

        /// <summary>
        /// Returns boolean true if this metadata object has no data
        /// </summary>
        public bool IsEmpty {
            get {
                // Only name-value pairs count. A node that has children but no values of its own
                // still reports empty.
                return (NameValues.Count == 0);
            }
        }

        /// <summary>
        /// Name of this metadata object
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Dictionary of child metadata objects, indexed by name
        /// </summary>
        public Dictionary<string, ICustomMeta> Children { get; protected set; }

        /// <summary>
        /// Dictionary of key-value pairs in this metadata object
        /// </summary>
        public Dictionary<string, NameValuePair> NameValues { get; protected set; }

        /// <summary>
        /// Get the value for the key name
        /// </summary>
        /// <param name="name">Name of key</param>
        /// <returns>Value of the key</returns>
        public object GetValue(string name) {
            // A missing key gives null, the same result as a key whose stored value is null, so
            // callers cannot tell the two apart.
            if (NameValues.ContainsKey(name)) {
                NameValuePair nameValue = NameValues[name];
                return nameValue.Value;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Get the first value of the array of values for the key name
        /// </summary>
        /// <param name="name">Name of key</param>
        /// <returns>First value of the array of values for this key name</returns>
        public object GetFirstValue(string name) {
            if (NameValues.ContainsKey(name)) {
                NameValuePair nameValue = NameValues[name];
                return nameValue.FirstValue;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Get a child custom metadata object by name
        /// </summary>
        /// <param name="name">Name of child to fetch</param>
        /// <returns>Retrieved child</returns>
        public ICustomMeta GetChild(string name) {
            // Lookups are exact and one level deep; nested children must be reached by chaining
            // GetChild calls.
            if (Children.ContainsKey(name)) {
                return Children[name];
            } else return null;
        }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of IPageMeta interface.
    /// </summary>
    [Serializable]
    class PageMetaImpl : ItemImpl, IPageMeta {
        /// <summary>
        /// Constructor
        /// </summary>
        internal PageMetaImpl() {
        }

        /// <summary>
        /// Copies the page fields from the stored page record. The base class receives the loader
        /// that later serves ComponentPresentationMetas on demand.
        /// </summary>
        public PageMetaImpl(IPageItemMeta pageMeta,string structureGroup, IContentServiceClientDataLoader loader) : base(pageMeta, loader) {
            this.TemplateId = pageMeta.TemplateId;
            // The record's FileName becomes Path here; PageItemMetaImpl maps Path back to
            // FileName, so the two conversions must stay in step.
            this.Path = pageMeta.FileName;
            this.URLPath = pageMeta.Url;
            this.StructureGroup = structureGroup;
        }

        /// <summary>
        ///  Server side path for this page. Contains the filename with extension.
        /// </summary>
        public String Path { get; protected set; }

        /// <summary>
        /// Template id for this page's template
        /// </summary>
        public int TemplateId { get; protected set; }

        /// <summary>
        /// Client addressable URL for this page (does not include filename)
        /// </summary>
        public String URLPath { get; protected set; }

        /// <summary>
        /// List of Meta information for component presentations referenced by this page.
        /// </summary>
        [JsonIgnoreSerialization]
        public List<IComponentPresentationMeta> ComponentPresentationMetas {
            get {
                // Lazy field: the query builder runs only when the loader has no value cached
                // under this key. The query selects presentations by this page's publication id
                // and item id.
                return DataLoader.LoadField(ContentServiceClientConstants.EXPAND_PROPERTY_COMPONENT_PRESENTATIONS, () => {
                    ODataClientQuery query = new ODataClientQuery();
                    query.WithKey(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId)
                        .WithKey(ContentServiceClientConstants.QUERY_PARAM_ITEM_ID, Id);
                    return query;
                }) as List<IComponentPresentationMeta>;
            }
            protected set {
                // Stores the list in the loader's cache under the same key the getter uses, so a
                // later read returns this value without running a query.
                DataLoader.SetLoadedField(ContentServiceClientConstants.EXPAND_PROPERTY_COMPONENT_PRESENTATIONS, value);
            }
        }

        internal override string EntityName {
            get {
                // Entity name used by the base item type to tell pages apart from components.
                return "Page";
            }
        }

        /// <summary>
        /// Holds the raw structure group string. PageItemMetaImpl tries to parse it as a URI to get
        /// a keyword id.
        /// </summary>
        public string StructureGroup { get; protected set; }

    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of IPublicationMapping interface.
    /// </summary>
    [Serializable]
    class PublicationMappingImpl : IPublicationMapping {
        /// <summary>
        /// Constructor
        /// </summary>
        internal PublicationMappingImpl() {
        }

        /// <summary>
        /// Plain settable fields behind a read-only interface; values are filled in by the code
        /// that creates the mapping.
        /// </summary>
        public int PublicationId { get; set; }

        public string Protocol { get; set; }

        public string Domain { get; set; }

        public string Port { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// Kept as an int, while Port above is kept as a string.
        /// </summary>
        public int PathScanDepth { get; set; }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// Base class for entity implementations.
    /// </summary>
    [Serializable]
    abstract class BaseEntity {
        /// <summary>
        /// Constructor
        /// </summary>
        protected BaseEntity() {
        }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of ICustomMetaValue interface.
    /// </summary>
    [Serializable]
    class CustomMetaValueImpl : BaseEntity, ICustomMetaValue {
        /// <summary>
        /// Constructor
        /// </summary>
        internal CustomMetaValueImpl() { }

        /// <summary>
        /// Creates a CustomMetaValueImpl for a string value
        /// </summary>
        /// <param name="value">string value for this meta</param>
        public CustomMetaValueImpl(string value) {
            // KeyType records which value field is in use: 1 for string, 2 for date, 3 for float.
            // The other value fields keep their defaults.
            StringValue = value;
            KeyType = 1;
        }

        /// <summary>
        ///  Creates a CustomMetaValueImpl for a float value
        /// </summary>
        /// <param name="value">float value for this meta</param>
        public CustomMetaValueImpl(float value) {
            FloatValue = value;
            KeyType = 3;
        }

        /// <summary>
        /// Creates a CustomMetaValueImpl for a date value
        /// </summary>
        /// <param name="value">DateTime value for this meta</param>
        public CustomMetaValueImpl(DateTime value) {
            DateValue = value;
            KeyType = 2;
        }

        /// <summary>
        /// Read-only to callers outside the class hierarchy; none of the constructors shown here
        /// set it.
        /// </summary>
        public int CustomMetaValueId { get; protected set; }

        public int PublicationId { get; set; }

        public int ItemId { get; set; }

        public string KeyName { get; set; }

        public int ItemType { get; set; }

        /// <summary>
        /// Consumers should check KeyType before reading one of the typed value fields.
        /// </summary>
        public int KeyType { get; set; }

        public string StringValue { get; set; }

        public float FloatValue { get; set; }

        public DateTime DateValue { get; set; }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of IItemMeta interface.
    /// </summary>
    [Serializable]
    class ItemMetaImpl : BaseEntity, IItemMeta {
        /// <summary>
        /// Constructor
        /// </summary>
        internal ItemMetaImpl() {
        }

        /// <summary>
        /// Stays null when the source item has no custom meta.
        /// </summary>
        public ICustomMeta CustomMeta { get; set; }

        public int ItemId { get; set; }

        public int PublicationId { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public int OwningPublication { get; set; }

        public int ItemType { get; set; }

        public string Title { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime InitialPublishDate { get; set; }

        public DateTime LastPublishDate { get; set; }

        public string Trustee { get; set; }

        public string ItemSelector { get; set; }

        public DateTime ModificationDate { get; set; }

        /// <summary>
        /// None of the constructors shown fill this list, so it is null unless set from outside.
        /// </summary>
        public List<ICustomMetaValue> CustomMetaValues { get; set; }

        /// <summary>
        /// Null until SetRelatedKeywords runs. The constructor calls it only when the item has
        /// categories, so an item without categories leaves this list null.
        /// </summary>
        public List<IRelatedKeyword> RelatedKeywords { get; set; }

        /// <summary>
        /// Copies the item's identity, version and date fields, then builds one related-keyword
        /// record per keyword across all of the item's categories.
        /// </summary>
        public ItemMetaImpl(IItem item, ICustomMeta customMeta, int itemType) {
            this.ItemId = item.Id;
            this.PublicationId = item.PublicationId;
            this.MajorVersion = item.MajorVersion;
            this.MinorVersion = item.MinorVersion;
            this.OwningPublication = item.OwningPublicationId;
            this.Title = item.Title;
            this.CreationDate = item.CreationDate;
            this.InitialPublishDate = item.InitialPublicationDate;
            this.LastPublishDate = item.LastPublicationDate;
            this.ModificationDate = item.ModificationDate;
            this.ItemType = itemType;
            if (customMeta != null) {
                this.CustomMeta = customMeta;
            }
            // When categories are missing, RelatedKeywords is never created. This matters to
            // subclasses that add to it.
            if (item.Categories != null) {
                this.SetRelatedKeywords(item.Categories);
            }
        }

        /// <summary>
        /// Replaces any existing list, so calling it again drops earlier records, including the
        /// structure group entry added by PageItemMetaImpl.
        /// </summary>
        public void SetRelatedKeywords(ICategory[] categories) {
            RelatedKeywords = new List<IRelatedKeyword>();
            foreach (ICategory cat in categories) {
                // A category built without keywords gives an empty KeywordList and adds no
                // records here.
                foreach (IKeyword keyword in cat.KeywordList) {
                    IRelatedKeyword rs = new RelatedKeywordImpl();
                    // A value of -1 marks a keyword whose URIs could not be parsed. Such records
                    // keep only the category and keyword names.
                    int keywordId = -1;
                    int taxonomyId = -1;
                    // Default URI, so TaxFacetType still has a value when parsing fails.
                    TcmUri keyTcmUri = new TcmUri(-1, -1, -1, -1);
                    try {
                        // Both URIs are parsed before any id is assigned. If the taxonomy URI
                        // fails, keywordId stays -1 even though keyTcmUri already holds the parsed
                        // keyword URI.
                        keyTcmUri = new TcmUri(keyword.KeywordURI);
                        TcmUri taxTcmUri = new TcmUri(keyword.TaxonomyURI);
                        keywordId = keyTcmUri.ItemId;
                        taxonomyId = taxTcmUri.ItemId;
                    } catch {
                        Logger.Info(String.Format("Unable to parse the URI's for related keyword, assuming legacy keyword relations. Keyword uri is  {0}, taxonomy uri is {1}", keyword.KeywordURI, keyword.TaxonomyURI));
                    }
                    rs.KeywordId = keywordId;
                    rs.TaxonomyId = taxonomyId;
                    rs.CategoryName = cat.Name;
                    rs.KeywordName = keyword.KeywordName;
                    rs.PublicationId = PublicationId;
                    rs.ItemId = ItemId;
                    // The facet type is taken from the keyword URI's item type, which is the
                    // fallback value when parsing fails.
                    rs.TaxFacetType = keyTcmUri.ItemType;
                    RelatedKeywords.Add(rs);
                }
            }
        }
    }
}

namespace Garletor.Web.Delivery.Model.Impl {
    /// <summary>
    /// This is an implementation of IPageItemMeta interface.
    /// </summary>
    [Serializable]
    class PageItemMetaImpl : ItemMetaImpl, IPageItemMeta {
        /// <summary>
        /// The parameterless constructor sets only the selector and type; all other fields keep
        /// their defaults.
        /// </summary>
        internal PageItemMetaImpl() : base() {
            this.ItemSelector = "page";
            this.ItemType = ItemTypes.PAGE;
        }

        public PageItemMetaImpl(IPageMeta pageMeta) :
            base(pageMeta, pageMeta.CustomMeta, ItemTypes.PAGE) {
            if (pageMeta.StructureGroup != null) {
                // RelatedKeywords is null here when the page has no categories, so it is created
                // before the structure group is added.
                if (this.RelatedKeywords == null) {
                    this.RelatedKeywords = new List<IRelatedKeyword>();
                }
                this.RelatedKeywords.Add(CreateStructureGroup(pageMeta.StructureGroup));
            }
            this.FileName = pageMeta.Path;
            this.Url = pageMeta.URLPath;
            this.TemplateId = pageMeta.TemplateId;
            // Trustee is set to an empty string instead of being left null.
            this.Trustee = "";
            this.ItemSelector = "page";
        }

        public String FileName { get; set; }

        public String Url { get; set; }

        public int TemplateId { get; set; }


        /// <summary>
        /// Wraps the structure group as a pseudo related keyword. The same string is used as both
        /// the category name and the keyword name.
        /// </summary>
        private IRelatedKeyword CreateStructureGroup(string structureGroup) {
            IRelatedKeyword keyword = new RelatedKeywordImpl();
            TcmUri keyTcmUri = new TcmUri(-1, -1, -1, -1);
            try {
                keyTcmUri = new TcmUri(structureGroup);
            } catch {
                Logger.Info("Unable to parse the URI's for related keyword, assuming legacy keyword relations");
            }
            // The same item id serves as both keyword and taxonomy id, and it is the fallback
            // value when the string is not a valid URI.
            keyword.KeywordId = keyTcmUri.ItemId;
            keyword.TaxonomyId = keyTcmUri.ItemId;
            keyword.CategoryName = structureGroup;
            keyword.KeywordName = structureGroup;
            keyword.PublicationId = PublicationId;
            keyword.ItemId = ItemId;
            keyword.TaxFacetType = keyTcmUri.ItemType;
            return keyword;
        }
    }
}
