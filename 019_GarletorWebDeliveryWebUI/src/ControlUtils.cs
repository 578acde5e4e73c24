using System.Web;

namespace Garletor.Web.Delivery.WebUI
{
    /// <summary>
    /// Helpers shared by the WebUI controls.
    /// </summary>
    internal static class ControlUtils
    {
        /// <summary>
        /// True only inside a live HTTP request with an application; outside one (designers, tests)
        /// the controls write no output.
        /// </summary>
        internal static bool InRequest
        {
            get { return HttpContext.Current != null && HttpContext.Current.Application != null; }
        }
    }
}
