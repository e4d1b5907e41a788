/*
 * Loads launcher settings into one shared instance: defaults are assigned first, then any values
 * read from the INI file override them.
 */
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;
using System.IO;

namespace NationalInstruments.X3.LauncherBase
{
    public class ConfigTokens
    {
        public static ConfigTokens Singleton = new ConfigTokens();

        private ConfigTokens()
        {
            string path = LauncherHelpers.IniFilePath;

            // Defaults must be set before reading the file so values present in it replace them;
            // -1 stays when the file omits this setting.
            SecondsToGiveSilverlightToLaunch = -1;
            DefaultLanguageString = "en-US";
            // IniFilePath returns null when no INI file is found, and File.Exists returns false
            // for null, so only the defaults apply.
            if (File.Exists(path))
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    ConfigTokensUtility.GetPropertiesFromStream(this, stream);
                }
            }
        }

        public string DefaultLanguageString { get; set; }

        public string BrickServerServicePortOverride { get; set; }

        public string LauncherServicePortOverride { get; set; }

        public string SocketServerPortOverride { get; set; }

        public string WebServerPortOverride { get; set; }

        public bool DeveloperMode { get; set; }

        public bool DisableGetDeviceInfo { get; set; }

        public int SecondsToGiveSilverlightToLaunch { get; set; }
    }
}
