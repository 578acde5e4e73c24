/*
 * Base item that copies its common fields once from an IItemMeta and fetches custom metadata
 * through a data loader. Subclasses override EntityName so that the custom-meta query names their
 * entity type. The base query uses null. Subclasses reach the loader through DataLoader.
 */
using System;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class ItemImpl : IItem
    {
        private readonly IContentServiceClientDataLoader _loader;

        protected ItemImpl() { _loader = new DynamicDataLoader(); }

        public ItemImpl(IItemMeta itemMeta) : this(itemMeta, new DynamicDataLoader()) { }

        /// <summary>
        /// itemMeta must be non-null because its members are read directly. The values are copied,
        /// so later changes to itemMeta do not reach this item.
        /// </summary>
        protected ItemImpl(IItemMeta itemMeta, IContentServiceClientDataLoader loader)
        {
            Id = itemMeta.ItemId;
            ItemType = itemMeta.ItemType;
            PublicationId = itemMeta.PublicationId;
            Title = itemMeta.Title;
            // Author is taken from the meta's Trustee value.
            Author = itemMeta.Trustee;
            OwningPublicationId = itemMeta.OwningPublication;
            MajorVersion = itemMeta.MajorVersion;
            MinorVersion = itemMeta.MinorVersion;
            ModificationDate = itemMeta.ModificationDate;
            InitialPublicationDate = itemMeta.InitialPublishDate;
            LastPublicationDate = itemMeta.LastPublishDate;
            CreationDate = itemMeta.CreationDate;

            // A null loader falls back to a new DynamicDataLoader, so CustomMeta always has a
            // loader.
            _loader = loader ?? new DynamicDataLoader();
        }

        protected IContentServiceClientDataLoader DataLoader { get { return _loader; } }

        public string Author { get; protected set; }

        public int Id { get; protected set; }

        public int ItemType { get; protected set; }

        public string Title { get; protected set; }

        public int MinorVersion { get; protected set; }

        public int MajorVersion { get; protected set; }

        public DateTime ModificationDate { get; protected set; }

        public DateTime InitialPublicationDate { get; protected set; }

        public DateTime LastPublicationDate { get; protected set; }

        public DateTime CreationDate { get; protected set; }

        public int PublicationId { get; protected set; }

        public int OwningPublicationId { get; protected set; }

        public ICategory[] Categories { get; protected set; }
        /// <summary>
        /// The base returns null. Subclasses that override it set the EntityName of the custom-meta
        /// query, as KeywordImpl does with "Keyword".
        /// </summary>
        internal virtual string EntityName { get { return null; } }

        [JsonIgnoreSerialization]
        public ICustomMeta CustomMeta { get
            {
                // Passes the custom-metas key and a query builder to the loader. The lambda runs
                // only if the loader calls it. It then reads the current EntityName, PublicationId
                // and Id.
                return _loader.LoadField(ContentServiceClientConstants.EXPAND_PROPERTY_CUSTOM_METAS, () =>
                {
                    var query = new Service.ODataClientQuery() {EntityName = EntityName};
                    query.WithKey(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId).WithKey(ContentServiceClientConstants.QUERY_PARAM_ITEM_ID, Id);
                    return query;
                }) as ICustomMeta;
            } private set
            {
                // Stores the value under the same key the getter uses.
                _loader.SetLoadedField(ContentServiceClientConstants.EXPAND_PROPERTY_CUSTOM_METAS, value);
            }
        }
    }
}
