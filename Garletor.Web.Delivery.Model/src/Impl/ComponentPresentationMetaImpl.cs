/*
 * Read-only holder for component presentation metadata: publication, component and template ids,
 * template priority, content type and encoding name. The constructor sets every value in the order
 * given.
 */
using System;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class ComponentPresentationMetaImpl : IComponentPresentationMeta
    {
        internal ComponentPresentationMetaImpl() 
        {
        }

        /// <summary>
        /// Encoding is stored as a name string; nothing is resolved or checked here.
        /// </summary>
        public ComponentPresentationMetaImpl(int publicationId, int componentId, int templateId, int templatePriority, string contentType, string encoding) 
        {
            PublicationId = publicationId;
            ComponentId = componentId;
            TemplateId = templateId;
            TemplatePriority = templatePriority;
            ContentType = contentType;
            Encoding = encoding;
        }
        public string ContentType { get; protected set; }

        public int TemplatePriority { get; protected set; }

        public int TemplateId { get; protected set; }

        public int ComponentId { get; protected set; }

        public int PublicationId {get;protected set;}

        public string Encoding { get; protected set; }
    }
}
