/*
 * Declares how to resolve a link to a binary component named by a URI string, returning either an
 * ILink or a string. Each return form has one overload with a variant id and one without, and
 * their other parameters match.
 */
namespace Garletor.Web.Delivery.Linking
{
    #region interface IBinaryLink

    public interface IBinaryLink
    {
        #region GetLink overloads

        ILink GetLink(string binaryComponentURI, string variantId, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail);

        ILink GetLink(string binaryComponentURI, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail);

        #endregion

        #region GetLinkAsString overloads

        string GetLinkAsString(string binaryComponentURI, string variantId, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail);

        string GetLinkAsString(string binaryComponentURI, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail);

        #endregion
    }
    #endregion
}
