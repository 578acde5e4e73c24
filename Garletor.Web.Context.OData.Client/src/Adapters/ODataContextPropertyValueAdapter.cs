/*
 * Converts context property values between the remote form, a Type tag plus one field per kind,
 * and the local objects callers use. GetValue reads the field chosen by the tag, while the static
 * ValueOf fills the field for a local type and sets the matching tag. ValueOfContextPropertyType
 * maps a local type to the remote enum by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Web.Context.Api.Definition;
using Garletor.Web.Context.Api.Types;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextPropertyValueAdapter
    {
        private readonly ODataContextPropertyValue _oDataContextPropertyValue;

        public ODataContextPropertyValueAdapter(ODataContextPropertyValue oDataContextPropertyValue)
        {
            _oDataContextPropertyValue = oDataContextPropertyValue;
        }

        public object GetValue()
        {
            // An untagged value, with Type null, is read as STRING, so only StringValue is looked
            // at.
            switch (_oDataContextPropertyValue.Type ?? ODataContextPropertyType.STRING)
            {
                case ODataContextPropertyType.STRING:
                    return _oDataContextPropertyValue.StringValue;
                case ODataContextPropertyType.INTEGER:
                    return _oDataContextPropertyValue.IntegerValue;
                case ODataContextPropertyType.BOOLEAN:
                    return _oDataContextPropertyValue.BooleanValue;
                case ODataContextPropertyType.VERSION:
                    // VersionValue must be set for a VERSION value; its three parts may each be
                    // null and stay null in the GenericVersion.
                    var oDataVersion = _oDataContextPropertyValue.VersionValue;
                    IVersion genericVersion =
                        new GenericVersion(oDataVersion.Name, convertToIVersionPart(oDataVersion.MajorVersionPart),
                            convertToIVersionPart(oDataVersion.MinorVersionPart),
                            convertToIVersionPart(oDataVersion.IncrementalVersionPart));
                    return genericVersion;
                case ODataContextPropertyType.SET:
                    // The remote collection is copied into a new HashSet, so repeated strings
                    // collapse and changes to the result never reach the remote value.
                    ISet<string> stringSet = new HashSet<string>();
                    foreach (var value in _oDataContextPropertyValue.SetValue)
                    {
                        stringSet.Add(value);
                    }
                    return stringSet;
                case ODataContextPropertyType.PATH:
                    // PathValue must be set; its key and segments go into a new
                    // GenericContextSegmentPath.
                    return new GenericContextSegmentPath(_oDataContextPropertyValue.PathValue.Key,
                        _oDataContextPropertyValue.PathValue.Segments);
                case ODataContextPropertyType.FLOAT:
                    return _oDataContextPropertyValue.FloatValue;

                default:
                    return _oDataContextPropertyValue.StringValue;
            }
        }

        private IVersionPart convertToIVersionPart(ODataVersionPart oDataVersionPart)
        {
            IVersionPart iVersionPart = null;
            // A missing part passes through as null instead of failing.
            if (oDataVersionPart != null)
            {
                iVersionPart = new GenericVersionPart(oDataVersionPart.Number, oDataVersionPart.Modifier, oDataVersionPart.ModifierNumber, oDataVersionPart.ModifierPriority);
            }
            return iVersionPart;
        }

        public static ODataContextPropertyValue ValueOf(object objectValue, ContextPropertyType type)
        {
            ODataContextPropertyValue oDataContextPropertyValue = new ODataContextPropertyValue() { };

            // Each cast expects the exact runtime type. A boxed long for INTEGER or a double for
            // FLOAT throws InvalidCastException, and null for INTEGER, BOOLEAN or FLOAT throws
            // NullReferenceException, while null for STRING just stores null.
            switch (type)
            {
                case ContextPropertyType.STRING:
                    oDataContextPropertyValue.StringValue = (string)objectValue;
                    oDataContextPropertyValue.Type = ODataContextPropertyType.STRING;
                    break;
                case ContextPropertyType.INTEGER:
                    oDataContextPropertyValue.IntegerValue = ((int)objectValue);
                    oDataContextPropertyValue.Type = ODataContextPropertyType.INTEGER;
                    break;
                case ContextPropertyType.BOOLEAN:
                    oDataContextPropertyValue.BooleanValue = ((bool)objectValue);
                    oDataContextPropertyValue.Type = ODataContextPropertyType.BOOLEAN;
                    break;
                case ContextPropertyType.FLOAT:
                    oDataContextPropertyValue.FloatValue = ((float)objectValue);
                    oDataContextPropertyValue.Type = ODataContextPropertyType.FLOAT;
                    break;
                // SET, PATH and VERSION require the remote collection, path and version types here,
                // not the ISet, GenericContextSegmentPath and GenericVersion that GetValue produces,
                // so a value read by GetValue does not convert back through this method.
                case ContextPropertyType.SET:
                    oDataContextPropertyValue.SetValue = ((ObservableCollection<string>)objectValue);
                    oDataContextPropertyValue.Type = ODataContextPropertyType.SET;
                    break;
                case ContextPropertyType.PATH:
                    oDataContextPropertyValue.PathValue = ((ODataContextSegmentPath)objectValue);
                    oDataContextPropertyValue.Type = ODataContextPropertyType.PATH;
                    break;
                case ContextPropertyType.VERSION:
                    oDataContextPropertyValue.VersionValue = ((ODataVersion)objectValue);
                    oDataContextPropertyValue.Type = ODataContextPropertyType.VERSION;
                    break;
                default:
                    // Any type outside the seven handled above is stored as a string, so
                    // objectValue must then be a string or null.
                    oDataContextPropertyValue.StringValue = (string)objectValue;
                    oDataContextPropertyValue.Type = ODataContextPropertyType.STRING;
                    break;
            }
            return oDataContextPropertyValue;
        }

        public static ODataContextPropertyType ValueOfContextPropertyType(ContextPropertyType type)
        {
            // Each remote member's name is compared with the local name uppercased. For example,
            // ContextPropertyType.PATH gives "PATH", which equals the name of
            // ODataContextPropertyType.PATH, so that member is returned. Remote names are compared
            // as they are, so only uppercase remote names can match.
            foreach (ODataContextPropertyType propertyType in Enum.GetValues(typeof(ODataContextPropertyType)))
            {
                if (propertyType.ToString().Equals(type.ToString().ToUpper()))
                {
                    return propertyType;
                }
            }
            // This is reached only when no remote member's name matches, and it throws a plain
            // Exception naming the type.
            throw new Exception(type + " is not a supported ContextPropertyType");
        }
    }
}
