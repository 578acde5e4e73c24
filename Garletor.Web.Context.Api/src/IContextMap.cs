using System.Collections.Generic;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.Api
{
    /// <summary>
    /// The resolved context: the aspects worked out from a set of evidence, keyed by aspect name.
    /// </summary>
    public interface IContextMap
    {
        IAspect Get(string aspectName);

        bool ContainsKey(string aspectName);

        /// <summary>
        /// The value of one property, addressed by aspect and property name.
        /// </summary>
        object Get(IContextPropertyName contextPropertyName);

        int Size { get; }

        bool Empty { get; }

        ISet<string> KeySet { get; }
    }
}
