/*
 * Holds a link's URL, anchor, query parameters, tag attributes, text and fallback flag, with a
 * read-only target URI.
 */
namespace Garletor.Web.Delivery.Linking
{
    #region interface ILink

    public interface ILink
    {
        string Url { get; set; }

        string Anchor { get; set; }

        string Parameters { get; set; }

        string Attributes { get; set; }

        string Text { get; set; }

        bool TextOnFail { get; set; }

        string TargetURI { get; }

	    bool IsResolved { get; }
    }
    #endregion
}
