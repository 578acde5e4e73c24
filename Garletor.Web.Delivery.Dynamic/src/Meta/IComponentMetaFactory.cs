using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Defines the contract for ComponentMetaFactory
    /// </summary>
    public interface IComponentMetaFactory
    {
        /// <summary>
        /// Get IComponentMeta for the specified id
        /// </summary>
        /// <param name="componentId">the component id</param>
        /// <returns>IComponentMeta instance otherwise null if nothing found for the id</returns>
        IComponentMeta GetMeta(int componentId);
        /// <summary>
        /// Get IComponentMeta for the specified uri
        /// </summary>
        /// <param name="componentUrl">component tcm uri</param>
        /// <returns>IComponentMeta instance otherwise null if nothing found for the uri</returns>
        IComponentMeta GetMeta(string componentUrl);
    }
}
