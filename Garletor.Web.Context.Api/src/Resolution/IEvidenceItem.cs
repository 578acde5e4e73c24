namespace Garletor.Web.Context.Api.Resolution
{
    /// <summary>
    /// One piece of evidence, such as a request header: its key, its value and where it came from.
    /// </summary>
    public interface IEvidenceItem
    {
        string Key { get; }

        object Value { get; }

        string Origin { get; }
    }
}
