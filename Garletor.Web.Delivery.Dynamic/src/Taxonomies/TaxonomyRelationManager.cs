using System;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Operators;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Linq;

namespace Garletor.Web.Delivery.Dynamic.Taxonomies
{
    /// <summary>
    /// Manages and retrieves ducuments based on related Keywords
    /// </summary>
    public class TaxonomyRelationManager
    {
        /// <summary>
        /// Retrieves Keywords related to the given Content and additionally applies the given TaxonomyFilter 
        /// on the result
        /// </summary>
        /// <param name="contentURI">TrcmUri to a Document or Component</param>
        /// <param name="taxonomyFilter">filter to retrieve more data related to results (optional, may be null)/param>
        /// <param name="itemType">type of the metadata field relating the Taxonomy and the content item</param>
        /// <returns>List of TaxonomyKeyword objects containing the related Keywords</returns>
        public IKeyword[] GetTaxonomyKeywords(string contentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter, int itemType)
        {
            // Delegates with a null taxonomy URI, so keywords from any taxonomy are returned.
            return GetTaxonomyKeywords(null, contentURI, contextKeywords, taxonomyFilter, itemType);
        }

        /// <summary>
        /// Retrieves Keywords related to the given Content and additionally applies the given TaxonomyFilter 
        /// on the result
        /// </summary>
        /// <param name="contentURI">TrcmUri to a Document or Component</param>
        /// <param name="taxonomyFilter">filter to retrieve more data related to results (optional, may be null)/param>
        /// <param name="itemType">type of the metadata field relating the Taxonomy and the content item</param>
        /// <returns>List of TaxonomyKeyword objects containing the related Keywords</returns>
        public IKeyword[] GetTaxonomyKeywords(string[] contentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter, int itemType)
        {
            // Same as the single-URI overload, without limiting the result to one taxonomy.
            return GetTaxonomyKeywords(null, contentURIs, contextKeywords, taxonomyFilter, itemType);
        }

        /// <summary>
        /// Retrieves Keywords related to the given Content and additionally applies the given TaxonomyFilter 
        /// on the result
        /// </summary>
        /// <param name="contentURI">TrcmUri to a Document or Component</param>
        /// <param name="taxonomyFilter">filter to retrieve more data related to results (optional, may be null)/param>
        /// <param name="itemType">type of the metadata field relating the Taxonomy and the content item</param>
        /// <returns>List of TaxonomyKeyword objects containing the related Keywords</returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string contentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter, int itemType)
        {
            // Wraps the single URI in a one-element array so that all lookups go through the array
            // overload.
            return GetTaxonomyKeywords(taxonomyURI, new string[] { contentURI }, contextKeywords, taxonomyFilter, itemType);
        }

        /// <summary>
        /// Retrieves Keywords related to the given Content and additionally applies the given TaxonomyFilter 
        /// on the result
        /// </summary>
        /// <param name="contentURI">TrcmUri to a Document or Component</param>
        /// <param name="taxonomyFilter">filter to retrieve more data related to results (optional, may be null)/param>
        /// <param name="itemType">type of the metadata field relating the Taxonomy and the content item</param>
        /// <returns>List of TaxonomyKeyword objects containing the related Keywords</returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string[] contentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter, int itemType)
        {
            // A null or empty URI array skips the query and ends in the null return at the end of
            // the method, not in an empty array.
            try
            {
                if (contentURIs != null && contentURIs.Length > 0)
                {
                    //Split the given content id into sections to retrieve which items are related to it by a Keyword
                    int[] parsedKeywordIds = new int[contentURIs.Length];

                    // Starts at -1 but is overwritten by every parsed URI, so the publication of
                    // the last URI in the array is the one sent.
                    int publicationId = -1;

                    for (int i = 0; i < contentURIs.Length; i++)
                    {
                        var contentUri = new TcmUri(contentURIs[i]);
                        // Only the item id of each URI is kept; the publication and item type
                        // parts of the URI are dropped.
                        parsedKeywordIds[i] = contentUri.ItemId;
                        publicationId = contentUri.PublicationId;
                    }

                    //Creates an action import and passing the needed parameters, which are the raw content ids followed by the specified publication id and the item type
                    //The import expands to a action like this: GetTaxonomyKeywordsByContentActionImport(publicationId=2,contentIds=[4,5],itemType=2)
                    ODataV4ClientAction taxonomyKeywordsContentAction = new ODataV4ClientAction("GetTaxonomyKeywordsByContentActionImport", true);
                    taxonomyKeywordsContentAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);
                    taxonomyKeywordsContentAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_ITEM_TYPE, itemType);
                    // The ids are added as a raw parameter so the array is written as a list, as
                    // in the contentIds=[4,5] example above.
                    taxonomyKeywordsContentAction.WithRawParam(ContentServiceClientConstants.QUERY_PARAM_CONTENT_IDS, parsedKeywordIds);

                    // The taxonomy id parameter is added only when a taxonomy URI is given;
                    // otherwise the service is not limited to one taxonomy.
                    if (taxonomyURI != null)
                    {
                        var taxonomyUri = new TcmUri(taxonomyURI);
                        taxonomyKeywordsContentAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_TAXONOMY_ID, taxonomyUri.ItemId);
                    }

