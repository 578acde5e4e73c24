namespace Garletor.Web.Context.Api.Definition
{
    /// <summary>
    /// A property name made of an aspect name and a local property name.
    /// </summary>
    public class GenericContextPropertyName : IContextPropertyName
    {
        public GenericContextPropertyName(string aspectName, string propertyName)
        {
            AspectName = aspectName;
            LocalPropertyName = propertyName;
        }

        public string AspectName { get; private set; }

        public string LocalPropertyName { get; private set; }
    }
}
