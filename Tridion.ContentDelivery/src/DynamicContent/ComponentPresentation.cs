namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using Tridion.ContentDelivery.Meta;
    using Garletor.Web.Delivery.Model.Meta;
    using Garletor.Web.Delivery.Model;

    /// <summary>
    /// Provides interface to Component Presentation Object
    /// </summary>
    public sealed class ComponentPresentation : IDisposable
    {
        private readonly IComponentPresentation _componentPresentation;

        internal ComponentPresentation(IComponentPresentation componentPresentation)
        {
            _componentPresentation = componentPresentation;
        }

        /// <summary>
        /// Gets Component Presentation content
        /// </summary>
        /// <param name="track">In 2009 indicated if tracking was enabled</param>
        /// <returns>Content of the Component Presentation</returns>
        public string GetContent(bool track)
        {
            // The track flag is ignored; the result always equals Content.
            return _componentPresentation.Content;
        }

        /// <summary>
        /// Gets Component Presentation content
        /// </summary>
        public string Content
        {
            get
            {
                return _componentPresentation.Content;
            }
        }

        /// <summary>
        /// Gets Component Presentation Meta
        /// </summary>
        public ComponentPresentationMeta Meta
        {
            get
            {
                // Read once so the null check and the wrap use the same value.
                IComponentPresentationMeta meta = _componentPresentation.Meta;
                if (meta != null)
                {
                    return new ComponentPresentationMeta(meta);
                }
                // Missing meta gives null instead of an empty wrapper.
                return null;
            }
        }

        /// <summary>
        /// Gets Component Presentation's PublicationId
        /// </summary>
        public int PublicationId
        {
            get
            {
                return _componentPresentation.PublicationId;
            }
        }

        /// <summary>
        /// Gets Component Presentation's ComponentId
        /// </summary>
        public int ComponentId
        {
            get
            {
                return _componentPresentation.ComponentId;
            }
        }

        /// <summary>
        /// Gets Component Presentation's TemplateId
        /// </summary>
        public int ComponentTemplateId
        {
            get
            {
                return _componentPresentation.ComponentTemplateId;
            }
        }

        /// <summary>
        /// Gets Component Presentation's Output File Location
        /// </summary>
        public string FileLocation
        {
            get
            {
                return _componentPresentation.FileLocation;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
