namespace Tridion.ContentDelivery.Web.UI
{
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The base class for link controls.
    /// </summary>
    public abstract class LinkControlBase : WebControl
    {
        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="LinkControlBase"/>
        /// will output linked text when no link is found.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool TextOnFail { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkControlBase"/> class.
        /// </summary>
        protected LinkControlBase()
        {
            this.TextOnFail = true;
        }

        /// <summary>
        /// Gets or sets the HTML attributes to give any link generated.
        /// This could include attributes such as <c>target</c> or <c>alt</c>.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string LinkAttributes { get; set; }

        /// <summary>
        /// Gets or sets the text content of the hyperlink.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string LinkText { get; set; }

        /// <summary>
        /// Writes the supplied link to the <see cref="HtmlTextWriter"/>.
        /// </summary>
        /// <param name="output">The <see cref="HtmlTextWriter"/> to write to.</param>
        /// <param name="link">The <c>href</c> for the link.</param>
        /// <param name="textOnFail">If the link is null or empty.</param>
        /// <param name="linkText">The text content of the link.</param>
        /// <returns>True if a link was found, otherwise false.</returns>
        protected bool WriteLinkTag(HtmlTextWriter output, string link, bool textOnFail, string linkText)
        {
            // A null or empty link counts as not found, so the anchor is only closed when
            // something was opened.
            bool linkFound = !string.IsNullOrEmpty(link);
            if (linkFound)
            {
                // Stop this link from ending early if we find our own
                int idx = link.IndexOf("</a>");
                // Only a closing tag after the first character is cut; a link that starts with the
                // closing tag is written whole.
                if (idx > 0)
                {
                    // Anything after the first closing anchor tag is dropped, so the anchor is
                    // closed exactly once, after the text and children.
                    link = link.Substring(0, idx);
                }

                // The link string is expected to be the opening anchor tag, so text and children
                // land inside it.
                output.Write(link);
                output.Write(linkText);
                RenderChildren(output);
                // The closing tag is written character by character so it pairs with the opening
                // tag from the link string.
                output.Write(HtmlTextWriter.TagLeftChar);
                output.Write(HtmlTextWriter.SlashChar);
                output.Write("a");
                output.Write(HtmlTextWriter.TagRightChar);
            }
            else if (textOnFail)
            {
                // With no link, the text and children are still rendered, but without any anchor
                // markup.
                output.Write(linkText);
                RenderChildren(output);
            }

            return linkFound;
        }
    }
}
