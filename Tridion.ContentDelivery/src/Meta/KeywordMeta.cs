/*
 * Exposes a library keyword metadata object as Item metadata, adding the keyword name and custom
 * metadata.
 */
namespace Tridion.ContentDelivery.Meta
{
    public class KeywordMeta : Item, IKeywordMeta
    {
        /// <summary>
        /// Hides Item.Wrapped with a keyword-typed reference; inherited Item members still read the
        /// base property that the base constructor fills.
        /// </summary>
        internal new Garletor.Web.Delivery.Model.Meta.IKeywordMeta Wrapped { get; set; }
        internal KeywordMeta(Garletor.Web.Delivery.Model.Meta.IKeywordMeta keywordMeta) : base(keywordMeta)
        {
            Wrapped = keywordMeta;
        }

        /// <summary>
        /// Gets the KeywordName of this KeywordMeta
        /// </summary>
        public string KeywordName
        {
            get
            {
                return Wrapped.KeywordName;
            }
        }

        /// <value>The custom meta.</value>
        public CustomMeta CustomMeta
        {
            get
            {
                // Each read builds a new CustomMeta wrapper.
                return new CustomMeta(((Garletor.Web.Delivery.Model.Meta.IItem)Wrapped).CustomMeta);
            }
        }
    }
}
