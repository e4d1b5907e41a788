using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    /// <summary>
    /// Implementations are internal to this assembly; callers outside it cannot load settings files
    /// through this contract.
    /// </summary>
    internal interface IConfigurationLoader
    {
        /// <summary>
        /// Loads a configuration from a file.
        /// </summary>
        /// <param name="errors">A List of errors that occur will be stored here.</param>
        /// <returns>The loaded <see cref="ConfigurationInfo"/>object from the INI file.</returns>
        ConfigurationInfo LoadConfiguration(out List<string> errors);

        /// <summary>
        /// Loads a configuration section from the specified INI file.
        /// This method is typically used to load service-specific settings 
        /// separately from the common settings.
        /// </summary>
        /// <param name="file">filepath of INI file</param>
        /// <param name="section">Name of section to load</param>
        /// <returns>Dictionary of key/value pairs for the selected section if found</returns>
        ResultTuple<ConfigurationSectionInfo> LoadConfiguration(string file, string section);
    }
}
