using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Model;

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
        /// Writes the assembled content as is; a missing or malformed URI writes nothing.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current == null || HttpContext.Current.Application == null)
            {
                return;
            }

            TcmUri uri;
            if (!TcmUri.TryParse(ComponentUri, out uri) || !TcmUri.TryParse(TemplateUri, out uri))
            {
                Logger.Warn("ComponentPresentation control: invalid ComponentUri '" + ComponentUri + "' or TemplateUri '" + TemplateUri + "'");
                return;
            }

            writer.Write(DynamicContentFactory.ComponentPresentationAssembler(ComponentUri).GetContent(ComponentUri, TemplateUri));
        }
    }
}
