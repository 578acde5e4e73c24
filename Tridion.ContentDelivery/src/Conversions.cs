/*
 * Converts between the delivery model's interface types and this namespace's wrapper types, in
 * both directions, for the public wrappers such as Keyword, TaxonomyFactory and
 * TaxonomyRelationManager. Apart from the generic Convert<T>, every overload returns an empty
 * collection for a null input rather than null. The overloads taking lists or arrays also drop
 * null elements, so the result can be shorter than the input. Array overloads return typed arrays,
 * list overloads return a non-generic ArrayList and dictionary overloads return a Hashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tridion.ContentDelivery.DynamicContent;
using Tridion.ContentDelivery.Meta;
using Tridion.ContentDelivery.Taxonomies;
using IComponentPresentation = Garletor.Web.Delivery.Model.Meta.IComponentPresentation;
using IComponentPresentationMeta = Garletor.Web.Delivery.Model.Meta.IComponentPresentationMeta;
using IPageMeta = Garletor.Web.Delivery.Model.Meta.IPageMeta;
using IPublicationMeta = Garletor.Web.Delivery.Model.Meta.IPublicationMeta;
using IBinaryMeta = Garletor.Web.Delivery.Model.Meta.IBinaryMeta;
using ISchemaMeta = Garletor.Web.Delivery.Model.Meta.ISchemaMeta;
using ICategory = Garletor.Web.Delivery.Model.Meta.ICategory;
using ICustomMeta = Garletor.Web.Delivery.Model.Meta.ICustomMeta;
using IKeyword = Garletor.Web.Delivery.Model.Taxonomies.IKeyword;

namespace Tridion.ContentDelivery
{
    /// <summary>
    /// Holds only stateless helpers, so any caller can use them without setup or ordering.
    /// </summary>
    static class Conversions
    {
        /// <summary>
        /// Wraps each model presentation in a new DynamicContent.ComponentPresentation; for example
        /// [cpA, null, cpB] gives an ArrayList of two wrappers.
        /// </summary>
        internal static IList Convert(this List<IComponentPresentation> toConvert)
        {
            ArrayList list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var cp in toConvert)
            {
                if (cp == null)
                {
                    continue;
                }

                list.Add(new DynamicContent.ComponentPresentation(cp));
            }

            return list;
        }

        /// <summary>
        /// Same wrapping as the list overload, but yields a typed array; a null array gives a
        /// zero-length array.
        /// </summary>
        internal static DynamicContent.ComponentPresentation[] Convert(this IComponentPresentation[] toConvert)
        {
            if (toConvert == null)
            {
                return new DynamicContent.ComponentPresentation[0];
            }

            return toConvert.Where(x => x != null).Select(x => new DynamicContent.ComponentPresentation(x)).ToArray();
        }

        internal static IList Convert(IList<IComponentPresentationMeta> toConvert)
        {
            var list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var compPresMeta in toConvert)
            {
                if (compPresMeta == null)
                {
                    continue;
                }

                list.Add(new ComponentPresentationMeta(compPresMeta));
            }

            return list;
        }

        /// <summary>
        /// Goes from wrappers back to the model by reading each wrapper's Wrapped property instead
        /// of building new keywords, so the wrapper objects themselves are not passed on.
        /// </summary>
        internal static IKeyword[] Convert(this Taxonomies.Keyword[] toConvert)
        {
            if (toConvert == null)
            {
                return new IKeyword[0];
            }

            return toConvert.Where(x => x != null).Select(x => x.Wrapped).ToArray();
        }

        /// <summary>
        /// Builds a new Keyword wrapper for each non-null model keyword; a null input yields an
        /// empty array, never null.
        /// </summary>
        internal static Taxonomies.Keyword[] Convert(this IKeyword[] toConvert)
        {
            if (toConvert == null)
            {
                return new Taxonomies.Keyword[0];
            }

            return toConvert.Where(x => x != null).Select(x => new Taxonomies.Keyword(x)).ToArray();
        }

        /// <summary>
        /// Each non-null page meta is wrapped in a new PageMeta and added to an untyped ArrayList.
        /// </summary>
        internal static IList Convert(IList<IPageMeta> toConvert)
        {
            var list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var compPresMeta in toConvert)
            {
                if (compPresMeta == null)
                {
                    continue;
                }

                list.Add(new PageMeta(compPresMeta));
            }

            return list;
        }

        internal static PageMeta[] Convert(IPageMeta[] toConvert)
        {
            if (toConvert == null)
            {
                return new PageMeta[0];
            }

            return toConvert.Where(x => x != null).Select(x => new PageMeta(x)).ToArray();
        }

        internal static PublicationMeta[] Convert(IPublicationMeta[] toConvert)
        {
            if (toConvert == null)
            {
                return new PublicationMeta[0];
            }

            return toConvert.Where(x => x != null).Select(x => new PublicationMeta(x)).ToArray();
        }

        internal static IList Convert(IList<IBinaryMeta> toConvert)
        {
            var list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var compPresMeta in toConvert)
            {
                if (compPresMeta == null)
                {
                    continue;
                }

                list.Add(new BinaryMeta(compPresMeta));
            }

            return list;
        }

        internal static BinaryMeta[] Convert(IBinaryMeta[] toConvert)
        {
            if (toConvert == null)
            {
                return new BinaryMeta[0];
            }

            return toConvert.Where(x => x != null).Select(x => new BinaryMeta(x)).ToArray();
        }

        internal static IList Convert(IList<ISchemaMeta> toConvert)
        {
            var list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var schemaMeta in toConvert)
            {
                if (schemaMeta == null)
                {
                    continue;
                }

                list.Add(new SchemaMeta(schemaMeta));
            }

            return list;
        }

        /// <summary>
        /// Used by Keyword.ParentKeywords and KeywordChildren, so each read of those properties
        /// builds a fresh list of fresh wrappers.
        /// </summary>
        internal static IList Convert(IList<IKeyword> toConvert)
        {
            var list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var kw in toConvert)
            {
                if (kw == null)
                {
                    continue;
                }

                list.Add(new Taxonomies.Keyword(kw));
            }

            return list;
        }

        internal static Category[] Convert(ICategory[] toConvert)
        {
            if (toConvert == null)
            {
                return new Category[0];
            }

            return toConvert.Where(x => x != null).Select(x => new Category(x)).ToArray();
        }

        /// <summary>
        /// Copies every key into a Hashtable with its value wrapped; keys come from a Dictionary
        /// and are unique, so Hashtable.Add meets no duplicate, and null values are not skipped.
        /// </summary>
        internal static IDictionary Convert(Dictionary<string, Garletor.Web.Delivery.Model.Meta.NameValuePair> toConvert)
        {
            var hashTable = new Hashtable();

            if (toConvert == null)
            {
                return hashTable;
            }

            foreach (string key in toConvert.Keys)
            {
                hashTable.Add(key, new Tridion.ContentDelivery.Meta.NameValuePair(toConvert[key]));
            }

            return hashTable;
        }

        /// <summary>
        /// Same shape as the name-value overload, wrapping each custom meta value in a new
        /// Meta.CustomMeta under the same key.
        /// </summary>
        internal static IDictionary Convert(Dictionary<string, ICustomMeta> toConvert)
        {
            var hashTable = new Hashtable();

            if (toConvert == null)
            {
                return hashTable;
            }

            foreach (string key in toConvert.Keys)
            {
                hashTable.Add(key, new Meta.CustomMeta(toConvert[key]));
            }

            return hashTable;
        }

        /// <summary>
        /// Casts each element to T in order, so an ArrayList of three Keyword objects becomes a
        /// Keyword[3]; there is no null check, so a null list throws on Count, and an element that
        /// is not a T throws InvalidCastException.
        /// </summary>
        internal static T[] Convert<T>(IList list)
        {
            T[] converted = new T[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                converted[i] = (T) list[i];
            }

            return converted;
        }

        /// <summary>
        /// Copies the non-null objects as they are, without wrapping, into an ArrayList.
        /// </summary>
        internal static IList Convert(List<object> toConvert)
        {
            var list = new ArrayList();

            if (toConvert == null)
            {
                return list;
            }

            foreach (var o in toConvert)
            {
                if (o == null)
                {
                    continue;
                }

                list.Add(o);
            }

            return list;
        }
    }
}
