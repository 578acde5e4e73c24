/*
 * A taxonomy keyword node. It links to parents and children and keeps flags, nested-set bounds,
 * related keyword URIs and its own custom meta. Parents are held in a list that allows no
 * duplicates, keyed by KeywordURI, and one of them is the primary parent. Setting a primary parent
 * also adds this keyword to that parent's KeywordChildren, so both ends of the link are set.
 * Because EntityName is overridden as "Keyword", the custom metadata query inherited from ItemImpl
 * targets keywords.
 */
using Garletor.Web.Delivery.Model.Meta;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Model.Taxonomies
{
    [System.Serializable]
    internal class KeywordImpl : Garletor.Web.Delivery.Model.Impl.ItemImpl, IKeyword
    {
        /// <summary>
        /// Every list and meta object is created here, so none of them starts as null. KeywordDepth
        /// keeps its default of 0.
        /// </summary>
        internal KeywordImpl() 
        {
            HasKeywordChildren = false;
            IsKeywordAbstract = false;
            IsKeywordNavigable = true;
            IsUsedForIdentification = false;
            ReferencedContentCount = 0;
            KeywordLeft = 0;
            KeywordRight = 0;
            _relatedKeywordURIS = new List<string>();
            KeywordKey = "";
            KeywordDescription = "";
            KeywordMeta = new Impl.CustomMetaImpl(XMLMetaConstants.ELEMENT_CUSTOM_META, new Dictionary<string, NameValuePair>(), (Dictionary<string, ICustomMeta>)null);
            KeywordChildren = new List<IKeyword>();
            ParentKeywords = new List<IKeyword>();
        }
        public KeywordImpl(string taxonomyURI, string keywordURI, string keywordName, IKeyword parentKeyword) 
        {
            KeywordName = keywordName;
            KeywordURI = keywordURI;
            TaxonomyURI = taxonomyURI;
            HasKeywordChildren = false;
            IsKeywordAbstract = false;
            IsKeywordNavigable = true;
            IsUsedForIdentification = false;
            ReferencedContentCount = 0;
            KeywordLeft = 0;
            KeywordRight = 0;
            _relatedKeywordURIS = new List<string>();
            KeywordKey = "";
            KeywordDescription = "";
            KeywordMeta = new Impl.CustomMetaImpl(XMLMetaConstants.ELEMENT_CUSTOM_META, new Dictionary<string, NameValuePair>(), (Dictionary<string, ICustomMeta>)null);
            KeywordChildren = new List<IKeyword>();
            ParentKeywords = new List<IKeyword>();
            // Runs after ParentKeywords and KeywordChildren exist, because linking reads the first
            // and changes the parent's children. A null parent leaves the keyword without one.
            SetParentKeyword(parentKeyword);
        }
        public KeywordImpl(string taxonomyURI, string keywordURI, string keywordName) : this(taxonomyURI, keywordURI, keywordName, null) { }
        public KeywordImpl(string taxonomyURI, string keywordURI) : this(taxonomyURI, keywordURI, "", null) { }
        public string KeywordURI { get; protected set; }
        public List<IKeyword> ParentKeywords { get; protected set; }
        public IKeyword ParentKeyword
        {
            // Returns the primary parent only, not every entry in ParentKeywords.
            get { return PrimaryParentKeyword; }
            set { SetParentKeyword(value); }
        }
        /// <summary>
        /// A null parent is ignored. Otherwise the parent is added to ParentKeywords unless an
        /// entry with an equal KeywordURI is already there. If primaryParentKeyword is true, it
        /// also becomes the primary parent, even when it was already in the list.
        /// </summary>
        public void SetParentKeyword(IKeyword parentKeyword, bool primaryParentKeyword) 
        {
            if (parentKeyword != null) 
            {
                bool addToParentKeywords = true;
                foreach (IKeyword keyword in ParentKeywords) 
                {
                    // The comparison is by URI string, not by reference. Two distinct objects with
                    // the same KeywordURI count as one parent.
                    if (keyword.KeywordURI.Equals(parentKeyword.KeywordURI)) 
                    {
                        addToParentKeywords = false;
                    }
                }
                if (addToParentKeywords) 
                {
                    ParentKeywords.Add(parentKeyword);
                }
                if (primaryParentKeyword) 
                {
                    SetPrimaryParentKeyword(parentKeyword);
                }
            }
        }
        public void SetParentKeyword(IKeyword parentKeyword) 
        {
            // The one-argument form always makes the parent primary. This is also what the
            // ParentKeyword setter uses.
            SetParentKeyword(parentKeyword, true);
        }
        protected IKeyword PrimaryParentKeyword { get; set; }
        private void SetPrimaryParentKeyword(IKeyword parentKeyword) 
        {
            if (parentKeyword != null) 
            {
                PrimaryParentKeyword = parentKeyword;
                // Appends this keyword to the parent's KeywordChildren on every call with a
                // non-null parent. Only ParentKeywords is checked for duplicates.
                parentKeyword.KeywordChildren.Add(this);
            }
        }
        public List<IKeyword> KeywordChildren { get; protected set; }
        public string TaxonomyURI { get; internal set; }
        public bool HasKeywordChildren { get; internal set; }
        public bool IsKeywordAbstract { get; internal set; }
        public bool IsUsedForIdentification { get; internal set; }
        public bool IsKeywordNavigable { get; internal set; }
        public int ReferencedContentCount { get; internal set; }
        public string KeywordKey { get; set; }
        public ICustomMeta KeywordMeta { get; internal set; }
        public void AddRelatedKeywordURI(string relatedKeywordURI) 
        {
            _relatedKeywordURIS.Add(relatedKeywordURI);
        }
        public string[] RelatedKeywordURIS
        {
            // ToArray returns a new array on each read, so changing it does not change the stored
            // URIs. Use AddRelatedKeywordURI to add one.
            get { return _relatedKeywordURIS.ToArray(); }
        }
        public int KeywordLeft { get; internal set; }
        public int KeywordRight { get; internal set; }
        public int KeywordDepth { get; internal set; }
        public string KeywordDescription { get; internal set; }
        public string KeywordName { get; internal set; }
        /// <summary>
        /// Names the entity in the custom-meta query that ItemImpl builds.
        /// </summary>
        internal override string EntityName { get { return "Keyword"; } }
        private List<string> _relatedKeywordURIS;
    }
}
