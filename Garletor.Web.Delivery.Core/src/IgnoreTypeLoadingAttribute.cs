using System;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Marks a type that TypeLoader must never return when it looks types up by name or searches
    /// for a concrete implementation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, Inherited = false)]
    public class IgnoreTypeLoadingAttribute : Attribute
    {
    }
}
