using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Dynamic;

namespace Garletor.Web.Delivery.WebUI.Presentation
{
    /// <summary>
    /// Renders the content of the component presentation of ComponentUri with TemplateUri, as the
    /// content service assembles it.
    /// </summary>
    [DefaultProperty("ComponentUri")]
    [ToolboxData("<{0}:ComponentPresentation runat=server></{0}:ComponentPresentation>")]
    [ParseChildren(ChildrenAsProperties = false)]
    public class ComponentPresentation : Control
    {
        /// <summary>
        /// TCM URI of the component; its publication is the one the content is read from.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public string ComponentUri { get; set; }

        /// <summary>
        /// TCM URI of the component template.
        /// </summary>
        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public string TemplateUri { get; set; }

        /// <summary>
        /// Writes the assembled content as is; a malformed URI throws, as TcmUri does.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current == null || HttpContext.Current.Application == null)
            {
                return;
            }

            writer.Write(DynamicContentFactory.ComponentPresentationAssembler(ComponentUri).GetContent(ComponentUri, TemplateUri));
        }
    }
}
