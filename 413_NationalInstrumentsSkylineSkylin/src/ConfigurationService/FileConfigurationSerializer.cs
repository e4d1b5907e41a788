/*
 * Writes a configuration section back to the JSON files it came from. Each file is read through
 * the loader's parser, the section's part is changed, and the whole file is written out again as
 * indented JSON. _locker makes each read-modify-write on this instance run alone, so two saves
 * cannot interleave and lose each other's changes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal sealed class FileConfigurationSerializer : IConfigurationSerializer
    {
        private readonly object _locker = new object();

        public void SaveSection(ConfigurationSectionInfo section)
        {
            // A section backed by one file replaces this section in that file, keeping the other
            // sections; with several files, each file is patched in place.
            if (section.FileNames.Count() == 1)
            {
                SaveSectionToSingleFile(section);
            }
            else
            {
                SaveSectionToMultipleFiles(section);
            }
        }
        /// <summary>
        /// Only keys the file already has in that section are overwritten: keys new to the section
        /// are not added, and file keys absent from the section are kept. The lock is taken per
        /// file, so another save may run between files. A section with no files reaches this method
        /// and writes nothing.
        /// </summary>
        private void SaveSectionToMultipleFiles(ConfigurationSectionInfo section)
        {
            foreach (var file in section.FileNames)
            {
                lock (_locker)
                {
                    var configurationInFile =
                        FileConfigurationLoader.ParseConfigurationFromFile(file);
                    var sectionData = configurationInFile[section.Name];
                    foreach (var kvp in section.Values)
                    {
                        if (sectionData.ContainsKey(kvp.Key))
                        {
                            sectionData[kvp.Key] = kvp.Value;
                        }
                    }

                    SaveConfiguration(new KeyValuePair<string, Dictionary<string, Dictionary<string, string>>>(file, configurationInFile));
                }
            }
        }

        private void SaveSectionToSingleFile(ConfigurationSectionInfo section)
        {
            var fileName = section.FileNames.First();
            lock (_locker)
            {
                // A missing file starts empty, so the first save creates it holding just this
                // section.
                var configurationInFile = File.Exists(fileName)
                    ? FileConfigurationLoader.ParseConfigurationFromFile(fileName)
                    : new Dictionary<string, Dictionary<string, string>>();
                // The section is replaced as a whole, so a key removed from section.Values is also
                // removed from the file.
                configurationInFile[section.Name] = section.Values.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                SaveConfiguration(new KeyValuePair<string, Dictionary<string, Dictionary<string, string>>>(fileName, configurationInFile));
            }
        }

        private static void SaveConfiguration(KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> configFile)
        {
            // StreamWriter truncates the existing file, so the whole configuration is rewritten.
            using (var file = new StreamWriter(configFile.Key))
            {
                file.Write(JsonConvert.SerializeObject(configFile.Value, Formatting.Indented));
            }
        }
    }
}
