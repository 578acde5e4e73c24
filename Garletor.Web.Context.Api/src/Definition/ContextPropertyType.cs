namespace Garletor.Web.Context.Api.Definition
{
    /// <summary>
    /// The value types a context property can have.
    /// </summary>
    public enum ContextPropertyType
    {
        STRING,
        INTEGER,
        BOOLEAN,
        FLOAT,
        SET,
        PATH,
        VERSION
    }
}
