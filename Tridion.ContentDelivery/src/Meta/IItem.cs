/*
 * Metadata common to every item type: id, title, version numbers, dates, publication and owning
 * publication ids, plus categories. Query.ExecuteEntityQuery returns its results typed as this
 * interface.
 */
using System;
using Tridion.ContentDelivery.Meta;

namespace Tridion.ContentDelivery.Meta
{
    public interface IItem : IDisposable
    {
        int Id { get; }

        string Title { get; }

        int MinorVersion { get; }

        int MajorVersion { get; }

        DateTime ModificationDate { get; }

        DateTime InitialPublicationDate { get; }

        DateTime LastPublicationDate { get; }

        DateTime CreationDate { get; }

        int PublicationId { get; }

        int OwningPublicationId { get; }

        Category[] GetCategories();
    }
}
