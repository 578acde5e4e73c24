/*
 * Holds the parts of one link and renders them as an HTML anchor tag through ToString. The URL is
 * encoded lazily: setting Url clears the cached encoded form, and EncodedUrl fills it on first
 * read with HttpUtils.UrlEncodePartial. An instance can be built empty, from a Link object, or
 * from separate values, as DynamicComponentLinkImpl does for its unresolved fallback.
 */
using System;
using System.Text;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Linking.Impl
{
    #region class LinkImpl

    [Serializable()]
    internal class LinkImpl : ILink
    {
        #region Private members

        private string _url;
        /// <summary>
        /// Cached encoding of _url, where null means not yet computed.
        /// </summary>
        private string _encodedUrl;

        #endregion

        #region Constructors

        internal LinkImpl()
        {
        }

        internal LinkImpl(Link link)
        {
            Url = link.Url;
            Anchor = link.Anchor;
            Parameters = link.Parameters;
            Attributes = link.Attributes;
            Text = link.Text;
            TextOnFail = link.TextOnFail;
            TargetURI = link.TargetURI;
        }

        public LinkImpl(string url, string anchor, string parameters, string targetURI, string text,
            string attributes, bool textOnFail)
        {
            Url = url;
            Anchor = anchor;
            Parameters = parameters;
            TargetURI = targetURI;
            Text = text;
            Attributes = attributes;
            TextOnFail = textOnFail;
        }

        #endregion

        #region ILink Members

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                // Clearing the cache keeps EncodedUrl from returning the encoding of an earlier
                // URL.
                _encodedUrl = null;
            } 
        }

        public string Anchor { get; set; }

        public string Parameters { get; set; }

        public string Attributes { get; set; }

        public string Text { get; set; }

        public bool TextOnFail { get; set; }

        public string TargetURI { get; protected set; }

        /// <summary>
        /// A null or empty Url counts as unresolved, which switches ToString to the fallback
        /// branch.
        /// </summary>
        public bool IsResolved { get { return !string.IsNullOrEmpty(Url); } }

        private string EncodedUrl
        {
            get
            {
                if (_encodedUrl == null)
                {
                    _encodedUrl = HttpUtils.UrlEncodePartial(Url);
                }
                return _encodedUrl;
            }
         }

        /// <summary>
        /// Example: with Parameters x=1, Anchor top, Text Go and no Attributes, the href is the
        /// encoded Url followed by ?x=1#top and the tag body is Go; only Url is encoded, and the
        /// rest is inserted as given.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            if (IsResolved)
            {
                builder.AppendFormat("<a href=\"{0}", EncodedUrl);
                if (!string.IsNullOrEmpty(Parameters))
                {
                    builder.AppendFormat("?{0}", Parameters);
                }
                if (!string.IsNullOrEmpty(Anchor))
                {
                    builder.AppendFormat("#{0}", Anchor);
                }
                builder.Append("\"");
                if (!string.IsNullOrEmpty(Attributes))
                {
                    builder.AppendFormat(" {0}", Attributes);
                }
                builder.AppendFormat(">{0}</a>", Text);
            }
            else if (TextOnFail)
            {
                builder.Append(Text);
            }
            return builder.ToString();
        }

        #endregion
    }
    #endregion
}
