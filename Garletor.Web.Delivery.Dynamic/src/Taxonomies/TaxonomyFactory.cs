using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Dynamic.Formatter;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Service;
using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.Dynamic.Taxonomies
{
    /// <summary>
    /// <para>This class realizes the ITaxonomyFactory interface.</para>
    /// <para>This createsan keyword list by calling the Dynamic Content oData
    /// service.</para>
    /// </summary>
    /// <remarks>
    /// It is intended for this to be used directly, rather than creating your own implementation
    /// of ITaxonomyFactory.
    /// </remarks>
    public class TaxonomyFactory : ITaxonomyFactory
    {
        /*
         * Gets all of the Taxonomies in the given publication its URI.
         */
        public string [] GetTaxonomies(string publicationUri)
        {
            try
            {
                TcmUri pubURI = new TcmUri(publicationUri);
                // The publication's own id is the item id of its URI, not the publication id part.
                int pubId = pubURI.ItemId;
                Logger.Debug("Retrieving all Taxonomies for publication: " + pubId);
                // Create Function
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetTaxonomiesByPublicationIdFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, pubId);

                // The service returns one KeywordURI entry holding the whole list, so only the
                // first result is read.
                var foundKeywordURIs = ContentServiceProvider.Instance.ServiceClient.Execute<KeywordURI>(function).FirstOrDefault();
                if (foundKeywordURIs != null && foundKeywordURIs.KeywordURIs != null)
                {
                    return foundKeywordURIs.KeywordURIs.ToArray();
                }
            }
            catch (NotSupportedException)
            {
                // NotSupportedException and AuthenticationException are rethrown so configuration
                // and credential problems are not hidden; every other error, such as an unparsable
                // URI, is logged and null is returned.
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error("Unable to retrieve all taxonomies for publicationURI, because of invalid tcm:uri", e);
            }
            // Null is returned both on failure and when the publication has no taxonomies, never
            // an empty array.
            return null;
        }

        /*
         * Retrieve all Taxonomy keywords, currently uses default filter - Unlimited filter down and TaxonomyHierarchyFormatter
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri)
        {
            return GetTaxonomyKeywords(taxonomyUri, new TaxonomyHierarchyFormatter(true));
        }

        /*
         * Retrieve all Taxonomy keywords with a specific formatter
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFormatter taxonomyFormatter)
        {
            // default DepthFilter (Unlimited filter down)
            ITaxonomyFilter taxonomyFilter = new DepthFilter(DepthFilter.UNLIMITED_DEPTH, DepthFilter.FILTER_DOWN);
            // An empty context URI is passed rather than null, while the overload taking only a
            // filter also passes null for the selected keywords.
            return GetTaxonomyKeywords(taxonomyUri, taxonomyFilter, "", taxonomyFormatter);
        }

        /*
         * Retrieve all Taxonomy keywords with a specific TaxonomyFilter, the default taxonomy formatter is used.
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter)
        {
            // The selected keywords argument is null here, which makes the service request omit
            // any selection.
            return GetTaxonomyKeywords(taxonomyUri, taxonomyFilter, "", null, new TaxonomyHierarchyFormatter(true));
        }

        /*
         * Retrieve all Taxonomy keywords with a specific TaxonomyFilter and TaxonomyFormatter.
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, ITaxonomyFormatter taxonomyFormatter)
        {
            return GetTaxonomyKeywords(taxonomyUri, taxonomyFilter, "", null, taxonomyFormatter);
        }

        /*
         * Retrieve all Taxonomy keywords with a specific TaxonomyFilter, the default taxonomy formatter is used.
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string keywordContextUri)
        {
            return GetTaxonomyKeywords(taxonomyUri, taxonomyFilter, keywordContextUri, null, new TaxonomyHierarchyFormatter(true));
        }

        /*
         * Retrieve all Taxonomy keywords with a specific TaxonomyFilter and TaxonomyFormatter
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string contextElementUri, ITaxonomyFormatter taxonomyFormatter)
        {
            return GetTaxonomyKeywords(taxonomyUri, taxonomyFilter, contextElementUri, null, taxonomyFormatter);
        }
        /*
         * Retrieve only selected Taxonomy keywords (must provide same KeywordURI's as used in taxonomyFilter for depth expansion)
         * This can be used in combination with a taxonomy Filter (i.e. expand upwards.
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string contextKeyword, IKeyword[] selectedKeywords)
        {
            // default TaxonomyHierarchyFormatter that should be used
            return GetTaxonomyKeywords(taxonomyUri, taxonomyFilter, contextKeyword, selectedKeywords, new TaxonomyHierarchyFormatter(true));
        }

        /*
         * Retrieve only selected Taxonomy keywords (must provide same KeywordURI's as used in taxonomyFilter for depth expansion) and taxonomy formatter
         * This can be used in combination with a taxonomy Filter (i.e. expand upwards.
         */
        public IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string contextElementUri, IKeyword[] selectedKeywords, ITaxonomyFormatter taxonomyFormatter)
        {
            try
            {
                // Parsing the URI first makes a malformed taxonomy URI fail before any service
                // call, since the request itself uses the raw string.
                TcmUri tcmTaxonomyUri = new TcmUri(taxonomyUri);
                Logger.Debug("Retrieving tree for Taxonomy with publicationId: " + tcmTaxonomyUri.PublicationId + " and taxonomyId: " + tcmTaxonomyUri.ItemId);

                Logger.Debug("Retrieving taxonomy data from content-service");

                var taxonomyKeywords = ContentServiceProvider.Instance.ServiceClient.Execute<Garletor.Web.Delivery.ContentService.Keyword>(this.CreateGetTaxonomyKeywordsFunctionQuery(taxonomyUri, taxonomyFilter, contextElementUri, selectedKeywords)).ToList();
                Logger.Debug(string.Format("Found {0} keywords. Going to build hierarchy", (taxonomyKeywords == null ? 0 : taxonomyKeywords.Count)));
                List<IKeyword> taxonomyKeywordAdapters = ModelFactory.Keywords(taxonomyKeywords);
                // With no keywords the formatter is never run and null is returned.
                if (taxonomyKeywordAdapters.Count > 0)
                {
                    if (taxonomyFormatter == null)
                    {
                        // A null formatter falls back to the same default hierarchy formatter used
                        // by the simpler overloads.
                        taxonomyFormatter = new TaxonomyHierarchyFormatter(true);
                    }
                    Logger.Debug("Starting building hierarchy");
                    // The formatter turns the flat keyword list into a single root keyword
                    // carrying the hierarchy.
                    IKeyword taxonomyKeyword = taxonomyFormatter.FinalizeFiltering(taxonomyKeywordAdapters);

                    Logger.Debug("Done building hierarchy");
                    return taxonomyKeyword;
                }
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error("Unable to parse the Taxonomy URI", e);
            }
            return null;
        }

        /*
         * Retrieves a specific Keyword
         */
        public IKeyword GetTaxonomyKeyword(string keywordUri)
        {
            Logger.Debug("Retrieving Keyword with KeywordURI: " + keywordUri);
            // The helper returns an empty list rather than null on failure, so Count is always
            // safe here.
            List<Tridion.ContentDelivery.Keyword> keywords = RetrieveTaxonomyKeywordByKeywordURI(keywordUri);

            if (keywords.Count > 0)
            {
                List<IKeyword> keywordAdapters = ModelFactory.Keywords(keywords);

                // The first keyword returned is taken as the one requested; the others are only
                // used to repair its parent links.
                IKeyword primaryKeyword = keywordAdapters[0];
                // Keywords returned have fragmented parent keyword links, fix that here!
                if (primaryKeyword.ParentKeyword != null)
                {
                    string primaryKeywordParentURI = primaryKeyword.ParentKeyword.KeywordURI;
                    // Every keyword whose parent differs from the primary keyword's current parent
                    // is set as the primary keyword's parent in turn, so the last such keyword in
                    // the list wins.
                    keywordAdapters.Where(x => x.ParentKeyword != null).Where(x => !x.ParentKeyword.KeywordURI.Equals(primaryKeywordParentURI)).ToList().ForEach(x => primaryKeyword.SetParentKeyword(x));
                }
                return primaryKeyword;
            }
            Logger.Debug("No keywords found for the given Keyword URI: " + keywordUri);
            return null;
        }

        private List<Tridion.ContentDelivery.Keyword> RetrieveTaxonomyKeywordByKeywordURI(string keywordUri)
        {
            List<Tridion.ContentDelivery.Keyword> keywords = new List<Tridion.ContentDelivery.Keyword>();

            try
            {
                TcmUri tcmKeywordUri = new TcmUri(keywordUri);
                int pubId = tcmKeywordUri.PublicationId;
                int itemId = tcmKeywordUri.ItemId;
                int itemType = tcmKeywordUri.ItemType;

                ODataClientQuery clientQuery = new ODataClientQuery();
                // Parent, custom metas and relations are expanded so a single request returns
                // everything the adapters read.
                clientQuery.WithExpand("Parent");
                clientQuery.WithExpand("CustomMetas");
                clientQuery.WithExpand("KeywordRelations");

                // Publication id, item id and item type must all match, so a URI naming a
                // different item type returns no keywords.
                keywords = ContentServiceProvider.Instance.ServiceClient.CreateQuery<Tridion.ContentDelivery.Keyword>(clientQuery)
                    .Where(x => x.PublicationId == pubId && x.Id == itemId && x.ItemType == itemType)
                    .ToList();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error("Unable to parse provided TCMURI: " + keywordUri, e);
            }
            return keywords;
        }

        private ODataV4ClientFunction CreateGetTaxonomyKeywordsFunctionQuery(string taxonomyURI, ITaxonomyFilter filter, string contextElementURI, IKeyword[] selectedKeywords)
        {
            ODataV4ClientFunction function = new ODataV4ClientBoundFunction<Garletor.Web.Delivery.ContentService.Keyword>("GetTaxonomyKeywordsFunction", "Tridion.ContentDelivery");
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_TAXONOMY_URI, taxonomyURI);
            // The filter must not be null, because its URI form is read here without a check.
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_TAXONOMY_FILTERS, filter.ToTaxonomyFilterUriRepresentation());
            // Selected keywords are sent as comma-separated keyword URIs; an empty or null array
            // sends null so no selection is applied.
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_SELECTED_KEYWORDS, selectedKeywords == null || selectedKeywords.Length == 0 ? null : string.Join(",", selectedKeywords.Select(x => x.KeywordURI)));
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_CONTEXT_KEYWORD, contextElementURI);
            // Expansion is always requested, so the returned keywords carry their related data for
            // building the hierarchy.
            function.WithParam(ContentServiceClientConstants.EXPAND_PROPERTY, true);
            return function;
        }
    }
}
