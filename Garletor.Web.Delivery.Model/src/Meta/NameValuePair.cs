using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Model.Meta
{
    [Serializable]
    public class NameValuePair 
    {

        /// <summary>
        /// These are the ValueType codes produced by the CustomMeta GetTypeId extensions.
        /// </summary>
        public static readonly int TYPE_STRING = 1;
        public static readonly int TYPE_DATE = 2;
        public static readonly int TYPE_FLOAT = 3;

        /// <summary>
        /// Leaves Name null and ValueType 0, which matches none of the TYPE constants.
        /// </summary>
        public NameValuePair() 
        {
            MultipleValues = new List<object>();
        }

        public NameValuePair(string name, int type) 
        {
            Name = name;
            ValueType = type;
            MultipleValues = new List<object>();;
        }

        public NameValuePair(string name, int type, object value) 
        {
            Name = name;
            ValueType = type;
            MultipleValues = new List<object>();
            AddValue(value);
        }

        public string Name { get; protected set; }
        public int ValueType { get; protected set; }
        public List<object> MultipleValues { get; protected set; }

        public void AddValue(object value) 
        {
            MultipleValues.Add(value);
        }

        /// <summary>
        /// Get the only value of this custom meta value, or all values joined by commas when there are several
        /// </summary>
        public object Value 
        {
            get 
            {
                // A single value is returned as its own object, not as a string. Several values
                // are joined into one string: 1 and 2.5 give "1,2.5".
                return (MultipleValues.Count > 1) ? string.Join(",", MultipleValues) : FirstValue;
            }
        }

        /// <summary>
        /// Get the first value of this custom meta value
        /// </summary>
        public object FirstValue 
        {
            get 
            {
                // Throws ArgumentOutOfRangeException when no value has been added.
                return MultipleValues[0];
            }
        }

    }
}
