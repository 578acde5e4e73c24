/*
 * Declares how to resolve a link from a source page to a target component, by integer ids or by
 * URI strings, with a template to exclude. GetLinkAsString returns a string and GetLink returns an
 * ILink, and some overloads add a flag for the anchor.
 */
namespace Garletor.Web.Delivery.Linking
{
    #region interface IComponentLink

    public interface IComponentLink
    {
        #region Resolving by ids

        string GetLinkAsString(int sourcePageId, int targetComponentId, int excludeTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail);

        string GetLinkAsString(int sourcePageId, int targetComponentId, int excludeTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor);

        string GetLinkAsString(string sourcePageURI, string targetComponentURI, string excludeTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor);

        /// <summary>
        /// Its parameter names lack the source, target and exclude prefixes, and unlike the
        /// overload above it has no anchor flag.
        /// </summary>
        string GetLinkAsString(string pageURI, string componentURI, string templateURI, string linkTagAttributes, string linkText, bool showTextOnFail);

        #endregion

        #region Returns link object

        ILink GetLink(string sourcePageURI, string targetComponentURI, string excludeTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor);

        ILink GetLink(int targetComponentId);

        ILink GetLink(string targetComponentURI);

        ILink GetLink(int sourcePageId, int targetComponentId, int excludeComponentTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail, bool addAnchor);

        #endregion
    }
    #endregion
}
