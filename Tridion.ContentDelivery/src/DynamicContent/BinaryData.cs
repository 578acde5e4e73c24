namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using Garletor.Web.Delivery.Model.Data;

    /// <summary>
    /// Provides interface to Component Object
    /// </summary>
    public sealed class BinaryData : IDisposable
    {
        private readonly IBinaryData _binaryData;

        internal BinaryData(IBinaryData binaryData)
        {
            _binaryData = binaryData;
        }

        /// <summary>
        /// Gets the Binary Data's Component ID.
        /// </summary>
        public int Id
        {
            get
            {
                return _binaryData.Id;
            }
        }

        /// <summary>
        /// Gets the Binary Data's PublicationId.
        /// </summary>
        public int PublicationId
        {
            get
            {
                return _binaryData.PublicationId;
            }
        }

        /// <summary>
        /// Gets the Binary Data's Variant Id.
        /// </summary>        
        public string VariantId
        {
            get 
            { 
                return _binaryData.VariantId;
            }
        }

        /// <summary>
        /// Gets the BinaryData bytes 
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                try
                {
                   // Any failure is rethrown as IOException, keeping the original as inner
                   // exception.
                   return _binaryData.Bytes;
                }
                catch (Exception exception)
                {
                    // The original message is appended to the text so it shows in logs without the
                    // inner exception.
                    throw new System.IO.IOException("Exception while trying to retrieve the binary data " + exception.Message, exception);
                }
            }
        }

        /// <summary>
        /// Gets the binary data input stream
        /// </summary>
        public System.IO.Stream InputStream
        {
            get
            {
                try
                {
                    // Stream access failures are turned into IOException like Bytes.
                    return _binaryData.InputStream;
                }
                catch (Exception exception)
                {
                    throw new System.IO.IOException("Exception while trying to retrieve the binary data " + exception.Message, exception);
                }
            }
        }

        /// <summary>
        /// Gets the data size of this Binary.
        /// </summary>
        public long DataSize
        {
            get
            {
                // Read from the underlying Size, not from the length of Bytes.
                return _binaryData.Size;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
