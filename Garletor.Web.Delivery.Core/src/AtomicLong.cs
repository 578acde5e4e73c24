using System.Threading;

namespace Garletor.Web.Delivery.Core
{

    /// <summary>
    /// Thread-safe implementation of a long type.
    /// </summary>
    public class AtomicLong
    {

        /// <summary>
        /// On 32-bit processes a plain read of a long is not atomic, so Value and ToString may
        /// observe a torn value during concurrent updates.
        /// </summary>
        private long _value;

        /// <summary>
        /// Initialise this instance with an initial value of zero.
        /// </summary>
        public AtomicLong()
        {
            _value = 0;
        }

        /// <summary>
        /// Retrieve the current value.
        /// </summary>
        public long Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Increment the value by 1 and return it.
        /// </summary>
        public long Increment
        {
            // A property getter with a side effect: each read increments the counter.
            get { return Interlocked.Increment(ref _value); }
        }

        /// <summary>
        /// Decrement the value by 1 and return it.
        /// </summary>
        public long Decrement
        {
            get { return Interlocked.Decrement(ref _value); }
        }

        /// <summary>
        /// Add a certain value to the current value and return the result.
        /// </summary>
        /// <param name="value">The value to add to the current value.</param>
        /// <returns>The new value including the new addition.</returns>
        public long Add(long value)
        {
            // Wraps on overflow without an exception, like the int version.
            return Interlocked.Add(ref _value, value);
        }

        /// <summary>
        /// Retrieve a string representation of the current value.
        /// </summary>
        /// <returns>A string representation of the current value.</returns>
        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
