/*
 * Adapts one remote context property by pairing a value adapter with a GenericContextPropertyName,
 * both built in the constructor from the property's value, aspect name and property name.
 */
using System;
using Garletor.Web.Context.Api;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextPropertyAdapter : IContextProperty, IDisposable
    {
        private ODataContextPropertyValueAdapter _valueAdapter;
        private IContextPropertyName _contextPropertyName;

        public ODataContextPropertyAdapter(ODataContextProperty oDataContextProperty)
        {
            _valueAdapter = new ODataContextPropertyValueAdapter(oDataContextProperty.PropertyValue);
            _contextPropertyName = new GenericContextPropertyName(oDataContextProperty.AspectName,
                oDataContextProperty.PropertyName);
        }

        public void Dispose()
        {
        }

        public object Value
        {
            // The value is converted on every read, so SET and VERSION values come back as new
            // objects each time.
            get { return _valueAdapter.GetValue(); }
        }

        public IContextPropertyName Name
        {
            get { return _contextPropertyName; }
        }
    }
}
