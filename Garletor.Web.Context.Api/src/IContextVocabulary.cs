using System.Collections.Generic;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.Api
{
    /// <summary>
    /// The named set of property definitions a context is resolved against, grouped by aspect.
    /// </summary>
    public interface IContextVocabulary
    {
        string Id { get; }

        /// <summary>
        /// The aspect names.
        /// </summary>
        ISet<string> KeySet { get; }

        IAspectDefinition Get(string aspectName);

        IContextPropertyDefinition FindPropertyDefinition(string aspectName, string propertyName);

        IContextPropertyDefinition FindPropertyDefinition(IContextPropertyName propertyName);

        IList<IContextPropertyDefinition> PropertyDefinitions { get; }
    }
}
