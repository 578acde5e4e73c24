using System;
using System.Collections;
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Meta
{
    using Keyword = Tridion.ContentDelivery.Taxonomies.Keyword;
    /// <summary>COM object that represents the <see cref="T:ComponentPresentationMeta"/> class.</summary>
    public sealed class ComponentPresentationMetaFactory : IDisposable
    {
        /// <summary>
        /// Every call is forwarded to this inner factory, which is scoped by the URI or publication
        /// id given to the constructor.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Meta.IComponentPresentationMetaFactory _factory;

        /// <summary>Create instance of the binder factory to load page and component meta from.</summary>
        /// <param name="uri">The url of a Tridion page item.</param>
        /// <returns>The new instance of the ComponentPresentationMetaFactory.</returns>
        public ComponentPresentationMetaFactory(string uri)
        {
            // The string is passed unchanged to the library factory; it is not parsed here.
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.ComponentPresentationMetaFactory(uri);
        }

        /// <summary>Create instance of the binder factory to load page and component meta from.</summary>
        /// <param name="publicationId">publication Id.</param>
        /// <returns></returns>
        public ComponentPresentationMetaFactory(int publicationId)
        {
            // Integer form of the scope; the lookups below resolve within this publication.
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.ComponentPresentationMetaFactory(publicationId);
        }

        /// <summary>Tries to get the Meta for the component that matches both the <i>componentId</i> and the <i>componentTemplateId</i>. Will return null if no
        /// Component Presentation is found with the matching componentId + componentTemplateId.Depends on the Component and Component Template existing in the publication that is scoping this factory.</summary>
        /// <param name="componentId">The tcm id of the requested component, (for instance 4)</param>
        /// <param name="componentTemplateId">The tcm id of the requested component, (for instance 4)</param>
        /// <returns></returns> 
        public ComponentPresentationMeta GetMeta(int componentId, int componentTemplateId)
        {
            // Both ids are bare numbers and resolve within the publication that scopes this
            // factory. No match gives null through Wrap.
            return Wrap(_factory.GetMeta(componentId, componentTemplateId));
        }

        /// <summary>Tries to get the Meta for the component that matches both the <i>componentUri</i> and the <i>componentTemplateUri</i>. Will return null if no
        /// Component Presentation is found with the matching componentUri + componentTemplateUri.</summary>
        /// <param name="componentUri">The tcm uri of the requested component, (for instance tcm:5-4)</param>
        /// <param name="componentTemplateUri">The tcm uri of the requested component, (for instance tcm:5-4)</param>
        /// <returns></returns> 
        public ComponentPresentationMeta GetMeta(string componentUri, string componentTemplateUri)
        {
            // The URI forms carry the publication themselves. No match gives null, as with the int
            // overload.
            return Wrap(_factory.GetMeta(componentUri, componentTemplateUri));
        }

        /// <summary>Returns a list of ComponentPresentations that use this component.</summary>
        /// <param name="componentUri">The uri of the requested component (tcm:5-4)</param>
        /// <returns>List of <see cref="ComponentPresentationMeta"/> items.</returns>
        public IList GetMetaByComponent(string componentUri)
        {
            // Returns a non-generic IList of wrappers, so callers must cast each element to
            // ComponentPresentationMeta.
            IList componentPresentationMetas = Conversions.Convert(_factory.GetMetaByComponent(componentUri));

            return componentPresentationMetas;
        }

        /// <summary>Use this method to get the component meta data items contained by the pages which are classified by the  
        /// given keyword. For example, get all components which are referenced by pages which are classified 
        /// under taxonomy=keywords and keyword=Animal</summary>
        /// <param name="taxonomyKeyword">Keyword whose associated pages will be loaded.</param>
        /// <param name="templateUri">URI of the template for which the ComponentPresentation object is called.</param>
        /// <param name="includeBranchedKeywords">Include items tagged by sibling keywords (i.e. branching keywords)</param>
        /// <returns></returns>
        public ComponentPresentationMeta[] GetTaxonomyComponentPresentationMeta(Keyword taxonomyKeyword, string templateUri, bool includeBranchedKeywords)
        {
            // The keyword is unwrapped via Wrapped, so a null taxonomyKeyword throws a
            // NullReferenceException here before the library is called.
            var componentPresentationMetas = Conversions.Convert(_factory.GetTaxonomyComponentPresentationMetas(taxonomyKeyword.Wrapped, templateUri, includeBranchedKeywords));

            // A second conversion turns the intermediate collection into a typed
            // ComponentPresentationMeta array for the return type.
            return Conversions.Convert<ComponentPresentationMeta>(componentPresentationMetas);
        }

        /// <summary>Use this method to get the component meta data items contained by the pages which are classified by the  
        /// given keyword/s. For example, get all components which are referenced by pages which are classified 
        /// under taxonomy=keywords and keyword=Animal</summary>
        /// <param name="taxonomyKeywords">Keywords whose associated pages will be loaded.</param>
        /// <param name="templateUri">URI of the template for which the ComponentPresentation object is called.</param>
        /// <param name="includeBranchedKeywords">Include items tagged by sibling keywords (i.e. branching keywords)</param>
        /// <returns></returns>
        public ComponentPresentationMeta[] GetTaxonomyComponentPresentationMeta(Keyword[] taxonomyKeywords, string templateUri, bool includeBranchedKeywords)
        {
            // The array of keyword wrappers is first converted to library keywords, then the
            // results go through the same two-step conversion as the single-keyword overload.
            var componentPresentationMetas = Conversions.Convert(_factory.GetTaxonomyComponentPresentationMetas(Conversions.Convert(taxonomyKeywords), templateUri, includeBranchedKeywords));

            // This typed conversion is needed because the first Convert does not yield a
            // ComponentPresentationMeta array.
            return Conversions.Convert<ComponentPresentationMeta>(componentPresentationMetas);
        }

        /// <summary>Use this method to get a list of keywords associated with the components or/and the component's 
        /// taxonomy keywords. The context keyword gives additional scope to the search with respect to the given taxonomy. 
        /// The context keyword defines the taxonomy from which to get the keywords. For example, get keywords 
        /// from the taxonomy age. If no context keyword is provided, all keywords from the first taxonomy 
        /// will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like 
        /// Core or filter taxonomy. Filter taxonomy might contain lots of configuration keywords which might not be 
        /// tagged to the content. If no context keyword is provided and the pages are in multiple publications 
        /// with different taxonomies then this method returns nothing. Getting keywords without a context keyword could result into unnecessary errors.</summary>
        /// <param name="componentUris">URIs for which the keywords will be loaded.</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns></returns>
        public Keyword[] GetTaxonomyKeywords(string[] componentUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // A null taxonomy URI means no taxonomy restriction is passed down.
            return GetTaxonomyKeywords(null, componentUris, contextKeyword, taxonomyFilter);
        }

        /// <summary>Use this method to get a list of keywords associated with the component or/and the component's 
        /// taxonomy keywords. The context keyword gives additional scope to the search with respect to the given taxonomy. 
        /// The context keyword defines the taxonomy from which to get the keywords. For example, get keywords 
        /// from the taxonomy age. If no context keyword is provided, all keywords from the first taxonomy 
        /// will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like 
        /// Core or filter taxonomy. Filter taxonomy might contain lots of configuration keywords which might not be 
        /// tagged to the content. If no context keyword is provided and the pages are in multiple publications 
        /// with different taxonomies then this method returns nothing. Getting keywords without a context keyword could result into unnecessary errors.</summary>
        /// <param name="componentUri">URI for which the keywords will be loaded.</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns></returns>
        public Keyword[] GetTaxonomyKeywords(string componentUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Single-URI variant; it delegates with a null taxonomy URI, like the array overload.
            return GetTaxonomyKeywords(null, componentUri, contextKeyword, taxonomyFilter);
        }

        /// <summary>Use this method to get a list of keywords associated with the component or/and the 
        /// component's taxonomy keywords. The context keyword gives additional scope to the search with respect 
        /// to the given taxonomy. The context keyword defines the taxonomy from which to get the keywords. 
        /// For example, get keywords from the taxonomy age. If no context keyword is provided, all keywords 
        /// from the first taxonomy will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like Core or filter taxonomy. Filter taxonomy might contain lots of configuration keywords which might not be tagged to the content. 
        /// If no context keyword is provided and the pages are in multiple publications with different taxonomies then this method returns nothing. 
        /// Getting keywords without a context keyword could result into unnecessary errors. </summary>
        /// <param name="taxonomyUri">A taxonomy name. This can be a taxonomy you want to only retrieve keywords from</param>
        /// <param name="componentUri">The uri of the component. If componentUri not given then publication will consider.</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns></returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string componentUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // taxonomyFilter is dereferenced via Wrapped, so it must not be null; contextKeyword
            // is converted before the call.
            return Conversions.Convert(_factory.GetTaxonomyKeywords(taxonomyUri, componentUri, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped));
        }

        /// <summary>Use this method to get a list of keywords associated with the component or/and the 
        /// component's taxonomy keywords. The context keyword gives additional scope to the search with respect 
        /// to the given taxonomy. The context keyword defines the taxonomy from which to get the keywords. 
        /// For example, get keywords from the taxonomy age. If no context keyword is provided, all keywords 
        /// from the first taxonomy will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like Core 
        /// or filter taxonomy. Filter taxonomy might contain lots of configuration keywords which might not be tagged to the content. 
        /// If no context keyword is provided and the pages are in multiple publications with different taxonomies then this method returns nothing. 
        /// Getting keywords without a context keyword could result into unnecessary errors. </summary>
        /// <param name="taxonomyUri">A taxonomy name. This can be a taxonomy you want to only retrieve keywords from</param>
        /// <param name="componentUris">An array of componentUris. If componentUris are null or empty, publication will consider for page dependencies.</param>
        /// <param name="contextKeyword">The context keyword</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param> 
        /// <returns></returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string[] componentUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Array form of the method above, with the same non-null requirement on
            // taxonomyFilter.
            return Conversions.Convert(_factory.GetTaxonomyKeywords(taxonomyUri, componentUris, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped));
        }

        /// <summary>
        /// A missing presentation gives null rather than a wrapper around null.
        /// </summary>
        internal ComponentPresentationMeta Wrap(Garletor.Web.Delivery.Model.Meta.IComponentPresentationMeta o)
        {
            if (o == null)
            {
                return null;
            }

            return new ComponentPresentationMeta(o);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
