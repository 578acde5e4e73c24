using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Dynamic.Formatter;
using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Model.Taxonomies;

namespace Garletor.Web.Delivery.WebUI.Taxonomy
{
    /// <summary>
    /// Renders the keyword tree of the taxonomy TaxonomyUri as nested ul/li lists; a keyword in
    /// SelectedKeywords gets class "selected", one whose URI is in ExpandKeywords class "expanded".
    /// </summary>
    [DefaultProperty("TaxonomyUri")]
    [ToolboxData("<{0}:TaxonomyControl runat=server></{0}:TaxonomyControl>")]
    [ParseChildren(false)]
    public class TaxonomyControl : Control
    {
        /// <summary>
        /// TCM URI of the taxonomy (category) to render.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public string TaxonomyUri { get; set; }

        /// <summary>
        /// Filter for the keyword retrieval; null means the factory's default (unlimited depth down).
        /// </summary>
        public ITaxonomyFilter TaxonomyFilter { get; set; }

        /// <summary>
        /// Formatter building the tree; null means the factory's default hierarchy formatter.
        /// </summary>
        public ITaxonomyFormatter TaxonomyFormatter { get; set; }

        /// <summary>
        /// Keywords marked as selected.
        /// </summary>
        public IKeyword[] SelectedKeywords { get; set; }

        /// <summary>
        /// URIs of the keywords marked as expanded.
        /// </summary>
        public string[] ExpandKeywords { get; set; }

        /// <summary>
        /// Writes nothing when the taxonomy gives no keywords (for instance a malformed URI).
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current == null || HttpContext.Current.Application == null)
            {
                return;
            }

            TaxonomyFactory factory = new TaxonomyFactory();
            IKeyword root = TaxonomyFilter == null
                ? factory.GetTaxonomyKeywords(TaxonomyUri, TaxonomyFormatter)
                : factory.GetTaxonomyKeywords(TaxonomyUri, TaxonomyFilter, TaxonomyFormatter);
            if (root != null)
            {
                RenderList(writer, new[] { root });
            }
        }

        private void RenderList(HtmlTextWriter writer, IEnumerable<IKeyword> keywords)
        {
            writer.WriteFullBeginTag("ul");
            foreach (IKeyword keyword in keywords)
            {
                List<string> classes = new List<string>();
                if (SelectedKeywords != null && SelectedKeywords.Any(x => x != null && x.KeywordURI == keyword.KeywordURI))
                {
                    classes.Add("selected");
                }
                if (ExpandKeywords != null && ExpandKeywords.Contains(keyword.KeywordURI))
                {
                    classes.Add("expanded");
                }

                writer.WriteBeginTag("li");
                if (classes.Count > 0)
                {
                    writer.WriteAttribute("class", string.Join(" ", classes));
                }
                writer.Write(HtmlTextWriter.TagRightChar);
                writer.WriteEncodedText(keyword.KeywordName);
                if (keyword.KeywordChildren != null && keyword.KeywordChildren.Count > 0)
                {
                    RenderList(writer, keyword.KeywordChildren);
                }
                writer.WriteEndTag("li");
            }
            writer.WriteEndTag("ul");
        }
    }
}
