/*
 * Reads and writes appSettings keys in an executable's .config file. The flag picks the config of
 * the assembly holding this code or of the process's entry assembly. Reads return an empty string
 * for a missing key, and writes add or update the key and then save.
 */
using System.Configuration;
using System.Reflection;

namespace Meldato
{
    class Configuration
    {
        public static string GetConfigValue(bool islocalconfig, string name)
        {
            System.Configuration.Configuration configuration = null;
            // True opens the config beside this assembly; false opens the one beside the program
            // that started the process.
            if (islocalconfig)
            {
                configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            }
            else
            {
                configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
            }

            if (configuration != null && configuration.AppSettings.Settings[name] != null)
            {
                    return configuration.AppSettings.Settings[name].Value;
            }

            // A missing key and a key with an empty value both return an empty string, so callers
            // cannot tell them apart.
            return "";

        }

        public static void SetConfigValue(bool islocalconfig, string name, string value)
        {
            System.Configuration.Configuration configuration = null;
            if (islocalconfig)
            {
                configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            }
            else
            {
                configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
            }

            if (configuration != null)
            {
                if (configuration.AppSettings.Settings[name] == null)
                {
                    configuration.AppSettings.Settings.Add(name, value);
                }
                else
                {
                    configuration.AppSettings.Settings[name].Value = value;
                }
                // The file is written at once, and nothing is cached because each call reopens the
                // file.
                configuration.Save(ConfigurationSaveMode.Modified);
             }

        }
    }
}