                    //Executes the action import, and the .Distinct retrieves only unique items from the collection
                    List<IKeyword> taxonomyKeywords = ModelFactory.Keywords(ContentServiceProvider.Instance.ServiceClient.Execute<Keyword>(taxonomyKeywordsContentAction).ToList());

                    Logger.Debug("Found " + taxonomyKeywords.Count + " related Keywords to the given content URIS");

                    //Retrieve more data based on the given filter if it is not null
                    if (taxonomyFilter != null)
                    {
                        Logger.Debug("Applying the TaxonomyFilter, to the found filter to gain retrieve more Keywords");

                        var taxonomyFactory = new TaxonomyFactory();
                        // Each found keyword is expanded through the filter within its own
                        // taxonomy, and keywords for which the factory returns null are left out
                        // of the result.
                        return taxonomyKeywords.Select(x => taxonomyFactory.GetTaxonomyKeywords(x.TaxonomyURI, taxonomyFilter, x.KeywordURI, contextKeywords)).Where(x => x != null).ToArray();
                    }
                    return taxonomyKeywords.ToArray();

                }
            }
            catch (NotSupportedException)
            {
                // Rethrown so that unsupported operations reach the caller instead of being logged
                // as a parse error.
                throw;
            }
            catch (AuthenticationException)
            {
                // Rethrown so that authentication failures reach the caller instead of turning
                // into a null result.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including a URI that does not parse, is only logged, and the
                // method then returns null.
                Logger.Error("Unable to retrieve Keywords, because unable to parse the passed URIS", ex);
            }
            Logger.Debug("No Keywords where found, returning nothing");
            // Null means either that no URIs were passed or that the lookup failed; an empty
            // service result returns an empty array instead.
            return null;
        }

        /// <summary>
        /// Retrieves Content related to the given Keyword
        /// </summary>
        /// <param name="taxonomyKeyword">TaxonomyKeyword specifying the Keyword which is used to retrieve the children</param>
        /// <param name="includeBranches">specifies if the children should be recursively retrieved</param>
        /// <returns>List of content ids as URIS</returns>
        public string[] GetTaxonomyContent(IKeyword taxonomyKeyword, bool includeBranches)
        {
            // Wraps the single keyword in an array and passes no additional criteria.
            return GetTaxonomyContent(new IKeyword[] { taxonomyKeyword }, includeBranches, null);
        }

        /// <summary>
        /// Retrieves Content related to the given Keyword
        /// </summary>
        /// <param name="taxonomyKeyword">TaxonomyKeyword specifying the Keyword which is used to retrieve the children</param>
        /// <param name="includeBranches">specifies if the children should be recursively retrieved</param>
        /// <returns>List of content ids as URIS</returns>
        public string[] GetTaxonomyContent(IKeyword[] taxonomyKeywords, bool includeBranches)
        {
            // Passes no additional criteria, so only the keyword criteria decide the result.
            return GetTaxonomyContent(taxonomyKeywords, includeBranches, null);
        }

        /// <summary>
        /// Retrieves Content related to the given Keyword
        /// </summary>
        /// <param name="taxonomyKeyword">TaxonomyKeyword specifying the Keyword which is used to retrieve the children</param>
        /// <param name="includeBranches">specifies if the children should be recursively retrieved</param>
        /// <returns>List of content ids as URIS</returns>
        public string[] GetTaxonomyContent(IKeyword taxonomyKeyword, bool includeBranches, IBrokerCriteria additionalCriteria)
        {
            // Wraps the single keyword in an array so that all lookups go through the array
            // overload.
            return GetTaxonomyContent(new IKeyword[] { taxonomyKeyword }, includeBranches, additionalCriteria);
        }

        /// <summary>
        /// Retrieves Content related to the given Keyword
        /// </summary>
        /// <param name="taxonomyKeyword">TaxonomyKeyword specifying the Keyword which is used to retrieve the children</param>
        /// <param name="includeBranches">specifies if the children should be recursively retrieved</param>
        /// <returns>List of content ids as URIS</returns>
        public string[] GetTaxonomyContent(IKeyword[] taxonomyKeywords, bool includeBranches, IBrokerCriteria additionalCriteria)
        {
            Logger.Debug("Starting to retrieve content based on keywords");

            // One criterion is built per keyword; a null array throws here, because the List
            // constructor rejects null.
            var taxonomyKeywordCriteriaList = new List<IKeyword>(taxonomyKeywords).Select(x => new TaxonomyKeywordCriteria(x.TaxonomyURI, x.KeywordURI, includeBranches)).ToArray();
            // The keyword criteria are AND-ed, so content has to be tagged with every given
            // keyword to be returned.
            var combinedCriteria = (IBrokerCriteria)new AndCriteria(taxonomyKeywordCriteriaList);
            // The extra criteria are added to the same AND group, narrowing the result further.
            if (additionalCriteria != null)
                combinedCriteria.AddCriteria(additionalCriteria);

            return new BrokerQuery(combinedCriteria).ExecuteQuery();
        }
    }
}
