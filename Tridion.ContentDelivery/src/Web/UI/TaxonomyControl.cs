namespace Tridion.ContentDelivery.Web.UI
{
    using System.ComponentModel;
    using System.Linq;    
    using System.Web.UI;
    using Garletor.Web.Delivery.WebUI.Taxonomy;
    using Tridion.ContentDelivery.Taxonomies;    
    using ProtocolTaxonomyControl = Garletor.Web.Delivery.WebUI.Taxonomy.TaxonomyControl;

    /// <summary>
    /// An HTML link control for a Taxonomy.
    /// </summary>
    [DefaultProperty("TaxonomyUri")]
    [ToolboxData("<{0}:TaxonomyControl runat=server></{0}:TaxonomyControl>")]
    [ParseChildren(false)]
    public class TaxonomyControl : ProtocolTaxonomyControl
    {
        /// <summary>
        /// Wrapper objects are kept so the getters return the same instances callers assigned,
        /// while the base class holds the wrapped ones.
        /// </summary>
        private TaxonomyFormatter _formatter;
        private TaxonomyFilter _filter;

        /// <summary>
        /// Gets or sets a <see cref="TaxonomyFormatter"/> object to format keyword or taxonomy output in the TaxonomyControl.
        /// </summary>
        public TaxonomyFormatter TaxonomyFormatter
        {
            get
            {
                return _formatter;
            }

            set
            {
                _formatter = value;
                // The base control works on the wrapped formatter, so both must be set together;
                // assigning null throws here.
                base.TaxonomyFormatter = _formatter.Wrapped;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="TaxonomyFilter"/> object to use to filter taxonomy retrieval operations.
        /// </summary>
        public TaxonomyFilter TaxonomyFilter
        {
            get
            {
                return _filter;
            }

            set
            {
                _filter = value;
                // The base control filters with the wrapped object; assigning null throws when
                // reading Wrapped.
                base.TaxonomyFilter = _filter.Wrapped;
            }
        }

        /// <summary>
        /// Sets the keywords which should be marked as selected when rendered.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public void SetSelectedKeywords(Keyword[] value)
        {
            // Keywords are converted to the base control's type on every set; a later change to
            // the caller's array is not seen.
            SelectedKeywords = value.Convert();
        }

        /// <summary>
        /// Gets the keywords which should be marked as selected when rendered.
        /// </summary>
        /// <returns>the selected keywords</returns>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public Keyword[] GetSelectedKeywords()
        {
            // Each call builds new wrapper objects, so results from two calls are not reference
            // equal.
            return SelectedKeywords.Select(x => new Keyword(x)).ToArray();
        }

        /// <summary>
        /// Sets the keywords uri's which should be marked as expanded when rendered.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public void SetExpandKeywords(string[] value)
        {
            // The array is stored as given, not copied.
            ExpandKeywords = value;
        }

        /// <summary>
        /// Gets the expand keywords
        /// </summary>
        /// <returns>the expand keywords</returns>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string[] GetExpandKeywords()
        {
            return ExpandKeywords;
        }          
    }
}
