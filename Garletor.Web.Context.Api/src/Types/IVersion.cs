namespace Garletor.Web.Context.Api.Types
{
    /// <summary>
    /// A version value: its name and its major, minor and incremental parts (a part may be null).
    /// </summary>
    public interface IVersion
    {
        string Name { get; }

        IVersionPart MajorVersionPart { get; }

        IVersionPart MinorVersionPart { get; }

        IVersionPart IncrementalVersionPart { get; }
    }
}
