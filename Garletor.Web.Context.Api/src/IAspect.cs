using System.Collections.Generic;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.Api
{
    /// <summary>
    /// One aspect of a context map (for example browser or device): its properties keyed by local
    /// property name.
    /// </summary>
    public interface IAspect
    {
        IContextProperty GetProperty(string propertyName);

        bool ContainsKey(string propertyName);

        object Get(string propertyName);

        int Size { get; }

        bool Empty { get; }

        ISet<string> KeySet { get; }

        IAspectDefinition Definition { get; }
    }
}
