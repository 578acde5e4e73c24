using System;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.ServicesCore
{
    /// <summary>
    /// Settings shared by the service clients, read from appSettings (client id and secret from
    /// secureAppSettings first): oauth-client-id, oauth-client-secret, oauth-enabled (default
    /// false), service-timeout (milliseconds, default 10000) and service-version-check
    /// (Strict or Lenient, default Lenient).
    /// </summary>
    public static class CommonConfigReader
    {
        public enum CompatibilityCheck
        {
            Strict,
            Lenient
        }

        public static string ClientId
        {
            get { return AppConfigReader.GetSecureSettingWithFallback("oauth-client-id"); }
        }

        public static string ClientSecret
        {
            get { return AppConfigReader.GetSecureSettingWithFallback("oauth-client-secret"); }
        }

        public static bool IsOAuthEnabled
        {
            get { return AppConfigReader.GetSetting<bool>("oauth-enabled", false); }
        }

        public static int Timeout
        {
            get { return AppConfigReader.GetSetting<int>("service-timeout", 10000); }
        }

        public static CompatibilityCheck ServiceVersionCompatabilityCheck
        {
            get
            {
                CompatibilityCheck check;
                return Enum.TryParse(AppConfigReader.GetSetting("service-version-check"), true, out check)
                    ? check
                    : CompatibilityCheck.Lenient;
            }
        }
    }
}
