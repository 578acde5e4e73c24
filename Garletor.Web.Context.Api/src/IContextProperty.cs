using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.Api
{
    /// <summary>
    /// A resolved property: its name and its value.
    /// </summary>
    public interface IContextProperty
    {
        object Value { get; }

        IContextPropertyName Name { get; }
    }
}
