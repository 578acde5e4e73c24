using System;

namespace Garletor.Web.Delivery.Core
{
    using System;

    /// <summary>
    /// Represents errors that occur during application execution.
    /// </summary>
    public class ConfigurationException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConfigurationException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationException"/> class with a specified error message.
        /// </summary>
        /// <param name="msg">The message that describes the error.</param>
        public ConfigurationException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationException"/> class with a specified error message and a reference to the inner exception.
        /// </summary>
        /// <param name="msg">The message that describes the error.</param>
        /// <param name="e">The inner exception.</param>
        public ConfigurationException(string msg, Exception e) : base(msg, e)
        {
        }
    }
}
