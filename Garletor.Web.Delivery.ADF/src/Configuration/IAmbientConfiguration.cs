/*
 * Declares a contract for internal components that configure themselves from a ConfigReader.
 */
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.ADF.Configuration
{
    internal interface IAmbientConfiguration
    {
        void Configure(ConfigReader config);
    }
}
