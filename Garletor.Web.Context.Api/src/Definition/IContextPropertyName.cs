namespace Garletor.Web.Context.Api.Definition
{
    /// <summary>
    /// The full name of a property: the aspect it belongs to and its name within that aspect.
    /// </summary>
    public interface IContextPropertyName
    {
        string AspectName { get; }

        string LocalPropertyName { get; }
    }
}
