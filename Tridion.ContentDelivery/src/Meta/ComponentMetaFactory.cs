using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>COM object that represents the <see cref="T:ComponentMeta"/> class.</summary>
    public sealed class ComponentMetaFactory : IDisposable
    {
        /// <summary>
        /// Every call goes to this factory, which is scoped to the publication passed to the
        /// constructor.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Meta.IComponentMetaFactory _factory;

        /// <summary>Initializes a new instance of the <see cref="ComponentMetaFactory"/> class.</summary>
        /// <param name="publicationId">publication Id.</param>
        /// <returns></returns>
        public ComponentMetaFactory(int publicationId)
        {
            // Publication given by its numeric id; the string overload below takes the publication
            // URI.
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.ComponentMetaFactory(publicationId);
        }

        /// <summary>Initializes a new instance of the <see cref="ComponentMetaFactory"/> class.</summary>
        /// <param name="publicationUri">publication Uri.</param>
        /// <returns></returns>
        public ComponentMetaFactory(string publicationUri)
        {
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.ComponentMetaFactory(publicationUri);
        }

        /// <summary>Tries to get the Meta for the component that matches the <i>uri</i>. Will return null if none is found.</summary>
        /// <param name="componentId">The uri of the requested component (tcm:5-467)</param>
        /// <returns></returns> 
        public IComponentMeta GetMeta(int componentId)
        {
            // Only an item id is passed here; the publication comes from the constructor's scope.
            return Wrap(_factory.GetMeta(componentId));
        }

        /// <summary>Tries to get the Meta for the component that matches the <i>uri</i>. Will return null if none is found.</summary>
        /// <param name="componentUri">The uri of the requested component (tcm:5-467)</param>
        /// <returns></returns> 
        public IComponentMeta GetMeta(string componentUri)
        {
            // The URI form carries the publication in itself, unlike the int overload.
            return Wrap(_factory.GetMeta(componentUri));
        }




        /// <summary>
        /// A missing component gives null; any other result is wrapped as ComponentMeta.
        /// </summary>
        internal IComponentMeta Wrap(Garletor.Web.Delivery.Model.Meta.IComponentMeta o)
        {
            if (o == null)
            {
                return null;
            }

            return new ComponentMeta(o);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
