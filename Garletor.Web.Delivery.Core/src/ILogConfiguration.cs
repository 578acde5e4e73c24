/*
 * Supplies the log level and the writer that log output goes to.
 */
namespace Garletor.Web.Delivery.Core
{
    public interface ILogConfiguration
    {
        LOGLEVEL LogLevel { get; }

        ILogWriter LogWriter { get; }
    }
}
