/*
 * Keyword wraps one delivery-model keyword and reads every property through to it, so each read
 * reflects the model's current state. The two setters write straight into the model. Parent and
 * child collections are rebuilt on every read through Conversions, as new ArrayLists of new
 * wrappers.
 */
using System;
using Tridion.ContentDelivery.Meta;

namespace Tridion.ContentDelivery.Taxonomies
{
    using CustomMeta = Tridion.ContentDelivery.Meta.CustomMeta;
    public sealed class Keyword : IDisposable
    {
        /// <summary>
        /// Other wrappers read this to hand the model keyword back to the delivery API.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Taxonomies.IKeyword Wrapped { get; set; }

        internal Keyword(Garletor.Web.Delivery.Model.Taxonomies.IKeyword keyword)
        {
            Wrapped = keyword;
        }

        /// <summary>
        /// Builds the model keyword through ModelFactory from the two URIs, with no lookup of other
        /// data.
        /// </summary>
        public Keyword(string taxonomyUri, string keywordUri)
        {
            Wrapped = Garletor.Web.Delivery.Model.ModelFactory.Keyword(taxonomyUri, keywordUri);
        }

        public string KeywordUri
        {
            get { return Wrapped.KeywordURI; }
        }

        public string TaxonomyUri
        {
            get { return Wrapped.TaxonomyURI; }
        }

        public string KeywordName
        {
            get { return Wrapped.KeywordName; }
        }

        public string KeywordDescription
        {
            get { return Wrapped.KeywordDescription; }
        }

        public bool HasChildren
        {
            get { return Wrapped.HasKeywordChildren; }
        }

        public bool IsAbstract
        {
            get { return Wrapped.IsKeywordAbstract; }
        }

        public bool IsNavigable
        {
            get { return Wrapped.IsKeywordNavigable; }
        }

        public bool IsUsedForIdentification
        {
            get { return Wrapped.IsUsedForIdentification; }
        }

        public Keyword ParentKeyword
        {
            // Returns a new wrapper on each read, or null when there is no parent.
            get { return Wrapped.ParentKeyword == null ? null : new Keyword(Wrapped.ParentKeyword); }
            // Stores the model behind the given wrapper; assigning null throws
            // NullReferenceException because value is dereferenced.
            set { Wrapped.ParentKeyword = value.Wrapped; }
        }

        /// <summary>
        /// Changing the returned list does not change the keyword, since it is a new ArrayList each
        /// time.
        /// </summary>
        public System.Collections.IList ParentKeywords
        {
            get { return Conversions.Convert(Wrapped.ParentKeywords); }
        }

        public CustomMeta KeywordMeta
        {
            // A new CustomMeta wrapper is built on every read.
            get { return new CustomMeta(Wrapped.KeywordMeta); }
        }

        public string[] GetRelatedKeywordUris()
        {
            return Wrapped.RelatedKeywordURIS;
        }

        public int ReferencedContentCount
        {
            get { return Wrapped.ReferencedContentCount; }
        }

        public System.Collections.IList KeywordChildren
        {
            get { return Conversions.Convert(Wrapped.KeywordChildren);}
        }

        public int KeywordLeft
        {
            get { return Wrapped.KeywordLeft; }
        }

        public int KeywordRight
        {
            get { return Wrapped.KeywordRight; }
        }

        public int KeywordDepth
        {
            get { return Wrapped.KeywordDepth; }
        }

        public string KeywordKey
        {
            get { return Wrapped.KeywordKey; }
            set { Wrapped.KeywordKey = value; }
        }

        /// <summary>
        /// Releases nothing; it exists so a Keyword can sit in a using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
