using System;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Marks a property that the JSON writer leaves out (for example one that loads its value
    /// from a remote service on first read).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonIgnoreSerializationAttribute : Attribute
    {
    }
}
