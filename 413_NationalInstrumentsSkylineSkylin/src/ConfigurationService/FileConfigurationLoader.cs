/*
 * Reads configuration from JSON files, each holding an object of sections that map keys to string
 * values. The directory-wide load collects each readable file into one ConfigurationInfo keyed by
 * file path, and it turns per-file failures into error messages instead of exceptions. The
 * single-section load reads one file and returns either the section or an error code in a
 * ResultTuple. Both go through the static parser, which the serializer also uses before rewriting
 * a file.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal sealed class FileConfigurationLoader : IConfigurationLoader
    {
        public string ConfigurationDirectory { get; }

        public FileConfigurationLoader(string configurationDirectory)
        {
            if (configurationDirectory == null)
            {
                throw new ArgumentNullException(nameof(configurationDirectory));
            }
            ConfigurationDirectory = configurationDirectory;
        }

        public ConfigurationInfo LoadConfiguration(out List<string> errors)
        {
            errors = new List<string>();
            var data = new ConfigurationInfo();
            // A missing directory is not an error: the result is empty and errors stays empty.
            if (!Directory.Exists(ConfigurationDirectory))
            {
                return data;
            }

            // Only files directly in the directory are listed, not those in subdirectories.
            var files = Directory.EnumerateFiles(ConfigurationDirectory, @"*.json");

            foreach (var configFile in files)
            {
                Dictionary<string, Dictionary<string, string>> configurationInFile;
                try
                {
                    configurationInFile = ParseConfigurationFromFile(configFile);
                    // A file that contains just null or {} has nothing to add, so it is reported
                    // and skipped.
                    if (configurationInFile == null || configurationInFile.Count == 0)
                    {
                        errors.Add("Ignoring empty configuration file (" + configFile + ")");
                        continue;
                    }
                }
                catch (IOException e)
                {
                    // Read and parse failures skip only that file. Other exception types, such as
                    // UnauthorizedAccessException, are not caught here and end the whole load.
                    errors.Add("Error reading configuration file (" + configFile + "): " +
                                e.Message);
                    continue;
                }
                catch (JsonException e)
                {
                    errors.Add("Ignoring malformed configuration file (" + configFile +
                                "): " + e.Message);
                    continue;
                }

                data.Add(configFile, configurationInFile);
            }

            return data;
        }

        public ResultTuple<ConfigurationSectionInfo> LoadConfiguration(
            string file,
            string section)
        {
            try
            {
                // If file is an absolute path, Path.Combine returns it unchanged and
                // ConfigurationDirectory is ignored.
                var filepath = Path.Combine(ConfigurationDirectory, file);
                var configurationInFile = ParseConfigurationFromFile(filepath);

                // A file that parses to null or lacks the section gives NoSkylineConfigurations. A
                // missing file (FileNotFoundException is an IOException) or malformed JSON gives
                // InternalServiceError with the exception message.
                return configurationInFile != null &&
                       configurationInFile.TryGetValue(section, out var values) ?
                    new ResultTuple<ConfigurationSectionInfo>(new ConfigurationSectionInfo(section,
                                   new[] { filepath },
                                   values)) :
                    new ResultTuple<ConfigurationSectionInfo>(new Error(
                        SkylineErrorCodes.NoSkylineConfigurations));
            }
            catch (Exception e) when (e is IOException ||
                                        e is JsonException)
            {
                return new ResultTuple<ConfigurationSectionInfo>(new Error(
                    SkylineErrorCodes.InternalServiceError, e.Message, (List<string>)null));
            }
        }

        /// <summary>
        /// Expects a shape like {"Section":{"Key":"Value"}}. A nested object where a string is
        /// expected raises JsonException, and an empty file or the literal null returns null.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ParseConfigurationFromFile(
            string filename)
        {
            string configText;
            using (var sr = new StreamReader(filename))
            {
                configText = sr.ReadToEnd();
            }
            return JsonConvert.DeserializeObject
                <Dictionary<string, Dictionary<string, string>>>(configText);
        }
    }
}
