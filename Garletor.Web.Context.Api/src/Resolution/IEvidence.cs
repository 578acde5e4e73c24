using System.Collections.Generic;

namespace Garletor.Web.Context.Api.Resolution
{
    /// <summary>
    /// The evidence a context is resolved from: a sequence of evidence items.
    /// </summary>
    public interface IEvidence : IEnumerable<IEvidenceItem>
    {
    }
}
