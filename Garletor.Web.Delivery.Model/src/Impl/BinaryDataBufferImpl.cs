/*
 * Holds binary content in a byte array that lives in memory, together with its publication id,
 * binary id and variant id.
 */
using Garletor.Web.Delivery.Model.Data;
using System;
using System.IO;

namespace Garletor.Web.Delivery.Model.Impl
{
    [System.Serializable]
    internal class BinaryDataBufferImpl : IBinaryData
    {
        internal BinaryDataBufferImpl() 
        {
        }

        internal BinaryDataBufferImpl(int publicationId, int binaryId, byte[] binaryContent) : this(publicationId, binaryId, binaryContent, null) { }

        internal BinaryDataBufferImpl(int publicationId, int binaryId, byte[] binaryContent, string variantId) 
        {
            Bytes = binaryContent;
            Id = binaryId;
            PublicationId = publicationId;
            // A null variant id becomes an empty string and any other value is trimmed, so
            // VariantId is never null when this constructor is used.
            VariantId = variantId == null ? "" : variantId.Trim();
        }

        public int Id { get; protected set; }

        public int PublicationId { get; protected set; }

        public string VariantId { get; protected set; }

        /// <summary>
        /// Each read wraps the same Bytes array in a new MemoryStream, so every caller gets its own
        /// position from zero.
        /// </summary>
        public Stream InputStream { get { return new MemoryStream(Bytes); } }

        public byte[] Bytes { get; protected set; }

        /// <summary>
        /// Derived from Bytes, so Bytes must be set before Size is read.
        /// </summary>
        public long Size { get { return Bytes.Length; } }
    }
}
