using System;

namespace Tridion.ContentDelivery.Web.Utilities
{
    /// <summary>COM object that represents the <see cref="TcmUri"/> class.</summary>
    public sealed class TcmUri : IDisposable
    {
        /// <summary>
        /// Every getter and setter works directly on this one mutable library URI.
        /// </summary>
        private readonly Garletor.Web.Delivery.Model.TcmUri _tcmUri;

        /// <summary>Initializes a new instance of the <see cref="TcmUri"/> class.</summary>
        /// <param name="tcmUri">tcm Id parameter.</param>
        /// <returns></returns>
        public TcmUri(String tcmUri)
        {
            // The string is parsed by the library; this wrapper does no validation of its own.
            _tcmUri = new Garletor.Web.Delivery.Model.TcmUri(tcmUri);
        }

        /// <summary>
        /// Builds the URI from its four parts without going through a string.
        /// </summary>
        public TcmUri(int publicationId, int itemId, int itemType, int itemVersion)
        {
            _tcmUri = new Garletor.Web.Delivery.Model.TcmUri(publicationId, itemId, itemType, itemVersion);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override String ToString()
        {
            // Defers to the library, so the text reflects any parts changed through the setters.
            return _tcmUri.ToString();
        }

        /// <summary>Returns the item type.</summary>
        /// <returns>The item type of the component.</returns>
        public int ItemType
        {
            get { return _tcmUri.ItemType; }
            // The setters change the shared instance in place, so ToString reflects the change at
            // once.
            set { _tcmUri.ItemType = value; }
        }

        /// <summary>Returns the publication id.</summary>
        /// <returns>The publication id of the tcm uri.</returns>
        public int PublicationId
        {
            get { return _tcmUri.PublicationId; }
            set { _tcmUri.PublicationId = value; }
        }

        /// <summary>Gets the component id.</summary>
        /// <returns>The component id of the tcm uri.</returns>
        public int ItemId
        {
            get { return _tcmUri.ItemId; }
            set { _tcmUri.ItemId = value; }
        }

        /// <summary>Gets the Item version.</summary>
        /// <returns>The Item version of the component in the tcm uri.</returns>
        public int ItemVersion
        {
            get { return _tcmUri.Version; }
            // Exposed as ItemVersion, while the library property is named Version.
            set { _tcmUri.Version = value; }
        }

        /// <summary>
        /// There is nothing to release; Dispose is empty.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
