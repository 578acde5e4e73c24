namespace Tridion.ContentDelivery.DynamicContent
{    
    using System;
    using System.Collections;
    using Garletor.Web.Delivery.Dynamic;
    using Garletor.Web.Delivery.Model.Meta;
    using Garletor.Web.Delivery.Model.Taxonomies;
    using Tridion.ContentDelivery.Taxonomies;

    /// <summary>
    /// Provides interface to Component Presentation Object
    /// </summary>
    public sealed class ComponentPresentationFactory : IDisposable
    {
        private readonly IComponentPresentationFactory _factory;

        /// <summary>
        /// Constructor for <see cref="ComponentPresentationFactory"/>
        /// </summary>
        /// <param name="itemUri">uri of the item</param>
        public ComponentPresentationFactory(string itemUri)
        {
            // The factory is bound by item URI for the life of this object.
            _factory = new Garletor.Web.Delivery.Dynamic.ComponentPresentationFactory(itemUri);
        }

        /// <summary>
        /// The ComponentPresentationFactory is the factory for searching and retrieving ComponentPresentation objects from the Broker database.
        /// </summary>
        /// <param name="publicationId">Identifier of the Publication in which this object resides</param>
        public ComponentPresentationFactory(int publicationId)
        {
            // The factory is bound to one publication for the life of this object.
            _factory = new Garletor.Web.Delivery.Dynamic.ComponentPresentationFactory(publicationId);
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/>.
        /// </summary>
        /// <param name="componentId">Component Id of required <see cref="ComponentPresentation"/>.</param>
        /// <param name="templateId">Template Id of required <see cref="ComponentPresentation"/>.</param>
        /// <returns><see cref="ComponentPresentation"/> based on specified Component and Template Id.</returns>        
        public ComponentPresentation GetComponentPresentation(int componentId, int templateId)
        {
            // All lookups go through Wrap, so a missing presentation gives null.
            return Wrap(_factory.GetComponentPresentation(componentId, templateId));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/>.
        /// </summary>
        /// <param name="componentUri">Uri of the Component for required <see cref="ComponentPresentation"/>.</param>
        /// <param name="templateUri">Uri of the Template for required <see cref="ComponentPresentation"/>.</param>
        /// <returns><see cref="ComponentPresentation"/> based on specified Component and Template Uri.</returns>        
        public ComponentPresentation GetComponentPresentation(string componentUri, string templateUri)
        {
            return Wrap(_factory.GetComponentPresentation(componentUri, templateUri));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> given a Publication Id, Component Id and Template Id.
        /// </summary>
        /// <param name="publicationId">The Publication Id.</param>
        /// <param name="componentId">The Component Id.</param>
        /// <param name="templateId">The Template Id.</param>
        /// <returns><see cref="ComponentPresentation"/> based on specified PublicationID, ComponentID and TemplateId.</returns>        
        public ComponentPresentation GetComponentPresentation(int publicationId, int componentId, int templateId)
        {
            // The publication argument overrides the one the factory was built with for this call.
            return Wrap(_factory.GetComponentPresentation(publicationId, componentId, templateId));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> based on the highest priority template suitable for the component.
        /// </summary>
        /// <param name="componentId">Id of the component for which the ComponentPresentation is required.</param>
        /// <returns><see cref="ComponentPresentation"/> with highest priority template.</returns>
        public ComponentPresentation GetComponentPresentationWithHighestPriority(int componentId)
        {
            // Selection of the template by priority is done by the underlying factory.
            return Wrap(_factory.GetComponentPresentationWithHighestPriority(componentId));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> based on the highest priority template suitable for the component.
        /// </summary>
        /// <param name="componentUri">Uri of the component for which the <see cref="ComponentPresentation"/> is required.</param>
        /// <returns><see cref="ComponentPresentation"/> with highest priority template.</returns>
        public ComponentPresentation GetComponentPresentationWithHighestPriority(string componentUri)
        {
            return Wrap(_factory.GetComponentPresentationWithHighestPriority(componentUri));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> based on the lowest priority template suitable for the component.
        /// </summary>
        /// <param name="componentId">The Id of the Component for which the ComponentPresentation is required.</param>
        /// <returns><see cref="ComponentPresentation"/> with the lowest priority template.</returns>        
        public ComponentPresentation GetComponentPresentationWithLowestPriority(int componentId)
        {
            return Wrap(_factory.GetComponentPresentationWithLowestPriority(componentId));
        }
        
        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> based on the lowest priority template suitable for the component.
        /// </summary>
        /// <param name="componentUri">Uri of the Component for which the ComponentPresentation is required.</param>
        /// <returns><see cref="ComponentPresentation"/> with the lowest priority template.</returns>
        public ComponentPresentation GetComponentPresentationWithLowestPriority(string componentUri)
        {
            return Wrap(_factory.GetComponentPresentationWithLowestPriority(componentUri));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> based on a template with specified priority.
        /// </summary>
        /// <param name="componentId">Id of Component for which the ComponentPresentation is required.</param>
        /// <param name="priority">Priority of the template.</param>
        /// <returns><see cref="ComponentPresentation"/> with template of the specified priority.</returns>        
        public ComponentPresentation GetComponentPresentationWithPriority(int componentId, int priority)
        {
            // Priority is passed through unchanged.
            return Wrap(_factory.GetComponentPresentationWithPriority(componentId, priority));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> based on a template with specified priority.
        /// </summary>
        /// <param name="componentUri">The Uri of the Component for which the ComponentPresentation is required.</param>
        /// <param name="priority">Priority of the template.</param>
        /// <returns><see cref="ComponentPresentation"/> with template of the specified priority.</returns>        
        public ComponentPresentation GetComponentPresentationWithPriority(string componentUri, int priority)
        {
            return Wrap(_factory.GetComponentPresentationWithPriority(componentUri, priority));
        }

        /// <summary>
        /// Get a <see cref="ComponentPresentation"/> having a template of the specified format.
        /// </summary>
        /// <param name="componentId">Id of the Component for which the ComponentPresentation is required.</param>
        /// <param name="format">Format of the template.</param>
        /// <returns><see cref="ComponentPresentation"/> with template of the specified format.</returns>
        public ComponentPresentation GetComponentPresentationWithOutputFormat(int componentId, string format)
        {
            // Format is passed through unchanged.
            return Wrap(_factory.GetComponentPresentationWithOutputFormat(componentId, format));
        }

        /// <summary>
        /// Get a ComponentPresentation based on a template with specified format.
        /// </summary>
        /// <param name="componentUri">The Uri of the Component for which the ComponentPresentation is required.</param>
        /// <param name="format">Format of the template</param>
        /// <returns>ComponentPresentation with template of the specified format.</returns>        
        public ComponentPresentation GetComponentPresentationWithOutputFormat(string componentUri, string format)
        {
            return Wrap(_factory.GetComponentPresentationWithOutputFormat(componentUri, format));
        }

        /// <summary>
        /// Get an array of component presentations for a keyword.
        /// </summary>
        /// <param name="keywordKeyword">A keyword object</param>
        /// <param name="templateUri">Uri of a template to filter component presentations</param>
        /// <param name="includeBranchedFacets"><see langword="true"/> to include component presentations tagged with child keywords</param>
        /// <returns>ComponentPresentation[] Array of component presentations</returns>
        public ComponentPresentation[] GetTaxonomyComponentPresentations(
            Keyword keywordKeyword,
            string templateUri,
            bool includeBranchedFacets)
        {
            // A null keyword throws here when reading Wrapped.
            return _factory.GetTaxonomyComponentPresentations(keywordKeyword.Wrapped, templateUri, includeBranchedFacets).Convert();
        }

        /// <summary>
        /// Get an array of component presentations for a series of keywords.
        /// </summary>
        /// <param name="keywordKeywords">An array of keyword objects</param>
        /// <param name="templateUri">Uri of a template to filter component presentations</param>
        /// <param name="includeBranchedFacets"><see langword="true"/> to include component presentations tagged with child keywords</param>
        /// <returns>ComponentPresentation[] Array of component presentations</returns>
        public ComponentPresentation[] GetTaxonomyComponentPresentations(
            Keyword[] keywordKeywords,
            string templateUri,
            bool includeBranchedFacets)
        {
            // The keyword array is converted before the call and the results converted back.
            return _factory.GetTaxonomyComponentPresentations(keywordKeywords.Convert(), templateUri, includeBranchedFacets).Convert();
        }

        /// <summary>
        /// Get all keywords for list of component uris and contextKeyword.
        /// The first element in contextKeywords specifes the taxonomy to use, and the rest of the array is treated as a filter (branch selection).
        /// </summary>
        /// <param name="componentUris">Uri of component whose keywords are required - used to limit the results returned to only taxonomies available for taxonomy fields in the set of components.</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A taxonomy filter, or null to use the default</param>
        /// <returns>Array of keywords, null when the result cannot be determined.</returns>
        public Keyword[] GetTaxonomyKeywords(string[] componentUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Forwards with a null taxonomy URI, which means all taxonomies.
            return GetTaxonomyKeywords(null, componentUris, contextKeyword, taxonomyFilter);
        }

        /// <summary>
        /// Gets all keywords for a component uris and a context keyword.
        /// </summary>
        /// <param name="componentUri">The component uri</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A taxonomy filter, or null to use the default</param>
        /// <returns>Array of keywords, null when the result cannot be determined.</returns>
        public Keyword[] GetTaxonomyKeywords(string componentUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Forwards with a null taxonomy URI, which means all taxonomies.
            return GetTaxonomyKeywords(null, componentUri, contextKeyword, taxonomyFilter);
        }

        /// <summary>
        /// Gets all keywords for a component uri and a context keyword.
        /// </summary>
        /// <param name="taxonomyUri">The taxonomy uri, null for all taxonomies.</param>
        /// <param name="componentUri">Uri of component whose keywords are required - used to limit the results returned to only taxonomies available for taxonomy fields in the set of components</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A taxonomy filter, or null to use the default</param>
        /// <returns>Array of keywords, null when the result cannot be determined.</returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string componentUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // A null filter is passed on as null, so the default filter applies.
            return _factory
                  .GetTaxonomyKeywords(
                      taxonomyUri,
                      componentUri,
                      contextKeyword.Convert(),
                      taxonomyFilter?.Wrapped)
                  .Convert();
        }

        /// <summary>
        /// Gets all keywords for list of component uris and contextKeyword.
        /// The first element in contextKeywords specifes the taxonomy to use, and the rest of the array is treated as a filter (branch selection).
        /// </summary>
        /// <param name="taxonomyUri">The taxonomy uri, null for all taxonomies.</param>
        /// <param name="componentUris">Uri of component whose keywords are required - used to limit the results returned to only taxonomies available for taxonomy fields in the set of components.</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A taxonomy filter, or null to use the default</param>
        /// <returns>Array of keywords, null when the result cannot be determined.</returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string[] componentUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Same as the single URI form, for a list of components.
            return _factory.GetTaxonomyKeywords(taxonomyUri, componentUris, contextKeyword.Convert(), taxonomyFilter?.Wrapped).Convert();
        }

        /// <summary>
        /// Find all <see cref="ComponentPresentation"/> objects for a given component Id in a paginated manner. 
        /// </summary>
        /// <param name="componentId">Component ID</param>
        /// <returns>Paginated set of ComponentPresentation instances</returns>
        /// <remarks>Not supported</remarks>
        public IList FindAllComponentPresentations(int componentId)
        {
            // Result is converted into a non generic list for older callers.
            return _factory.FindAllComponentPresentations(componentId).Convert();
        }

        /// <summary>
        /// Find all <see cref="ComponentPresentation"/> objects for a given component URI in a paginated manner.
        /// </summary>
        /// <param name="componentUri">Component URI</param>
        /// <returns>Paginated set of ComponentPresentation instances</returns>
        /// <remarks>Not supported</remarks>
        public IList FindAllComponentPresentations(string componentUri)
        {
            // URI form of the list lookup, converted the same way.
            return _factory.FindAllComponentPresentations(componentUri).Convert();
        }

        internal ComponentPresentation Wrap(IComponentPresentation p)
        {
            // Null passes through so callers test for null.
            if (p == null)
            {
                return null;
            }
            else
            {
                return new ComponentPresentation(p);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
