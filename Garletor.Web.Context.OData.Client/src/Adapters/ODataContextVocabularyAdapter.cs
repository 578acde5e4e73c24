/*
 * Presents a remote vocabulary, which holds one flat list of property definitions, as an
 * IContextVocabulary. KeySet, Get and FindPropertyDefinition first group that list into one remote
 * aspect definition per aspect name, cached in aspectDefinitions, and then wrap the cached entry
 * in an ODataContextAspectDefinitionAdapter. PropertyDefinitions skips the cache and wraps the
 * flat list directly. The static ValueOfVocabulary turns any vocabulary back into the flat remote
 * form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Web.Context.Api;
using Garletor.Web.Context.Api.Definition;

namespace Garletor.Web.Context.OData.Client.Adapters
{
    public class ODataContextVocabularyAdapter : IContextVocabulary, IDisposable
        {
            private readonly ODataContextVocabulary _contextVocabulary;
            /// <summary>
            /// Maps each aspect name to its grouped definition; it is built by
            /// InitializeAspectDefinitionsIfNeeded and never cleared.
            /// </summary>
            private Dictionary<string, ODataContextAspectDefinition> aspectDefinitions = new Dictionary<string, ODataContextAspectDefinition>();

            public ODataContextVocabularyAdapter(ODataContextVocabulary contextVocabulary)
            {
                _contextVocabulary = contextVocabulary;
            }

            public void Dispose()
            {
            }

            public ISet<string> KeySet
            {
                get
                {
                    InitializeAspectDefinitionsIfNeeded();
                    // This is a copy, so changing it leaves the cache alone.
                    return new HashSet<string>(aspectDefinitions.Keys);
                }
            }

            public string Id
            {
                get { return _contextVocabulary.Id; }
            }

            public IAspectDefinition Get(string aspectName)
            {
                InitializeAspectDefinitionsIfNeeded();
                ODataContextAspectDefinition aspectDefinition = null;
                // A miss leaves aspectDefinition null and gives null below; a null aspectName
                // makes the dictionary throw ArgumentNullException.
                aspectDefinitions.TryGetValue(aspectName, out aspectDefinition);
                if (aspectDefinition != null)
                {
                    return new ODataContextAspectDefinitionAdapter(aspectDefinition);
                }
                return null;
            }

            public IContextPropertyDefinition FindPropertyDefinition(string aspectName, string propertyName)
            {
                return FindPropertyDefinition(new GenericContextPropertyName(aspectName, propertyName));
            }

            public IContextPropertyDefinition FindPropertyDefinition(IContextPropertyName propertyName)
            {
                InitializeAspectDefinitionsIfNeeded();
                if (aspectDefinitions.ContainsKey(propertyName.AspectName))
                {
                    // Null comes back both when the aspect is unknown and, through the adapter's
                    // Get, when the aspect exists but lacks the property.
                    return new ODataContextAspectDefinitionAdapter(aspectDefinitions[propertyName.AspectName])
                        .Get(propertyName.LocalPropertyName);
                }
                return null;
            }

            public IList<IContextPropertyDefinition> PropertyDefinitions
            {
                get
                {
                    IList<IContextPropertyDefinition> propertyDefinitions = new List<IContextPropertyDefinition>();
                    foreach (var definition in _contextVocabulary.PropertyDefinitions)
                    {
                        // This applies the same filter as the grouping, so both views hold the
                        // same entries; each read wraps them in new adapters.
                        if (definition.AspectName != null && definition.PropertyName != null)
                        {
                            propertyDefinitions.Add(new ODataContextPropertyDefinitionAdapter(definition));
                        }
                    }
                    return propertyDefinitions;
                }
            }

            private void InitializeAspectDefinitionsIfNeeded()
            {
                // The cache is built at most once: once it has entries, later calls return at
                // once, so definitions added to the remote list afterwards are not seen. If no
                // entry has both names, the cache stays empty and the loop runs again on each
                // call.
                if (aspectDefinitions.Count == 0 && _contextVocabulary.PropertyDefinitions.Count > 0)
                {
                    foreach (var definition in _contextVocabulary.PropertyDefinitions)
                    {
                        // Definitions missing either name are skipped, so TryGetValue never sees a
                        // null key.
                        if (definition.AspectName != null && definition.PropertyName != null)
                        {
                            ODataContextAspectDefinition aspectDefinition;
                            aspectDefinitions.TryGetValue(definition.AspectName, out aspectDefinition);
                            if (aspectDefinition == null)
                            {
                                aspectDefinition = new ODataContextAspectDefinition
                                {
                                    AspectName = definition.AspectName
                                };
                                // The definition is added below; this depends on the
                                // initialiser creating PropertyDefinitions.
                                aspectDefinitions.Add(aspectDefinition.AspectName, aspectDefinition);
                            }
                            // Definitions keep the order of the flat list within their aspect.
                            aspectDefinition.PropertyDefinitions.Add(definition);
                        }
                    }
                }
            }

            public static ODataContextVocabulary ValueOfVocabulary(IContextVocabulary contextVocabulary)
            {
                var oDataContextVocabulary = new ODataContextVocabulary
                {
                    Id=contextVocabulary.Id,
                };

                ObservableCollection<ODataContextPropertyDefinition> propertyDefinitions = new ObservableCollection <ODataContextPropertyDefinition>();
                // Only Id and the converted definitions are copied. The grouping by aspect is not
                // stored, since the remote vocabulary holds a flat list.
                foreach (var definition in contextVocabulary.PropertyDefinitions)
                {
                    propertyDefinitions.Add(ODataContextPropertyDefinitionAdapter.ValueOf(definition));
                }
                oDataContextVocabulary.PropertyDefinitions = propertyDefinitions;

                return oDataContextVocabulary;
            }
        }

    
}
