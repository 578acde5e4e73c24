/*
 * Exposes a remote aspect definition as IAspectDefinition, and its static ValueOf builds a remote
 * definition from any IAspectDefinition. The constructor gathers the property names into a set
 * once. Get scans the remote list on each call and wraps the first matching entry in a new
 * ODataContextPropertyDefinitionAdapter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextAspectDefinitionAdapter : IAspectDefinition, IDisposable
    {
        private readonly ODataContextAspectDefinition _odataContextAspectDefinition;
        /// <summary>
        /// KeySet hands out this very set, so a caller that changes it changes the names this
        /// adapter reports.
        /// </summary>
        private readonly ISet<string> _contextPropertyDefinitionsSet = new HashSet<string>();
        private bool _disposed;

        public ODataContextAspectDefinitionAdapter(ODataContextAspectDefinition contextAspectDefinition)
        {
            _odataContextAspectDefinition = contextAspectDefinition;
            foreach (var contextPropertyDefinition in _odataContextAspectDefinition.PropertyDefinitions)
            {
                // Entries sharing a name collapse to one key here, while Get returns the first of
                // them in list order.
                _contextPropertyDefinitionsSet.Add(contextPropertyDefinition.PropertyName);
            }
        }

        public string Name
        {
            get { return _odataContextAspectDefinition.AspectName; }
        }

        public ISet<string> KeySet
        {
            get { return _contextPropertyDefinitionsSet; }
        }

        public IContextPropertyDefinition Get(string localPropertyName)
        {
            foreach (var propertyDefinition in _odataContextAspectDefinition.PropertyDefinitions)
            {
                // String.Equals here is ordinal and case-sensitive, and each entry needs a
                // non-null PropertyName.
                if (propertyDefinition.PropertyName.Equals(localPropertyName))
                {
                    return new ODataContextPropertyDefinitionAdapter(propertyDefinition);
                }
            }
            return null;
        }

        public bool IsIdentifier(string localPropertyName)
        {
            // The name must exist: Get returns null for an unknown name, and reading IsIdentifier
            // from that null throws NullReferenceException.
            return Get(localPropertyName).IsIdentifier;
        }

        public static ODataContextAspectDefinition ValueOf(IAspectDefinition aspectDefinition)
        {
            ODataContextAspectDefinition contextAspectDefinition = new ODataContextAspectDefinition();
            contextAspectDefinition.AspectName = aspectDefinition.Name;
            contextAspectDefinition.PropertyDefinitions = new ObservableCollection<ODataContextPropertyDefinition>();
            // Each key is looked up through Get and converted by the property-definition ValueOf,
            // so the remote list follows KeySet order.
            foreach (var propertyName in aspectDefinition.KeySet)
            {
                contextAspectDefinition.PropertyDefinitions.Add(
                    ODataContextPropertyDefinitionAdapter.ValueOf(aspectDefinition.Get(propertyName)));
            }

            return contextAspectDefinition;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag makes later Dispose calls do nothing once the wrapped definition has
                // been disposed.
                if (!_disposed)
                {
                    (_odataContextAspectDefinition as IDisposable)?.Dispose();
                    _disposed = true;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
