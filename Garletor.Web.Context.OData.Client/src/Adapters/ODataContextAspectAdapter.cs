/*
 * Presents one remote aspect as an IAspect by copying its context properties, once at
 * construction, into a dictionary keyed by property name, with each property wrapped in an
 * ODataContextPropertyAdapter. All lookups then read that dictionary.
 */
using System;
using System.Collections.Generic;
using Garletor.Web.Context.Api;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextAspectAdapter : IAspect, IDisposable
    {
        private Dictionary<string, IContextProperty> _properties = new Dictionary<string, IContextProperty>();

        public ODataContextAspectAdapter(ODataAspect oDataAspect)
        {
            foreach (var contextProperty in oDataAspect.ContextProperties)
            {
                // Dictionary.Add throws ArgumentException on a repeated property name, so an
                // aspect carrying two properties with the same name fails to construct.
                _properties.Add(contextProperty.PropertyName, new ODataContextPropertyAdapter(contextProperty));
            }
        }

        public void Dispose()
        {
        }

        public IContextProperty GetProperty(string propertyName)
        {
            if (ContainsKey(propertyName))
            {
                return _properties[propertyName];
            }
            return null;
        }

        public bool ContainsKey(string propertyName)
        {
            return _properties.ContainsKey(propertyName);
        }

        public object Get(string propertyName)
        {
            // Null comes back both for an unknown name and for a property whose value is null;
            // ContainsKey tells the two apart.
            if (ContainsKey(propertyName))
            {
                return _properties[propertyName].Value;
            }
            return null;
        }

        public int Size
        {
            get { return _properties.Count; }
        }

        public bool Empty
        {
            get { return _properties.Count == 0; }
        }

        public ISet<string> KeySet
        {
            get
            {
                // A new set is built on each read, so callers may change it without touching this
                // adapter.
                ISet<string> result = new HashSet<string>();
                foreach (var propertyName in _properties.Keys)
                {
                    result.Add(propertyName);
                }
                return result;
            }
        }

        public IAspectDefinition Definition
        {
            get { throw new NotSupportedException(); }
        }
    }
}
