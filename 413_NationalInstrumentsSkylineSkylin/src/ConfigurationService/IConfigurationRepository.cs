/*
 * Internal, disposable contract for a configuration store: read a section by name, list section
 * names or all key/value data, and update values with a save.
 */
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal interface IConfigurationRepository : System.IDisposable
    {
        ConfigurationSectionInfo GetSection(string name);

        IEnumerable<string> GetSectionNames();

        IEnumerable<SectionKeyValues> GetAllSectionData();

        void UpdateSectionValueAndSave(ConfigurationSectionInfo section, string key, string value);

        /// <summary>
        /// Batch form of the single-key update, applied to one section.
        /// </summary>
        void UpdateSectionValuesAndSave(ConfigurationSectionInfo section, IDictionary<string, string> values);

        void Shutdown();
    }
}
