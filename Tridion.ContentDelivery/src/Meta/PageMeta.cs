using System;
using System.Collections;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// A helper class returned by the PageMetaFactory, this provides Page System Metadata
    /// </summary>
    public sealed class PageMeta : Item, IPageMeta
    {
        /// <summary>
        /// Shadows Item.Wrapped with the page type; both refer to the same instance set by the
        /// constructor.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.IPageMeta Wrapped { get; set; }

        internal PageMeta(Garletor.Web.Delivery.Model.Meta.IPageMeta pageMeta) : base(pageMeta)
        {
            Wrapped = pageMeta;
        }

        /// <summary>
        /// Gets the path of the page as known by the PublishingTarget.
        /// </summary>
        public string Path
        {
            get
            {
                return Wrapped.Path;
            }
        }

        /// <summary>
        /// Gets the TemplateId of this Page.
        /// </summary>
        public int TemplateId
        {
            get
            {
                return Wrapped.TemplateId;
            }
        }

        /// <summary>
        /// Gets the URL Path (also known in Tridion as the Filename property of the page) of this Page.
        /// </summary>
        public string UrlPath
        {
            get
            {
                // The library spells this property URLPath; this wrapper exposes it as UrlPath.
                return Wrapped.URLPath;
            }
        }

        /// <summary>
        /// Gets the Component Presentation Metadata on this Page.
        /// </summary>
        public IList ComponentPresentationMeta
        {
            get
            {
                // Converted to a non-generic IList of wrappers on every read.
                return Conversions.Convert(Wrapped.ComponentPresentationMetas);
            }
        }

        /// <summary>
        /// Returns Custom Metadata.
        /// </summary>
        /// <value>The custom meta.</value>
        public CustomMeta CustomMeta
        {
            get
            {
                // Each read builds a new CustomMeta around IItem.CustomMeta.
                return new CustomMeta(((Garletor.Web.Delivery.Model.Meta.IItem)Wrapped).CustomMeta);
            }
        }

    }
}
