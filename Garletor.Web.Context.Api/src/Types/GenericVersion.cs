/*
 * Holds a version value exactly as given to the constructor: its name and its major, minor and
 * incremental parts, unchecked, so any of them may be null; nothing changes them afterwards.
 */
namespace Garletor.Web.Context.Api.Types
{
    public class GenericVersion : IVersion
    {
        public GenericVersion(string name, IVersionPart major, IVersionPart minor, IVersionPart incremental)
        {
            Name = name;
            MajorVersionPart = major;
            MinorVersionPart = minor;
            IncrementalVersionPart = incremental;
        }

        public string Name { get; private set; }

        public IVersionPart MajorVersionPart { get; private set; }

        public IVersionPart MinorVersionPart { get; private set; }

        public IVersionPart IncrementalVersionPart { get; private set; }
    }
}
