using System.Collections.Generic;

namespace Garletor.Web.Context.Api.Definition
{
    /// <summary>
    /// The definition of one aspect: its name and its property definitions by local name.
    /// </summary>
    public interface IAspectDefinition
    {
        string Name { get; }

        ISet<string> KeySet { get; }

        IContextPropertyDefinition Get(string localPropertyName);

        bool IsIdentifier(string localPropertyName);
    }
}
