/*
 * Component metadata on top of the common item fields: schema id, custom metadata, author and a
 * multimedia flag.
 */
using System;
using Tridion.ContentDelivery.Meta;

namespace Tridion.ContentDelivery.Meta
{
    public interface IComponentMeta : IItem, IDisposable
    {
        int SchemaId { get; }

        CustomMeta CustomMeta { get; }

        string Author { get; }

        bool IsMultimedia { get; }
    }
}
