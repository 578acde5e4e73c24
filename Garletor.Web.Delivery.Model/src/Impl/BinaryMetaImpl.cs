/*
 * Binary metadata built from a TcdUri and descriptive fields. Id, PublicationId and VariantId are
 * read through the URI rather than stored separately. CustomMeta is not held in a field. It goes
 * through the injected data loader under the custom-metas key, and the loader receives a query
 * keyed by publication id and item id.
 */
using System;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class BinaryMetaImpl : IBinaryMeta
    {
        private readonly IContentServiceClientDataLoader _loader;

        internal BinaryMetaImpl() { _loader = new DynamicDataLoader(); }

        public BinaryMetaImpl(TcdUri uri, string structureGroupId, string type, string path, string description,
            bool isComponent, string urlPath, IContentServiceClientDataLoader loader)
        {
            URI = uri;
            // uri must be non-null because it is dereferenced here. A variant id that is present
            // is replaced in place on the URI object by its decoded, normalized form, so VariantId
            // returns the normalized value.
            if (URI.HasVariantId) URI.VariantId = BinaryVariantUtils.DecodeAndNormalizeWebServiceVariantId(URI.VariantId);
            
            BinaryType = type;

            Path = path;
            Description = description;

            IsComponent = isComponent;

            URLPath = urlPath;
            // Null or empty becomes an empty string and other values are trimmed, so
            // StructureGroupId is never null after this constructor.
            StructureGroupId = string.IsNullOrEmpty(structureGroupId) ? "" : structureGroupId.Trim();

            // A null loader is replaced by a new DynamicDataLoader, so CustomMeta always has a
            // loader to call.
            _loader = loader ?? new DynamicDataLoader();
        }
        public string BinaryType { get; private set; }
        public string StructureGroupId { get; private set; }

        public long Id { get { return URI.ItemId; } }

        public int PublicationId { get { return URI.PublicationId; } }

        public string VariantId { get { return URI.VariantId; } }

        public string Path { get; private set; }

        public string URLPath { get; private set; }

        public string Description { get; private set; }

        public bool IsComponent { get; private set; }

        [JsonIgnoreSerialization]
        public ICustomMeta CustomMeta 
        {
            get
            {
                // The query is built inside a lambda, so it is only created if the loader invokes
                // it. It reads PublicationId and Id from URI at that moment. The result is cast
                // with as, so anything that is not an ICustomMeta yields null.
                return _loader.LoadField(ContentServiceClientConstants.EXPAND_PROPERTY_CUSTOM_METAS, () =>
                {
                    var query = new Service.ODataClientQuery();
                    query.WithKey(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId).WithKey(ContentServiceClientConstants.QUERY_PARAM_ITEM_ID, Id);
                    return query;
                }) as ICustomMeta;
            }
            private set
            {
                // Stores the value under the same key that the getter loads from, so a later get
                // can find it there.
                _loader.SetLoadedField(ContentServiceClientConstants.EXPAND_PROPERTY_CUSTOM_METAS, value);
            }
        }
        public TcdUri URI { get; private set; }
    }
}
