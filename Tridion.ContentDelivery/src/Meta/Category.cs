using System;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Class representing Categories
    /// </summary>
    public sealed class Category : IDisposable
    {
        /// <summary>
        /// Holds the library category; every member reads from it, and it is set only by the
        /// internal constructor.
        /// </summary>
        private readonly Garletor.Web.Delivery.Model.Meta.ICategory _category;

        internal Category(Garletor.Web.Delivery.Model.Meta.ICategory category)
        {
            _category = category;
        }

        /// <summary>
        /// Gets its name
        /// </summary>
        /// <returns>the title of the Category</returns>
        public String Name
        {
            get
            {
                // There is no null check, so a Category built around null throws here rather than
                // at construction.
                return _category.Name;
            }
        }

        /// <summary>
        /// Returns the list of keywords of this category
        /// </summary>
        /// <returns>a list of strings</returns>
        public string[] GetKeywords()
        {
            // The array is returned as the library gives it, without copying, so changes made by
            // callers reach the wrapped category.
            return _category.Keywords;
        }

        /// <summary>
        /// There is nothing to release; Dispose exists only to satisfy IDisposable.
        /// </summary>
        public void Dispose()
        {

        }

    }
}
