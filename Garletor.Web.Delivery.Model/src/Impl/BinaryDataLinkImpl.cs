using System;
using System.Linq;
using Garletor.Web.Delivery.Model.Data;
using System.IO;
using Garletor.Web.Delivery.ContentService;

namespace Garletor.Web.Delivery.Model.Impl
{
    /// <summary>
    /// Binary content that is fetched from the content service through BinaryContentLink on each
    /// read.
    /// </summary>
    [Serializable]
    internal class BinaryDataLinkImpl : IBinaryData
    {
        internal BinaryDataLinkImpl() 
        {
        }

        internal BinaryDataLinkImpl(int publicationId, int binaryId, string variantId, string linkToContent) 
        {
            PublicationId = publicationId;
            Id = binaryId;
            VariantId = variantId == null ? "" : variantId.Trim();
            BinaryContentLink = linkToContent;
        }

        public string BinaryContentLink { get; protected set; }

        /// <summary>
        /// The id for the binary data
        /// </summary>
        public int Id { get; protected set; }

        /// <summary>
        /// The id of the publication for the binary data
        /// </summary>
        public int PublicationId { get; protected set; }

        /// <summary>
        /// The variant id
        /// </summary>
        public string VariantId { get; protected set; }

        /// <summary>
        /// Get the input stream for the binary data
        /// </summary>
        public Stream InputStream 
        {

            get 
            {
                // new Uri throws when BinaryContentLink is null or relative, so the link must be
                // an absolute URI.
                return ContentServiceProvider.Instance.ServiceClient.GetStream(new Uri(BinaryContentLink), true);
            }

        }

        /// <summary>
        /// Get the byte array for the binary data
        /// </summary>
        public byte[] Bytes 
        {
            get
            {
                // Each read opens a new stream from the service and copies all of it into memory.
                using (var memoryStream = new MemoryStream())
                {
                    using (var input = InputStream) input.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// The size of the binary data
        /// </summary>
        public long Size { get { return Bytes.Length; } }
    }
}
