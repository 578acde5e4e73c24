/*
 * Declares log text output, with or without a line end, plus a message event.
 */
using System;

namespace Garletor.Web.Delivery.Core
{
    public interface ILogWriter
    {
        void Write(string message);

        void WriteLine(string message);
       
        event Action<object, string> MessageWritten;
    }
}
