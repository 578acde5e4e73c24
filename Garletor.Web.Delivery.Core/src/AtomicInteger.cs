using System.Threading;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Thread-safe implementation of an integer type.
    /// </summary>
    public class AtomicInteger
    {
        /// <summary>
        /// Value and ToString read the field without a barrier, so they may be stale relative to a
        /// concurrent Interlocked update.
        /// </summary>
        private int _value;

        /// <summary>
        /// Initialise this instance with an initial value of zero.
        /// </summary>
        public AtomicInteger()
        {
            _value = 0;
        }

        /// <summary>
        /// Retrieve the current value.
        /// </summary>
        public int Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Increment the value by 1 and return it.
        /// </summary>
        public int Increment
        {
            // A property getter with a side effect: each read increments, so inspecting it in a
            // debugger changes the value.
            get { return Interlocked.Increment(ref _value); }
        }

        /// <summary>
        /// Decrement the value by 1 and return it.
        /// </summary>
        public int Decrement
        {
            get { return Interlocked.Decrement(ref _value); }   
        }

        /// <summary>
        /// Add a certain value to the current value and return the result.
        /// </summary>
        /// <param name="value">The value to add to the current value.</param>
        /// <returns>The new value including the new addition.</returns>
        public int Add(int value)
        {
            // Wraps on overflow: adding 1 to int.MaxValue gives int.MinValue, with no exception.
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
