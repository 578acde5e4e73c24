/*
 * Declares how to resolve a link to a target component shown with a target template on a target
 * page, given as ids or as URI strings, returning an ILink or a string.
 */
namespace Garletor.Web.Delivery.Linking
{
    #region interface IDynamicComponentLink

    public interface IDynamicComponentLink
    {
        #region Resolving by ids

        ILink GetLink(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail);

        /// <summary>
        /// DynamicComponentLinkImpl returns an unresolved link here when a URI fails its item type
        /// check.
        /// </summary>
        ILink GetLink(string targetPageURI, string targetComponentURI, string targetTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail);

        string GetLinkAsString(string targetPageURI, string targetComponentURI, string targetTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail);

        string GetLinkAsString(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail);

        #endregion
    }
    #endregion
}
