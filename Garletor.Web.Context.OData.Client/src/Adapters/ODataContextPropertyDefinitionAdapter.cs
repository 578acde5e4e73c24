/*
 * Wraps a remote property definition as an IContextPropertyDefinition, passing most fields through
 * and translating the type enum and default value on each read. The static ValueOf goes the other
 * way, building a remote definition from any IContextPropertyDefinition. The aspect-definition and
 * vocabulary adapters call it when converting back.
 */
using System;
using System.Linq;
using Garletor.Web.Context.Api.Definition;
using Garletor.Web.Context.Api.Types;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextPropertyDefinitionAdapter : IContextPropertyDefinition, IDisposable
    {
        private readonly ODataContextPropertyDefinition _contextPropertyDefinition;

        public ODataContextPropertyDefinitionAdapter(ODataContextPropertyDefinition oDataContextPropertyDefinition)
        {
            _contextPropertyDefinition = oDataContextPropertyDefinition;
        }

        public void Dispose()
        {
        }

        public string AspectName
        {
            get { return _contextPropertyDefinition.AspectName; }
        }

        public string PropertyName
        {
            get { return _contextPropertyDefinition.PropertyName; }
        }

        public IContextPropertyName Name
        {
            // A new name object is built on every read from AspectName and PropertyName.
            get { return new GenericContextPropertyName(AspectName, PropertyName); }
        }

        public string Expression
        {
            get { return _contextPropertyDefinition.Expression; }
        }

        public ContextPropertyType Type
        {
            get
            {
                // Each remote type maps to the local type of the same name, checked in turn; any
                // value that matches none of the seven falls through to STRING.
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.BOOLEAN))
                {
                    return ContextPropertyType.BOOLEAN;
                }
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.FLOAT))
                {
                    return ContextPropertyType.FLOAT;
                }
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.INTEGER))
                {
                    return ContextPropertyType.INTEGER;
                }
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.PATH))
                {
                    return ContextPropertyType.PATH;
                }
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.SET))
                {
                    return ContextPropertyType.SET;
                }
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.STRING))
                {
                    return ContextPropertyType.STRING;
                }
                if (_contextPropertyDefinition.PropertyType.Equals(ODataContextPropertyType.VERSION))
                {
                    return ContextPropertyType.VERSION;
                }
                return ContextPropertyType.STRING;
            }
        }

        public int ExpressionTrust
        {
            get { return _contextPropertyDefinition.ExpressionTrust; }
        }

        public bool HasExpression
        {
            // Only null counts as no expression; an empty string reports true.
            get { return _contextPropertyDefinition.Expression != null; }
        }

        public object DefaultValue
        {
            get
            {
                // The default value is converted afresh on every read through a new
                // ODataContextPropertyValueAdapter.
                return new ODataContextPropertyValueAdapter(_contextPropertyDefinition.DefaultValue).GetValue();
            }
        }

        public bool IsIdentifier
        {
            get { return _contextPropertyDefinition.Identifier; }
        }

        public System.Collections.Generic.List<string> Requires
        {
            // ToList copies, so changing the returned list leaves the definition alone. Check
            // HasRequires first, since ToList on a null Requires throws ArgumentNullException; the
            // same holds for Implies and HasImplies.
            get { return _contextPropertyDefinition.Requires.ToList(); }
        }

        public System.Collections.Generic.List<string> Implies
        {
            get { return _contextPropertyDefinition.Implies.ToList(); }
        }

        public bool HasImplies
        {
            get { return _contextPropertyDefinition.Implies != null; }
        }

        public bool HasRequires
        {
            get { return _contextPropertyDefinition.Requires != null; }
        }

        public static ODataContextPropertyDefinition ValueOf(IContextPropertyDefinition propertyDefinition)
        {
            // A null default is kept as null rather than passed to the value ValueOf, where
            // unboxing null for INTEGER, BOOLEAN or FLOAT would throw NullReferenceException.
            // Implies and Requires are copied into new collections, so the result shares no list
            // with the source.
            ODataContextPropertyDefinition oDataPropertyDefinition = new ODataContextPropertyDefinition
            {
                AspectName = propertyDefinition.AspectName,
                DefaultValue =  (propertyDefinition.DefaultValue == null) 
                                    ? null
                                    :ODataContextPropertyValueAdapter.ValueOf(propertyDefinition.DefaultValue, propertyDefinition.Type),
                Expression = propertyDefinition.Expression,
                ExpressionTrust = propertyDefinition.ExpressionTrust,
                Identifier = propertyDefinition.IsIdentifier,
                Implies = (propertyDefinition.Implies == null) ? null : new System.Collections.ObjectModel.ObservableCollection<string>(propertyDefinition.Implies),
                PropertyName = propertyDefinition.PropertyName,     
            };
            oDataPropertyDefinition.Requires = (propertyDefinition.Requires == null) ? null : new System.Collections.ObjectModel.ObservableCollection<string>(propertyDefinition.Requires);

            // The remote type is found by name, and ValueOfContextPropertyType throws when no
            // remote type name matches, so an unmatched local type stops the whole conversion.
            oDataPropertyDefinition.PropertyType = ODataContextPropertyValueAdapter.ValueOfContextPropertyType(propertyDefinition.Type);
            return oDataPropertyDefinition;
        }
    }
}
