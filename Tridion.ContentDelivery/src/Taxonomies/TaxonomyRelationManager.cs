using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Tridion.ContentDelivery.DynamicContent.Query;
using Tridion.ContentDelivery.Taxonomies;
using IBrokerCriteria = Garletor.Web.Delivery.Broker.Querying.Criteria.IBrokerCriteria;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// This class provides a set of methods to retrieve taxonomies based on specified contents.
    /// </summary>
    public class TaxonomyRelationManager
    {
        /// <summary>
        /// Created once per instance and reused for every query.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Taxonomies.TaxonomyRelationManager _taxonomyRelationManager;

        /// <summary>
        /// This constructor is responsible for getting TaxonomyRelationManager object.
        /// </summary>
        public TaxonomyRelationManager()
        {
            _taxonomyRelationManager = new Garletor.Web.Delivery.Dynamic.Taxonomies.TaxonomyRelationManager();
        }

        /// <summary>
        /// This method retrieves the Keywords based on the content items and a set of context Keywords.
        /// </summary>
        /// <param name="contentUri">contentUri tells the Content Model URIs, used for retrieving the relationship information in Taxonomies.</param> 
        /// <param name="contextKeyword">contextKeyword represents the context Keywords that are used to further filter the returned Keyword relationships.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="itemType">itemType represents the type of item requested, such as Keyword or Taxonomy.</param>
        /// <returns> An array of the matched Keywords.</returns>
        public Keyword[] GetTaxonomyKeywords(string contentUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter, int itemType)
        {
            // A null contextKeyword becomes an empty array before the call. Null entries are
            // dropped, and so are null keywords in the result.
            return Conversions.Convert(_taxonomyRelationManager.GetTaxonomyKeywords(contentUri, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped, itemType));
        }

        /// <summary>
        /// This method retrieves the Keywords based on the content items and set of Keywords.
        /// </summary>
        /// <param name="contentUris">contentUris tells the Content Model URIs, used for retrieving the relationship information in Taxonomies.</param>
        /// <param name="contextKeyword">contextKeyword represents the context Keywords that are used to further filter the returned Keyword relationships.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="itemType">itemType represents the type of item requested, such as Keyword or Taxonomy.</param>
        /// <returns> An array of the matched Keywords.</returns>
        public Keyword[] GetTaxonomyKeywords(string[] contentUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter, int itemType)
        {
            // Same conversion rules as the single-URI overload: null context keywords become an
            // empty array, and null results are dropped.
            return Conversions.Convert(_taxonomyRelationManager.GetTaxonomyKeywords(contentUris, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped, itemType));
        }

        /// <summary>
        /// This method retrieves the Keywords based on the Taxonomy URI and content item URI.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="contentUri">contentUri tells the Content Model URIs, used for retrieving the relationship information in Taxonomies.</param>
        /// <param name="contextKeyword">contextKeyword represents the context Keywords that are used to further filter the returned Keyword relationships.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="itemType">itemType represents the type of item requested, such as Keyword or Taxonomy.</param>
        /// <returns>An array of the matched Keywords.</returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string contentUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter, int itemType)
        {
            return Conversions.Convert(_taxonomyRelationManager.GetTaxonomyKeywords(taxonomyUri, contentUri, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped, itemType));
        }

        /// <summary>
        /// This method retrieves the Keywords based on the taxonomy uri URI and content URIs.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="contentUris">contentUris tells the Content Model URIs, used for retrieving the relationship information in Taxonomies.</param>
        /// <param name="contextKeyword">contextKeyword represents the context Keywords that are used to further filter the returned Keyword relationships.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="itemType">itemType represents the type of item requested, such as Keyword or Taxonomy.</param>
        /// <returns>An array of the matched Keywords.</returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string[] contentUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter, int itemType)
        {
            return Conversions.Convert(_taxonomyRelationManager.GetTaxonomyKeywords(taxonomyUri, contentUris, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped, itemType));
        }

        /// <summary>
        /// This method retrieves the content related to the Taxonomy Keyword.
        /// </summary>
        /// <param name="taxonomyKeyword">taxonomyKeyword representing the Taxonomy Keyword which should be used to retrieve content.</param>
        /// <param name="includeBranches">includeBranches indicates whether branches should be navigated when performing the search. In this context, A "branch" refers to the node of a keyword directly beneath the specified keyword node. If includeBranches is true, branch nodes (and consequently  the branch node's branch nodes) will be recursively navigated and their content also returned.</param>
        /// <returns>array of content items consisting of content Uris.</returns>
        public string[] GetTaxonomyContent(Keyword taxonomyKeyword, bool includeBranches)
        {
            // A null keyword throws here, because Wrapped is read.
            return _taxonomyRelationManager.GetTaxonomyContent(taxonomyKeyword.Wrapped, includeBranches);
        }

        /// <summary>
        /// This method retrieves the content related to the Taxonomy Keyword.
        /// </summary>
        /// <param name="taxonomyKeywords">taxonomyKeywords array of Taxonomy Keywords which should be used to retrieve content.</param>
        /// <param name="includeBranches">includeBranches indicates whether branches should be navigated when performing the search. In this context, A "branch" refers to the node of a keyword directly beneath the specified keyword node. If includeBranches is true, branch nodes (and consequently  the branch node's branch nodes) will be recursively navigated and their content also returned.</param>
        /// <returns>array of content items consisting of content Uris.</returns>
        public string[] GetTaxonomyContent(Keyword[] taxonomyKeywords, bool includeBranches)
        {
            // Null entries in taxonomyKeywords are skipped, and a null array is sent as an empty
            // one.
            return _taxonomyRelationManager.GetTaxonomyContent(Conversions.Convert(taxonomyKeywords), includeBranches);
        }

        /// <summary>
        /// This method retrieves the content related to the Taxonomy Keyword.
        /// </summary>  
        /// <param name="taxonomyKeyword">taxonomyKeyword representing the Taxonomy Keyword which should be used to retrieve content.</param>
        /// <param name="includeBranches">includeBranches indicates whether branches should be navigated when performing the search. In this context, A "branch" refers to the node of a keyword directly beneath the specified keyword node. If includeBranches is true, branch nodes (and consequently  the branch node's branch nodes) will be recursively navigated and their content also returned.</param>
        /// <param name="additionalCriteria">additionalCriteria further restricts the search.</param>
        /// <returns>array of content items consisting of content Uris.</returns>
        public string[] GetTaxonomyContent(Keyword taxonomyKeyword, bool includeBranches, Criteria additionalCriteria)
        {
            // additionalCriteria must wrap a library IBrokerCriteria. Otherwise the cast throws
            // InvalidCastException, and a null criteria throws NullReferenceException.
            return _taxonomyRelationManager.GetTaxonomyContent(taxonomyKeyword.Wrapped, includeBranches, (IBrokerCriteria)additionalCriteria.WrappedCriteria);
        }

        /// <summary>
        /// This method retrieves the content related to the Taxonomy Keyword.
        /// </summary>
        /// <param name="taxonomyKeywords">taxonomyKeywords array of Taxonomy Keywords which should be used to retrieve content.</param>
        /// <param name="includeBranches">includeBranches indicates whether branches should be navigated when performing the search. In this context, A "branch" refers to the node of a keyword directly beneath the specified keyword node. If includeBranches is true, branch nodes (and consequently  the branch node's branch nodes) will be recursively navigated and their content also returned.</param>
        /// <param name="additionalCriteria">additionalCriteria further restricts the search.</param>
        /// <returns>array of content items consisting of content Uris.</returns>
        public string[] GetTaxonomyContent(Keyword[] taxonomyKeywords, bool includeBranches, Criteria additionalCriteria)
        {
            // The same criteria rules as the single-keyword overload apply. Keyword array nulls
            // are handled as in the overload without criteria.
            return _taxonomyRelationManager.GetTaxonomyContent(Conversions.Convert(taxonomyKeywords), includeBranches, (IBrokerCriteria)additionalCriteria.WrappedCriteria);
        }
    }
}
