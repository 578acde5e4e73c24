/*
 * Holds one version part as given to the constructor, unchecked: its number, an optional modifier
 * string, that modifier's number and its priority, none of which change afterwards.
 */
namespace Garletor.Web.Context.Api.Types
{
    public class GenericVersionPart : IVersionPart
    {
        public GenericVersionPart(int number, string modifier, int modifierNumber, int modifierPriority)
        {
            Number = number;
            Modifier = modifier;
            ModifierNumber = modifierNumber;
            ModifierPriority = modifierPriority;
        }

        public int Number { get; private set; }

        public string Modifier { get; private set; }

        public int ModifierNumber { get; private set; }

        public int ModifierPriority { get; private set; }
    }
}
