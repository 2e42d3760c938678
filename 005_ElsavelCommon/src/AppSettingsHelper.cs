using System;
using System.Configuration;

namespace Elsavel.Common
{
    /// <summary>
    /// Wrapper around ConfigurationManager that provides default values and logs warnings if setting is missing
    /// </summary>
    public sealed class AppSettingsHelper
    {
        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="name">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static string GetAppSetting(string name, string defaultValue)
        {
            // ConfigurationManager.AppSettings returns null only when the key is absent; a key
            // present with an empty value comes back as an empty string and is returned as is,
            // with no warning.
            string value = ConfigurationManager.AppSettings[name];
            if (value == null)
            {
                // The default replaces only a missing key, so a caller passing null as the default
                // gets null back and must handle it.
                value = defaultValue;
                // This overload builds its own warning text instead of using
                // logUndefinedSettingUsage, so its wording differs from the typed overloads.
                Logging.LogWarning("Configuration setting " + name + " is not defined within the appSettings configuration section." +
                    " Using default value: " + value);
            }
            return value;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static bool GetAppSetting(string settingName, bool defaultValue)
        {
            // Every typed overload follows the same order: read the raw string, log and return the
            // default when the key is absent, then parse, logging a separate malconfigured warning
            // when parsing fails.
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            bool value;
            // bool.TryParse accepts only "True" or "False", ignoring case and surrounding
            // whitespace; values such as "1", "yes" or "on" fall through to the default with a
            // warning.
            if (bool.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static byte GetAppSetting(string settingName, byte defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            byte value;
            // byte.TryParse fails for anything outside 0 to 255, so "256" or "-1" yields the
            // default rather than a wrapped value.
            if (byte.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static short GetAppSetting(string settingName, short defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            short value;
            // short.TryParse rejects values outside -32768 to 32767, which then count as
            // malconfigured and fall back to the default.
            if (short.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static int GetAppSetting(string settingName, int defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            int value;
            // int.TryParse uses the current culture and integer number style, so "1,000" and "1.5"
            // both fail and return the default.
            if (int.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static long GetAppSetting(string settingName, long defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            long value;
            if (long.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static float GetAppSetting(string settingName, float defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            float value;
            // float.TryParse reads the decimal separator from the current culture, so "1.5" can
            // fail on a machine whose culture uses a comma and silently revert to the default.
            if (float.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static TimeSpan GetAppSetting(string settingName, TimeSpan defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            TimeSpan value;
            // TimeSpan.TryParse reads "00:00:30" as 30 seconds, while a bare "30" is read as 30
            // days, not seconds.
            if (TimeSpan.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Retrieves appSetting from configuration file. Logs warning if setting is missing and uses default value instead.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">Default value to use if setting doesn't exist in configuration file.</param>
        public static char GetAppSetting(string settingName, char defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null)
            {
                logUndefinedSettingUsage(settingName, defaultValue.ToString());
                return defaultValue;
            }
            char value;
            // char.TryParse succeeds only for a string of exactly one character; an empty value or
            // "ab" falls back to the default.
            if (char.TryParse(sValue, out value)) return value;
            logMalconfiguredSettingUsage(settingName, defaultValue.ToString());
            return defaultValue;
        }

        /// <summary>
        /// Returns a required appSetting from configuration file. Throws exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        public static string GetRequiredAppSetting(string settingName)
        {
            string value = ConfigurationManager.AppSettings[settingName];
            // Unlike the other getters, this one has no default: a missing key throws, while an
            // empty value is still returned.
            if (value == null) throw new ConfigurationErrorsException(settingName + " setting not found within the appSettings configuration section");
            return value;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static string GetAppSettingWithoutWarning(string settingName, string defaultValue)
        {
            var value = ConfigurationManager.AppSettings[settingName];
            // Same fallback rule as GetAppSetting, but with no log entry, for settings whose
            // absence is normal.
            if (value == null) value = defaultValue;
            return value;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static bool GetAppSettingWithoutWarning(string settingName, bool defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            bool value;
            // Any parse failure returns the default silently here; the typed overloads below
            // follow the same pattern with no warning.
            if (bool.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static byte GetAppSettingWithoutWarning(string settingName, byte defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            byte value;
            if (byte.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static short GetAppSettingWithoutWarning(string settingName, short defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            short value;
            if (short.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static int GetAppSettingWithoutWarning(string settingName, int defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            int value;
            if (int.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static long GetAppSettingWithoutWarning(string settingName, long defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            long value;
            if (long.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static float GetAppSettingWithoutWarning(string settingName, float defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            float value;
            if (float.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static TimeSpan GetAppSettingWithoutWarning(string settingName, TimeSpan defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            TimeSpan value;
            if (TimeSpan.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Returns an appSetting from configuration file. 
        /// Does NOT throw exception if setting is missing.
        /// </summary>
        /// <param name="settingName">Setting name in configuration file</param>
        /// <param name="defaultValue">The default value</param>
        public static char GetAppSettingWithoutWarning(string settingName, char defaultValue)
        {
            string sValue = ConfigurationManager.AppSettings[settingName];
            if (sValue == null) return defaultValue;
            char value;
            if (char.TryParse(sValue, out value)) return value;
            return defaultValue;
        }

        /// <summary>
        /// Refreshes the configuration files.
        /// </summary>
        public static bool RefreshConfiguration()
        {
            // Opening the exe configuration only lists the section names to refresh; on failure
            // the error is already logged, and false is returned without refreshing anything.
            var config = openExeConfigurationFile();
            if (config == null) return false;

            bool success = true;
            // Sections are walked from last to first; each refresh is wrapped on its own so that
            // one failing section does not stop the others.
            for (int index = config.Sections.Count - 1; index >= 0; index--)
            {
                // The name is reset each pass so the log message for a failure that happens before
                // the name is read does not carry the previous section's name.
                var name = string.Empty;
                try
                {
                    name = config.Sections[index].SectionInformation.Name;
                    ConfigurationManager.RefreshSection(name);
                }
                catch (Exception exc)
                {
                    // A single failed section makes the whole result false, though every remaining
                    // section is still attempted.
                    success = false;
                    Logging.LogEvent("Error refreshing configuration section " + name, exc);
                }
            }

            return success;
        }

        private static Configuration openExeConfigurationFile()
        {
            try
            {
                // ConfigurationUserLevel.None opens the machine-wide application config rather
                // than any per-user roaming or local file.
                return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            catch (Exception exc)
            {
                Logging.LogEvent("Error opening configuration file", exc);
                return null;
            }
        }

        private static void logUndefinedSettingUsage(string name, string value)
        {
            Logging.LogWarning("Setting " + name + " not found within appSettings configuration section." +
                " Using default value: " + value);
        }

        private static void logMalconfiguredSettingUsage(string name, string value)
        {
            Logging.LogWarning("Setting " + name + " is malconfigured within appSettings configuration section." +
                " Using default value: " + value);
        }
    }
}
