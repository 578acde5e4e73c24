namespace Garletor.Web.Context.Api.Types
{
    /// <summary>
    /// One part of a version: a number with an optional modifier (such as "beta") and its number
    /// and priority.
    /// </summary>
    public interface IVersionPart
    {
        int Number { get; }

        string Modifier { get; }

        int ModifierNumber { get; }

        int ModifierPriority { get; }
    }
}
