using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Arguments of ReflectionCache.OnCreateObject: a handler may set CreatedObject for ObjectType.
    /// </summary>
    public class CreateObjectEventArgs : EventArgs
    {
        public CreateObjectEventArgs(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; private set; }

        public object CreatedObject { get; set; }
    }

    /// <summary>
    /// Caches the settable properties of types and creates instances; OnCreateObject handlers
    /// get the first chance to create an object.
    /// </summary>
    public sealed class ReflectionCache
    {
        private static readonly ReflectionCache _instance = new ReflectionCache();

        private readonly ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>> _properties =
            new ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>>();

        private ReflectionCache()
        {
        }

        public static ReflectionCache Instance
        {
            get { return _instance; }
        }

        public event EventHandler<CreateObjectEventArgs> OnCreateObject;

        /// <summary>
        /// An OnCreateObject handler's object, else one made with the parameterless constructor
        /// (public or not). An interface or abstract type is first replaced by a concrete one, so
        /// handlers see the type that will be created.
        /// </summary>
        public object CreateInstance(Type type)
        {
            if (type.IsInterface || type.IsAbstract)
            {
                type = TypeLoader.FindConcreteType(type) ?? type;
            }
            var handler = OnCreateObject;
            if (handler != null)
            {
                var args = new CreateObjectEventArgs(type);
                handler(this, args);
                if (args.CreatedObject != null)
                {
                    return args.CreatedObject;
                }
            }
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Names of the instance properties with a setter (public or not).
        /// </summary>
        public List<string> GetPropertyNames(object obj)
        {
            return GetProperties(obj.GetType()).Keys.ToList();
        }

        public Type GetPropertyType(object obj, string propertyName)
        {
            PropertyInfo property;
            return GetProperties(obj.GetType()).TryGetValue(propertyName, out property) ? property.PropertyType : null;
        }

        /// <summary>
        /// Sets the property, converting a simple value (number, string) to its type when needed.
        /// </summary>
        public void SetPropertyValue(object obj, string propertyName, object value)
        {
            PropertyInfo property = GetProperties(obj.GetType())[propertyName];
            Type type = property.PropertyType;
            if (value != null && !type.IsInstanceOfType(value) && value is IConvertible)
            {
                value = ReflectionUtils.ToNullableType(value, type);
            }
            property.GetSetMethod(true).Invoke(obj, new[] { value });
        }

        private Dictionary<string, PropertyInfo> GetProperties(Type type)
        {
            return _properties.GetOrAdd(type, t =>
            {
                var result = new Dictionary<string, PropertyInfo>();
                // Most derived first, so a property hidden with 'new' keeps the derived one.
                for (Type current = t; current != null && current != typeof(object); current = current.BaseType)
                {
                    foreach (PropertyInfo property in current.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        if (property.GetIndexParameters().Length == 0 && property.GetSetMethod(true) != null && !result.ContainsKey(property.Name))
                        {
                            result[property.Name] = property;
                        }
                    }
                }
                return result;
            });
        }
    }
}
