using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>COM object that represents the <see cref="T:ComponentPresentationMeta"/> class.</summary>
    public sealed class ComponentPresentationMeta: IDisposable
    {
        /// <summary>
        /// The library object behind every property; it is set once, by the internal constructor.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.IComponentPresentationMeta Wrapped { get; set; }

        /// <summary>
        /// Instances are only created inside the assembly, for example by
        /// ComponentPresentationMetaFactory.Wrap, which never passes null.
        /// </summary>
        internal ComponentPresentationMeta(Garletor.Web.Delivery.Model.Meta.IComponentPresentationMeta componentPresentationMeta) 
        { 
            Wrapped = componentPresentationMeta; 
        }

        /// <summary>Returns the content type.</summary>
        /// <returns>The content type of the component presentation.</returns>
        public String ContentType
        {
            get
            {
                return Wrapped.ContentType;
            }
        }

        /// <summary>Returns the component template priority.</summary>
        /// <returns>The component template priority.</returns>
        public int TemplatePriority
        {
            get
            {
                // The value is passed through unchanged; this wrapper does not compare or order
                // presentations by priority.
                return Wrapped.TemplatePriority;
            }
        }

        /// <summary>Returns Id of the component template.</summary>
        /// <returns>The Id of the component template.</returns>
        public int TemplateId
        {
            get
            {
                return Wrapped.TemplateId;
            }
        }

        /// <summary>Returns the Id of the component.</summary>
        /// <returns>The Id of the component of the component presentation.</returns>
        public int ComponentId
        {
          get
          {
            // A bare numeric id; together with PublicationId it identifies the component.
            return Wrapped.ComponentId;
          }
        }

        /// <summary>Returns Id of the publication.</summary>
        /// <returns>The Id of the publication that contains this component presentation.</returns>
        public int PublicationId
        {
            get
            {
                return Wrapped.PublicationId;
            }
        }
        /// <summary>
        /// There is nothing to release; Dispose is empty.
        /// </summary>
        public void Dispose()
        {

        }

    }
}
