using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Class which wraps the library specific implementation of the Publication object.
    /// </summary>
    public class PublicationMeta : IDisposable
    {
        /// <summary>
        /// The library publication behind every property; it is set only by the internal
        /// constructor.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.IPublicationMeta Wrapped { get; set; }

        internal PublicationMeta(Garletor.Web.Delivery.Model.Meta.IPublicationMeta publicationMeta)
        {
            Wrapped = publicationMeta;
        }

        /// <summary>
        /// Gets the Id of this Publication.
        /// </summary>
        /// <returns>id</returns>
        public int Id
        {
            get
            {
                return Wrapped.Id;
            }
        }
        
        /// <summary>
        /// Gets the Title of this Publication.
        /// </summary>
        /// <returns>title</returns>
        public String Title
        {
            get
            {
                return Wrapped.Title;
            }
        }

        /// <summary>
        /// Gets the Key of this Publication.
        /// </summary>
        /// <returns>key</returns>
        public String Key
        {
            get
            {
                // The key is one of the lookup values that PublicationMetaFactory.GetMetaByKey
                // accepts.
                return Wrapped.Key;
            }
        }



        /// <summary>
        /// Gets the PublicationPath of this Publication.
        /// </summary>
        /// <returns>publicationPath</returns>
        public String PublicationPath
        {
            get
            {
                // Matches the value that GetMetaByPublicationPath searches on.
                return Wrapped.PublicationPath;
            }
        }


        /// <summary>
        /// Gets the PublicationUrl of this Publication.
        /// </summary>
        /// <returns>publicationUrl</returns>
        public String PublicationUrl
        {
            get
            {
                // Matches the value that GetMetaByPublicationUrl searches on.
                return Wrapped.PublicationUrl;
            }
        }


        /// <summary>
        /// Gets the multimediaPath of this Publication.
        /// </summary>
        /// <returns>multimediaPath</returns>
        public String MultimediaPath
        {
            get
            {
                // Matches the value that GetMetaByMultimediaPath searches on.
                return Wrapped.MultimediaPath;
            }
        }

        /// <summary>
        /// Gets the MultimediaUrl of this Publication.
        /// </summary>
        /// <returns>multimediaUrl</returns>
        public String MultimediaUrl
        {
            get
            {
                return Wrapped.MultimediaUrl;
            }
        }
        /// <summary>
        /// There is nothing to release; Dispose is empty.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
