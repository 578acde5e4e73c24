/*
 * Settable holder for publication metadata: id, title, key, and paths and URLs for the publication
 * and its multimedia.
 */
using Garletor.Web.Delivery.Model.Meta;
using System;

namespace Garletor.Web.Delivery.Model.Impl
{
    [System.Serializable]
    internal class PublicationMetaImpl : IPublicationMeta
    {
        internal PublicationMetaImpl() 
        {
        }

        public int Id { get; set; }

        public string Title { get; set; }

        public string Key { get; set; }

        public string PublicationPath { get; set; }

        public string PublicationUrl { get; set; }

        public string MultimediaPath { get; set; }

        public string MultimediaUrl { get; set; }
    }
}
