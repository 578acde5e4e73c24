using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Class for loading Publication Metadata.
    /// </summary>
    public sealed class PublicationMetaFactory : IDisposable
    {
        /// <summary>
        /// A factory with no scope: each call names the publication it needs, or asks for all of
        /// them.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Meta.IPublicationMetaFactory _factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="PublicationMetaFactory"/> class.
        /// </summary>
        public PublicationMetaFactory()
        {
            // Unlike the page and component factories, there is no publication argument here.
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.PublicationMetaFactory();
        }


        /// <summary>
        /// Retrieves the Metadata of a publication specified by the publication id.
        /// </summary>
        /// <param name="publicationId">Id of the publication for which Metadata has to be retrieved.</param>
        /// <returns>Metadata of the publication.</returns>
        public PublicationMeta GetMeta(int publicationId)
        {
            // No match gives null through Wrap rather than an exception.
            return Wrap(_factory.GetMeta(publicationId));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the publicationTcmUri.
        /// </summary>
        /// <param name="publicationUri">TcmUri of the publication for which Metadata has to be retrieved.</param>
        /// <returns>Metadata of the publication.</returns>
        public PublicationMeta GetMeta(string publicationUri)
        {
            // URI form of the id lookup, with the same null-on-miss rule.
            return Wrap(_factory.GetMeta(publicationUri));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the title.
        /// </summary>
        /// <param name="title">Title of the publication for which Metadata has to be retrieved.</param>
        /// <returns>A collection of Metadata of the publication which were found, or empty otherwise.</returns>
        public PublicationMeta[] GetMetaByTitle(string title)
        {
            // Titles need not be unique, so an array is returned.
            return Conversions.Convert(_factory.GetMetaByTitle(title));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the key.
        /// </summary>
        /// <param name="key">Key of the publication for which Metadata has to be retrieved.</param>
        /// <returns>A collection of Metadata of the publication which was found, or empty otherwise.</returns>
        public PublicationMeta[] GetMetaByKey(string key)
        {
            // Returns an array, as for titles, even where a single match is expected.
            return Conversions.Convert(_factory.GetMetaByKey(key));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the publication path.
        /// </summary>
        /// <param name="publicationPath">The path of the publication.</param>
        /// <returns>A collection of Metadata of the publication which was found, or empty otherwise.</returns>
        public PublicationMeta[] GetMetaByPublicationPath(string publicationPath)
        {
            return Conversions.Convert(_factory.GetMetaByPublicationPath(publicationPath));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the publication URL.
        /// </summary>
        /// <param name="publicationUrl">The publication URL.</param>
        /// <returns>A collection of Metadata of the publication that was found, or empty otherwise.</returns>
        public PublicationMeta[] GetMetaByPublicationUrl(string publicationUrl)
        {
            return Conversions.Convert(_factory.GetMetaByPublicationUrl(publicationUrl));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the multimedia publication path.
        /// </summary>
        /// <param name="multimedia">The multimedia path of the publication.</param>
        /// <returns>A collection of Metadata of the publication that was found, or empty otherwise.</returns>
        public PublicationMeta[] GetMetaByMultimediaPath(string multimedia)
        {
            return Conversions.Convert(_factory.GetMetaByMultimediaPath(multimedia));
        }

        /// <summary>
        /// Retrieves the Metadata of a publication specified by the multimedia publication URL.
        /// </summary>
        /// <param name="multimediaUrl">The multimedia URL of the publication.</param>
        /// <returns>A collection of Metadata of the publication that was found, or empty otherwise.</returns>
        public PublicationMeta[] GetMetaByMultimediaUrl(string multimediaUrl)
        {
            return Conversions.Convert(_factory.GetMetaByMultimediaUrl(multimediaUrl));
        }

        /// <summary>
        ///Retrieves all Publication Metadata from the site.
        /// </summary>
        /// <returns>A collection of all the Metadata that were found, or empty otherwise.</returns>
        public PublicationMeta[] GetAllMeta()
        {
            // Returns every publication.
            return Conversions.Convert(_factory.GetAllMeta());
        }

        /// <summary>
        /// Will get the Custom Metadata for the publication
        /// </summary>
        /// <param name="publicationUri">Publication that will hold the values for fall back mechanism</param>
        /// <returns>Custom Metadata of the publication</returns>
        public CustomMeta GetCustomMeta(string publicationUri)
        {
            // Wrapped without a null check, so a missing result gives a CustomMeta that throws on
            // first use.
            return new CustomMeta(_factory.GetCustomMeta(publicationUri));
        }

        /// <summary>
        /// Will get the Custom Metadata for the publication
        /// </summary>
        /// <param name="publicationId">Id of the publication that will hold the values for fall back mechanism</param>
        /// <returns>Custom Metadata of the publication</returns>
        public CustomMeta GetCustomMeta(int publicationId)
        {
            // Same unchecked wrapping as the URI overload.
            return new CustomMeta(_factory.GetCustomMeta(publicationId));
        }

        /// <summary>
        /// Shared null guard for the single-publication lookups.
        /// </summary>
        internal PublicationMeta Wrap(Garletor.Web.Delivery.Model.Meta.IPublicationMeta o)
        {
            if (o == null)
            {
                return null;
            }

            return new PublicationMeta(o);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
