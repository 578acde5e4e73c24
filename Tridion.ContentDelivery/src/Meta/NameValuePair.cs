using System;
using System.Collections;
using System.Collections.Generic;

namespace Tridion.ContentDelivery.Meta
{
    /// <summary>
    /// A helper class which forms part of the CustomMeta object and provides ways to access the values stored in a CustomMeta.
    /// </summary>
    public sealed class NameValuePair : IDisposable
    {
        /// <summary>
        /// The library pair behind every property; it is set only by the internal constructor.
        /// </summary>
        internal Garletor.Web.Delivery.Model.Meta.NameValuePair Wrapped { get; set; }

        internal NameValuePair(Garletor.Web.Delivery.Model.Meta.NameValuePair nameValuePair)
        {
            Wrapped = nameValuePair;
        }

        /// <summary>
        /// Gets the Value type of the Custom Metadata value
        /// </summary>
        /// <returns>ValueType</returns>
        public int ValueType
        {
            get
            {
                // A numeric code passed through from the library; this wrapper does not interpret
                // it.
                return Wrapped.ValueType;
            }
        }

        /// <summary>
        /// Gets the Name of the Custom Metadata value
        /// </summary>
        /// <returns>Name of this NameValuePair</returns>
        public String Name
        {
            get
            {
                return Wrapped.Name;
            }
        }

        /// <summary>
        /// Gets the Value of the Custom Metadata value
        /// </summary>
        /// <returns>Value of this NameValuePair</returns>
        public object Value
        {
          get
          {
            // Value comes back as is; FirstValue and MultipleValues give a single value or a list.
            return Wrapped.Value;
          }
        }

        /// <summary>
        /// Gets the FirstValue of the Custom Metadata value
        /// </summary>
        /// <returns>FirstValue of this NameValuePair</returns>
        public object FirstValue
        {
            get
            {
                return Wrapped.FirstValue;
            }
        }

        /// <summary>
        /// Gets all the Values of this Custom Metadata field in the case of e.g. Multi-Valued Custom Metadata - will return Null in case there is not more than one value it will return Null
        /// </summary>
        /// <returns> List of objects</returns>
        public IList MultipleValues
        {
            get
            {
                // The cast assumes the library's MultipleValues is a List of object; any other
                // runtime type throws InvalidCastException.
                return Conversions.Convert((List<object>)Wrapped.MultipleValues);
            }
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
