/*
 * Holds a component presentation: the ids of the component, template and publication, the rendered
 * content, a file location and a dynamic flag. Its meta is built by ModelFactory from the
 * content-service meta. The shorter constructors chain to the full one, with a null file location,
 * dynamic set to false and a null meta.
 */
using Garletor.Web.Delivery.Model.Meta;
using System;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class ComponentPresentationImpl : IComponentPresentation
    {
        internal ComponentPresentationImpl() 
        {
        }
        public ComponentPresentationImpl(int publicationId, int componentId, int componentTemplateId, string content) : this(publicationId, componentId, componentTemplateId, content, null) { }
        public ComponentPresentationImpl(int publicationId, int componentId, int componentTemplateId, string content, string fileLocation) : this(publicationId, componentId, componentTemplateId, content, fileLocation, false, null) { }
        public ComponentPresentationImpl(int publicationId, int componentId, int componentTemplateId, string content, string fileLocation, bool dynamic, ContentService.ComponentPresentationMeta meta)
        {
            ComponentId = componentId;
            ComponentTemplateId = componentTemplateId;
            PublicationId = publicationId;
            Content = content;
            FileLocation = fileLocation;
            IsDynamic = dynamic;
            // ModelFactory converts the service meta here on every constructor path, including the
            // path where meta is null.
            Meta = ModelFactory.ComponentPresentationMeta(meta);
        }
        public int ComponentId { get; set; }

        public int ComponentTemplateId { get; set; }

        public int PublicationId { get; set; }

        public string Content { get; set; }

        public string FileLocation { get; set; }

        public bool IsDynamic { get; set; }

        public IComponentPresentationMeta Meta { get; set; }
    }
}
