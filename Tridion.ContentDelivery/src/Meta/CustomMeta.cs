using System;
using System.Collections;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// Class representing a Custom Metadata field
    /// </summary>
    public sealed class CustomMeta : IDisposable
    {
        /// <summary>
        /// All reads go through this object; GetChild wraps whatever the library returns, even
        /// null.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.ICustomMeta Wrapped { get; set; }

        internal CustomMeta(Garletor.Web.Delivery.Model.Meta.ICustomMeta customMeta)
        {
            Wrapped = customMeta;
        }

        /// <summary>
        /// Gets the Name of the Custom Metadata field as defined in the Schema
        /// </summary>
        public string Name
        {
            get
            {
                return Wrapped.Name;
            }
        }

        /// <summary>
        /// Gets the Collection of child fields as defined in the custom metadata schema.
        /// </summary>
        public IDictionary Children
        {
            get
            {
                // Converted on every read, so each access builds a new dictionary.
                return Conversions.Convert(Wrapped.Children);
            }
        }

        /// <summary>
        /// Gets the Collection of values as defined in the custom metadata field of the component. If there is only one, a list will be returned automatically.
        /// </summary>
        /// <returns>IDictionary</returns>
        public IDictionary NameValues
        {
            get
            {
                // Also converted on every read; cache the result when reading it in a loop.
                return Conversions.Convert(Wrapped.NameValues);
            }
        }

        /// <summary>
        /// Gets one or many values from the collection of values as defined in the custom metadata field of the component.
        /// </summary>
        /// <param name="name">field name for which the values to be fetched.</param>
        /// <returns>object[] array</returns>
        public object GetValue(string name)
        {
            // The raw value is returned unconverted; its type depends on the field.
            return Wrapped.GetValue(name);
        }

        /// <summary>
        /// Returns the first value of the given field from the custom meta.
        /// </summary>
        /// <param name="name">field name for which the value is to be fetched.</param>
        /// <returns>object</returns>
        public object GetFirstValue(string name)
        {
            // Passed straight to the library, which decides what comes back when the field is
            // missing.
            return Wrapped.GetFirstValue(name);
        }

        /// <summary>
        /// Returns a child field from the Custom Metadata for the schemafield that was asked.
        /// </summary>
        /// <param name="name">Schema Field name</param>
        /// <returns>CustomMeta</returns>
        public CustomMeta GetChild(String name)
        {
            // There is no null check, so a missing child gives a CustomMeta that throws when its
            // members are used.
            return new CustomMeta(Wrapped.GetChild(name));
        }

        public void Dispose()
        {

        }


    }
}
