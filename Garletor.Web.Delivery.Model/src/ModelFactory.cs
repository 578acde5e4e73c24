/*
 * Converts content delivery records from two sources, Tridion.ContentDelivery types and
 * ContentService types, into the program's model interfaces: binary, page, custom, component
 * presentation and keyword metadata, plus data objects and publication mappings. The static
 * constructor hooks ReflectionCache so that six Impl types are created directly by name. Keyword
 * mapping builds TcmUris for the keyword, its taxonomy, its parent and its related keywords, and
 * runs the keyword's custom metadata through CustomMeta, which folds repeated key names into
 * multi-valued pairs. The JSON helpers share a Settings object that is rebuilt on every access,
 * and they log failures at debug level and return null or default instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tridion.ContentDelivery;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Data;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model.Impl;
using Garletor.Web.Delivery.Model.Mapping;
using Garletor.Web.Delivery.Model.Extensions;

namespace Garletor.Web.Delivery.Model
{
    /// <summary>
    /// Utility Factory Methods to create conten/meta-data model objects.
    /// </summary>
    public sealed class ModelFactory
    {
        /// <summary>
        /// Item type given to the TcmUri of every related keyword in both Keyword overloads.
        /// </summary>
        private static readonly int KEYWORD_TYPE = 1024;

        /// <summary>
        /// A static constructor runs once, before the first use of any ModelFactory member, so the
        /// handler is registered only once.
        /// </summary>
        static ModelFactory()
        {
            ReflectionCache.Instance.OnCreateObject += (s, a) =>
            {
                // Matching uses the simple type Name, so the namespace is ignored. Names not
                // listed here leave CreatedObject untouched.
                switch (a.ObjectType.Name)
                {
                    case "ComponentMetaImpl":
                        a.CreatedObject = new ComponentMetaImpl();
                        break;
                    case "PageMetaImpl":
                        a.CreatedObject = new PageMetaImpl();
                        break;
                    case "BinaryMetaImpl":
                        a.CreatedObject = new BinaryMetaImpl();
                        break;
                    case "CategoryImpl":
                        a.CreatedObject = new CategoryImpl();
                        break;
                    case "CustomMetaImpl":
                        a.CreatedObject = new CustomMetaImpl();
                        break;
                    case "KeywordImpl":
                        a.CreatedObject = new KeywordImpl();
                        break;
                }
            };
        }
        #region Factory Methods
        /// <summary>
        /// Returns null, with a debug log, when the variant or its Binary is missing. Otherwise it
        /// builds a BINARY_META TcdUri holding one item id and passes null for the second and last
        /// constructor arguments.
        /// </summary>
        public static IBinaryMeta BinaryMeta(Tridion.ContentDelivery.BinaryVariant binaryVariant)
        {
            if (binaryVariant != null && binaryVariant.Binary != null)
            {
                var binaryMeta = binaryVariant.Binary;
                // The variant id is decoded and normalized here, the same way as in BinaryData, so
                // that URIs built from metadata and from content carry the same variant form.
                string variantId = ContentServiceClientUtils.DecodeAndNormalizeWebServiceVariantId(binaryVariant.VariantId);
                var uri = new TcdUri(binaryMeta.PublicationId, ItemTypes.BINARY_META, binaryMeta.BinaryId, variantId);
                return new BinaryMetaImpl(uri, null, binaryVariant.Binary.Type, binaryVariant.Path, binaryVariant.Description, binaryVariant.IsComponent, binaryVariant.URLPath, null);
            }
            Logger.Debug("Could not map binary metadata and binary variant metadata, instances where null");
            return null;
        }

        /// <summary>
        /// Copies page fields one by one into a PageItemMetaImpl, then wraps it with the structure
        /// group value.
        /// </summary>
        public static IPageMeta PageMeta(Tridion.ContentDelivery.Page page)
        {
            IPageItemMeta pageItem = new PageItemMetaImpl()
            {
                TemplateId = (int)page.TemplateId,
                FileName = page.PagePath,
                Url = page.Url,
                ItemId = page.ItemId,
                PublicationId = page.PublicationId,
                Title = page.Title,
                Trustee = page.Author,
                CreationDate = (DateTime)page.CreationDate,
                ModificationDate = (DateTime)page.ModificationDate,
                InitialPublishDate = (DateTime)page.InitialPublishDate,
                LastPublishDate = (DateTime)page.LastPublishDate,
            };

            string structureGroupId = null;
            if (page.StructureGroup != null)
            {
                // The structure group's Title, not an id field, is what gets passed on. It stays
                // null when the page has no structure group.
                structureGroupId = page.StructureGroup.Title;
            }
            return new PageMetaImpl(pageItem, structureGroupId, null);
        }

        /// <summary>
        /// Groups entries by KeyName. The first entry for a key creates the NameValuePair with that
        /// entry's type id, and later entries only append their values, so the first type id wins.
        /// Example: (color,red), (color,blue), (size,10) gives two pairs, with color holding [red,
        /// blue]. A null or empty list still yields an empty CustomMetaImpl named "custom-meta",
        /// never null.
        /// </summary>
        public static ICustomMeta CustomMeta(List<ContentService.CustomMeta> customMetas, IContentServiceClientDataLoader loader = null)
        {
            var name = "custom-meta";
            if (customMetas != null)
            {
                var dict = new Dictionary<string, NameValuePair>();
                foreach (var customMeta in customMetas)
                {
                    // The dictionary uses the default case-sensitive string comparer, so "Color"
                    // and "color" become separate pairs. A null KeyName makes ContainsKey throw
                    // ArgumentNullException.
                    if (dict.ContainsKey(customMeta.KeyName))
                    {
                        dict[customMeta.KeyName].AddValue(customMeta.GetValue());
                    }
                    else
                    {
                        dict.Add(customMeta.KeyName, new NameValuePair(customMeta.KeyName, customMeta.GetTypeId(), customMeta.GetValue()));
                    }
                }
                if (dict.Count > 0)
                {
                    return new CustomMetaImpl(name, dict, null);
                }
                else
                {
                    return new CustomMetaImpl(name, new Dictionary<string, NameValuePair>(), null);
                }
            }
            return new CustomMetaImpl(name, new Dictionary<string, NameValuePair>(), null);
        }

        /// <summary>
        /// Applies the same grouping and empty-result rules as the ContentService overload, to
        /// Tridion.ContentDelivery.CustomMeta entries.
        /// </summary>
        public static ICustomMeta CustomMeta(List<Tridion.ContentDelivery.CustomMeta> customMetas, IContentServiceClientDataLoader loader = null)
        {
            var name = "custom-meta";
            if (customMetas != null)
            {
                var dict = new Dictionary<string, NameValuePair>();
                foreach (var customMeta in customMetas)
                {
                    if (dict.ContainsKey(customMeta.KeyName))
                    {
                        dict[customMeta.KeyName].AddValue(customMeta.GetValue());
                    }
                    else
                    {
                        dict.Add(customMeta.KeyName, new NameValuePair(customMeta.KeyName, customMeta.GetTypeId(), customMeta.GetValue()));
                    }
                }
                if (dict.Count > 0)
                {
                    return new CustomMetaImpl(name, dict, null);
                }
                else
                {
                    return new CustomMetaImpl(name, new Dictionary<string, NameValuePair>(), null);
                }
            }
            return new CustomMetaImpl(name, new Dictionary<string, NameValuePair>(), null);
        }

        /// <summary>
        /// Produces one meta per presentation, in input order. The priority is read through
        /// cp.Template, so a presentation without a Template, or a null list, throws
        /// NullReferenceException.
        /// </summary>
        public static List<IComponentPresentationMeta> ComponentPresentationMeta(List<Tridion.ContentDelivery.ComponentPresentation> componentPresentations)
        {
            List<IComponentPresentationMeta> metas = new List<IComponentPresentationMeta>();
            foreach (var cp in componentPresentations)
            {
                metas.Add(new ComponentPresentationMetaImpl(cp.PublicationId, cp.ComponentId, cp.TemplateId, cp.Template.TemplatePriority, cp.OutputFormat, cp.Encoding));
            }
            return metas;
        }

        public static IComponentPresentationMeta ComponentPresentationMeta(int publicationId, int componentId, int templateId, int templatePriority, string contentType, string encoding)
        {
            return new ComponentPresentationMetaImpl(publicationId, componentId, templateId, templatePriority, contentType, encoding);
        }

        public static IComponentPresentationMeta ComponentPresentationMeta(ContentService.ComponentPresentationMeta meta)
        {
            // TemplatePriority is cast to int because the constructor takes an int priority.
            return new ComponentPresentationMetaImpl(
                meta.PublicationId,
                meta.ComponentId,
                meta.ComponentTemplateId,
                (int)meta.TemplatePriority,
                meta.ContentType,
                meta.Encoding);
        }

        /// <summary>
        /// Passes the service's content, file location and Meta through as they are, with a fixed
        /// false flag.
        /// </summary>
        public static IComponentPresentation ComponentPresentation(ContentService.ComponentPresentation cp)
        {
            return new ComponentPresentationImpl(
                cp.PublicationId,
                cp.ComponentId,
                cp.ComponentTemplateId,
                cp.Content,
                cp.FileLocation,
                false,
                cp.Meta);
        }

        /// <summary>
        /// Copies the six mapping fields into a new PublicationMappingImpl by object initializer.
        /// </summary>
        public static IPublicationMapping PublicationMapping(ContentService.PublicationMapping publicationMapping)
        {
            return new PublicationMappingImpl()
            {
                PublicationId = publicationMapping.PublicationId,
                Protocol = publicationMapping.Protocol,
                Port = publicationMapping.Port,
                PathScanDepth = publicationMapping.PathScanDepth,
                Path = publicationMapping.Path,
                Domain = publicationMapping.Domain
            };
        }

        public static Meta.IItem Item(IItemMeta itemMeta)
        {
            return new ItemImpl(itemMeta);
        }

        public static ICharacterData CharacterData(int publicationId, int pageId, string characterContent)
        {
            return new CharacterDataStringImpl(publicationId, pageId, characterContent);
        }

        public static ICharacterData CharacterData(int publicationId, int pageId, string characterContent, string charsetName)
        {
            return new CharacterDataStringImpl(publicationId, pageId, characterContent, charsetName);
        }

        /// <summary>
        /// Normalizes the variant id as BinaryMeta does, then builds the data object from the
        /// binary's content path.
        /// </summary>
        public static IBinaryData BinaryData(Tridion.ContentDelivery.BinaryContent binaryContent)
        {
            string variantId = ContentServiceClientUtils.DecodeAndNormalizeWebServiceVariantId(binaryContent.VariantId);
            return new BinaryDataLinkImpl(binaryContent.PublicationId, binaryContent.BinaryId, variantId, binaryContent.BinaryContentPath);
        }

        /// <summary>
        /// Returns null when the keyword has no parent. Otherwise it returns a stub KeywordImpl
        /// holding only the taxonomy URI and a parent URI built from the parent's publication, id
        /// and item type, with 0 as the last part.
        /// </summary>
        private static KeywordImpl MapParentKeyword(Tridion.ContentDelivery.Keyword keyword, TcmUri taxonomyURI)
        {
            KeywordImpl mappedKeyword = null;
            if (keyword.Parent != null)
            {
                var parentKeywordURI = new TcmUri(keyword.Parent.PublicationId, keyword.Parent.Id, keyword.Parent.ItemType, 0);
                mappedKeyword = new KeywordImpl(taxonomyURI, parentKeywordURI);
            }
            return mappedKeyword;
        }

        /// <summary>
        /// Uses ParentURI exactly as the service sends it. A null or empty string means no parent,
        /// and the method returns null.
        /// </summary>
        private static KeywordImpl MapParentKeyword(ContentService.Keyword keyword, TcmUri taxonomyURI)
        {
            KeywordImpl mappedKeyword = null;
            if (!string.IsNullOrEmpty(keyword.ParentURI))
            {
                mappedKeyword = new KeywordImpl(taxonomyURI, keyword.ParentURI);
            }
            return mappedKeyword;
        }

        /// <summary>
        /// Maps each keyword in order through Keyword. A null list throws when the loop starts.
        /// </summary>
        public static List<IKeyword> Keywords(List<ContentService.Keyword> keywords)
        {
            var mappedKeywords = new List<IKeyword>();
            foreach (var keyword in keywords)
            {
                mappedKeywords.Add(Keyword(keyword));
            }
            return mappedKeywords;
        }

        /// <summary>
        /// Does the same as the ContentService overload for Tridion.ContentDelivery keywords.
        /// </summary>
        public static List<IKeyword> Keywords(List<Tridion.ContentDelivery.Keyword> keywords)
        {
            var mappedKeywords = new List<IKeyword>();
            foreach (var keyword in keywords)
            {
                mappedKeywords.Add(Keyword(keyword));
            }
            return mappedKeywords;
        }

        public static IKeyword Keyword(ContentService.Keyword keyword)
        {
            var keywordURI = new TcmUri(keyword.PublicationId, keyword.Id, keyword.ItemType, 0);
            // The taxonomy URI reuses the keyword's publication id, with TaxonomyId as the item id
            // and 512 as the item type.
            var taxonomyURI = new TcmUri(keyword.PublicationId, keyword.TaxonomyId, 512, 0);
            var parentKeyword = MapParentKeyword(keyword, taxonomyURI);

            var mappedKeyword = new KeywordImpl(taxonomyURI, keywordURI, keyword.Name, parentKeyword);
            // Key is assigned only when it is non-empty, so KeywordImpl keeps its own default
            // otherwise.
            if (!string.IsNullOrEmpty(keyword.Key))
            {
                mappedKeyword.KeywordKey = keyword.Key;
            }
            mappedKeyword.KeywordDescription = keyword.Description;
            mappedKeyword.IsKeywordAbstract = keyword.Abstract;
            mappedKeyword.IsKeywordNavigable = keyword.Navigable;
            mappedKeyword.IsUsedForIdentification = keyword.UsedForIdentification;
            mappedKeyword.HasKeywordChildren = keyword.HasChildren;
            mappedKeyword.KeywordLeft = keyword.Left;
            mappedKeyword.KeywordRight = keyword.Right;
            mappedKeyword.KeywordDepth = keyword.Depth;
            mappedKeyword.ReferencedContentCount = (int)keyword.TotalRelatedItems;
            // Custom metadata goes through CustomMeta, so repeated key names become multi-valued
            // pairs. ToList throws ArgumentNullException if CustomMetas is null.
            mappedKeyword.KeywordMeta = CustomMeta(keyword.CustomMetas.ToList());

            if (keyword.KeywordRelations != null)
            {
                // Each relation becomes a KEYWORD_TYPE URI in the source keyword's own
                // publication, built from KeywordToId. Example: a keyword in publication 5 with a
                // relation to 42 adds TcmUri(5, 42, KEYWORD_TYPE, 0).
                keyword.KeywordRelations.ToList().ForEach(x => mappedKeyword.AddRelatedKeywordURI(new TcmUri(keyword.PublicationId, x.KeywordToId, KEYWORD_TYPE, 0)));
            }
            return mappedKeyword;
        }

        /// <summary>
        /// Mirrors the ContentService overload, but the name comes from Title and
        /// IsUsedForIdentification is cast to bool.
        /// </summary>
        public static IKeyword Keyword(Tridion.ContentDelivery.Keyword keyword)
        {
            var keywordURI = new TcmUri(keyword.PublicationId, keyword.Id, keyword.ItemType, 0);
            var taxonomyURI = new TcmUri(keyword.PublicationId, keyword.TaxonomyId, 512, 0);
            var parentKeyword = MapParentKeyword(keyword, taxonomyURI);

            var mappedKeyword = new KeywordImpl(taxonomyURI, keywordURI, keyword.Title, parentKeyword);
            if (!string.IsNullOrEmpty(keyword.Key))
            {
                mappedKeyword.KeywordKey = keyword.Key;
            }
            mappedKeyword.KeywordDescription = keyword.Description;
            mappedKeyword.IsKeywordAbstract = keyword.Abstract;
            mappedKeyword.IsKeywordNavigable = keyword.Navigable;
            mappedKeyword.IsUsedForIdentification = (bool)keyword.IsUsedForIdentification;
            mappedKeyword.HasKeywordChildren = keyword.HasChildren;
            mappedKeyword.KeywordLeft = keyword.Left;
            mappedKeyword.KeywordRight = keyword.Right;
            mappedKeyword.KeywordDepth = keyword.Depth;
            mappedKeyword.ReferencedContentCount = (int)keyword.TotalRelatedItems;
            mappedKeyword.KeywordMeta = CustomMeta(keyword.CustomMetas.ToList());

            if (keyword.KeywordRelations != null)
            {
                keyword.KeywordRelations.ToList().ForEach(x => mappedKeyword.AddRelatedKeywordURI(new TcmUri(keyword.PublicationId, x.KeywordToId, KEYWORD_TYPE, 0)));
            }
            return mappedKeyword;
        }

        /// <summary>
        /// Builds a minimal keyword from the two URI strings, with no name, parent or metadata.
        /// </summary>
        public static IKeyword Keyword(string taxonomyUri, string keywordUri)
        {
            return new KeywordImpl(taxonomyUri, keywordUri);
        }
        #endregion

        #region JSON - serialization deserialization utility methods
        /// <summary>
        /// Custom deserializer for NameValuePair JSON objects. It reads name, values and type. Only
        /// the exact strings "FLOAT" and "DATE" change the type, and any other or missing value
        /// gives TYPE_STRING. Values are appended raw to MultipleValues without conversion.
        /// Example: {"name":"size","type":"FLOAT","values":[1.5]} gives a TYPE_FLOAT pair with one
        /// value.
        /// </summary>
        private static object NameValuePairDeserializer(object obj)
        {
            var jsonObj = obj as JsonObject;
            string name = jsonObj.Get<string>("name");
            JsonArray values = jsonObj.Get<JsonArray>("values");
            int type = NameValuePair.TYPE_STRING;
            switch (jsonObj.Get<string>("type"))
            {
                case "FLOAT":
                    type = NameValuePair.TYPE_FLOAT;
                    break;
                case "DATE":
                    type = NameValuePair.TYPE_DATE;
                    break;
                default:
                    type = NameValuePair.TYPE_STRING;
                    break;
            }

            var nvp = new NameValuePair(name, type);
            nvp.MultipleValues.AddRange(values);
            return nvp;
        }

        /// <summary>
        /// A new JsonSettings is built on every access, so the three helpers never share mutable
        /// settings state. It uses lower camel case, remaps binaryType to type, and routes
        /// NameValuePair through the deserializer above.
        /// </summary>
        private static JsonSettings Settings
        {
            get
            {
                JsonSettings jsonSettings = new JsonSettings {CamelCase = StringUtils.CamelCase.Lower };
                jsonSettings.RemapPropertyName("binaryType", "type");
                jsonSettings.AddTypeSpecificDeserialization(typeof(NameValuePair), NameValuePairDeserializer);
                return jsonSettings;
            }
        }

        /// <summary>
        /// Null input returns null. A serialization exception is logged at debug level with
        /// obj.ToString() and also ends in null, so callers see the same result for both cases.
        /// </summary>
        public static string SerializeObject(object obj)
        {
            if(obj == null)
            {
                return null;
            }
            string json = null;
            try
            {
                return Json.Serialize(obj, Settings);
            }
            catch (Exception e)
            {
                Logger.Debug("Failed serializing object: " + obj.ToString(), e);
            }
            return json;
        }

        /// <summary>
        /// Failures are logged with the full JSON text and return default(T). That is null for
        /// reference types and zero or false for value types, so a real zero cannot be told apart
        /// from a failure.
        /// </summary>
        public static T DeserializeJsonObject<T>(string json)
        {
            try
            {
                return Json.Deserialize<T>(json, Settings);
            }
            catch (Exception e)
            {
                Logger.Debug(string.Format("Failed deserializing json {0} into type {1}", json, typeof(T).Name), e);
            }
            return default(T);
        }

        public static object DeserializeJsonObject(string json, Type targetType)
        {

            try
            {
                // A null target type is logged and answered with null before Json is called.
                if (targetType == null)
                {
                    Logger.Debug(string.Format("Failed to deserialize json to null type: {0}", json));
                    return null;
                }
                return Json.Deserialize(json, targetType, Settings);
            }
            catch (Exception e)
            {
                Logger.Debug(string.Format("Failed deserializing json {0} into type {1}", json, targetType.Name), e);
            }
            return null;
        }

        /// <summary>
        /// On failure returns default(T[]), which is null, not an empty array.
        /// </summary>
        public static T[] DeserializeJsonObjects<T>(string json)
        {
            try
            {
                return Json.Deserialize<T[]>(json, Settings);
            }
            catch (Exception e)
            {
                Logger.Debug(string.Format("Failed deserializing json {0} into array of type {1}", json, typeof(T).Name), e);
            }
            return default(T[]);
        }
        #endregion
    }
}
