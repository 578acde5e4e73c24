using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Type inspection and instance creation used by the JSON reader and the cache serializers.
    /// </summary>
    public static class ReflectionUtils
    {
        private const BindingFlags CtorFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance;

        private static readonly Type[] CollectionInterfaces =
        {
            typeof(IEnumerable<>), typeof(ICollection<>), typeof(IList<>), typeof(ISet<>),
            typeof(IReadOnlyCollection<>), typeof(IReadOnlyList<>)
        };

        /// <summary>
        /// Version of this library (the client library version compared with the service's).
        /// </summary>
        public static Version AssemblyVersion
        {
            get { return typeof(ReflectionUtils).Assembly.GetName().Version; }
        }

        public static string AssemblyFileVersion
        {
            get
            {
                var attribute = typeof(ReflectionUtils).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
                return attribute != null ? attribute.Version : AssemblyVersion.ToString();
            }
        }

        public static bool IsNullableType(Type type)
        {
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        /// <summary>
        /// Converts the value to the underlying type of the nullable type (null stays null).
        /// </summary>
        public static object ToNullableType(object value, Type type)
        {
            if (value == null)
            {
                return null;
            }
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsInstanceOfType(value))
            {
                return value;
            }
            if (underlying.IsEnum)
            {
                return value is string ? Enum.Parse(underlying, (string)value, true) : Enum.ToObject(underlying, value);
            }
            return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }

        public static bool IsTypeDictionary(Type type)
        {
            return type != null && (typeof(IDictionary).IsAssignableFrom(type) || FindGenericInterface(type, typeof(IDictionary<,>)) != null);
        }

        /// <summary>
        /// A generic type with one argument that is, or implements, IList&lt;T&gt;.
        /// </summary>
        public static bool IsTypeGenericList(Type type)
        {
            return type != null && type.IsGenericType && type.GetGenericArguments().Length == 1 && FindGenericInterface(type, typeof(IList<>)) != null;
        }

        public static bool IsTypeGeneric(Type type)
        {
            return type != null && type.IsGenericType;
        }

        /// <summary>
        /// IEnumerable&lt;T&gt;, ICollection&lt;T&gt;, IList&lt;T&gt;, ISet&lt;T&gt; or a read-only collection interface.
        /// </summary>
        public static bool IsTypeGenericeCollectionInterface(Type type)
        {
            return type != null && type.IsInterface && type.IsGenericType && CollectionInterfaces.Contains(type.GetGenericTypeDefinition());
        }

        public static bool IsAssignableFrom(Type target, Type source)
        {
            return target != null && source != null && target.IsAssignableFrom(source);
        }

        public static bool HasAttribute(Type type, Type attributeType)
        {
            if (type == null)
            {
                return false;
            }
            // Serializable is a pseudo attribute kept in the type's flags.
            if (attributeType == typeof(SerializableAttribute))
            {
                return type.IsSerializable;
            }
            return type.IsDefined(attributeType, true);
        }

        /// <summary>
        /// The type's own generic arguments, else those of the dictionary or enumerable interface it
        /// implements (object, object for a plain IDictionary).
        /// </summary>
        public static Type[] GetGenericTypeArguments(Type type)
        {
            if (type.IsGenericType)
            {
                return type.GetGenericArguments();
            }
            Type found = FindGenericInterface(type, typeof(IDictionary<,>)) ?? FindGenericInterface(type, typeof(IEnumerable<>));
            if (found != null)
            {
                return found.GetGenericArguments();
            }
            return typeof(IDictionary).IsAssignableFrom(type) ? new[] { typeof(object), typeof(object) } : Type.EmptyTypes;
        }

        /// <summary>
        /// The element type of an array, list or enumerable type; object when unknown.
        /// </summary>
        public static Type GetGenericListElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            if (type.IsGenericType && type.GetGenericArguments().Length == 1)
            {
                return type.GetGenericArguments()[0];
            }
            Type enumerable = FindGenericInterface(type, typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : typeof(object);
        }

        public static IDictionary CreateGenericDictionaryInstance(Type keyType, Type valueType)
        {
            return (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
        }

        public static IList CreateGenericListInstance(Type elementType)
        {
            return (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
        }

        public static IList CreateArray(Type elementType, int length)
        {
            return Array.CreateInstance(elementType, length);
        }

        /// <summary>
        /// Creates an instance with the constructor matching the arguments, public or not. Without
        /// arguments it goes through ReflectionCache (so OnCreateObject handlers apply). For an
        /// interface or abstract type, a single argument already of that type is returned as it
        /// is; otherwise a concrete type is looked up.
        /// </summary>
        public static object CreateInstance(Type type, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return ReflectionCache.Instance.CreateInstance(type);
            }
            if (type.IsInterface || type.IsAbstract)
            {
                if (args.Length == 1 && type.IsInstanceOfType(args[0]))
                {
                    return args[0];
                }
                type = TypeLoader.FindConcreteType(type);
            }
            return Activator.CreateInstance(type, CtorFlags, null, args, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The attributes of type T on the methods (and their declaring types) of the current
        /// call stack, innermost first.
        /// </summary>
        public static IEnumerable<T> CollectAttributesFromCallStack<T>() where T : Attribute
        {
            var result = new List<T>();
            foreach (StackFrame frame in new StackTrace().GetFrames() ?? new StackFrame[0])
            {
                MethodBase method = frame.GetMethod();
                if (method == null)
                {
                    continue;
                }
                result.AddRange(method.GetCustomAttributes(typeof(T), true).OfType<T>());
                if (method.DeclaringType != null)
                {
                    result.AddRange(method.DeclaringType.GetCustomAttributes(typeof(T), true).OfType<T>());
                }
            }
            return result;
        }

        internal static Type FindGenericInterface(Type type, Type genericInterface)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
            {
                return type;
            }
            return type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface);
        }
    }
}
