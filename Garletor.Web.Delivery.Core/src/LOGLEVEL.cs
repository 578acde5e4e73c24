/*
 * Log levels with values running from NONE at 0 through TRACE to ALL at 6.
 */
namespace Garletor.Web.Delivery.Core
{
    public enum LOGLEVEL
    {
        NONE,
        ERROR,
        WARN,
        INFO,
        DEBUG,
        TRACE,
        ALL,
    }
}
