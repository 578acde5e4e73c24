/*
 * Wrapper criteria that restrict a broker query by taxonomy. They can match the taxonomy itself,
 * one of its keywords by id, description, key or name, or a used-for-identification flag. Each
 * constructor creates the matching broker criteria and stores it in WrappedCriteria, which Query
 * casts to the broker criteria type. Keyword criteria address the taxonomy either by URI strings
 * or by numeric publication and taxonomy ids. includeKeywordBranches and any FieldOperator's
 * FieldOp are passed through unchanged.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    #endregion

    public class TaxonomyCriteria : Criteria
    {
        /// <summary>
        /// The URI string goes to the broker constructor as is. TaxonomyId below reads back
        /// whatever id that broker object exposes.
        /// </summary>
        public TaxonomyCriteria(string taxonomyUri)
        {
            WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyCriteria(taxonomyUri);
        }

        public int TaxonomyId
        {
            // The as-cast succeeds because the constructor stored this exact broker type. If
            // WrappedCriteria held another type, the cast would give null and reading TaxonomyId
            // would throw NullReferenceException.
            get
            {
                return (WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyCriteria)
                    .TaxonomyId;
            }
        }
    }

    public class TaxonomyKeywordCriteria : Criteria
    {
        /// <summary>
        /// URI form: the taxonomy and the keyword are both identified by URI strings. The numeric
        /// overload takes the publication id as a separate first argument instead.
        /// </summary>
        public TaxonomyKeywordCriteria(string taxonomyUri, string keywordUri, bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordCriteria(taxonomyUri, keywordUri,
                    includeKeywordBranches);
        }

        /// <summary>
        /// Unlike the description, key and name criteria, this class has no FieldOperator overload.
        /// </summary>
        public TaxonomyKeywordCriteria(int publicationId, int taxonomyId, int keywordId, bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordCriteria(publicationId,
                    taxonomyId, keywordId,
                    includeKeywordBranches);
        }
    }

    public class TaxonomyKeywordDescriptionCriteria : Criteria
    {
        /// <summary>
        /// Four overloads: URI or numeric addressing, each with or without a FieldOperator. In the
        /// operator overloads, op comes last, after includeKeywordBranches.
        /// </summary>
        public TaxonomyKeywordDescriptionCriteria(string taxonomyUri, string keywordDescription,
            bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordDescriptionCriteria(taxonomyUri,
                    keywordDescription,
                    includeKeywordBranches);
        }

        public TaxonomyKeywordDescriptionCriteria(string taxonomyUri, string keywordDescription,
            bool includeKeywordBranches,
            FieldOperator op)
        {
            // A null op throws NullReferenceException when FieldOp is read, before WrappedCriteria
            // is assigned.
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordDescriptionCriteria(taxonomyUri,
                    keywordDescription, includeKeywordBranches,
                    op.FieldOp);
        }

        public TaxonomyKeywordDescriptionCriteria(int publicationId, int taxonomyId, string keywordDescription,
            bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordDescriptionCriteria(
                    publicationId, taxonomyId, keywordDescription,
                    includeKeywordBranches);
        }

        public TaxonomyKeywordDescriptionCriteria(int publicationId, int taxonomyId, string keywordDescription,
            bool includeKeywordBranches,
            FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordDescriptionCriteria(
                    publicationId, taxonomyId, keywordDescription,
                    includeKeywordBranches, op.FieldOp);
        }
    }

    public class TaxonomyKeywordKeyCriteria : Criteria
    {
        /// <summary>
        /// Same four-overload layout as the description criteria, matching on the keyword key
        /// instead.
        /// </summary>
        public TaxonomyKeywordKeyCriteria(string taxonomyUri, string keywordKey, bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordKeyCriteria(taxonomyUri,
                    keywordKey,
                    includeKeywordBranches);
        }

        public TaxonomyKeywordKeyCriteria(string taxonomyUri, string keywordKey, bool includeKeywordBranches,
            FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordKeyCriteria(taxonomyUri,
                    keywordKey,
                    includeKeywordBranches, op.FieldOp);
        }

        /// <summary>
        /// Numeric ids are passed as given; nothing here checks that taxonomyId belongs to
        /// publicationId.
        /// </summary>
        public TaxonomyKeywordKeyCriteria(int publicationId, int taxonomyId, string keywordKey,
            bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordKeyCriteria(publicationId,
                    taxonomyId,
                    keywordKey, includeKeywordBranches);
        }

        /// <summary>
        /// The operator overloads take both includeKeywordBranches and op; no overload takes op
        /// without the flag.
        /// </summary>
        public TaxonomyKeywordKeyCriteria(int publicationId, int taxonomyId, string keywordKey,
            bool includeKeywordBranches, FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordKeyCriteria(publicationId,
                    taxonomyId,
                    keywordKey, includeKeywordBranches, op.FieldOp);
        }
    }

    public class TaxonomyKeywordNameCriteria : Criteria
    {
        /// <summary>
        /// Same four-overload layout again, matching on the keyword name.
        /// </summary>
        public TaxonomyKeywordNameCriteria(string taxonomyUri, string keywordName, bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordNameCriteria(taxonomyUri,
                    keywordName, includeKeywordBranches);
        }

        public TaxonomyKeywordNameCriteria(string taxonomyUri, string keywordName, bool includeKeywordBranches,
            FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordNameCriteria(taxonomyUri,
                    keywordName, includeKeywordBranches,
                    op.FieldOp);
        }

        public TaxonomyKeywordNameCriteria(int publicationId, int taxonomyId, string keywordName,
            bool includeKeywordBranches)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordNameCriteria(publicationId,
                    taxonomyId,
                    keywordName, includeKeywordBranches);
        }

        public TaxonomyKeywordNameCriteria(int publicationId, int taxonomyId, string keywordName,
            bool includeKeywordBranches,
            FieldOperator op)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyKeywordNameCriteria(publicationId,
                    taxonomyId,
                    keywordName, includeKeywordBranches, op.FieldOp);
        }
    }

    public class TaxonomyUsedForIdentificationCriteria : Criteria
    {
        /// <summary>
        /// The only criteria in this file with no taxonomy or keyword argument; its single input is
        /// the flag.
        /// </summary>
        public TaxonomyUsedForIdentificationCriteria(bool usedForIdentification)
        {
            WrappedCriteria =
                new Garletor.Web.Delivery.Broker.Querying.Criteria.Taxonomy.TaxonomyUsedForIdentificationCriteria(
                    usedForIdentification);
        }
    }
}
