namespace Tridion.ContentDelivery.Web.Linking
{
    using System;
    using Garletor.Web.Delivery.Linking;

    /// <summary>
    /// Represents a Link generated for a Component or a ComponentPresentation.
    /// </summary>
    public sealed class Link : IDisposable
    {
        /// <summary>
        /// Only this layer creates links, always around an existing underlying link.
        /// </summary>
        internal Link(ILink link)
        {
            // Every property reads and writes this object, so a null here fails on first access.
            Wrapped = link;
        }

        /// <summary>
        /// Gets the underlying ILink
        /// </summary>
        internal ILink Wrapped { get; set; }

        /// <summary>
        /// Gets or sets Url of Component or ComponentPresentation.
        /// </summary>
        public string Url
        {
            get { return Wrapped.Url; }
            // Setters write through to the underlying link, so ToString reflects the change.
            set { Wrapped.Url = value; }
        }

        /// <summary>
        /// Gets or sets anchor for link.
        /// </summary>
        public string Anchor
        {
            get { return Wrapped.Anchor; }
            set { Wrapped.Anchor = value; }
        }

        /// <summary>
        /// Gets or sets parameters for link.
        /// </summary>
        public string Parameters
        {
            get { return Wrapped.Parameters; }
            set { Wrapped.Parameters = value; }
        }

        /// <summary>
        /// Gets or sets attributes for link tag.
        /// </summary>
        public string Attributes
        {
            get { return Wrapped.Attributes; }
            set { Wrapped.Attributes = value; }
        }

        /// <summary>
        /// Gets or sets content for link.
        /// </summary>
        public string Text
        {
            get { return Wrapped.Text; }
            set { Wrapped.Text = value; }
        }

        /// <summary>
        /// Gets or sets whether text only should be by itself if the link does not exist.
        /// </summary>
        public bool TextOnFail
        {
            get { return Wrapped.TextOnFail; }
            set { Wrapped.TextOnFail = value; }
        }

        /// <summary>
        /// Gets Target URI.
        /// </summary>
        public string TargetUri
        {
            // Read only; the target is fixed by the lookup that built the link.
            get { return Wrapped.TargetURI;  }
        }

        /// <summary>
        /// Gets whether the Link exists or not.
        /// </summary>
        public bool IsResolved
        {
            get { return Wrapped.IsResolved;  }
        }

        /// <summary>
        /// Gets Link as string.
        /// </summary>
        /// <returns>Link as string</returns>
        public override string ToString()
        {
            // The markup comes from the underlying link, including any values set here.
            return Wrapped.ToString();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Nothing to dispose of, but maintain the pattern for now
        }
    }
}
