/*
 * Declares how to resolve a link to a page given by integer id or URI string, returning an ILink
 * or a string. Overloads differ in whether they take a target URL and query parameters, and
 * PageLinkImpl sends all of them to the longest id overload with nulls for what is absent.
 */
namespace Garletor.Web.Delivery.Linking
{
    #region interface IPageLink

    public interface IPageLink
    {
        #region Linking by ids

        /// <summary>
        /// Takes only the page, and PageLinkImpl asks for an empty link text and no fallback text.
        /// </summary>
        ILink GetLink(int targetPageId);

        ILink GetLink(string targetPageURI);

        /// <summary>
        /// The only id overload that accepts a target URL.
        /// </summary>
        ILink GetLink(int targetPageId, string targetURL, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters);

        ILink GetLink(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters);

        ILink GetLink(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail);

        #endregion

        #region Linking by TCM URI-s

        ILink GetLink(string targetPageURI, string targetURL, string anchor, string linkTagAttributes, 
            string linkText, bool showTextOnFail, string parameters);

        ILink GetLink(string targetPageURI, string anchor, string linkTagAttributes, string linkText, 
            bool showTextOnFail, string parameters);

        ILink GetLink(string targetPageURI, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail);

        /// <summary>
        /// No string-returning overload takes a target URL.
        /// </summary>
        string GetLinkAsString(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail);

        string GetLinkAsString(int targetPageId, string anchor, string linkTagAttributes, string linkText,
            bool showTextOnFail, string parameters);

        string GetLinkAsString(string targetPageURI, string anchor, string linkTagAttributes, string linkText, 
            bool showTextOnFail, string parameters);

        string GetLinkAsString(string targetPageURI, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail);

        #endregion
    }
    #endregion
}
