/*
 * Resolves type names, and interfaces or abstract types, to types from the loaded non-dynamic
 * assemblies, skipping any type marked with IgnoreTypeLoadingAttribute. Find tries Type.GetType,
 * then each assembly's GetType, then a scan of every loaded type by namespace-qualified or short
 * name. FindConcreteType maps collection interfaces to Dictionary, HashSet or List, and other
 * interfaces or abstract types to the first matching concrete class. Both keep their hits in
 * static concurrent dictionaries shared by all callers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Finds types among the loaded assemblies by name and concrete implementations of
    /// interfaces and abstract types. Types marked [IgnoreTypeLoading] are never returned.
    /// </summary>
    public static class TypeLoader
    {
        /// <summary>
        /// Keyed by the exact string passed to Find, so a short name and a full name for the same
        /// type become two separate entries.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Type> _byName = new ConcurrentDictionary<string, Type>();
        private static readonly ConcurrentDictionary<Type, Type> _concrete = new ConcurrentDictionary<Type, Type>();

        /// <summary>
        /// The type of that full name ("Namespace.Name", "List`1", assembly-qualified) or, failing
        /// that, of that short name ("AndCriteria"); null when none is loaded.
        /// </summary>
        public static Type Find(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            Type found;
            if (_byName.TryGetValue(typeName, out found))
            {
                return found;
            }

            found = Type.GetType(typeName, false);
            // A type that Type.GetType finds but that is marked ignored is discarded here, so the
            // later scans may still return a different, non-ignored type of that name.
            if (found == null || Ignored(found))
            {
                found = null;
                foreach (Assembly assembly in Assemblies())
                {
                    Type t = assembly.GetType(typeName, false);
                    if (t != null && !Ignored(t))
                    {
                        found = t;
                        break;
                    }
                }
            }
            if (found == null)
            {
                // When two namespaces hold types of the same short name, the first one in assembly
                // enumeration order wins and is then cached for that name.
                found = AllTypes().FirstOrDefault(t => (t.Namespace + "." + t.Name == typeName || t.Name == typeName) && !Ignored(t));
            }
            if (found != null)
            {
                _byName[typeName] = found;
            }
            return found;
        }

        /// <summary>
        /// The type itself when it can be instantiated; List/HashSet/Dictionary for the generic
        /// collection interfaces; else the first loaded non-abstract class implementing it.
        /// </summary>
        public static Type FindConcreteType(Type type)
        {
            if (type == null)
            {
                return null;
            }
            if (!type.IsInterface && !type.IsAbstract)
            {
                return type;
            }
            Type found;
            if (!_concrete.TryGetValue(type, out found))
            {
                // Only found types are kept, so an assembly loaded later is still searched.
                found = SearchConcreteType(type);
                if (found != null)
                {
                    _concrete[type] = found;
                }
            }
            return found;
        }

        private static Type SearchConcreteType(Type t)
        {
            if (t.IsGenericType)
            {
                Type definition = t.GetGenericTypeDefinition();
                Type[] arguments = t.GetGenericArguments();
                // Type arguments carry over unchanged; for example, IDictionary<string,int> yields
                // Dictionary<string,int>.
                if (definition == typeof(IDictionary<,>) || definition == typeof(IReadOnlyDictionary<,>))
                    return typeof(Dictionary<,>).MakeGenericType(arguments);
                if (definition == typeof(ISet<>))
                    return typeof(HashSet<>).MakeGenericType(arguments);
                if (ReflectionUtils.IsTypeGenericeCollectionInterface(t))
                    return typeof(List<>).MakeGenericType(arguments);
            }
            // Open generic classes are excluded because they cannot be instantiated without type
            // arguments.
            return AllTypes().FirstOrDefault(c => c.IsClass && !c.IsAbstract && !c.ContainsGenericParameters && t.IsAssignableFrom(c) && !Ignored(c));
        }

        private static bool Ignored(Type type)
        {
            // Passing false means only an attribute declared on the type itself counts, so a
            // subclass of an ignored type is still returned.
            return type.IsDefined(typeof(IgnoreTypeLoadingAttribute), false);
        }

        private static IEnumerable<Assembly> Assemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic);
        }

        private static IEnumerable<Type> AllTypes()
        {
            foreach (Assembly assembly in Assemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // When some types fail to load, the ones that loaded are still yielded; the
                    // null slots stand for the failures.
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch
                {
                    // Any other failure skips only this assembly and keeps the enumeration going.
                    continue;
                }
                foreach (Type t in types)
                {
                    yield return t;
                }
            }
        }
    }
}
