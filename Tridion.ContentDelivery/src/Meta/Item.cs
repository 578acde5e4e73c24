using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>COM object that represents the <see cref="T:Item"/> class.</summary>
    public class Item : IItem
    {
        /// <summary>
        /// Subclasses that declare their own Wrapped hide this one. Both must refer to the same
        /// object, which their constructors ensure by passing it to base.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.IItem Wrapped { get; set; }

        /// <summary>
        /// Used when the library object already implements IItem, as the subclasses do.
        /// </summary>
        internal Item(Garletor.Web.Delivery.Model.Meta.IItem item)
        {
            Wrapped = item;
        }

        /// <summary>
        /// ItemMeta input is turned into an IItem through the library's ModelFactory before it is
        /// stored.
        /// </summary>
        internal Item(Garletor.Web.Delivery.Model.Meta.IItemMeta itemMeta)
        {
            Wrapped = Garletor.Web.Delivery.Model.ModelFactory.Item(itemMeta);
        }

        /// <summary>
        /// Gets the id of this Item.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id
        {
            get
            {
                return Wrapped.Id;
            }
        }

        /// <summary>
        /// Gets the title of this Item.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get
            {
                return Wrapped.Title;
            }
        }

        /// <summary>
        /// Gets the minor version of this Item.
        /// </summary>
        /// <value>
        /// The minor version.
        /// </value>
        public int MinorVersion
        {
            get
            {
                return Wrapped.MinorVersion;
            }
        }

        /// <summary>
        /// Gets the major version of this Item.
        /// </summary>
        /// <value>
        /// The major version.
        /// </value>
        public int MajorVersion
        {
            get
            {
                return Wrapped.MajorVersion;
            }
        }

        /// <summary>
        /// Gets the modification date of this Item.
        /// </summary>
        /// <value>
        /// The modification date.
        /// </value>
        public DateTime ModificationDate
        {
            get
            {
                return Wrapped.ModificationDate;
            }
        }

        /// <summary>
        /// Gets the initial publication date of this Item.
        /// </summary>
        /// <value>
        /// The initial publication date.
        /// </value>
        public DateTime InitialPublicationDate
        {
            get
            {
                return Wrapped.InitialPublicationDate;
            }
        }


        /// <summary>
        /// Gets the last publication date of this Item.
        /// </summary>
        /// <value>
        /// The last publication date.
        /// </value>
        public DateTime LastPublicationDate
        {
            get
            {
                return Wrapped.LastPublicationDate;
            }
        }

        /// <summary>
        /// Gets the creation date of this Item.
        /// </summary>
        /// <value>
        /// The creation date.
        /// </value>
        public DateTime CreationDate
        {
            get
            {
                return Wrapped.CreationDate;
            }
        }

        /// <summary>
        /// Gets the publication id of this Item.
        /// </summary>
        /// <value>
        /// The publication id.
        /// </value>
        public int PublicationId
        {
            get
            {
                return Wrapped.PublicationId;
            }
        }

        /// <summary>
        /// Gets the owning publication id of this Item.
        /// </summary>
        /// <value>
        /// The owning publication id.
        /// </value>
        public int OwningPublicationId
        {
            get
            {
                return Wrapped.OwningPublicationId;
            }
        }

        /// <summary>Gets the categories associated with this item, if any.</summary>
        /// <returns>Array of <see cref="Category"/> items.</returns>
        public Category[] GetCategories()
        {
            // Converts to Category wrappers on every call.
            return Conversions.Convert(Wrapped.Categories);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    
}
}
