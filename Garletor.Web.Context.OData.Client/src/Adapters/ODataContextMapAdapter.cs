/*
 * Indexes a resolved remote context map by aspect name, wrapping each aspect in an
 * ODataContextAspectAdapter, and answers lookups from that index. A full property name is resolved
 * in two steps, aspect first and then local property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Context.Api;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextMapAdapter : IContextMap, IDisposable
    {
        private readonly Dictionary<string, IAspect> _aspects = new Dictionary<string, IAspect>();

        public ODataContextMapAdapter(ODataContextMap oDataContextMap)
        {
            foreach (var aspect in oDataContextMap.Aspects)
            {
                // The aspect's name is read from its first property, so an aspect with no
                // properties cannot be keyed and is left out of Get, Size and KeySet. A repeated
                // aspect name makes Add throw ArgumentException.
                if (aspect.ContextProperties.Count > 0)
                {
                    _aspects.Add(aspect.ContextProperties[0].AspectName, new ODataContextAspectAdapter(aspect));
                }
            }
        }

        public void Dispose()
        {
        }

        public IAspect Get(string aspectName)
        {
            if (ContainsKey(aspectName))
            {
                return _aspects[aspectName];
            }
            return null;
        }

        public bool ContainsKey(string aspectName)
        {
            return _aspects.ContainsKey(aspectName);
        }

        public object Get(IContextPropertyName contextPropertyName)
        {
            var aspectName = contextPropertyName.AspectName;
            // For a name with aspect a and local name b, this returns aspect a's value for b. It
            // returns null when either level is missing or when the value itself is null.
            if (_aspects.ContainsKey(aspectName))
            {
                var aspect = _aspects[aspectName];
                if (aspect.ContainsKey(contextPropertyName.LocalPropertyName))
                {
                    return aspect.Get(contextPropertyName.LocalPropertyName);
                }
            }
            return null;
        }

        public int Size
        {
            get { return _aspects.Count(); }
        }

        public bool Empty
        {
            get { return _aspects.Count == 0; }
        }

        public ISet<string> KeySet
        {
            get
            {
                // A fresh copy is built on each read, so changing it does not touch the index.
                ISet<string> result = new HashSet<string>();
                foreach (var aspectName in _aspects.Keys)
                {
                    result.Add(aspectName);
                }
                return result;
            }
        }
    }
}
