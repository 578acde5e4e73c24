using System;
using System.Collections.Specialized;
using System.Configuration;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Providers utility methods for reading settings from a .NET application's app.config file.
    /// </summary>
    public static class AppConfigReader
    {
        /// <summary>
        /// Name of the config section read as a NameValueCollection; if it is absent or of another
        /// section type, every secure lookup yields its default.
        /// </summary>
        private static readonly string SECURE_APP_SETTING_SECTION_NAME = "secureAppSettings";

        /// <summary>
        /// Attempts to obtain the value for the given setting from the .NET appSetting config section
        /// </summary>
        /// <param name="settingName">The setting's name</param>
        /// <param name="defaultValue">The default value, to be used if the setting was not specified in the configuration file</param>
        /// <returns>The value of the setting or the default value, if the setting is not specified in the configuration file</returns>
        public static string GetSecureSetting(string settingName, string defaultValue = "")
        {
            try
            {
                NameValueCollection secureSection = ConfigurationManager.GetSection(SECURE_APP_SETTING_SECTION_NAME) as NameValueCollection;

                if (secureSection == null)
                {
                    return defaultValue;
                }

                // A key that is missing from the section gives null, so the default applies; a key
                // present with an empty value returns the empty string, not the default.
                return secureSection[settingName] ?? defaultValue;
            }
            catch
            {
                // catch general exception as we don't want an error to occur if this code is run in a context that 
                // cannot process this config file - e.g. when running in a console application
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to obtain the value for the given setting from the .NET appSetting config section falling back to the public appSettings section
        /// </summary>
        /// <param name="settingName">The setting's name</param>
        /// <param name="defaultValue">The default value, to be used if the setting was not specified in the configuration file</param>
        /// <returns>The value of the setting or the default value, if the setting is not specified in the configuration file</returns>
        public static string GetSecureSettingWithFallback(string settingName, string defaultValue = "")
        {
            // The public appSettings value is resolved first and used as the default, so a secure
            // value takes precedence when both exist.
            return GetSecureSetting(settingName, GetSetting(settingName, defaultValue));
        }

        /// <summary>
        /// Attempts to obtain the value for the given setting from the .NET appSetting config section falling back to the public appSettings section
        /// </summary>
        /// <typeparam name="T">The type in which to return the setting</typeparam>
        /// <param name="settingName">The setting's name</param>
        /// <param name="defaultValue">The default value, to be used if the setting was not specified in the configuration file</param>
        /// <returns>The value of the setting or the default value, if the setting is not specified in the configuration file</returns>
        public static T GetSecureSettingWithFallback<T>(string settingName, T defaultValue)
        {
            // The secure value is read as a string with an empty default, so a missing or blank
            // secure setting falls through to the typed public setting.
            return Convert(GetSecureSetting(settingName), GetSetting(settingName, defaultValue));
        }

        /// <summary>
        /// Attempts to obtain the value for the given setting from the .NET appSetting config section
        /// </summary>
        /// <param name="settingName">The setting's name</param>
        /// <param name="defaultValue">The default value, to be used if the setting was not specified in the configuration file</param>
        /// <returns>The value of the setting or the default value, if the setting is not specified in the configuration file</returns>
        public static string GetSetting(string settingName, string defaultValue = "")
        {
            try
            {
                string settingValue = ConfigurationManager.AppSettings.Get(settingName);
                return settingValue ?? defaultValue;
            }
            catch
            {
                // catch general exception as we don't want an error to occur if this code is run in a context that 
                // cannot process this config file - e.g. when running in a console application
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to obtain the value for the given setting from the .NET appSetting config section
        /// </summary>
        /// <param name="settingName">The setting's name</param>
        /// <param name="defaultValue">The default value, to be used if the setting was not specified in the configuration file</param>
        /// <returns>The value of the setting or the default value, if the setting is not specified in the configuration file</returns>
        public static T GetSetting<T>(string settingName, T defaultValue)
        {
            // Conversion failure, such as "abc" for an int, silently yields the default rather
            // than throwing.
            return Convert(GetSetting(settingName), defaultValue);
        }

        /// <summary>
        /// Attempts to obtain a section from the .NET config section
        /// </summary>
        /// <typeparam name="T">The type of object to return as a section</typeparam>
        /// <param name="sectionName">The section's name</param>
        /// <returns>T</returns>
        public static T GetSection<T>(string sectionName)
        {
            // A missing section gives null from GetSection; a section of the wrong type throws an
            // InvalidCastException, which is logged and turned into default(T).
            T section = default(T);
            try
            {
                section = (T)ConfigurationManager.GetSection(sectionName);
            }
            catch (Exception)
            {
                Logger.Error("Unable to locate configuration section : " + sectionName);
            }
            return section;
        }

        /// <summary>
        /// Attempts to convert the given object to the specified target type, returning the default value if the type
        /// cannot be converted to the target type
        /// </summary>
        /// <typeparam name="T">The target type</typeparam>
        /// <param name="o">The object to convert</param>
        /// <param name="defaultValue">The default value for the target type</param>
        /// <returns></returns>
        private static T Convert<T>(object o, T defaultValue)
        {
            // Only strings are parsed; any other non-T object keeps the default.
            T returnVal = defaultValue;

            try
            {
                if (o != null)
                {
                    if (o is T)
                    {
                        returnVal = (T)o;
                    }
                    else
                    {
                        string source = o as string;
                        if (source == null)
                        {
                            return returnVal;
                        }

                        // Whitespace-only values count as unset, so " " gives the default rather
                        // than a conversion error.
                        source = source.Trim();

                        if (string.IsNullOrEmpty(source))
                        {
                            return returnVal;
                        }

                        // Parsing uses the invariant culture, so "1.5" is read as one and a half
                        // under any machine locale.
                        returnVal = (T)System.ComponentModel.TypeDescriptor.GetConverter(typeof (T)).ConvertFromInvariantString(source);
                    }
                }
            }
            catch (Exception)
            {
                // By design - just using the default
            }

            return returnVal;
        }
    }
}
