using System.Collections.Generic;

namespace Garletor.Web.Context.Api.Types
{
    /// <summary>
    /// A path value: its segments in order and its key.
    /// </summary>
    public class GenericContextSegmentPath
    {
        public GenericContextSegmentPath(string key, IList<string> segments)
        {
            Key = key;
            Segments = segments;
        }

        public string Key { get; private set; }

        public IList<string> Segments { get; private set; }
    }
}
