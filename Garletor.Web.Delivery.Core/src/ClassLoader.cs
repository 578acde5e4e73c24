using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Loads the instance of a given type from the entry assembly and its referenced assemblies.
    /// </summary>
    public static class ClassLoader
    {
        /// <summary>
        /// Loads the instance of a type in an assembly
        /// </summary>
        /// <param name="assemblyPrefix">The prefix of the assembly to be loaded</param>
        /// <typeparam name="T">The type to be loaded</typeparam>
        /// <returns>Returns an instance of the type within the entry assembly</returns>
        public static T Load<T>(string assemblyPrefix)
        {
            // Any failure is logged at debug level and produces default(T), so callers must handle
            // a null result.
            try
            {
                //
                // Find first a concrete type in currently loaded assemblies, that may be a very
                // fast call if extensions were loaded in other modules as part of application init.
                //
                Type concreteType = TypeLoader.FindConcreteType(typeof(T));
                if (concreteType != null)
                {
                    // Types already present in loaded assemblies take priority over the
                    // assembly-graph search below.
                    return (T)ReflectionCache.Instance.CreateInstance(concreteType);
                }

                //
                // Else try our best to navigate assembly graph to find what we need - 
                // an instance of a concrete type that implements the requested interface.
                //
                return LoadInstance<T>(assemblyPrefix);
            }
            catch (Exception e)
            {
                Logger.Debug("Problem loading assemblies.", e);
            }
            return default(T);
        }

        /// <summary>
        /// Searches first the entry assembly, then loaded assemblies whose full name starts with
        /// the prefix, ignoring case; the first match wins.
        /// </summary>
        private static T LoadInstance<T>(string assemblyPrefix)
        {
            try
            {
                //
                // Check entry assembly first since it's the most likely place to find what we need in a standard/expected deployment.
                //
                T instance = LoadInstance<T>(Assembly.GetEntryAssembly(), assemblyPrefix);
                if (instance != null)
                {
                    return instance;
                }

                //
                // Attempt to locate other Assemblies matching our prefix that were already loaded in memory.
                //
                List<Assembly> projectAssemblies =
                    AppDomain.CurrentDomain.GetAssemblies()
                             .Where(x => x.FullName.StartsWith(assemblyPrefix, StringComparison.OrdinalIgnoreCase))
                             .Select(y => y).ToList();

                // Assemblies loaded after the snapshot taken above are not searched in this pass.
                foreach (Assembly assembly in projectAssemblies)
                {
                    instance = LoadInstance<T>(assembly, assemblyPrefix);
                    if (instance != null)
                    {
                        return instance;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Debug("Problem loading assemblies.", e);
            }
            return default(T);
        }

        /// <summary>
        /// Loads prefix-matching references before scanning, although only this assembly's own
        /// defined types are inspected.
        /// </summary>
        private static T LoadInstance<T>(Assembly assembly, string assemblyPrefix)
        {
            if (assembly == null)
            {
                return default(T);
            }

            //
            // Load the referenced assemblies that matched our name pattern...
            //
            LoadReferencedAssemblies(assembly, assemblyPrefix);

            //
            // Now check the assembly as well as its references; if we find a non abstract, concrete type that 
            // extends the requested type - create and return an instance.
            //
            TypeInfo extensionType = assembly.DefinedTypes.FirstOrDefault(t => !t.IsInterface && !t.IsAbstract && t.ImplementedInterfaces.Any(x => x == typeof(T)));
            if (extensionType != null)
            {
                return (T)ReflectionCache.Instance.CreateInstance(extensionType);
            }

            return default(T);
        }

        /// <summary>
        /// Oftentimes custom sitewide type resolver implementations are found in a separate DLL.
        /// As these assemblies are deferred loaded, type search within them is achieved either
        /// via assembly scan (requires first to find the loaded assembly) or by recursively 
        /// loading referenced assemblies that match our naming convention.
        /// </summary>
        /// <param name="assembly">Entry assembly from which to traverse its referenced assemblies</param>
        /// <param name="assemblyPrefix">Any referenced assembly that starts with given string will be loaded.</param>
        public static void LoadReferencedAssemblies(Assembly assembly, string assemblyPrefix)
        {
            // Recurses through newly loaded references; skipping assemblies already loaded bounds
            // the recursion on cyclic or shared references.
            if (assembly == null)
            {
                return;
            }

            try
            {
                //
                // Load the assemblies referenced by the entry assembly that share the same name root as the entry assembly.
                //
                List<AssemblyName> projectReferences = assembly.GetReferencedAssemblies().Where(x => x.Name.StartsWith(assemblyPrefix, StringComparison.OrdinalIgnoreCase))
                                                               .Select(y => y).ToList();

                // No referenced assemblies to load, this would likely be the case if everything was successfully found in entry assembly.
                if (projectReferences.Count == 0)
                {
                    return;
                }

                // The snapshot is taken once per call, so an assembly loaded twice within one loop
                // is compared against stale data.
                Assembly[] currentlyLoadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

                foreach (AssemblyName name in projectReferences)
                {
                    //
                    // Only attempt to load assembly if not already loaded
                    // Oftentimes the first assembly in the reference chain will be already loaded by
                    // the main request via http module.
                    //
                    if (!currentlyLoadedAssemblies.Any(x => x.FullName.Equals(name.FullName, StringComparison.OrdinalIgnoreCase)))
                    {
                        try
                        {
                            // A load failure on one reference is logged, and the remaining
                            // references are still tried.
                            LoadReferencedAssemblies(Assembly.Load(name), assemblyPrefix);
                        }
                        catch (Exception e)
                        {
                            Logger.Debug("Problem loading referenced assembly.", e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Debug("Problem loading referenced assembly.", e);
            }
        }
    }
}
